/*
 * Adds firmware and hardware revision values to a card file; each instance creates its own
 * VersionParam objects, so new files do not start out sharing one.
 */
using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Solnonex.Data
{
	/// <summary>
	/// Description of VersionedFile.
	/// </summary>
	public class SolnonexPCMCIAVersionedFile : SolnonexPCMCIAFile
	{
		private VersionParam firmwareRev = new VersionParam();
		private VersionParam hardwareRev = new VersionParam();
		
		public VersionParam FirmwareRev
		{
			get{ return firmwareRev; }
			set{ firmwareRev = value; }
		}
		
		public VersionParam HardwareRev
		{
			get{ return hardwareRev; }
			set{ hardwareRev = value; }
		}		
	}
}
