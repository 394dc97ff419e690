using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Data;
using System.Windows.Forms;



namespace Zenvono.QG
{

	/// 
	/// Encryption and Decryption Functions
	/// 
	public class clsEncrypt
	{
		/// <summary>
		/// Description: Encryption and Decryption Functions
		/// Class: clsEncrypt
		/// 
		/// Errors Trapped: YES
		/// Comments - Uses Rijndael Algorithm
		/// </summary>


		#region Encrypt class constants

		/// Class Title for Message Box
		private const String CLASS_TITLE = "C_E";

		#endregion


		#region Encrypt class constructors

		/// <summary>
		/// Default Constructor
		/// </summary>                
		public clsEncrypt()
		{
		}

		#endregion


		#region Encrypt class private procedures

		/// <summary>
		/// Encrypt a Byte Array using Rijndael
		/// </summary>
		/// <param name="clearData">clear data a byte array</param>
		/// <param name="Key">key byte array</param>
		/// <param name="IV">initialization byte array</param>
		/// <returns>Byte array or null if exception</returns>
		private static Byte[] EncryptBA(Byte[] clearData, Byte[] Key, Byte[] IV)
		{
			try
			{
				MemoryStream ms = new MemoryStream();
				Rijndael alg = Rijndael.Create();
				alg.Key = Key;
				alg.IV = IV;
				CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
				cs.Write(clearData, 0, clearData.Length);
				cs.Close();
				Byte[] encryptedData = ms.ToArray();
				return encryptedData;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, CLASS_TITLE + ":_EBA", 
							MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
		}

		/// <summary>
		/// Decrypt a byte array using Rijndael
		/// </summary>
		/// <param name="cipherData">cipher data a byte array</param>
		/// <param name="Key">key byte array</param>
		/// <param name="IV">initialization byte array</param>
		/// <returns>Byte array or null if exception</returns>
		private static Byte[] DecryptBA(Byte[] cipherData, Byte[] Key, Byte[] IV)
		{ 
			try
			{
				MemoryStream ms = new MemoryStream();
				Rijndael alg = Rijndael.Create();
				alg.Padding = PaddingMode.PKCS7;
				alg.Key = Key;
				alg.IV = IV;
				CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
				cs.Write(cipherData,0,cipherData.Length);
				cs.FlushFinalBlock();
				Byte[] decryptedData = ms.ToArray();
				cs.Close();
				return decryptedData;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, CLASS_TITLE + ":_DBA", 
							MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
		}

		#endregion


		#region Encrypt class public methods
		
		/// <summary>
		/// Encrypts a string
		/// </summary>
		/// <param name="strText">clear string</param>
		/// <param name="strEncryptPassword">encrypt password</param>
		/// <returns>Encrypted string</returns>
		public static String Encrypt(String strText, String strEncryptPassword)
		{
			String buffer = "";
			try
			{			
				// clear text is a string
				Byte[] clearBytes = Encoding.Unicode.GetBytes(strText);   
			
				// convert encrypt password to a binary key
				PasswordDeriveBytes pdb = new PasswordDeriveBytes(strEncryptPassword, new Byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 
						0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
				Byte[] encryptedBytes = EncryptBA(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16));
                buffer = Convert.ToBase64String(encryptedBytes);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, CLASS_TITLE + ":_E", 
							MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return buffer;			
		}

		/// <summary>
		/// Decrypts a string
		/// </summary>
		/// <param name="cipherText">an encrypted string</param>
		/// <param name="strEncryptPassword">encrypt password</param>
		/// <returns>Decrypted string</returns>
		public static String Decrypt(String cipherText, String strEncryptPassword)
		{
			String buffer = "";
			try
			{
				// convert cipher text to a byte array
				Byte[] cipherBytes = Convert.FromBase64String(cipherText);
 
				// convert the encrypt password (and a fixed salt) to a binary key 
				PasswordDeriveBytes pdb = new PasswordDeriveBytes(strEncryptPassword, new Byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 
						0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
				Byte[] decryptedData = DecryptBA(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16));

				buffer = Encoding.Unicode.GetString(decryptedData);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, CLASS_TITLE + ":_D", 
							MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return buffer;
		}

		#endregion
	}
}
