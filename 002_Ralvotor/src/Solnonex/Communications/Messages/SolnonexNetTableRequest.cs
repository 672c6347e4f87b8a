using Ralvotor.Solnonex.Data;
using System.Xml.Serialization;


namespace Ralvotor.Solnonex.Communications.Messages
{
    /// <summary>
    /// This class defines the message sent out to request a specific net table row.
    /// </summary>
    public class SolnonexNetTableRequest : ToSolnonexMsg
    {
        const int BODY_START_POS = 0;
        const int MSG_SIZE = 3; //This message is only 3 bytes long.
        const int BODY_LEN = 3; //as above.

        //Item offset in message.
        const int TYPE_POS = 0;
        const int ROW_POS = 1;

        Ralvotor.Solnonex.Data.SolnonexTable.NetRowType rowType = Ralvotor.Solnonex.Data.SolnonexTable.NetRowType.Ahs;
        int row = 0;

        #region Constructor(s)
        /// <summary>
        /// Default constructor
        /// </summary>
        public SolnonexNetTableRequest() { }

        /// <summary>
        /// Constructs an instance of this class based on desired type and 0-based net table row
        /// </summary>
        /// <param name="rowType">The NetTable row type</param>
        /// <param name="row">Zero based row index</param>
        public SolnonexNetTableRequest(Ralvotor.Solnonex.Data.SolnonexTable.NetRowType rowType, int row)
        {
            this.rowType = rowType;
            this.row = row;
        }

        #endregion

        #region Public Data Access
        /// <summary>
        /// Gets or sets type of net table to request
        /// </summary>
        public Ralvotor.Solnonex.Data.SolnonexTable.NetRowType TableType
        {
            get { return rowType; } set { rowType = value; }
        }

        /// <summary>
        /// Sets row number
        /// </summary>
        public int Row { get { return row; } set { row = value; } }
        #endregion

        #region SolnonexMessage Override Functions
        /// <summary>
        /// Layout is 3 bytes: byte 0 is the row type and bytes 1–2 are the row, big-endian. A row
        /// above 65535 is truncated to its low 16 bits, so 65536 is sent as 0.
        /// </summary>
        public override byte[] ToSolnonexBytes()
        {
            byte[] toSolnonex = new byte[MSG_SIZE];

            toSolnonex[TYPE_POS] = (byte)rowType;
            ByteShift.PutUShortInBuff(toSolnonex, ROW_POS, (ushort)row, ProcType.BigEndian);

            return toSolnonex;
        }

        public override SolnonexMsgCategory Category { get { return SolnonexMsgCategory.TableEntry; } }
        public override string MsgDescription()
        {
            return ("Request table row type:" + rowType.ToString() + ", row:" + (row));
        }

        public override string MsgTitle()
        {
            return ("Request Table Row");
        }

        /// <summary>
        /// Returns an empty string, so the writer's log line shows nothing for this message.
        /// </summary>
        public override string ToString()
        {
            return ("");
        }
        #endregion
    }
}
