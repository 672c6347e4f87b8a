/*
 * Request asking the device to reboot a site. It is identified by the public message ID 118 and
 * placed in the Transaction category. Its title and description are fixed strings.
 */
using System;
using Ralvotor.Solnonex;
using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Solnonex.Communications.Messages
{
    public class SolnonexResetSiteRequest:ToSolnonexMsg
    {
        public const UInt16 ID = 118; 
        const int MSG_SIZE = 10;

        public SolnonexResetSiteRequest()
            : base()
        {
 
        }

        public override byte[] ToSolnonexBytes()
        {
            byte[] msgBytes = null;


            return msgBytes;
        }



        public override SolnonexMsgCategory Category
        {
            get { return SolnonexMsgCategory.Transaction; }
        }

        public override string MsgDescription()
        {
            return "Request Site Reboot.";
        }

        public override string MsgTitle()
        {
            return "Reboot";
        }
    }
}
