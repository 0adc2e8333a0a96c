/*
 * Holds the fixed strings that ProductCode uses to write and read its XML: the culture name for
 * dates, the element names, and an inline DTD that ProductCode.toString places in the DOCTYPE and
 * isValidXML checks against. The element names here and the names inside the DTD string are
 * separate literals. Renaming one without the other makes serialized product codes fail
 * validation, and fromXML then returns null.
 */
using System;

namespace DllProductCodeGenerator
{
    /// <summary>
    /// Defines Constant Value
    /// </summary>
    public static class ConstantValue
    {
        //Date Format
        public const string DATEFORMAT = "fr-FR";

        //Name of root element
        public const string NAME_PRODUCTCODE = "ProductCode";

        //Element
        public const string ELEMENT_COMMENT = "There are infomation of Company";
        /// <summary>
        /// Must equal NAME_PRODUCTCODE, because the DOCTYPE written by toString names the root, and
        /// DTD validation rejects a root element with any other name.
        /// </summary>
        public const string ELEMENT_PRODUCTCODE = "ProductCode";
        /// <summary>
        /// This spelling is repeated literally inside the DTD below, so the two must stay
        /// identical.
        /// </summary>
        public const string ELEMENT_CLIENTINFORMATION = "ClientInfomation";
        public const string ELEMENT_FIRST_NAME = "FirstName";
        public const string ELEMENT_LAST_NAME = "LastName";
        public const string ELEMENT_USERID = "UserID";
        public const string ELEMENT_COMPANY = "Company";
        public const string ELEMENT_ADDRESS = "Address";
        public const string ELEMENT_CITY = "City";
        public const string ELEMENT_COUNTRY = "Country";
        public const string ELEMENT_TELEPHONE = "Telephone";
        public const string ELEMENT_FAX = "Fax";
        /// <summary>
        /// The DTD declares this element as (Module)+, so at least one module must be present for a
        /// serialized product code to pass validation.
        /// </summary>
        public const string ELEMENT_MODULEPERMISSIONS = "ModulePermissions";
        public const string ELEMENT_MODULE = "Module";
        public const string ELEMENT_MODULENAME = "ModuleName";
        public const string ELEMENT_MODULEID = "ModuleID";
        public const string ELEMENT_PERMISSION = "Permission";
        /// <summary>
        /// ValidDate wraps the IssuedDate and ExpiredDate pair, both written and read with the
        /// DATEFORMAT culture.
        /// </summary>
        public const string ELEMENT_VALIDDATE = "ValidDate";
        public const string ELEMENT_ISSUEDDATE = "IssuedDate";
        public const string ELEMENT_EXPIREDDATE = "ExpiredDate";
        public const string ELEMENT_LOGO = "Logo";
        public const string ELEMENT_LOGOTYPE = "LogoType";

        public const string ELEMENT_WEBSITE = "Website";
        public const string ELEMENT_EMAIL = "Email";
        public const string ELEMENT_DISTRICT = "District";
        public const string ELEMENT_KEYTYPE = "KeyType";
        public const string ELEMENT_VERSION = "Version";
        /// <summary>
        /// In the DTD below, ClientInfomation lists its children in a fixed sequence from FirstName
        /// to Warranty. ProductCode.toString writes them in that same order, and validation fails
        /// if either order changes or a field is added on one side only.
        /// </summary>
        public const string ELEMENT_WARRANTY = "Warranty"; 
         
        
        //DTD
        public const string DTD_PRODUCTCODE = "<!ELEMENT ProductCode (ClientInfomation,ModulePermissions,ValidDate)>"
                    +"<!ELEMENT ClientInfomation (FirstName,LastName,UserID,Company,Address,City,Country,Telephone,Fax,Logo,LogoType,Website,Email,District,KeyType,Version,Warranty)>"
                    +"<!ELEMENT FirstName (#PCDATA)>"
                    +"<!ELEMENT LastName (#PCDATA)>"
                    +"<!ELEMENT UserID (#PCDATA)>"
                    +"<!ELEMENT Company (#PCDATA)>"
                    +"<!ELEMENT Address (#PCDATA)>"
                    +"<!ELEMENT City (#PCDATA)>"
                    +"<!ELEMENT Country (#PCDATA)>"
                    +"<!ELEMENT Telephone (#PCDATA)>"
                    +"<!ELEMENT Fax (#PCDATA)>"
                    +"<!ELEMENT Logo (#PCDATA)>"
                    +"<!ELEMENT LogoType (#PCDATA)>"
                     
                    +"<!ELEMENT Website (#PCDATA)>"
                    +"<!ELEMENT Email (#PCDATA)>"
                    +"<!ELEMENT District (#PCDATA)>"
                    +"<!ELEMENT KeyType (#PCDATA)>"
                    +"<!ELEMENT Version (#PCDATA)>"
                    +"<!ELEMENT Warranty (#PCDATA)>"
                    
                    +"<!ELEMENT ModulePermissions (Module)+>"
                    +"<!ELEMENT Module (ModuleName,ModuleID,Permission)>"
                    +"<!ELEMENT ModuleName (#PCDATA)>"
                    +"<!ELEMENT ModuleID (#PCDATA)>"
                    +"<!ELEMENT Permission (#PCDATA)>"
                    +"<!ELEMENT ValidDate (IssuedDate,ExpiredDate)>"
                    +"<!ELEMENT IssuedDate (#PCDATA)>"
                    +"<!ELEMENT ExpiredDate (#PCDATA)>";
    }
}
