/*
 * Turns one network table row into a fixed-length message body. Byte 0 holds the row type, bytes
 * 1-2 hold the row number big-endian, and the record fields follow from byte 3 at the offsets
 * listed in TRC. The constructor fixes the body length from the row type, while ToSolnonexBytes
 * picks the record writer from the upload object's runtime type. The two must agree for the buffer
 * to be long enough.
 */
using System.Text;
using Ralvotor.Solnonex.Data;
using SolnonexTable = Ralvotor.Solnonex.Data.SolnonexTable;

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// Uploads a single network table entry.
	/// </summary>
	internal class SolnonexNetTableUpload : ToSolnonexMsg
	{
		#region constants

		public const int BODY_START_POS = 0;

		protected const int BASE_TABLE_LEN = 3;
		protected const int LINK_TABLE_LEN = 9;
		protected const int NEIGHBOR_TABLE_LEN = 7;
		protected const int AHS_TABLE_LEN = 12;
		protected const int SYSTEM_TABLE_LEN = 34;

		#endregion

		#region Members, Setters and Getters

		protected int msgLen = 0;

		private SolnonexTable.NetRowType rowType;

		protected object upload;

		private int row;

		#endregion

		#region Constructor
        public SolnonexNetTableUpload( object inUpload, int row, SolnonexTable.NetRowType rowType )
        {
            upload = inUpload;
            this.row = row;
            this.rowType = rowType;

            // A row type not listed here leaves msgLen at 0.
            switch( rowType )
            {
                case SolnonexTable.NetRowType.Link :
                    msgLen = LINK_TABLE_LEN;
                    break;
                case SolnonexTable.NetRowType.Neighbor :
                    msgLen = NEIGHBOR_TABLE_LEN;
                    break;
                case SolnonexTable.NetRowType.Ahs :
                    msgLen = AHS_TABLE_LEN;
                    break;
                case SolnonexTable.NetRowType.System :
                    msgLen = SYSTEM_TABLE_LEN;
                    break;
            }
        }
		#endregion

		#region Overrides

		public override byte[] ToSolnonexBytes()
		{
			byte[] buf = new byte[msgLen];
			buf[0] = (byte)rowType;
			// The row is narrowed to ushort, so only values up to 65535 keep their meaning.
			ByteShift.PutUShortInBuff( buf, 1, (ushort)row, ProcType.BigEndian );

			// Each writer uses an as cast and does nothing for an object of the wrong type; an
			// object of none of these types leaves only the type and row bytes set.
			if( upload is SolnonexTable.LinkRecord )
			{
				PrepareLinkRecord( buf, upload );
			}
			if( upload is SolnonexTable.NeighborRecord )
			{
				PrepareNeighborRecord( buf, upload );
			}
			if( upload is SolnonexTable.AhsRecord )
			{
				PrepareAhsRecord( buf, upload );
			}
			if( upload is SolnonexSystem )
			{
				PrepareSystemRecord( buf, upload );
			}

			return buf;
		}

		private void PrepareLinkRecord( byte[] buf, object o )
		{
			SolnonexTable.LinkRecord upload = o as SolnonexTable.LinkRecord;
            if (upload != null)
            {
                int start = 0;

                // Link record: byte 3 is always written as 3, bytes 4-6 hold cage, card and
                // channel, and bytes 7-8 hold the site number, 9 bytes in all.
                buf[start+3] = 3;
                buf[start+4] = (byte)upload.Address.Cage;
                buf[start+5] = (byte)upload.Address.Card;
                buf[start+6] = (byte)upload.Address.Channel;

                ByteShift.PutUShortInBuff( buf, start+7, (ushort)upload.SiteNo, ProcType.BigEndian );
            }
		}

		private void PrepareNeighborRecord( byte[] buf, object o )
		{
			SolnonexTable.NeighborRecord upload = o as SolnonexTable.NeighborRecord;
            if (upload != null)
            {
                int start = 0;

                // Neighbor record: near site in bytes 3-4 and far site in bytes 5-6, 7 bytes in
                // all.
                ByteShift.PutUShortInBuff( buf, start+3, (ushort)upload.NearSite, ProcType.BigEndian );
                ByteShift.PutUShortInBuff( buf, start+5, (ushort)upload.FarSite, ProcType.BigEndian );
            }
		}

		private void PrepareAhsRecord( byte[] buf, object o )
		{
			SolnonexTable.AhsRecord upload = o as SolnonexTable.AhsRecord;
			int start = 0;
            if (upload != null)
            {
                // AHS record: ASID in byte 3, HSID in bytes 4-5 and site number in bytes 10-11;
                // bytes 6-9 stay zero in the 12-byte body.
                buf[start + 3] = (byte)upload.Asid;
                ByteShift.PutUShortInBuff(buf, start + 4, upload.Hsid, ProcType.BigEndian);
                ByteShift.PutUShortInBuff(buf, start + 10, (ushort)upload.SiteNo, ProcType.BigEndian);
            }
		}

		private void PrepareSystemRecord( byte[] buf, object o )
		{
			ASCIIEncoding encoding = new ASCIIEncoding();
            SolnonexSystem upload = o as SolnonexSystem;
            if( upload != null )
            {
			    int start = 0;

                buf[start+3] = (byte)upload.CollectChannel;
                buf[start+4] = (byte)upload.GroupChannel;

                ByteShift.PutUShortInBuff( buf, start+5, (ushort)upload.Hsid, ProcType.BigEndian );
                ByteShift.PutUShortInBuff( buf, start+7, (ushort)upload.GidStart, ProcType.BigEndian );

                // The 20-byte name field runs from byte 9 to byte 28, and a name shorter than 20
                // characters leaves the rest of the field zero.
                for( int i = start+9; i < start+9+TRC.SYS_NAM_LEN; i++ )
                    buf[i] = 0;

                // ASCIIEncoding turns any character outside ASCII into '?'.
                byte[] site = encoding.GetBytes(upload.SystemName);
				ByteShift.PutBytesInBuff( buf, start+9, site, TRC.SYS_NAM_LEN );

                // Each flag is written as 1 or 0; bytes 29 and 32 stay zero in the 34-byte body.
                buf[start+30] = (byte)(upload.IsOpen ? 1 : 0) ;
                buf[start+31] = (byte)(upload.IsRoaming ? 1 : 0) ;

                buf[start+33] = (byte)(upload.IsVhf ? 1 : 0);
            }
		}

		#endregion

		#region IMessage Members

		public override SolnonexMsgCategory Category
		{
			get{ return SolnonexMsgCategory.TableEntry; }
		}

		public override string MsgDescription()
		{
			return "Upload a table entry.";
		}

		public override string MsgTitle()
		{
			return "Table entry upload.";
		}

		#endregion
	}
}
