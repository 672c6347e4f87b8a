using System.IO;

using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Solnonex.Data
{
	/// <summary>
	/// Makes references to the Firmware File
	/// </summary> 	
	public class SolnonexPCMCIAFirmwareFile : SolnonexPCMCIAVersionedFile
	{

		private CardTypes deviceType;

		public CardTypes DeviceType
		{
			get{ return deviceType; }
			set{ deviceType = value; }
		}

		public SolnonexPCMCIAFirmwareFile()
		{}

	}

}
