/*
 * Tests for the Device menu jobs, each run from Form1's handler against a Radio.RadioServer. The
 * server listens on a port the system picks, and that port is written into the program's RadioPort
 * setting before a fresh window opens with a sample codeplug. Each test calls a menu handler,
 * waits for the background job with WaitForDevice, and checks the status bar, the recorded
 * messages or what a later read returns. Write-then-read round trips, cloning and refusals for a
 * mismatched radio all go through the same server. The last test checks SuTcpConnection's framing
 * of buffered bytes without any link.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using Neptune_Option_Board_CPS;
using Tests.Cps;
using Xunit;

namespace Tests.Radio
{
    /// <summary>
    /// The Device menu jobs run from Form1's handlers through its XnlEngine against the stand-in
    /// radio on a free loopback port, which the program gets through its RadioPort setting.
    /// </summary>
    [Collection("Form1")]
    public class RadioLinkTests
    {
        private const string Model = "H98QDH9JA7AN";      // Samples.NewCodeplug's model
        private const string Serial = "123TST4567";       // and serial number

        /// <summary>
        /// Starts the stand-in (with the same XnlAuthKey setting as the program), points the
        /// program at it and runs the test in a fresh main window with a sample codeplug open.
        /// </summary>
        private static void WithRadio(string model, string serial, Action<Harness> test)
        {
            // Stopped in the finally block even when the test fails, so no listener outlives its
            // test.
            global::Radio.RadioServer radio = new global::Radio.RadioServer(model, serial, null);
            // Port 0 asks the system for a free port; the port it chose is read back from
            // radio.Port.
            radio.Start(0);
            try
            {
                UseRadioPort(radio.Port);
                Harness.Run(h =>
                {
                    h.Open(Samples.WriteCno(h.Dir, Samples.NewCodeplug()));
                    h.Get<UndoEngine>("undoEngine").bAnyChangeCpMade = false;    // nothing to save before a read
                    test(h);
                });
            }
            finally
            {
                radio.Stop();
            }
        }

        private static void UseRadioPort(int port)
        {
            // The generated Settings class is reached by reflection. Its Default instance is an
            // ApplicationSettingsBase, so the indexer changes RadioPort in memory for this process
            // without saving it.
            ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(Form1).Assembly
                .GetType("Neptune_Option_Board_CPS.Properties.Settings").GetProperty("Default").GetValue(null, null);
            settings["RadioPort"] = port;
        }

        /// <summary>
        /// Version, network id and each site's id and first channel (the window fills the empty
        /// channels with the band's lowest frequency when it shows a frequency file).
        /// </summary>
        private static string Summary(FrequencyFile ff)
        {
            // For NewFrequencyFile(451e6) this gives "1.2.3 291 | 1 451000000 456000000 True 1",
            // since 0x123 is 291.
            string s = ff.MajorVer + "." + ff.MinorVer + "." + ff.BuildVer + " " + ff.NetworkId;
            foreach (Site site in ff.Sites)
                s += string.Format(" | {0} {1} {2} {3} {4}", site.SiteId, site.Channels[0].TxFreq, site.Channels[0].RxFreq, site.Channels[0].IsCc, site.Channels[0].ColorCode);
            return s;
        }

        [Fact]
        public void CodeplugWrittenIsReadBack()
        {
            WithRadio(Model, Serial, h =>
            {
                // The codeplug object the write sends, kept so it can be compared with what the
                // read produces.
                Codeplug written = Form1.Cp;
                h.Call("writeCodeplugToolStripMenuItem_Click");
                h.WaitForDevice();
                Assert.Equal("Codeplug written.", h.Get<ToolStripStatusLabel>("tssLblStatus").Text);

                h.Call("readCodeplugToolStripMenuItem_Click");
                h.WaitForDevice();
                // The read builds a new Codeplug, so equal XML proves the radio returned the same
                // contents rather than the same object.
                Assert.NotSame(written, Form1.Cp);
                Assert.Equal(written.ComposeXml(), Form1.Cp.ComposeXml());
                // The window shows it: its zones in the tree, the codeplug panel in front.
                Assert.Equal(2, h.Get<TreeView>("treeViewCodeplug").Nodes.Find("NodeZones", true)[0].Nodes.Count);
                Panel blank = h.Get<Panel>("pnlBlank");
                // pnlBlank is sent to the back of the form's z-order and panelNOB brought to the
                // front of its parent.
                Assert.Equal(h.Form.Controls.Count - 1, h.Form.Controls.GetChildIndex(blank));
                Panel codeplug = h.Get<Panel>("panelNOB");
                Assert.Equal(0, codeplug.Parent.Controls.GetChildIndex(codeplug));
                Assert.True(h.Get<ToolStripMenuItem>("writeCodeplugToolStripMenuItem").Enabled);
            });
        }

        [Fact]
        public void FrequencyFileWrittenIsReadBack()
        {
            WithRadio(Model, Serial, h =>
            {
                FrequencyFile written = Samples.NewFrequencyFile(451e6);
                // A second site is taken from another sample and given id 2, so the round trip
                // covers more than one site.
                written.Sites.Add(Samples.NewFrequencyFile(452e6).Sites[0]);
                written.Sites[1].SiteId = 2;
                Form1.FreqFile = written;
                h.Call("writeFrequenciesToolStripMenuItem_Click");
                h.WaitForDevice();
                Assert.Equal("Frequency file written.", h.Get<ToolStripStatusLabel>("tssLblStatus").Text);

                // The expected summary is taken before FreqFile is replaced by an empty file, so a
                // read that leaves the empty file in place fails the comparison.
                string expected = Summary(written);
                Form1.FreqFile = new FrequencyFile();
                h.Call("readFrequenciesToolStripMenuItem_Click");
                h.WaitForDevice();
                Assert.Equal(expected, Summary(Form1.FreqFile));
            });
        }

        [Fact]
        public void CloneWritesToAnotherRadioUnderItsOwnSerialNumber()
        {
            WithRadio(Model, "999TST0000", h =>
            {
                Form1.FreqFile = Samples.NewFrequencyFile(451e6);
                string frequencies = Summary(Form1.FreqFile);
                Form1.Cp.Zones[0].EnableOtaFileTransfer = true;
                h.Answer(DialogResult.OK);      // Model Number: ..., Serial Number: ...
                h.Answer(DialogResult.Yes);     // Cloning will not copy the OTA settings
                h.Call("cloneCodeplugToolStripMenuItem_Click");
                h.WaitForDevice();
                Assert.Contains("Model Number: " + Model + ", Serial Number: 999TST0000", h.Messages);
                h.Answer(DialogResult.OK);
                h.Call("cloneFrequenciesToolStripMenuItem_Click");
                h.WaitForDevice();

                // The window's codeplug before the read replaces it. Its serial number and OTA
                // flag are checked afterwards to show that the clone changed a copy, not the
                // source.
                Codeplug source = Form1.Cp;
                h.Call("readCodeplugToolStripMenuItem_Click");
                h.WaitForDevice();
                Assert.Equal("999TST0000", Form1.Cp.RadioSerialNumber);
                // The clone turns OTA file transfer off on the radio, as the answered warning
                // says.
                Assert.False(Form1.Cp.Zones[0].EnableOtaFileTransfer);
                Assert.Equal(Serial, source.RadioSerialNumber);
                Assert.True(source.Zones[0].EnableOtaFileTransfer);
                h.Call("readFrequenciesToolStripMenuItem_Click");
                h.WaitForDevice();
                Assert.Equal(frequencies, Summary(Form1.FreqFile));
            });
        }

        [Theory]
        [InlineData("writeCodeplugToolStripMenuItem_Click", Model, "999TST0000", 1, "Serial numbers do not match; please use Clone feature.")]
        [InlineData("writeFrequenciesToolStripMenuItem_Click", "H98TDH9JA7AN", Serial, 1, "Unable to write.  Model numbers must be the same.")]
        [InlineData("cloneCodeplugToolStripMenuItem_Click", Model, Serial, 2, "Unable to clone.  Can not clone codeplug to radio that codeplug was read from.")]
        public void MismatchedRadioIsRefused(string job, string model, string serial, int dialogs, string refusal)
        {
            WithRadio(model, serial, h =>
            {
                Form1.FreqFile = Samples.NewFrequencyFile(451e6);
                for (int i = 0; i < dialogs; i++)
                    h.Answer(DialogResult.OK);
                h.Call(job);
                Assert.Equal(refusal, h.Messages[h.Messages.Count - 1]);
                // After a refusal the Device menu is enabled again, so the next job can run.
                Assert.True(h.Get<ToolStripMenuItem>("deviceToolStripMenuItem").Enabled);
            });
        }

        [Fact]
        public void FlashSendsTheNewestFilesAndTheBoardReportsTheirVersion()
        {
            WithRadio(Model, Serial, h =>
            {
                // The flash job looks for its files under the parent of CommonAppDataPath. The
                // folder is removed in the finally block, so the first call sees it missing on
                // every run.
                string dir = Path.GetDirectoryName(Application.CommonAppDataPath) + "\\OptionBoard\\1.0B";
                try
                {
                    h.Answer(DialogResult.OK);
                    h.Call("flashConnectPlusOptionBoardToolStripMenuItem_Click");
                    Assert.Equal("Unable to access boot code and firmware files", h.Messages[h.Messages.Count - 1]);

                    Directory.CreateDirectory(dir);
                    // Copies the boot code and firmware shipped beside the tests into the folder
                    // the job searches, overwriting any files already there.
                    foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OptionBoard", "1.0B")))
                        File.Copy(file, Path.Combine(dir, Path.GetFileName(file)), true);
                    h.Answer(DialogResult.OK);  // Do not power down or disconnect the device during flash!
                    h.Call("flashConnectPlusOptionBoardToolStripMenuItem_Click");
                    h.WaitForDevice();
                    Assert.Equal("Option board flashed, firmware 1.0.123", h.Get<ToolStripStatusLabel>("tssLblStatus").Text);
                }
                finally
                {
                    if (Directory.Exists(dir))
                        Directory.Delete(dir, true);
                }
            });
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void NoRadioOrRefusedHandshakeIsUnableToConnect(bool listening)
        {
            // Passes a key instead of null, so the handshake is refused when the server is
            // listening. When it is not listening, Stop runs at once and nothing answers on the
            // port.
            global::Radio.RadioServer radio = new global::Radio.RadioServer(Model, Serial, "00000000111111112222222233333333");
            radio.Start(0);
            if (!listening)
                radio.Stop();
            try
            {
                UseRadioPort(radio.Port);
                Harness.Run(h =>
                {
                    h.Answer(DialogResult.OK);
                    h.Call("readFrequenciesToolStripMenuItem_Click");
                    // Either way the job shows exactly one message and leaves the engine
                    // DISCONNECTED.
                    Assert.Equal(new[] { "Unable to connect to the radio." }, h.Messages.ToArray());
                    Assert.Equal(XnlEngine.ConMgmtState.DISCONNECTED, h.Get<XnlEngine>("xnlEngine").conMgmtState);
                });
            }
            finally
            {
                // The server still needs stopping only when it was left listening.
                if (listening)
                    radio.Stop();
            }
        }

        [Fact]
        public void ProcessPacketTakesWholeFramesOnly()
        {
            SuTcpConnection conn = new SuTcpConnection();
            conn.packetStore = new MemoryStream();
            // Two frames, each led by a two-byte big-endian length: 0x0002 with body A1 A2, then
            // 0x0003 with only B1 present so far.
            conn.packetStore.Write(new byte[] { 0, 2, 0xA1, 0xA2, 0, 3, 0xB1 }, 0, 7);
            conn.packetStore.Position = 0;

            Assert.True(conn.ProcessPacket());      // joined: the first of two frames
            Assert.Equal(new byte[] { 0xA1, 0xA2 }, conn.ReceivedMessage.ToArray());
            Assert.False(conn.ProcessPacket());     // split: the second is not all here yet
            Assert.False(conn.ProcessPacket());

            // The rest of the second frame is appended at the stream's end. The read position is
            // then put back where ProcessPacket left it, so the parse resumes from there.
            long pos = conn.packetStore.Position;
            conn.packetStore.Seek(0, SeekOrigin.End);
            conn.packetStore.Write(new byte[] { 0xB2, 0xB3 }, 0, 2);
            conn.packetStore.Position = pos;
            Assert.True(conn.ProcessPacket());
            Assert.Equal(new byte[] { 0xB1, 0xB2, 0xB3 }, conn.ReceivedMessage.ToArray());
            // No bytes remain, so there is no third frame.
            Assert.False(conn.ProcessPacket());
        }
    }
}
