using System;
using System.IO;

namespace DllProductCodeGenerator
{
   /// <summary>
   /// Module supports to read or write data in a textfile 
   /// </summary>
    public class FileWriter
    {
        /// <summary>
        /// write a String to textfile
        /// </summary>
        /// <param name="sFilename">name of file</param>
        /// <param name="sContent">content</param>
        public void write2Text(String sFilename, String sContent)
        {
            using TextWriter tw = new StreamWriter(sFilename);
            if (tw == null)
            {
                return;
            }
            // StreamWriter replaces any existing file, and WriteLine adds a line break after the
            // content.
            tw.WriteLine(sContent);
            tw.Close();
        }

        /// <summary>
        /// Read a String in a textfile
        /// </summary>
        /// <param name="sFilename">name of file</param>
        public string readFileText(String sFilename)
        {
            using TextReader tr = new StreamReader(sFilename);
            if (tr == null)
            {
                return null;
            }
            // Only the first line is read, which matches the single WriteLine in write2Text; an
            // empty file gives null and a missing file throws.
            string sContent = tr.ReadLine();
            tr.Close();
            return sContent;
        }
    }
}
