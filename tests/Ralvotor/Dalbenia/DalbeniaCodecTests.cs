using System;
using Ralvotor;
using Ralvotor.Dalbenia.Communications.Messages;
using Ralvotor.Dalbenia.Data;
using Ralvotor.Solnonex.Communications.Messages;
using Ralvotor.Solnonex.Data;
using Xunit;

namespace Tests.Ralvotor.Dalbenia
{
    public class DalbeniaCodecTests
    {
        [Fact]
        public void SavedMacroParsesBackAsTheSameMacro()
        {
            DalbeniaMacro macro = new DalbeniaMacro();
            macro.MacroID = 0x0102;
            macro.Alias = "Fire dispatch";
            macro.IsProtected = true;
            macro.IsAllowPartialMacro = true;
            macro.FromAddress = new SolnonexAddress(1, 2, 3);
            macro.HSID = 700;
            macro.GroupID = 12;
            macro.AudioDelay = 9;
            macro.Resources.Add(new DalbeniaMacroResource(new SolnonexAddress(3, 5, 1), 10401));
            macro.Resources.Add(new DalbeniaMacroResource(new SolnonexAddress(0, 15, 7), 10402));

            byte[] body = new DalbeniaMacroSaveRequest(macro).ToSolnonexBytes();
            Assert.Equal(36 + 2 * 4, body.Length);
            Assert.Equal(new byte[] { 0x35, 1, 0x28, 0xA1 }, ByteShift.CopyBytesFromArray(body, 36, 4));

            DalbeniaMacroResponse resp = new DalbeniaMacroResponse();
            resp.ParseSolnonexBytes(body);
            Assert.Equal(macro, resp.Macro);
            Assert.False(resp.Macro.IsFlashValid);
        }

        [Fact]
        public void MacroRequestsCarryDigitsAndIds()
        {
            DalbeniaMacroDTMFDigResponse digs = new DalbeniaMacroDTMFDigResponse();
            digs.ParseSolnonexBytes(new DalbeniaMacroSaveDTMFDigRequest("*91").ToSolnonexBytes());
            Assert.Equal("*91", digs.DTMFPrefixDigs);

            Assert.Equal(new byte[] { 1, 0x01, 0x02 }, new DalbeniaMacroRequest(DalbeniaMacroRequest.REQUEST_TYPE.BY_MACRO_ID, 0x0102).ToSolnonexBytes());
            Assert.Equal(new byte[] { 0x12, 0x34 }, new DalbeniaMacroRunCommand(0x1234).ToSolnonexBytes());
            Assert.Empty(new DalbeniaPulseRequest().ToSolnonexBytes());

            DalbeniaMacroCountResponse count = new DalbeniaMacroCountResponse();
            count.ParseSolnonexBytes(new byte[] { 0x01, 0x00 });
            Assert.Equal(256, count.MacroCount);

            DalbeniaMacroUpdateReceive update = new DalbeniaMacroUpdateReceive();
            update.ParseSolnonexBytes(new byte[] { 0, 7, 0x35, 2, 0x03, 0, 2 });
            Assert.Equal(7, update.MacroID);
            Assert.Equal(new SolnonexAddress(3, 5, 2), update.Address);
            Assert.True(update.IsGrouping && update.IsError);
            Assert.Equal(DalbeniaMacroUpdateReceive.ERROR_TYPE.NO_RESOURCE, update.ErrorType);
        }

        [Fact]
        public void CardStatusAndPassThruAreParsed()
        {
            DalbeniaCardStatusReceive status = new DalbeniaCardStatusReceive();
            status.ParseSolnonexBytes(new byte[] { 1, 2, 3, 0, 134 });
            Assert.True(status.IsInstalled);
            Assert.Equal(2, status.Cage);
            Assert.Equal(3, status.Card);
            Assert.Equal(CardTypes.dalbeNiaDualDSPIOCard, status.CardType);

            DalbeniaPassThruSend send = new DalbeniaPassThruSend(new byte[] { 9, 8, 7 });
            send.DestHSID = 0x0203;
            Assert.Equal(new byte[] { 2, 3, 9, 8, 7 }, send.ToSolnonexBytes());
            DalbeniaPassThruReceive recv = new DalbeniaPassThruReceive(new byte[] { 9, 8, 7 });
            Assert.Equal(new byte[] { 9, 8, 7 }, recv.Payload);

            Assert.Throws<Exception>(() => send.Payload = new byte[DalbeniaPassThruSend.MAX_PAYLOAD_LEN + 1]);
        }
    }
}
