namespace DllProductCodeGenerator
{
    /// <summary>
    /// it is the productCode object with xml format
    /// </summary>
    public class ClientCode
    {
        private string _encodedProductCode;

        /// <summary>
        /// Constructor
        /// </summary>
        public ClientCode()
        {
            // Starts empty, not null; an encode whose cipher component fails to unlock can still
            // store null here.
            _encodedProductCode="";
        }

        /// <summary>
        /// Getter and Setter
        /// </summary>
        public string encodedProductCode
        {
            get { return _encodedProductCode; }
            set { _encodedProductCode = value; }
        }

    }
}
