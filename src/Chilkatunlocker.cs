using System;
using Chilkat;

namespace ChilkatUnlocker
{
    /// <summary>
    /// Unlocks the Chilkat components and keeps the RSA key pair of product codes
    /// </summary>
    public class Chilkatunlocker
    {
        //Environment variable that holds the purchased Chilkat unlock code
        public const string UNLOCK_CODE_VARIABLE = "CHILKAT_UNLOCK_CODE";

        //RSA key pair (2048 bits, XML form): windows-1252 text, raw-deflated, base64
        private const string PRIVATE_KEY = "TZXHDqtoDEYfiAUdgpSJRAsESOCnw47eS+jw9JO7mKtZWt6c79iy76bFqtnpRu2aPe7vIV3bdX5UVaMEwihUFplLUGE6ApV8FdR5"
            + "TzeAkeLAiLKfRr7ET3FE5BZ/sTbRphJOvtsukq0ZtcrxNAiIerMXZtS3Gjsu6X3puf0ZptiDO1ZocntEZJ297AG4rqaLVmlM0OAZ"
            + "/VgxzShvjfIxGOCJegG+QKEn+/ZVaDJdmCYLSs4xnD4a2sWAVe4dS1tLCBa83bhY/Ujw1JVaMTXlTL381xhuQzOnkrpJPvRtuNNc"
            + "NWsyaY30W05roqOm1G3KiZGk3S9A1RUWa+KjluEWdI4T19+C5zAnVcsZU2g1vCir4XgNS5vMbhzA16siut7A9oQIH20iwfu1wB/G"
            + "tWXyhZRyeNuLJpsx2mT3f/65w/8ZvovHOPRZvzxYwHJ3+G95Nx7bzVerme+p1k0rLCRqeKzGm+fiimxgSL15BBwaIQUaT4jRVQuG"
            + "gAqKXK7rQBzwrNZ6y9DKT0CD8BmVKv7B1o4zORK2mGwiILnj+Eyc/MOLUxGnGlvYPWJGIvGDCZnL2ebhSPBRma0J50D2nYk4PVMG"
            + "lOIx/SKguHaTF7rCCwyEy/uXyHjcwWOVqNIM7He1yBXttisv2yluv9Au3qG4ypIAy/2dIVp2B+knBmztKfKTobh2qfDdokNWIZ94"
            + "HE1r7aDPxRuMbEX6t6a1LbXZfcszzTMkyRhiiDmmmGcpDSipL6cF7Mstm1lPuuxGSi5Pzd+Zx/VJRQ+ElmaoelnqVpHniAynTQ41"
            + "fYg/ZPC4C8YDsDnI5iw57YQuv/Kqo5a4C4a+MLXxZQmgeQVhztbtkrBm9Ru2hgRp2U/pgCJVV3Cb7mQfiOJWMBpUCMoGoX2OuRWT"
            + "cst7Q/J4Oz/Rhg9Y5nM2an6bb3oLC+ZK8lfCJ9pxEY6UW8UTsQxBuLTq0+v8b1FVI5vqsYJNvS6LMaHofC2dH/MP+C6Ax3NL+/P2"
            + "rNZLPXaZ2uJi7ytVQODEng2nzdMDpUxIEDGL+3ALTISRJnrhao1hsrym0l7xmpLEuBHD5NV1pnewycUGYeImpfpteiaM6Gvk9j3L"
            + "hO3g67Cn/cBmnHJzYJzdkniXn0mHcs2ZDqksbyhJL90EEx7aJSdx8yv6BK6ahLhg/hH9A76/+i2b5gw8RONdQvwyWLDTLhKNMZ8m"
            + "FSkDX1l+bFemndsuy/XsSfu8II7U85IarqRnVxPcnD9l08djztg0LjaZ5wcAHX/y8lP0cUW7nY3mDZDMjRpd9PK6hcTYKzZTnegL"
            + "Wg1pLuAa3XyYpiybfRvU+p08pRp0Iw4/dnDw8StcLLebjW/X9/Pt/OP7L/ZdeIhUuiNADdB1F9GoxI6CshSFRKDlFnqMZneUDmnp"
            + "optwP+poFxiJTpv25ZuXNAWLuhpEJeuwLqv+rXuByqqtqvU2zZjNPpNQVu+kAEj7gSyVVp1hF3VXo0bREqKE2hVfkkPCGJfk29tJ"
            + "jUwcaEGGd7pE08/yay4LqRYgG2k3IBlcXcoc91M5hKoCYa7nkJ1dq6IeogS5I7gqTWlEpCpnZBije5FLoX5xoi4NnA/CcGNPGWNX"
            + "0R3jCrzfhbiPL2zkkrJLSBXxTaVvRpS9ZPo3AKJA2gjfBr7OQKVTAJgNyjqom6oijz1beESFN50JUXmGr+FI6WRAQItebLVM0lPN"
            + "BCwAf86h8LjD//9A/wI=";

        private const string PUBLIC_KEY = "TdHJcoIwAIDhB/KQSllnqDNhmSCbQADRG5RNggSCoPL0PbXT43/9fjXC0Knead4v1UH1aLn0y3y43Yh9MUbjhoUa7ZooMcTvyd4n"
            + "HpNDTjCpYlpZmWdIZ0XO11jfYMz3JfoUvP6eW3je43Z8B/xO9ODGBZ3cca8Nedupjn3KijO4Q4PU8fhhneAW0zBN3ZOJ24Dt6DkY"
            + "xptCRmslth8o4dk8NeEU2hKL5cmWhPKhkOrSakmQDDntHwFwNK9Aa88bGKyyVjg+Auzeug0j7Swes+N4XSmZS+SsKNtNRHtHi4tZ"
            + "JLlC1msuyV+d6Kys5kdBSqdw7yzA7Hjfaa/r5Z4kRTc1usYlpdPOnC05103ERNNdriRVTJJQ7xbbTM8UDrwJXv03As/tAXwljS3h"
            + "+NFaV/nZkGrmpAg+v75U8Cusmq+RDtXwOMAQair4SxX8P/ID";

        /// <summary>
        /// unlock the Gzip component
        /// </summary>
        /// <param name="gzip">component to unlock</param>
        public bool unlockComponent(Gzip gzip)
        {
            return gzip.UnlockComponent(unlockCode());
        }

        /// <summary>
        /// unlock the Rsa component
        /// </summary>
        /// <param name="rsa">component to unlock</param>
        public bool unlockComponent(Rsa rsa)
        {
            return rsa.UnlockComponent(unlockCode());
        }

        /// <summary>
        /// unlock the Crypt2 component
        /// </summary>
        /// <param name="crypt">component to unlock</param>
        public bool unlockComponent(Crypt2 crypt)
        {
            return crypt.UnlockComponent(unlockCode());
        }

        /// <summary>
        /// deflated, base64 private key
        /// </summary>
        public string privateKey()
        {
            return PRIVATE_KEY;
        }

        /// <summary>
        /// deflated, base64 public key
        /// </summary>
        public string publicKey()
        {
            return PUBLIC_KEY;
        }

        /// <summary>
        /// the unlock code from the environment
        /// </summary>
        private string unlockCode()
        {
            return Environment.GetEnvironmentVariable(UNLOCK_CODE_VARIABLE);
        }
    }
}
