/*
 * Keeps a card file's type and names it by using the enum's integer value as an index into a
 * nine-entry table that the constructor fills; values outside 0 to 8 make FileTypeStr throw.
 */
using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Solnonex.Data
{
	/// <summary>
	/// Base class of an SOLNONEX PCMCIA file
	/// </summary> 	
	public class SolnonexPCMCIAFile
	{

		private PCMCIA_FILE_TYPE fileType;
		private string[] fileTypes;
		
		public PCMCIA_FILE_TYPE FileType
		{
			get{ return fileType; }
			set{ fileType = value; }
		}

		public string FileTypeStr
		{
			get{ return fileTypes[(int)fileType]; }
		}
		
		public SolnonexPCMCIAFile()
		{
			fileTypes = new string[9] { "Card Info", "Firmware", "Speech", "Logging", "HW Config", "Net Config", "Sys Config", "User Registry", "NVRAM" };
		}
	}
}
