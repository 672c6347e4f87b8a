/*
 * Turns a fixed-layout receipt buffer into fields: a number at offset 0, another at offset 2, a
 * status byte at offset 4, and an ASCII subject of up to 15 bytes starting at offset 10. The
 * byte-array constructor parses at once, while the parameterless one leaves every field at its
 * default until the properties set it. The status byte is exposed both as a raw byte and as
 * receipt flags.
 */
using System;
using System.Text;


namespace Ralvotor.Solnonex.Communications.Messages
{
    [Serializable]
	public class SolnonexTextRecptMssg : FromSolnonexMsg, ITinyBinFormattable
	{
        /// <summary>
        /// Each value is a distinct bit, so they combine: a status of 0x03 reads as
        /// Delivery_Receipt | Read_Receipt.
        /// </summary>
        [Flags]
        public enum RecpType
        {
            Delivery_Receipt = 0x0001,
            Read_Receipt     = 0x0002,
            Undeliverable    = 0x0004,
        }

        /// <summary>
        /// Byte offsets into the incoming buffer; bytes 5 through 9 are never read by the parse.
        /// </summary>
        private const int MIN_POS  = 0;
        private const int HSID_POS = 2;
        private const int STAT_POS = 4;
        private const int SUBJ_POS = 10;
        private const int SUBJ_LEN = 15;



        /// <summary>
        /// ParseSolnonexBytes fills min, hsid, status and subjectText only, so mssgNum and fromHsid
        /// change only through their setters.
        /// </summary>
        private int mssgNum     = 0;
        private int hsid        = 0;
        private int min         = 0;
        private int fromHsid    = 0;

        private byte status = (byte)0;
        private string subjectText = null;
        
        public SolnonexTextRecptMssg()
        {}
        public SolnonexTextRecptMssg(byte[] fromSolnonex)
        {
            ParseSolnonexBytes(fromSolnonex);
        }

        public int MssgNum
        {
            get{return mssgNum;}
            set{mssgNum = value;}
        }
        public int Hsid
        {
            get{return hsid;}
            set{hsid = value;}
        }
        
        public int Min
        {
            get{return min;}
            set{min = value;}
        }
        public int FromHsid
        {
            get{return fromHsid;}
            set{fromHsid = value;}
        }
        
        public byte Status
        {
            get{return status;}
            set{status = value;}
        }
        public string SubjectText
        {
            get{return subjectText;}
            set{subjectText = value;}
        }
        /// <summary>
        /// Shares the status field with Status, so setting either one overwrites the other; a raw
        /// status of 0x05 reads back as Delivery_Receipt | Undeliverable.
        /// </summary>
        public RecpType RType
        {
            get{return (RecpType)status;}
            set{status = (byte)value;}
        }

        // Note that this assumes ASCII encoding as always safe.
        public override void ParseSolnonexBytes(byte[] fromSolnonex)
        {
            int i=0;
            // Both two-byte fields are read through ByteShift with ProcType.BigEndian, at offsets
            // 0 and 2.
            min = ByteShift.GetUShortFromBuff(fromSolnonex, MIN_POS, ProcType.BigEndian);
            hsid = ByteShift.GetUShortFromBuff(fromSolnonex, HSID_POS, ProcType.BigEndian);
            
            // The raw byte is kept as is, with no check that it holds only defined RecpType bits.
            status = fromSolnonex[STAT_POS];

            // Scans at most SUBJ_LEN bytes from SUBJ_POS and stops at the first zero byte, which
            // is left out of the subject. A zero at offset 3 gives i = 3, and no zero gives i =
            // 15. A buffer without a zero must hold at least 25 bytes.
            for(i=0;i<SUBJ_LEN;i++)
            {
                if(fromSolnonex[SUBJ_POS+i]==0)
                    break;
            }

            // With Encoding.ASCII, any byte above 0x7F in the subject decodes as '?'.
            Encoding enc= Encoding.ASCII;  
            subjectText = enc.GetString(fromSolnonex, SUBJ_POS, i);
        }

        // Required by SolnonexMssg
        public override SolnonexMsgCategory Category 
        {
            // The category is fixed and does not depend on the parsed bytes.
            get{return SolnonexMsgCategory.Rtd;}
        }

        public override string MsgDescription()
        {
            return "Delivery / Read receipt message ";
        }
        public override string MsgTitle()
        {
            return "Delivery / Read receipt message ";
        }

        public override string ToString()
        {
            return " ";
        }


        #region ITinyBinFormattable Members

        byte[] ITinyBinFormattable.TinySeralize()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void ITinyBinFormattable.TinyDeseralize(System.IO.Stream s)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void ITinyBinFormattable.TinyDeseralize(byte[] buf)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void ITinyBinFormattable.TinyDeseralize(byte[] buf, int start)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
