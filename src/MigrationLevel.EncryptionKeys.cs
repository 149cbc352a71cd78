using System.Security.Cryptography;
using System.Windows.Forms;

namespace BelsaNor
{
    public partial class MigrationLevel : Form
    {
        /// <summary>
        /// A fresh random 16-byte IV for AesOperation.Encrypt. Each call returns new bytes; no
        /// fixed value is kept.
        /// </summary>
        private byte[] funToIV()
        {
            byte[] iv = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(iv);
            }
            return iv;
        }

        /// <summary>
        /// A fresh random 32-byte (AES-256) key for AesOperation.Encrypt. Each call returns new
        /// bytes; no fixed secret is kept.
        /// </summary>
        private byte[] funToAESKEY()
        {
            byte[] key = new byte[32];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(key);
            }
            return key;
        }
    }
}
