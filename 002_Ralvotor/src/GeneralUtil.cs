using System;
using System.Reflection;
using System.ComponentModel;
using System.IO;

namespace Ralvotor
{
	public class GeneralUtil
	{
		/// <summary>
		/// Returns the string value of an enum assuming this enum has a DescriptionAttribute.
		/// </summary>
		/// <param name="value">An enum with a DescriptionAttribute.</param>
		public static string GetStrFromEnum(Enum value)
		{
			// Falls back to the enum name when the field has no DescriptionAttribute.
			FieldInfo fieldInfo_ = value.GetType().GetField(value.ToString());

			DescriptionAttribute[] attrib_ = 
				(DescriptionAttribute[])fieldInfo_.GetCustomAttributes(
				typeof(DescriptionAttribute),false);

			return attrib_.Length > 0 ? attrib_[0].Description : value.ToString();
		}

		/// <summary>
		/// Returns a byte array representing the bytes in the named file.
		/// </summary>
		/// <param name="filePath">Path and name of the file.</param>
		public static byte[] GetBytesFromFile(string filePath)
		{
			using (FileStream fs = File.OpenRead(filePath))
			{
				// The whole file is read into one array sized to the stream length.
				byte[] bytes = new byte[fs.Length];
				int currentOffset = 0;
				int currentBytesToRead = bytes.Length;
				// This while loop ensures all bytes get read because theReadMethod may
				// return before reading all the bytes if the file is large or the network is slow
				while (currentBytesToRead > 0)
				{
					int bytesRead = fs.Read(bytes, currentOffset, currentBytesToRead);
					if (!(bytesRead > 0))
						throw new EndOfStreamException(String.Format("End of stream reached with {0} bytes left to read", currentBytesToRead));
					currentBytesToRead -= bytesRead;
					currentOffset += bytesRead;
				}
				return bytes;
			}
		}

		/// <summary>
		/// Returns the folder of the executing assembly, ending in a backslash, with the "file:\"
		/// prefix removed.
		/// </summary>
		public static string GetAppPath()
		{
			string CodeBase = Assembly.GetExecutingAssembly().CodeBase;
			string bin = Path.GetDirectoryName(CodeBase);
			// The empty check prevents indexing into an empty string.
			if (bin != "" && bin[bin.Length-1] != '\\')
				bin += '\\';
			bin = bin.Replace("file:\\","");
			return bin;
		}
	}
}
