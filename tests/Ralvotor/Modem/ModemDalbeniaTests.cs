/*
 * Sends requests through the inherited engine and checks what the inherited site recorded or
 * answered. It covers saving and counting macros, DTMF prefix digits, pulses, the card status a
 * site reports unasked after a card update, and a net ping carried as a pass-through.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Ralvotor.Dalbenia.Communications.Messages;
using Ralvotor.Dalbenia.Data;
using Ralvotor.Dalbenia.Networking;
using Ralvotor.Dalbenia.Networking.Messages;
using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Messages;
using Ralvotor.Solnonex.Data;
using Xunit;

namespace Tests.Ralvotor.Modem
{
    public class ModemDalbeniaTests : ModemSiteTest
    {
        /// <summary>
        /// Transacts and expects a reply of the given type. A failure shows the transaction's
        /// description, and the received message is returned.
        /// </summary>
        SolnonexMessage Answer(ToSolnonexMsg msg, Type expect)
        {
            SolnonexTransaction t = Transact(msg, expect);
            Assert.True(t.IsSuccess, t.Description);
            return t.ReceivedMessage;
        }

        [Fact]
        public void MacroDtmfPulseAndCardStatusAreAnsweredFromTheSite()
        {
            DalbeniaMacro macro = new DalbeniaMacro();
            macro.MacroID = 12;
            macro.Alias = "PATCH";
            macro.FromAddress = new SolnonexAddress(1, 2, 3);
            DalbeniaMacroResource res = new DalbeniaMacroResource();
            res.Address = new SolnonexAddress(2, 5, 1);
            res.MIN = 77;
            macro.Resources.Add(res);
            Answer(new DalbeniaMacroSaveRequest(macro), typeof(SolnonexAck));
            // The site keeps macro 12 as raw bytes, and parsing them back gives an equal macro.
            Assert.Equal(macro, new DalbeniaMacroParser().ParseBytes(site.Macros[12]));
            DalbeniaMacroCountResponse count = (DalbeniaMacroCountResponse)Answer(new DalbeniaMacroCountRequest(), typeof(DalbeniaMacroCountResponse));
            Assert.Equal(1, count.MacroCount);

            Answer(new DalbeniaMacroSaveDTMFDigRequest("*9#"), typeof(SolnonexAck));
            DalbeniaMacroDTMFDigResponse digs = (DalbeniaMacroDTMFDigResponse)Answer(new DalbeniaMacroDTMFDigRequest(), typeof(DalbeniaMacroDTMFDigResponse));
            Assert.Equal("*9#", digs.DTMFPrefixDigs);

            Assert.IsType<DalbeniaPulseResponse>(Answer(new DalbeniaPulseRequest(), typeof(DalbeniaPulseResponse)));
            Assert.Equal(1, site.Pulses);

            // A card update installs the card; the site reports its status unasked.
            List<DalbeniaCardStatusReceive> statuses = new List<DalbeniaCardStatusReceive>();
            // The status comes unasked on another thread. The handler is attached before the card
            // update so that report cannot be missed.
            ManualResetEvent reported = new ManualResetEvent(false);
            engine.CardStatusMsgReceived += delegate (object s, SolnonexMsgEventArgs e)
            {
                statuses.Add((DalbeniaCardStatusReceive)e.Message);
                reported.Set();
            };
            SolnonexMC card = new SolnonexMC();
            card.Address = new SolnonexAddress(1, 3, 0);
            Answer(new SolnonexSendCardUpdate(card), typeof(SolnonexAck));
            Assert.True(reported.WaitOne(5000));
            DalbeniaCardStatusReceive status = Assert.Single(statuses);
            Assert.True(status.IsInstalled);
            Assert.Equal(1, status.Cage);
            Assert.Equal(3, status.Card);
            // A SolnonexMC card is reported as a MasterCard.
            Assert.Equal(CardTypes.MasterCard, status.CardType);
        }

        [Fact]
        public void PassThruPingIsNetAcked()
        {
            // HSID 10 with no remote-site collection is enough to send a single net message.
            DalbeniaNetMsgEngine net = new DalbeniaNetMsgEngine(engine, 10, "host", null);
            ManualResetEvent acked = new ManualResetEvent(false);
            // Signalled when the net ack for the ping comes back.
            net.AckNakReceived += delegate { acked.Set(); };
            DalbeniaNetPing ping = new DalbeniaNetPing();
            ping.DestHSID = 20;
            net.SendNetMsg(ping);
            Assert.True(acked.WaitOne(5000));
            // Polls for up to about 1 s for the site to record the ping, since the ack can arrive
            // before the record appears.
            for (int i = 0; i < 50 && site.NetMsgs.Count == 0; i++) Thread.Sleep(20);
            Assert.IsType<DalbeniaNetPing>(Assert.Single(site.NetMsgs));
        }
    }
}
