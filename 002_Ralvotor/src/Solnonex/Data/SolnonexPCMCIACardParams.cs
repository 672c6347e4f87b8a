namespace Ralvotor.Solnonex.Data
{
	public class SolnonexPCMCIACardParams
	{
		private ushort cardType;
		private uint   totalSpace;		// total number of bytes the file system has on the card
		private uint   freeSpace;
		
		public ushort CardType
		{
			get{ return cardType; }
			set{ cardType = value; }
		}

		public uint TotalSpace
		{
			get{ return totalSpace; }
			set{ totalSpace = value; }
		}

		public uint FreeSpace
		{
			get{ return freeSpace; }
			set{ freeSpace = value; }
		}

		public uint UsedSpace
		{
			// Wraps to a large value when free space exceeds total space, since both are unsigned.
			get{ return totalSpace - freeSpace; }
		}		
	}
}
