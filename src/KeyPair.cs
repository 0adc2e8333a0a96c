namespace DllProductCodeGenerator
{
    /// <summary>
    /// PublicKey and PrivateKey
    /// </summary>
    class KeyPair
    {
        private string _publicKey;
        private string _privateKey;

        /// <summary>
        /// Constructor
        /// </summary>
        public KeyPair()
        {
            // Both keys start empty; generateKeyPair fills them with text the cipher component
            // imports, the public key for encode and the private key for decode.
            _publicKey="";
            _privateKey="";
        }

        /// <summary>
        /// Getter and Setter
        /// </summary>
        public string publicKey
        {
            get{return _publicKey;}
            set{ _publicKey = value;}
        }

        /// <summary>
        /// Getter and Setter
        /// </summary>
        public string privateKey
        {
            get { return _privateKey; }
            set { _privateKey = value; }
        }

    }
}
