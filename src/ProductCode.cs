/*
 * Holds a client's details and module permissions, and converts them to and from an XML string.
 * toString writes the fields in the DTD's fixed order under an inline DOCTYPE. fromXML first
 * checks the text against that DTD with isValidXML, then loads it into an XmlDocument. It copies
 * the client fields, adds each module through addModulePermission, and parses the two dates with
 * the same fr-FR culture used for writing. Module permissions sit in one list keyed by module ID,
 * which the add, find, check and remove methods search by linear scan with case-sensitive string
 * equality.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Globalization;
using System.Xml.XPath;
using System.IO;
using System.Drawing;

namespace DllProductCodeGenerator
{
    /// <summary>
    /// it is the productCode object
    /// </summary>
    public class ProductCode
    {
        //ClientInfomation
        private string _firstName;
        private string _lastName;
        private string _userID;
        private string _company;
        private string _address;
        private string _city;
        private string _country;
        private string _telephone;
        private string _fax;
        /// <summary>
        /// Both dates start as new DateTime(), which is DateTime.MinValue, and keep that value
        /// after fromXML if the stored text does not parse.
        /// </summary>
        private DateTime _expiredDate;
        private DateTime _issuedDate;

        /// <summary>
        /// Logo text as carried in the XML; ProductCodeService decodes it with decodeLogo and
        /// builds imageLogo from the resulting bytes.
        /// </summary>
        private String _logo;
        private string _logoType;
        private string _website;
        private string _email;
        private string _district;
        private string _keyType;
        private string _version;
        private string _warranty;
        

        /// <summary>
        /// Not written by toString nor read by fromXML; it is filled through its property, as
        /// ProductCodeService.decode does.
        /// </summary>
        private Image _imageLogo;

        //ModulePermissions
        private List<ModulePermission> _modulePermissionList;

        /// <summary>
        /// Construstor
        /// </summary>
        public ProductCode()
        {
            //ClientInfomation
            _firstName = "";
            _lastName = "";
            _userID = "";
            _company = "";
            _address = "";
            _city = "";
            _country = "";
            _telephone = "";
            _fax = "";
            _expiredDate = new DateTime();
            _issuedDate = new DateTime();
            _logo ="";
            _logoType = "";
            _website = "";
            _email = "";
            _district = "";
            _keyType = "";
            _version = "";
            _warranty = "";
            
            _imageLogo = null;

            //ModulePermissions
            _modulePermissionList = new List<ModulePermission>();
        }

        //Getter and Setter
        public string warranty
        {
            get { return _warranty; }
            set { _warranty = value; }
        }

        //Getter and Setter
        public string version
        {
            get { return _version; }
            set { _version = value; }
        }
 
        //Getter and Setter
        public string keyType
        {
            get { return _keyType; }
            set { _keyType = value; }
        }

        //Getter and Setter
        public Image imageLogo
        {
            get { return _imageLogo; }
            set { _imageLogo = value; }
        }

        //Getter and Setter
        public string district
        {
            get { return _district; }
            set { _district = value; }
        }

        //Getter and Setter
        public string email
        {
            get { return _email; }
            set { _email = value; }
        }

        //Getter and Setter
        public string website
        {
            get { return _website; }
            set { _website = value; }
        }

        //Getter and Setter
        public string logo
        {
            get { return _logo; }
            set { _logo = value; }
        }

        //Getter and Setter
        public string logoType
        {
            get { return _logoType; }
            set { _logoType = value; }
        }

        //Getter and Setter
        public string firstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }

        //Getter and Setter
        public string lastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }
        
        //Getter and Setter
        public string userID
        {
            get { return _userID; }
            set { _userID = value; }
        }
 
       //Getter and Setter
        public string company
        {
            get { return _company; }
            set { _company = value; }
        }

        //Getter and Setter
        public string address
        {
            get { return _address; }
            set { _address = value; }
        }

        //Getter and Setter
        public string city
        {
            get { return _city; }
            set { _city = value; }
        }

        //Getter and Setter
        public string country
        {
            get { return _country; }
            set { _country = value; }
        }

        //Getter and Setter
        public string telephone
        {
            get { return _telephone; }
            set { _telephone = value; }
        }

        //Getter and Setter
        public string fax
        {
            get { return _fax; }
            set { _fax = value; }
        }

        //Getter and Setter
        public DateTime expiredDate
        {
            get { return _expiredDate; }
            set { _expiredDate = value; }
        }
        
        //Getter and Setter
        public DateTime issuedDate
        {
            get { return _issuedDate; }
            set { _issuedDate = value; }
        }
 
        //Getter and Setter
        public List<ModulePermission> modulePermissionList
        {
            // The setter installs the caller's list as is, so its entries skip the duplicate-ID
            // check that addModulePermission applies.
            get { return _modulePermissionList; }
            set { _modulePermissionList = value; }
        }
        

        /// <summary>
        /// Check ModulePermission list contains module
        /// </summary>
        /// <param name="sIdModule">the module id</param>
       public bool checkExistsModulePermission(string sIdModule)
        {
            // String == is ordinal and case-sensitive, so "m1" and "M1" count as different
            // modules; a null ID matches only an entry whose ID is null.
            for (int i = 0; i < _modulePermissionList.Count; i++)
            {
                if (sIdModule == _modulePermissionList[i].moduleID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Add a module permission to a ModulePermission list
        /// </summary>
        /// <param name="modulePermission">module permission</param>
        public bool addModulePermission(ModulePermission modulePermission)
       {
           // A null argument is refused with false rather than stored.
           if (modulePermission == null)
           {
               return false;
           }
           // An ID already in the list is refused with false, so the first module added for an ID
           // wins. fromXML relies on this, so a ModuleID repeated in the XML keeps its first
           // occurrence.
           if (!checkExistsModulePermission(modulePermission.moduleID))
           {
               _modulePermissionList.Add(modulePermission);
               return true;
           }
           return false;
       }

        /// <summary>
        /// Remove a module permission to a ModulePermission list through module ID
        /// </summary>
        /// <param name="sIdModule">module id</param>
        public bool removeModulePermission(string sIdModule)
        {

            // Removes the first entry with a matching ID and stops; returns false when none
            // matches.
            for (int i = 0; i < _modulePermissionList.Count; i++)
            {
                if (sIdModule == _modulePermissionList[i].moduleID)
                {    
                    _modulePermissionList.RemoveAt(i);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Find a module permission in a ModulePermission list through module ID
        /// </summary>
        /// <param name="sIdModule">module id</param>
        public ModulePermission findModulePermission(string sIdModule)
        {

            // Returns the stored object itself, so changing its permission changes this product
            // code; null when the ID is absent.
            for (int i = 0; i < _modulePermissionList.Count; i++)
            {
                if (sIdModule == _modulePermissionList[i].moduleID)
                {
                    return _modulePermissionList[i];

                }
            }
            return null;
        }

        /// <summary>
        ///  Convert Object ProductCode to XML string
        /// </summary>
        public string toString()
        {
            // The XML is built in memory; the StringWriter's text becomes the return value once
            // the XML writer is closed.
            StringWriter stringwriter = new StringWriter();
            XmlTextWriter xmlWriter = new XmlTextWriter(stringwriter);
            if (xmlWriter == null)
            {
                return null;
            }
            xmlWriter.WriteStartDocument();

            // Writes <!DOCTYPE ProductCode [...]> with the DTD as an internal subset, so the
            // string carries its own rules and isValidXML needs no external file.
            xmlWriter.WriteDocType(ConstantValue.NAME_PRODUCTCODE, null, null, ConstantValue.DTD_PRODUCTCODE);
           

            //Write ProductCode
            xmlWriter.WriteStartElement(ConstantValue.ELEMENT_PRODUCTCODE);
            //Write ClientInfomation
            xmlWriter.WriteStartElement(ConstantValue.ELEMENT_CLIENTINFORMATION);
            // The empty namespace argument writes the element unqualified with no xmlns
            // declaration, matching the plain names the DTD declares.
            xmlWriter.WriteStartElement(ConstantValue.ELEMENT_FIRST_NAME, "");
            xmlWriter.WriteString(_firstName);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(ConstantValue.ELEMENT_LAST_NAME, "");
            xmlWriter.WriteString(_lastName);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(ConstantValue.ELEMENT_USERID, "");
            xmlWriter.WriteString(_userID);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(ConstantValue.ELEMENT_COMPANY, "");
            xmlWriter.WriteString(_company);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(ConstantValue.ELEMENT_ADDRESS, "");
            xmlWriter.WriteString(_address);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(ConstantValue.ELEMENT_CITY, "");
            xmlWriter.WriteString(_city);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(ConstantValue.ELEMENT_COUNTRY, "");
            xmlWriter.WriteString(_country);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(ConstantValue.ELEMENT_TELEPHONE, "");
            xmlWriter.WriteString(_telephone);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(ConstantValue.ELEMENT_FAX, "");
            xmlWriter.WriteString(_fax);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(ConstantValue.ELEMENT_LOGO, "");
            xmlWriter.WriteString(_logo);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(ConstantValue.ELEMENT_LOGOTYPE, "");
            xmlWriter.WriteString(_logoType);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(ConstantValue.ELEMENT_WEBSITE, "");
            xmlWriter.WriteString(_website);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(ConstantValue.ELEMENT_EMAIL, "");
            xmlWriter.WriteString(_email);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(ConstantValue.ELEMENT_DISTRICT, "");
            xmlWriter.WriteString(_district);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(ConstantValue.ELEMENT_KEYTYPE, "");
            xmlWriter.WriteString(_keyType);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(ConstantValue.ELEMENT_VERSION, "");
            xmlWriter.WriteString(_version);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(ConstantValue.ELEMENT_WARRANTY, "");
            xmlWriter.WriteString(_warranty);
            xmlWriter.WriteEndElement();

            // Closes ClientInfomation; the child elements above must keep the DTD's sequence.
            xmlWriter.WriteEndElement();

            //Write ModulePermissions
            xmlWriter.WriteStartElement(ConstantValue.ELEMENT_MODULEPERMISSIONS, "");
            // With an empty list this writes an empty ModulePermissions element, which the DTD's
            // (Module)+ rule rejects, so fromXML returns null for that output.
            for (int i = 0; i < _modulePermissionList.Count; i++)
            {
                xmlWriter.WriteStartElement(ConstantValue.ELEMENT_MODULE, "");
                xmlWriter.WriteStartElement(ConstantValue.ELEMENT_MODULENAME, "");
                xmlWriter.WriteString(_modulePermissionList[i].moduleName);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(ConstantValue.ELEMENT_MODULEID, "");
                xmlWriter.WriteString(_modulePermissionList[i].moduleID);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(ConstantValue.ELEMENT_PERMISSION, "");
                // bool.ToString gives "True" or "False", which fromXML reads back with
                // Convert.ToBoolean.
                xmlWriter.WriteString(_modulePermissionList[i].permission.ToString());
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();

            // fr-FR puts the day before the month. fromXML parses with the same culture, so both
            // sides must keep DATEFORMAT in step, or day and month can swap.
            CultureInfo dateFormat = new CultureInfo(ConstantValue.DATEFORMAT);

            xmlWriter.WriteStartElement(ConstantValue.ELEMENT_VALIDDATE, "");
            xmlWriter.WriteStartElement(ConstantValue.ELEMENT_ISSUEDDATE, "");
            // DateTime.ToString with a culture uses its general pattern, short date followed by
            // long time, so the time of day is written too.
            xmlWriter.WriteString(_issuedDate.ToString(dateFormat));
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(ConstantValue.ELEMENT_EXPIREDDATE, "");
            xmlWriter.WriteString(_expiredDate.ToString(dateFormat));
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
            // The root ProductCode element is still open here; WriteEndDocument closes it together
            // with the document.
            xmlWriter.WriteEndDocument();
            // Closing flushes the XML writer into the StringWriter before its text is read.
            xmlWriter.Close();
            return stringwriter.ToString();
   
        }

        /// <summary>
        /// check product code XML is err or not by DTD
        /// </summary>
        /// <param name="sXmlProductcode">xml string</param>
        private bool isValidXML(string sXmlProductcode)
        {
            bool valid = true;
            if (sXmlProductcode == null)
            {
                valid = false;
            }
            StringReader stringreader = new StringReader(sXmlProductcode);
            XmlTextReader xmlReader = new XmlTextReader(stringreader);
            // With XmlResolver set to null on both readers, no external entity or DTD reference is
            // fetched; the internal DOCTYPE subset is still applied.
            xmlReader.XmlResolver = null;
            XmlValidatingReader validatingReader = new XmlValidatingReader(xmlReader);
            validatingReader.XmlResolver = null;

            // Validation follows the DOCTYPE carried inside the string, which toString supplies.
            validatingReader.ValidationType = ValidationType.DTD;
            try
            {
                // Reading to the end is what performs validation. With no ValidationEventHandler
                // attached, the first validation error is thrown as XmlSchemaException.
                while (validatingReader.Read())
                {

                }
            }
            catch (XmlSchemaException)
            {
                valid = false;
            }
            catch (Exception)
            {
                // Malformed XML surfaces as XmlException and is also treated as invalid.
                valid = false;
            }
            validatingReader.Close();
            return valid;
        }

        /// <summary>
        /// check valid format of date
        /// </summary>
        /// <param name="dateString">date string</param>
        /// <param name="culture">kind of format date</param>
        private bool isValidDate(string dateString, CultureInfo culture)
        {
            bool result = true;
            try
            {
                // Parses only to see whether it throws; the value is discarded, and fromXML parses
                // the same text again.
                Convert.ToDateTime(dateString, culture);
            }
            catch (Exception)
            {
                result = false;

            }
            return result;
        }

        /// <summary>
        /// Convert a product code XML to a ProductCode object
        /// </summary>
        /// <param name="sXmlProductcode">product code XML</param>
        public static ProductCode fromXML(string sXmlProductcode)
        {
            // Null input returns null. Any exception further down is caught and also gives null,
            // so this method signals failure only through a null result.
            if (sXmlProductcode == null)
            {
                return null;
            }
            ProductCode productCode = new ProductCode();
            try
            {
                // The DTD check comes first, so the element lookups below can rely on every
                // required child being present; text with missing, extra or misordered elements
                // stops here.
                if(!productCode.isValidXML(sXmlProductcode))
                {
                    return null;
                }

                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.XmlResolver = null;
                try
                {
                    // The validating pass only reads, so the text is loaded a second time to build
                    // the tree that the XPath queries walk.
                    xmlDocument.LoadXml(sXmlProductcode);
                }
                catch (XmlException)
                {
                    return null;
                }
                
                XmlElement root = xmlDocument.DocumentElement;
                // //ClientInfomation matches at any depth. The DTD allows one such element, and if
                // several were present the last one's values would remain.
                XmlNodeList nodeList = root.SelectNodes(String.Format("//{0}", ConstantValue.ELEMENT_CLIENTINFORMATION));
                foreach (XmlNode node in nodeList)
                {
                    //Get infomation of company
                    productCode.firstName = node[ConstantValue.ELEMENT_FIRST_NAME].InnerText;
                    // The indexer returns the first child element with that name; after validation
                    // each one exists, so these lookups do not yield null.
                    productCode.lastName = node[ConstantValue.ELEMENT_LAST_NAME].InnerText;
                    productCode.userID = node[ConstantValue.ELEMENT_USERID].InnerText;
                    productCode.company = node[ConstantValue.ELEMENT_COMPANY].InnerText;
                    productCode.address = node[ConstantValue.ELEMENT_ADDRESS].InnerText;
                    productCode.city = node[ConstantValue.ELEMENT_CITY].InnerText;
                    productCode.country = node[ConstantValue.ELEMENT_COUNTRY].InnerText;                                        
                    productCode.telephone = node[ConstantValue.ELEMENT_TELEPHONE].InnerText;
                    productCode.fax = node[ConstantValue.ELEMENT_FAX].InnerText;
                    productCode.logo = node[ConstantValue.ELEMENT_LOGO].InnerText;
                    productCode.logoType = node[ConstantValue.ELEMENT_LOGOTYPE].InnerText;
                    productCode.website = node[ConstantValue.ELEMENT_WEBSITE].InnerText;
                    productCode.email = node[ConstantValue.ELEMENT_EMAIL].InnerText;
                    productCode.district = node[ConstantValue.ELEMENT_DISTRICT].InnerText;
                    productCode.keyType = node[ConstantValue.ELEMENT_KEYTYPE].InnerText;
                    productCode.version = node[ConstantValue.ELEMENT_VERSION].InnerText;
                    productCode.warranty = node[ConstantValue.ELEMENT_WARRANTY].InnerText;


                }

                //Get information of module permission
                XmlNodeList modulePermissionsNodes = root.SelectNodes(String.Format("//{0}", ConstantValue.ELEMENT_MODULEPERMISSIONS));
                foreach (XmlNode node in modulePermissionsNodes)
                {
                    // The query runs from the root rather than from node, so it collects every
                    // Module in the document; the DTD allows a single ModulePermissions, so the
                    // outer loop runs once.
                    XmlNodeList moduleList = root.SelectNodes(String.Format("//{0}", ConstantValue.ELEMENT_MODULE));
                    foreach (XmlNode module in moduleList)
                    {
                        ModulePermission modulePermission = new ModulePermission();
                        modulePermission.moduleName = module[ConstantValue.ELEMENT_MODULENAME].InnerText;
                        modulePermission.moduleID = module[ConstantValue.ELEMENT_MODULEID].InnerText;
                        // Convert.ToBoolean accepts True or False in any letter case, so
                        // upper-casing leaves the result unchanged. Any other text throws
                        // FormatException, and the whole call returns null.
                        string permissionString = module[ConstantValue.ELEMENT_PERMISSION].InnerText.ToUpper();
                        modulePermission.permission = Convert.ToBoolean(permissionString);
                        // A repeated ModuleID is dropped without error, keeping the first.
                        productCode.addModulePermission(modulePermission);
                    }
                }

                //Get dates
                XmlNodeList validDateNodes = root.SelectNodes(String.Format("//{0}", ConstantValue.ELEMENT_VALIDDATE));
                // Same fr-FR culture as toString, so day-first text written there is read back in
                // the same order.
                CultureInfo dateFormat = new CultureInfo(ConstantValue.DATEFORMAT);
                foreach (XmlNode node in validDateNodes)
                {
                    string sIssuedDate = node[ConstantValue.ELEMENT_ISSUEDDATE].InnerText;
                    // A date that fails to parse leaves the field at DateTime.MinValue instead of
                    // failing the whole call.
                    if (productCode.isValidDate(sIssuedDate, dateFormat))
                    {
                        productCode.issuedDate = Convert.ToDateTime(sIssuedDate, dateFormat);
                    }

                    string sExpiredDate = node[ConstantValue.ELEMENT_EXPIREDDATE].InnerText;
                    if (productCode.isValidDate(sExpiredDate, dateFormat))
                    {
                        productCode.expiredDate = Convert.ToDateTime(sExpiredDate, dateFormat);
                    }
                }

            }
            catch (XPathException)
            {
                return null;
            }
            catch (Exception)
            {
                
                // Any other failure, such as an unparsable permission, also yields null.
                return null;
            }
            return productCode;
        }
    }
}
