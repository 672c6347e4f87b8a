/*
 * Plain holder for license-related strings, grouped under the key number noted above each field.
 * Only CurrentClientsUnits and FillerChars start with values; every other field starts as null.
 */
using System.Collections.Generic;

namespace Ralvotor
{
	#region EncryptedFileContents
	/// <summary>
	/// Contains values that vary with the level of encryption.  Could be in flux if
	/// the defaults don't work.
	/// </summary>
	public class EncryptedFileContents 
	{
		//key 2
		public string PasswordIterations;
		public string EncryptionKey;

		//key 3
		public string Product;
		public string Serial;

		//key 4
		public string Key;

		//key 5
		public List<string> FillerChars = new List<string>();
		public string Miscellaneous;

		//key 6
		public string CurrentClientsUnits = "ABC";
		public string Features;
		public string MaxClientsUnits;

		//key 7
		public string Expiration;
	}
	#endregion
}
