namespace Ralvotor
{
	/// <summary>
	/// Encrypts a server key for handing it to a client, and decrypts it again on the client.
	/// Hands on to Cryptography under the library's own key string.
	/// </summary>
	public static class Crypto
	{
		private const string CryptoKey = "Ralvotor.Crypto";

		public static string Encrypt(string clearText)
		{
			return Cryptography.EncryptString(clearText, CryptoKey);
		}

		public static string Decrypt(string cipherText)
		{
			return Cryptography.DecryptString(cipherText, CryptoKey);
		}
	}
}
