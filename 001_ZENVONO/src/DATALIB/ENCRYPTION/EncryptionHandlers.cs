using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ZENVONO.DATALIB.ENCRYPTION
{
    /// <summary>
    /// STAND-IN: the licence server's own cipher is not in the repository. This is a reversible
    /// cipher of the same shape (AES, random IV in front, written as hex so it can be posted as
    /// is); a reply from the real server cannot be read with it, so the licence login is refused.
    /// </summary>
    public class EncryptionHandlers
    {
        private const string CIPHER_PASSPHRASE = "ZENVONO.DATALIB.ENCRYPTION";
        private static readonly byte[] CIPHER_SALT = Encoding.ASCII.GetBytes("ZENVONO-SALT");

        public EncryptionHandlers()
        {
        }

        private static Rijndael GetCipher()
        {
            Rijndael alg = Rijndael.Create();
            Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(CIPHER_PASSPHRASE, CIPHER_SALT, 1000);
            alg.Key = pdb.GetBytes(32);
            return alg;
        }

        public string encryptString(string strClearText)
        {
            using (Rijndael alg = GetCipher())
            using (MemoryStream ms = new MemoryStream())
            {
                alg.GenerateIV();
                ms.Write(alg.IV, 0, alg.IV.Length);
                using (CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] bytClear = Encoding.UTF8.GetBytes(strClearText);
                    cs.Write(bytClear, 0, bytClear.Length);
                }
                return BitConverter.ToString(ms.ToArray()).Replace("-", "");
            }
        }

        public string decryptString(string strCipherText)
        {
            byte[] bytCipher = new byte[strCipherText.Length / 2];
            for (int i = 0; i < bytCipher.Length; i++)
            {
                bytCipher[i] = Convert.ToByte(strCipherText.Substring(i * 2, 2), 16);
            }
            using (Rijndael alg = GetCipher())
            {
                byte[] bytIV = new byte[alg.BlockSize / 8];
                Array.Copy(bytCipher, bytIV, bytIV.Length);
                alg.IV = bytIV;
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(bytCipher, bytIV.Length, bytCipher.Length - bytIV.Length);
                    }
                    return Encoding.UTF8.GetString(ms.ToArray());
                }
            }
        }
    }
}
