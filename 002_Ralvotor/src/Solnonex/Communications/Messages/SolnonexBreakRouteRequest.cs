using System;
using Ralvotor.Solnonex.Communications;

namespace Ralvotor.Solnonex.Communications.Messages
{
    /// <summary>
    /// This message allows the host of two networked Rtds to tell one of them to break the network.
    /// </summary>
    public class SolnonexBreakRouteRequest : ToSolnonexMsg
    {
        /// <summary>
        /// Unused by ToSolnonexBytes, which writes its fields at fixed offsets from the start of the
        /// buffer.
        /// </summary>
        private const Int32 BODY_START_POS = 0;
        /// <summary>
        /// Two 16-bit site numbers, so the body is always 4 bytes.
        /// </summary>
        private const UInt16 MSG_LEN = 4;

        /// <summary>
        /// The connected (guest) site goes first on the wire, before the router site, even though
        /// the router site is declared first here.
        /// </summary>
        private const UInt16 CONNECTED_SITE_NUM_POS = 0;
        private const UInt16 ROUTER_SITE_NUM_POS = 2;


        private UInt16 routerSiteNumber = 0;
        public UInt16 RouterSiteNumber 
        {
            get{return routerSiteNumber;}
            set{routerSiteNumber = value;}
        }

        private UInt16 connectedSiteNumber = 0;

        public UInt16 ConnectedSiteNumber
        {
            get{return connectedSiteNumber;}
            set{connectedSiteNumber = value;}
        }

        public SolnonexBreakRouteRequest()
        {
        }

        /// <summary>
        /// Instantiates a SolnonexBreakRouteRequest
        /// </summary>
        /// <param name="rtrSiteNum">Host Rtd site number</param>
        /// <param name="conSiteNum">Guest Rtd site number</param>
        public SolnonexBreakRouteRequest(UInt16 rtrSiteNum, UInt16 conSiteNum)
        {
            this.routerSiteNumber = rtrSiteNum;
            this.connectedSiteNumber = conSiteNum;
        }

        /// <summary>
        /// Builds the 4-byte body. The router site goes at offset 2 and the connected site at
        /// offset 0, both big-endian. For example, router 5 and connected 3 give 00 03 00 05.
        /// </summary>
        public override byte[] ToSolnonexBytes()
        {
            Byte[] toRtdBytes = new Byte[MSG_LEN];

            ByteShift.PutUShortInBuff(toRtdBytes, ROUTER_SITE_NUM_POS, routerSiteNumber, ProcType.BigEndian);
            ByteShift.PutUShortInBuff(toRtdBytes, CONNECTED_SITE_NUM_POS, connectedSiteNumber, ProcType.BigEndian);

            return toRtdBytes;
        }

         public override SolnonexMsgCategory Category
         {
             get { return SolnonexMsgCategory.Transaction; }
         }

        public override string MsgTitle()
        {
            return "SOLNONEX Break Route Request";
        }

        public override string MsgDescription()
        {
            return "Request to break networked route to remote SOLNONEX.  (Used when logging off of SOLNONEX)";
        }
    }
}
