namespace DllProductCodeGenerator
{
     /// <summary>
     /// ModulePermission is a class determines which modules are permitted in productcode
     /// </summary>
    public class ModulePermission
    {
        /// <summary>
        /// moduleID is the key ProductCode uses to refuse duplicates and to find or remove an
        /// entry; the comparison is ordinal and case-sensitive.
        /// </summary>
        private string _moduleID;
        private string _moduleName;
        private bool _permission;

       /// <summary>
       /// Constructor
       /// </summary>
        public ModulePermission()
        {
            _moduleID = "";
            _moduleName = "";
            // Denied by default; written to XML as True or False.
            _permission = false;
        }

        //Getter and Setter
        public string moduleID
        {
            get {return _moduleID;}
            set {_moduleID = value;}
        }

        //Getter and Setter
        public string moduleName
        {
            get { return _moduleName; }
            set { _moduleName = value; }
        }
 
        //Getter and Setter
        public bool permission
        {
            get { return _permission; }
            set { _permission = value; }
        }
    }
}
