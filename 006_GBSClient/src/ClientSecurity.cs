using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GBSClient
{
	/// <summary>
	/// Reversible encryption of the strings the client keeps: the OAuth consumer key and secret in
	/// the settings, and the username_x1/password_x1 registry values. The text is encrypted with
	/// AES and stored as base64. An empty string stays empty both ways.
	/// </summary>
	public class ClientSecurity
	{
		private readonly byte[] m_bKey;
		private readonly byte[] m_bIV;

		public ClientSecurity()
		{
			Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes("GBSClient Desktop", Encoding.UTF8.GetBytes("GBSClient.ClientSecurity"), 1000);
			this.m_bKey = deriveBytes.GetBytes(32);
			this.m_bIV = deriveBytes.GetBytes(16);
		}

		public string EncryptString(string sText)
		{
			if (string.IsNullOrEmpty(sText))
			{
				return string.Empty;
			}
			using (Aes aes = Aes.Create())
			using (ICryptoTransform encryptor = aes.CreateEncryptor(this.m_bKey, this.m_bIV))
			{
				byte[] bPlain = Encoding.UTF8.GetBytes(sText);
				return Convert.ToBase64String(encryptor.TransformFinalBlock(bPlain, 0, bPlain.Length));
			}
		}

		public string DecryptString(string sText)
		{
			if (string.IsNullOrEmpty(sText))
			{
				return string.Empty;
			}
			using (Aes aes = Aes.Create())
			using (ICryptoTransform decryptor = aes.CreateDecryptor(this.m_bKey, this.m_bIV))
			{
				byte[] bCipher = Convert.FromBase64String(sText);
				return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(bCipher, 0, bCipher.Length));
			}
		}
	}
}
