using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Ralvotor
{
	/// <summary>
	/// Encrypts a string under a key string with AES, and decrypts it again. The AES key is the
	/// SHA-256 hash of the key string; the random IV stands before the cipher text, and the
	/// whole is written in base 64.
	/// </summary>
	public class Cryptography
	{
		private Cryptography() { }

		public static string EncryptString(string clearText, string key)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = HashKey(key);
				aes.GenerateIV();
				using (MemoryStream ms = new MemoryStream())
				{
					ms.Write(aes.IV, 0, aes.IV.Length);
					using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
					{
						byte[] clear = Encoding.UTF8.GetBytes(clearText);
						cs.Write(clear, 0, clear.Length);
					}
					return Convert.ToBase64String(ms.ToArray());
				}
			}
		}

		public static string DecryptString(string cipherText, string key)
		{
			byte[] data = Convert.FromBase64String(cipherText);
			using (Aes aes = Aes.Create())
			{
				byte[] iv = new byte[aes.BlockSize / 8];
				Array.Copy(data, iv, iv.Length);
				aes.Key = HashKey(key);
				aes.IV = iv;
				using (MemoryStream ms = new MemoryStream())
				{
					using (CryptoStream cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Write))
					{
						cs.Write(data, iv.Length, data.Length - iv.Length);
					}
					return Encoding.UTF8.GetString(ms.ToArray());
				}
			}
		}

		private static byte[] HashKey(string key)
		{
			using (SHA256 sha = SHA256.Create())
			{
				return sha.ComputeHash(Encoding.UTF8.GetBytes(key));
			}
		}
	}
}
