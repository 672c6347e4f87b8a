/*
 * Reads and writes a remote resource record in a byte buffer at an offset the caller chooses. The
 * record holds four big-endian 16-bit fields, a nested DalbeniaNetAddress, and two length-prefixed
 * strings for the resource name and the icon name. ParseBytes fills the fields from a buffer.
 * PlaceBytes writes them back at the same fixed offsets, and TotalLen gives the byte count
 * PlaceBytes needs. Both strings are measured and converted with encodingType, so their prefixes
 * hold byte counts, not character counts.
 */
using System;
using System.Text;

namespace Ralvotor.Dalbenia.Networking
{
	/// <summary>
	/// A class for encapsulating format of an Dalbenia Remote Resource payload.
	/// </summary>
	public class DalbeniaRemoteResource : IConvertBytes
	{
		#region Constants
		
		/// <summary>
		/// The static (non-dynamic length) member length.
		/// </summary>
		private const int STATIC_MEMBER_LEN = 12;
		
		/// <summary>
		/// Offsets are relative to startPos, and each numeric field is a big-endian ushort of two
		/// bytes.
		/// </summary>
		private const int URHSID_POS = 0x00;
		
		private const int GID_POS = 0x02;

		private const int MIN_POS = 0x04;

		private const int AUDIO_DELAY_POS = 0x06;

		private const int NET_ADDRESS_POS = 0x08;

		/// <summary>
		/// The name length sits at 0x0D, so the net address placed at 0x08 gets the five bytes in
		/// between.
		/// </summary>
		private const int RESOURCE_NAME_LEN_POS = 0x0D;

		private const int RESOURCE_NAME_POS = 0x0F;

        /// <summary>
        /// The icon name has no fixed offset; its two-byte length prefix comes straight after the
        /// resource name bytes.
        /// </summary>
        private const int ICON_NAME_SIZE_LEN = 0x02;
		#endregion
		
		#region Members
		
		private ushort urHSID = 0; 
		
		private ushort gid = 0;

		private ushort min = 0;

		private ushort audioDelay = 0;
		
		private string resourceName = "";
		
		private string iconName = "";
		
		private DalbeniaNetAddress netAddress = new DalbeniaNetAddress();

		protected Encoding encodingType = Encoding.ASCII;
		
		
		#endregion
		
		#region Construction
		
		public DalbeniaRemoteResource()
		{
		}
		
		public DalbeniaRemoteResource(byte[] buff, int startPos)
		{
			ParseBytes(buff, startPos);
		}

		#endregion
		
		#region Display Helpers
		
		public static String MIN_PROPERTY_NAME = "MIN";
		public static String NET_ADDRESS_PROPERTY_NAME = "NetAddress";
        /// <summary>
        /// Property name for the audio delay.
        /// </summary>
        public static string AUDIO_DELAY_PROPERTY_NAME = "AudioDelay";

		public override string ToString()
		{
			return resourceName;
		}

		#endregion
		
		#region Public Properties
		
		/// <summary>
		/// STATIC_MEMBER_LEN covers the four ushort fields and the two length prefixes (8 + 2 + 2).
		/// The encoded strings are added on top, and the net address is added only when it is set.
		/// </summary>
		public int TotalLen
		{
			get
			{
				int len = STATIC_MEMBER_LEN;
				if(netAddress != null)
				{
					len += netAddress.TotalLen;
				}
				len += encodingType.GetByteCount(resourceName);
				len += encodingType.GetByteCount(iconName);
				return len;
			}
		}

		public String ResourceName
		{
			get {return resourceName;}
			set {resourceName = value;}
		}

		public String IconName
		{
			get {return iconName;}
			set {iconName = value;}
		}
		
		public DalbeniaNetAddress NetAddress
		{
			get {return netAddress;}
			set {netAddress = value;}
		}
		
		
		public ushort URHSID
		{
			get {return urHSID;}
			set {urHSID = value;}
		}
		public ushort GID
		{
			get {return gid;}
			set {gid = value;}
		}
		public ushort MIN
		{
			get {return min;}
			set {min = value;}
		}
		public ushort AudioDelay
		{
			get {return audioDelay;}
			set {audioDelay = value;}
		}

		#endregion
		
		#region Public Methods
		
		/// <summary>
		/// Each stage is read only if the buffer still holds it. A stage that does not fit leaves
		/// its field at its previous value, so a short buffer gives a partly updated object.
		/// </summary>
		public void ParseBytes(byte[] buff, int startPos)
		{
			// 0x0F bytes cover the fixed header up to and including the name length prefix.
			if(buff.Length >= startPos+RESOURCE_NAME_POS)
			{
				urHSID = ByteShift.GetUShortFromBuff(buff, startPos+URHSID_POS, ProcType.BigEndian);
				gid = ByteShift.GetUShortFromBuff(buff, startPos+GID_POS, ProcType.BigEndian);
				min = ByteShift.GetUShortFromBuff(buff, startPos+MIN_POS, ProcType.BigEndian);
				audioDelay = ByteShift.GetUShortFromBuff(buff, startPos+AUDIO_DELAY_POS, ProcType.BigEndian);
				netAddress = new DalbeniaNetAddress(buff, startPos+NET_ADDRESS_POS);
				ushort strLen = ByteShift.GetUShortFromBuff(buff, startPos+RESOURCE_NAME_LEN_POS, ProcType.BigEndian);
				if(buff.Length >= startPos+RESOURCE_NAME_POS+strLen)
				{
					resourceName = encodingType.GetString(buff, startPos+RESOURCE_NAME_POS, (int)strLen);				
				}
				// startPos moves past the name even when the name was not read. Example: startPos
				// 0 and strLen 4 put the name at bytes 15..18, the icon length at 19..20 and the
				// icon text from 21.
				startPos += RESOURCE_NAME_POS + strLen;
				if(buff.Length >= startPos+ ICON_NAME_SIZE_LEN)
				{
					ushort nameLen = ByteShift.GetUShortFromBuff(buff, startPos, ProcType.BigEndian);
					startPos += ICON_NAME_SIZE_LEN;
					if(buff.Length >= startPos+nameLen)
					{
						iconName = encodingType.GetString(buff, startPos, (int)nameLen);
					}
				}
			}
		}

		public void PlaceBytes(byte[] buff, int startPos)
		{
			// If the buffer is shorter than startPos + TotalLen, nothing is written at all.
			if(buff.Length >= startPos+TotalLen)
			{
				ByteShift.PutUShortInBuff(buff, startPos+URHSID_POS, urHSID, ProcType.BigEndian);
				ByteShift.PutUShortInBuff(buff, startPos+GID_POS, gid, ProcType.BigEndian);
				ByteShift.PutUShortInBuff(buff, startPos+MIN_POS, min, ProcType.BigEndian);
				ByteShift.PutUShortInBuff(buff, startPos+AUDIO_DELAY_POS, audioDelay, ProcType.BigEndian);
				netAddress.PlaceBytes(buff, startPos+NET_ADDRESS_POS);
				// Lengths are byte counts in encodingType, cast to the 16-bit prefix width.
				ushort strLen = (ushort)encodingType.GetByteCount(resourceName);
				ByteShift.PutUShortInBuff(buff, startPos+RESOURCE_NAME_LEN_POS, strLen, ProcType.BigEndian);
				ByteShift.PutBytesInBuff(buff, startPos+RESOURCE_NAME_POS, encodingType.GetBytes(resourceName), strLen);
				int pos = startPos+RESOURCE_NAME_POS + strLen;

			    ushort iconNameLen = (ushort)encodingType.GetByteCount(iconName);
			    ByteShift.PutUShortInBuff(buff, pos, iconNameLen, ProcType.BigEndian);
                ByteShift.PutBytesInBuff(buff, pos+ICON_NAME_SIZE_LEN, encodingType.GetBytes(iconName), iconNameLen);
			}
		}
		
		#endregion
	}
}
