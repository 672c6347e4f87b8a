/*
 * Round-trips Dalbenia message bodies and card records through their encoders and parsers, and
 * checks the bytes against fixed arrays. Each test builds an object or a raw body, encodes or
 * parses it, and compares fields or bytes. The tests cover macros, DTMF digits, card status,
 * pass-through sends, the DSP I/O, network link and CPU card records, and per-card field range
 * validation.
 */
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
            // Addresses are packed with the cage in the high nibble and the card in the low nibble
            // of one byte, followed by a channel byte. This is the layout behind the 0x35 checked
            // below.
            macro.FromAddress = new SolnonexAddress(1, 2, 3);
            macro.HSID = 700;
            macro.GroupID = 12;
            macro.AudioDelay = 9;
            macro.Resources.Add(new DalbeniaMacroResource(new SolnonexAddress(3, 5, 1), 10401));
            macro.Resources.Add(new DalbeniaMacroResource(new SolnonexAddress(0, 15, 7), 10402));

            byte[] body = new DalbeniaMacroSaveRequest(macro).ToSolnonexBytes();
            // The body is 36 fixed bytes plus 4 per resource, so two resources give 36 + 8 = 44.
            Assert.Equal(36 + 2 * 4, body.Length);
            // The first resource record starts at offset 36. Address 3-5-1 gives 0x35 and then 1,
            // and id 10401 is written big-endian as 0x28A1 (40 * 256 + 161).
            Assert.Equal(new byte[] { 0x35, 1, 0x28, 0xA1 }, ByteShift.CopyBytesFromArray(body, 36, 4));

            DalbeniaMacroResponse resp = new DalbeniaMacroResponse();
            resp.ParseSolnonexBytes(body);
            // The parsed macro must compare equal to the source, so every field set above has to
            // survive the save body.
            Assert.Equal(macro, resp.Macro);
            // IsFlashValid was never set on the source and comes back false.
            Assert.False(resp.Macro.IsFlashValid);
        }

        [Fact]
        public void MacroRequestsCarryDigitsAndIds()
        {
            DalbeniaMacroDTMFDigResponse digs = new DalbeniaMacroDTMFDigResponse();
            digs.ParseSolnonexBytes(new DalbeniaMacroSaveDTMFDigRequest("*91").ToSolnonexBytes());
            Assert.Equal("*91", digs.DTMFPrefixDigs);

            // The request body is a type byte, 1 for BY_MACRO_ID, followed by the id big-endian:
            // 0x0102 becomes 0x01, 0x02.
            Assert.Equal(new byte[] { 1, 0x01, 0x02 }, new DalbeniaMacroRequest(DalbeniaMacroRequest.REQUEST_TYPE.BY_MACRO_ID, 0x0102).ToSolnonexBytes());
            Assert.Equal(new byte[] { 0x12, 0x34 }, new DalbeniaMacroRunCommand(0x1234).ToSolnonexBytes());

            DalbeniaMacroCountResponse count = new DalbeniaMacroCountResponse();
            // The count is read big-endian, so 0x01, 0x00 gives 256, not 1.
            count.ParseSolnonexBytes(new byte[] { 0x01, 0x00 });
            Assert.Equal(256, count.MacroCount);

            DalbeniaMacroUpdateReceive update = new DalbeniaMacroUpdateReceive();
            // Bytes 0,7 give id 7, and 0x35,2 give address 3-5-2 by the same nibble packing. The
            // remaining bytes 0x03,0,2 must yield both the grouping and error flags and
            // NO_RESOURCE.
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
            // Installed 1, cage 2 and card 3 lead the body. The trailing 134 is the same device
            // type the DSP I/O record writes below.
            status.ParseSolnonexBytes(new byte[] { 1, 2, 3, 0, 134 });
            Assert.True(status.IsInstalled);
            Assert.Equal(2, status.Cage);
            Assert.Equal(3, status.Card);
            Assert.Equal(CardTypes.dalbeNiaDualDSPIOCard, status.CardType);

            DalbeniaPassThruSend send = new DalbeniaPassThruSend(new byte[] { 9, 8, 7 });
            // DestHSID 0x0203 is written big-endian ahead of the payload, giving 2, 3 and then 9,
            // 8, 7.
            send.DestHSID = 0x0203;
            Assert.Equal(new byte[] { 2, 3, 9, 8, 7 }, send.ToSolnonexBytes());

            // Assert.Throws demands the exact type, so an oversized payload must raise a plain
            // Exception from the setter, not a subclass.
            Assert.Throws<Exception>(() => send.Payload = new byte[DalbeniaPassThruSend.MAX_PAYLOAD_LEN + 1]);
        }

        [Fact]
        public void DalbeniaCardsParseBackFromTheirRecords()
        {
            DalbeniaDualDSPIO dsp = new DalbeniaDualDSPIO();
            dsp.Address = new SolnonexAddress(1, 4, 0);
            dsp.ConsoleHSID = 513;
            dsp.ConsolePortNumber = 7;
            dsp.VOXThreshold = 300;
            dsp.IsELeadEnabled = true;
            dsp.LinkName = "North link";
            dsp.IsInUse = true;
            dsp.ResourceName = "Engine 5";
            dsp.MLeadDelay = 40;
            // ParseCard writes a 4-byte address header, holding the device type at DEV_TYPE_POS,
            // and then the 110-byte record. ParseBytes below reads only the record.
            byte[] buf = new byte[4 + 110];
            new DalbeniaDualDSPIOParser().ParseCard(dsp, buf, 0);
            Assert.Equal(134, buf[CardParser.DEV_TYPE_POS]);
            DalbeniaDualDSPIO dspBack = (DalbeniaDualDSPIO)new DalbeniaDualDSPIOParser().ParseBytes(ByteShift.CopyBytesFromArray(buf, 4, 110));
            Assert.Equal(513, dspBack.ConsoleHSID);
            // The test expects the value written as ConsolePortNumber to read back as
            // LTRHomeRepeater.
            Assert.Equal(7, dspBack.LTRHomeRepeater);
            Assert.Equal(300, dspBack.VOXThreshold);
            Assert.True(dspBack.IsELeadEnabled && dspBack.IsInUse && !dspBack.IsAlertFleet);
            Assert.Equal("North link", dspBack.LinkName);
            Assert.Equal("Engine 5", dspBack.ResourceName);
            Assert.Equal(40, dspBack.MLeadDelay);

            DalbeniaNetworkLink link = new DalbeniaNetworkLink();
            link.Address = new SolnonexAddress(0, 2, 0);
            link.T1Type = T1Type.ESF;
            link.T1RunLength = 600;
            link.IsT1Master = true;
            // The network link record is 14 bytes after the same 4-byte header, and its device
            // type is 133.
            buf = new byte[4 + 14];
            new DalbeniaNetworkLinkParser().ParseCard(link, buf, 0);
            Assert.Equal(133, buf[CardParser.DEV_TYPE_POS]);
            DalbeniaNetworkLink linkBack = (DalbeniaNetworkLink)new DalbeniaNetworkLinkParser().ParseBytes(ByteShift.CopyBytesFromArray(buf, 4, 14));
            Assert.Equal(T1Type.ESF, linkBack.T1Type);
            Assert.Equal(600, linkBack.T1RunLength);
            // IsB8ZS was left unset and must stay false after the round trip.
            Assert.True(linkBack.IsT1Master && !linkBack.IsB8ZS);
            // links equal in their T1 settings hash alike, wherever they sit
            linkBack.Address = new SolnonexAddress(1, 4, 0);
            // A single entry needs both Equals and GetHashCode to agree for the two links.
            Assert.Single(new System.Collections.Generic.HashSet<DalbeniaNetworkLink> { link, linkBack });

            DalbeniaCPU cpu = new DalbeniaCPU();
            cpu.Address = new SolnonexAddress(0, 1, 0);
            buf = new byte[4];
            new DalbeniaCPUParser().ParseCard(cpu, buf, 0);
            // The CPU card has no record, only the header of cage, card, device type and channel:
            // 0, 1, 128, 0 for address 0-1-0.
            Assert.Equal(new byte[] { 0, 1, 128, 0 }, buf);
            // The CPU parser refuses a card of another kind with ArgumentException.
            Assert.Throws<ArgumentException>(() => new DalbeniaCPUParser().ParseCard(link, buf, 0));
        }

        [Fact]
        public void FieldValidationReportsOnlyOutOfRangeFields()
        {
            DalbeniaDualDSPIO dsp = new DalbeniaDualDSPIO();
            // These values all lie inside their ranges, giving a baseline with no errors.
            dsp.ConsoleHSID = 1; dsp.ConsolePortNumber = 1; dsp.Protocol = 1; dsp.MobileHSID = 1;
            dsp.PassPortPrimaryGID = 1; dsp.PassPortGID = 1; dsp.ConsoleMIN = 1;
            dsp.VOXThreshold = 30; dsp.VOXTimer = 30; dsp.LTRGroup = 1;
            FieldRangeValidator validator = new DalbeniaFieldValidationFactory().GetValidator(dsp);
            Assert.Empty(validator.RetrieveValidationErrors(dsp));

            // Port 21 is out of range. Only this field must be reported, named in camelCase.
            dsp.ConsolePortNumber = 21;
            System.Collections.ArrayList errors = validator.RetrieveValidationErrors(dsp);
            Assert.Single(errors);
            Assert.Equal("consolePortNumber", ((FieldValidationError)errors[0]).FieldName);

            DalbeniaNetworkLink link = new DalbeniaNetworkLink();
            link.PcmBus = 10;
            // The factory picks the validator by card type, and an out-of-range PcmBus of 10 on an
            // otherwise default link yields exactly one error.
            Assert.Single(new DalbeniaFieldValidationFactory().GetValidator(link).RetrieveValidationErrors(link));
        }
    }
}
