/*
 * Plain holder of public string fields and a FillerChars list, with no behavior; FillerChars
 * starts empty, CurrentClientsUnits has a preset value, and every other field starts null.
 */
using System.Collections.Generic;

namespace Trident
{
    public class EncryptedFileContents
    {
        public string PasswordIterations;
        public string EncryptionKey;

        public List<string> FillerChars = new List<string>();
        public string Product;

        public string CurrentClientsUnits = "ABC";

        public string Serial;
        public string Key;
        public string Miscellaneous;
        public string Features;
        public string MaxClientsUnits;

        public string Expiration;
    }
}
