/*
 * Decodes the reply to a bulk packet: a result byte, then the number of the packet that result
 * answers.
 */
using System;
using System.Xml.Serialization;
using Ralvotor.Solnonex.Communications;

namespace Ralvotor.Solnonex.Communications.Messages
{
    [Serializable]
    public class SolnonexBulkPacketResult : FromSolnonexMsg
    {
        int result;
        public int Result
        {
            get { return result; }
        }

        int packetNo;
        public int PacketNo
        {
            get { return packetNo; }
        }

        public bool IsAck()
        {
            // Only a result of 1 counts as an ACK; any other value, 0 included, is reported as a
            // NAK.
            return result == 1;
        }

        public override void ParseSolnonexBytes(byte[] fromSolnonex)
        {
            // Byte 0 is the result and bytes 1 and 2 the packet number, high byte first, so 0x01
            // 0x00 0x05 reads as ACK for packet 5.
            result = fromSolnonex[0];
            packetNo = ByteShift.GetUShortFromBuff(fromSolnonex, 1, ProcType.BigEndian);
        }

        public override SolnonexMsgCategory Category
        {
            get { return SolnonexMsgCategory.Transaction; }
        }

        public override string MsgDescription()
        {
String desc = (IsAck()) ? "ACK" : "NAK";
return String.Format("Bulk Packet Result {0}", desc);
        }

        public override string MsgTitle()
        {
            return "Bulk Packet Result";
        }
    }
}
