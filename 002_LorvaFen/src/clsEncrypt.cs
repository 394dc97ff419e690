using System;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO;

namespace LorvaFen
{
    /// <summary>
    /// This class Encrypts and Decrypts strings using passwords
    /// Advanced Encryption Standard (AES) algorithm
    /// (http://stackoverflow.com/questions/1093365/simple-encryption-in-winforms)
    /// </summary>
    public class clsEncrypt
    {
        #region Class Wide Variables
        
        /// <summary>
        /// STRING variable for this class title
        /// </summary>
        private const string CLASS_TITLE = "C_E";

        #endregion

        #region Methods

        /// <summary>
        /// This is a public constructor
        /// </summary>
        public clsEncrypt()
        {
        }

        /// <summary>
        /// This method encrypts a BYTE ARRAY
        /// </summary>
        /// <param name="clearData">BYTE ARRAY - Un-Encrypted Data</param>
        /// <param name="Key">BYTE ARRAY - Key</param>
        /// <param name="IV">BYTE ARRAY - Initialized Vector</param>
        /// <returns>BYTE ARRAY - Encrypted Data</returns>
        private static byte[] EncryptBA(byte[] clearData, byte[] Key, byte[] IV)
        {
            // Any exception here is shown in a message box and null is returned, so the caller
            // gets null rather than an exception.
            try
            {
                MemoryStream ms = new MemoryStream();
                Rijndael alg = Rijndael.Create();
                alg.Key = Key;
                alg.IV = IV;
                // The CryptoStream writes into the MemoryStream, so the cipher text has to be read
                // from ms only after cs is closed.
                CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
                cs.Write(clearData, 0, clearData.Length);
                // Close flushes the final block and its padding; if ms were read before this, the
                // last block would be missing.
                cs.Close();
                byte[] encryptedData = ms.ToArray();
                return encryptedData;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, CLASS_TITLE + ":_EBA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// This method decrypts a BYTE ARRAY
        /// </summary>
        /// <param name="cipherData">BYTE ARRAY - Encrypted Data</param>
        /// <param name="Key">BYTE ARRAY - Key</param>
        /// <param name="IV">BYTE ARRAY - Initialized Vector</param>
        /// <returns>BYTE ARRAY - Unencrypted Data</returns>
        private static byte[] DecryptBA(byte[] cipherData, byte[] Key, byte[] IV)
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                Rijndael alg = Rijndael.Create();
                alg.Key = Key;
                alg.IV = IV;
                // Decryption also runs in Write mode, so the plain bytes collect in ms just as the
                // cipher bytes do in EncryptBA.
                CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(cipherData, 0, cipherData.Length);
                // A wrong key or damaged cipher text usually fails here, when the padding of the
                // final block is checked.
                cs.Close();
                byte[] decryptedData = ms.ToArray();
                return decryptedData;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, CLASS_TITLE + ":_DBA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// This method encrypts a STRING
        /// </summary>
        /// <param name="strText">STRING - String Buffer to Encrypt</param>
        /// <param name="strEncryptPassword">STRING - Encrypt Key</param>
        /// <returns>STRING - Encrypted String</returns>
        public static string Encrypt(string strText, string strEncryptPassword)
        {
            string strReturnValue = "";

            try
            {
                // The text is encoded as UTF-16 (two bytes per char), so Decrypt must decode with
                // Encoding.Unicode as well.
                byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(strText);

                // Key and IV are both derived from the password and a fixed salt, so the same text
                // and password always give the same cipher text.
                PasswordDeriveBytes pdb = new PasswordDeriveBytes(strEncryptPassword,
                    System.Text.Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));

                // The order matters: the first 32 derived bytes become the key and the next 16 the
                // IV, and Decrypt must take them in the same order.
                byte[] encryptedData = EncryptBA(clearBytes,
                         pdb.GetBytes(32), pdb.GetBytes(16));

                // If EncryptBA failed and returned null, this throws, and the caller gets a second
                // message box and an empty string.
                strReturnValue = Convert.ToBase64String(encryptedData);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, CLASS_TITLE + ":_E", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return strReturnValue;
        }

        /// <summary>
        /// This method decrypts a STRING
        /// </summary>
        /// <param name="cipherText">STRING - Encrypted Buffer</param>
        /// <param name="strEncryptPassword">STRING - Encrypt Key</param>
        /// <returns>STRING - Decrypted String</returns>
        public static string Decrypt(string cipherText, string strEncryptPassword)
        {
            string strReturnValue = "";

            try
            {
                // Input that is not valid Base64 throws here and the method returns an empty
                // string.
                byte[] cipherBytes = Convert.FromBase64String(cipherText);

                PasswordDeriveBytes pdb = new PasswordDeriveBytes(strEncryptPassword,
                         System.Text.Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));

                byte[] decryptedData = DecryptBA(cipherBytes,
                         pdb.GetBytes(32), pdb.GetBytes(16));

                strReturnValue = System.Text.Encoding.Unicode.GetString(decryptedData);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, CLASS_TITLE + ":_D", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return strReturnValue;
        }

        #endregion
    }
}
