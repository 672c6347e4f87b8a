/*
 * Drives Form1's File menu handlers through Harness: each test writes sample codeplug (.cno) or
 * frequency (.tfn) files into the harness's temporary directory. It opens them by queuing a
 * file-dialog answer and then invoking the click handler. It then checks the static Form1.Cp and
 * Form1.FreqFile and the form's open-status fields. Answers must be queued in the order the
 * handler raises its dialogs, since each new modal form takes the next queued answer. Codeplugs
 * are compared as ComposeXml text, and saved .cno files are read back by decrypting them with
 * Samples.Key.
 */
using System.IO;
using System.Windows.Forms;
using Neptune_Option_Board_CPS;
using Ralvotor;
using Xunit;

namespace Tests.Cps
{
    /// <summary>File menu: open, save, save as and close of codeplugs and frequency files.</summary>
    [Collection("Form1")]
    public class FileTests
    {
        /// <summary>
        /// Before any file is opened the window must already carry its icon and title, and the Edit
        /// menu must be disabled.
        /// </summary>
        [Fact]
        public void MainWindowOpensWithTitleAndVersion()
        {
            Harness.Run(h =>
            {
                // Only the prefix is compared because the version number follows it.
                Assert.StartsWith("GARLEVIK™ Connect Plus Option Board CPS Version ", h.Form.Text);
                Assert.NotNull(h.Form.Icon);
                Assert.False(h.Get<ToolStripMenuItem>("editToolStripMenuItem").Enabled);
            });
        }

        [Fact]
        public void CnoSaveAndOpenKeepEverySetting()
        {
            Harness.Run(h =>
            {
                Codeplug original = Samples.NewCodeplug();
                // The XML is composed before opening, so it records what the sample held rather
                // than anything the form does on load.
                string expected = original.ComposeXml();
                h.Open(Samples.WriteCno(h.Dir, original, "first.cno"));
                Assert.Equal(expected, Form1.Cp.ComposeXml());
                // A successful codeplug open sets CODEFILE_OPEN_STATUS to 1.
                Assert.Equal(1, h.Form.CODEFILE_OPEN_STATUS);

                // File > Save writes the same codeplug back to the opened path.
                File.Delete(Path.Combine(h.Dir, "first.cno"));
                h.Call("saveCodeplugToolStripMenuItem_Click");
                // The file was deleted just before, so finding it proves Save created it; its
                // content is encrypted text and is decrypted with the same key before comparing.
                string saved = File.ReadAllText(Path.Combine(h.Dir, "first.cno"));
                Assert.Equal(expected, Cryptography.DecryptString(saved, Samples.Key));
            });
        }

        /// <summary>
        /// An unencrypted file holding ComposeXml output is accepted by Open as well as an
        /// encrypted .cno.
        /// </summary>
        [Fact]
        public void PlainXmlCodeplugOpens()
        {
            Harness.Run(h =>
            {
                string path = Path.Combine(h.Dir, "plain.xml");
                File.WriteAllText(path, Samples.NewCodeplug().ComposeXml());
                h.Open(path);
                // The sample codeplug has two zones and "Hello base" as its first text message, so
                // both prove the file was really loaded.
                Assert.Equal(2, Form1.Cp.Zones.Count);
                Assert.Equal("Hello base", Form1.Cp.TextMessages[0]);
            });
        }

        [Fact]
        public void FrequencyFileBeforeCodeplugIsRefused()
        {
            Harness.Run(h =>
            {
                string tfn = Samples.WriteTfn(h.Dir, Samples.NewFrequencyFile(451e6));
                // Queue order matters here: the file dialog appears first, then the refusal
                // message box takes OK.
                h.PickFile(tfn);
                h.Answer(DialogResult.OK);
                h.Call("openToolStripMenuItem_Click");
                // Messages[0] is the file dialog's text, so the refusal is the second captured
                // dialog.
                Assert.Contains("Codeplug file must be opened first!", h.Messages[1]);
                Assert.Equal(0, h.Form.FFFILE_OPEN_STATUS);
                Assert.Empty(Form1.FreqFile.Sites);
            });
        }

        [Fact]
        public void FrequencyFileOpensAfterCodeplugAndSavesAgain()
        {
            Harness.Run(h =>
            {
                h.Open(Samples.WriteCno(h.Dir, Samples.NewCodeplug()));
                string tfn = Samples.WriteTfn(h.Dir, Samples.NewFrequencyFile(451e6));
                h.Open(tfn);
                Assert.Equal(1, h.Form.FFFILE_OPEN_STATUS);
                // The 451e6 passed to NewFrequencyFile comes back as TxFreq of the first channel
                // of the first site.
                Assert.Equal(451e6, Form1.FreqFile.Sites[0].Channels[0].TxFreq);
                Assert.Equal(0x123, Form1.FreqFile.NetworkId);

                // File > Save asks whether to keep the unchanged version, then writes the image back.
                File.Delete(tfn);
                // Only the prompt's answer is queued; Save writes to the opened path, so no file
                // dialog is expected.
                h.Answer(DialogResult.Yes);
                h.Call("saveFrequencyFileToolStripMenuItem_Click");
                FrequencyFile saved = new FrequencyFile();
                // Decoding the written bytes with DecodeFromSavedOTA shows Save produced the same
                // format that Open reads.
                saved.DecodeFromSavedOTA(new MemoryStream(File.ReadAllBytes(tfn)));
                Assert.Equal(451e6, saved.Sites[0].Channels[0].TxFreq);
                Assert.True(saved.Sites[0].Channels[0].IsCc);
                Assert.Equal(0x123, saved.NetworkId);
            });
        }

        [Fact]
        public void SaveAsCodeplugAndFrequencyFileReopen()
        {
            Harness.Run(h =>
            {
                h.Open(Samples.WriteCno(h.Dir, Samples.NewCodeplug()));
                h.Open(Samples.WriteTfn(h.Dir, Samples.NewFrequencyFile(451e6)));
                string expected = Form1.Cp.ComposeXml();
                string cno = Path.Combine(h.Dir, "saved.cno");
                string tfn = Path.Combine(h.Dir, "saved.tfn");
                // Each Save As takes a file-dialog answer; the frequency one also needs Yes,
                // queued after its dialog because the dialog appears first.
                h.PickFile(cno);
                h.Call("saveAsCodeplugToolStripMenuItem1_Click");
                h.PickFile(tfn);
                h.Answer(DialogResult.Yes);     // the version has not changed
                h.Call("saveAsFrequencyFileToolStripMenuItem1_Click");

                // declining the unchanged-version prompt writes nothing and keeps the change marked
                UndoEngine undo = h.Get<UndoEngine>("undoEngine");
                // The change flag is set directly so the declined save has a pending change that
                // must survive.
                undo.bAnyChangeFrMade = true;
                h.PickFile(Path.Combine(h.Dir, "declined.tfn"));
                h.Answer(DialogResult.No);
                // No declines the version prompt, and OK answers the next message box the handler
                // raises after the decline.
                h.Answer(DialogResult.OK);
                h.Call("saveAsFrequencyFileToolStripMenuItem1_Click");
                Assert.True(undo.bAnyChangeFrMade);

                // after Save As, Save writes to the new files
                Form1.Cp.MenuHangTime = 20;
                // The edits go straight to the static objects, and the expected XML is recomputed
                // to include the new hang time.
                Form1.FreqFile.Sites[0].Channels[0].TxFreq = 452e6;
                expected = Form1.Cp.ComposeXml();
                h.Call("saveCodeplugToolStripMenuItem_Click");
                h.Answer(DialogResult.Yes);
                h.Call("saveFrequencyFileToolStripMenuItem_Click");

                // Closing and reopening from the Save As paths proves that the later plain Saves
                // wrote there and not to the first files.
                h.Call("closeToolStripMenuItem_Click");
                h.Open(cno);
                h.Open(tfn);
                Assert.Equal(expected, Form1.Cp.ComposeXml());
                Assert.Equal(452e6, Form1.FreqFile.Sites[0].Channels[0].TxFreq);
            });
        }

        [Fact]
        public void SaveAsMaintainVersionKeepsItAndUpgradeVersionStores10A()
        {
            Harness.Run(h =>
            {
                Codeplug old = Samples.NewCodeplug();
                // The sample is given CodeplugVersion 0x2000 before writing, which makes the
                // upgrade item available once it is opened.
                old.CodeplugVersion = 0x2000;
                h.Open(Samples.WriteCno(h.Dir, old));
                Assert.True(h.Get<ToolStripMenuItem>("saveAsUpgradeVersionToolStripMenuItem").Available);
                string kept = Path.Combine(h.Dir, "kept.cno");
                h.PickFile(kept);
                h.Call("saveAsMaintainVersionToolStripMenuItem_Click");
                string target = Path.Combine(h.Dir, "upgraded.cno");
                h.PickFile(target);
                h.Call("saveAsUpgradeVersionToolStripMenuItem_Click");
                // Upgrading changes the in-memory version too, not only the stored one.
                Assert.Equal(Form1.Cp.CodeplugVersion10A, Form1.Cp.CodeplugVersion);

                // Reopening each file checks what was stored: the maintained copy still reads
                // 0x2000, the upgraded one CodeplugVersion10A.
                h.Open(kept);
                Assert.Equal(0x2000, Form1.Cp.CodeplugVersion);
                h.Open(target);
                Assert.Equal(Form1.Cp.CodeplugVersion10A, Form1.Cp.CodeplugVersion);
            });
        }

        [Fact]
        public void CloseWithUnsavedChangesAsksAndSaves()
        {
            Harness.Run(h =>
            {
                string path = Samples.WriteCno(h.Dir, Samples.NewCodeplug());
                h.Open(path);
                h.Select("NodeMenu");
                // Setting the value on the menu node's control records an unsaved change as a user
                // edit would, which is what makes Close prompt.
                h.Get<NumericUpDown>("numMenuHangTime").Value = 20;
                h.Answer(DialogResult.Yes);
                // After Yes the save asks for a path, so the queued dialog answer decides where
                // the codeplug lands.
                h.PickFile(Path.Combine(h.Dir, "closed.cno"));
                h.Call("closeToolStripMenuItem_Click");
                Assert.Contains("Save changes", h.Messages[1]);
                // Closing resets the open status to 0.
                Assert.Equal(0, h.Form.CODEFILE_OPEN_STATUS);
                Codeplug cp = new Codeplug();
                // The saved file is decrypted and parsed to prove the edited hang time of 20 was
                // written.
                cp.UpdateFromFile(Cryptography.DecryptString(File.ReadAllText(Path.Combine(h.Dir, "closed.cno")), Samples.Key));
                Assert.Equal(20, cp.MenuHangTime);
            });
        }

        [Fact]
        public void ExitWithUnsavedChangesAsksAndCancelKeepsTheWindow()
        {
            Harness.Run(h =>
            {
                h.Open(Samples.WriteCno(h.Dir, Samples.NewCodeplug()));
                h.Select("NodeMenu");
                h.Get<NumericUpDown>("numMenuHangTime").Value = 20;
                // Cancel at the save prompt aborts the exit.
                h.Answer(DialogResult.Cancel);
                h.Call("exitToolStripMenuItem_Click");
                // The prompt must name the opened file, which WriteCno writes as test.cno when no
                // name is given.
                Assert.Matches("^Save changes to .*test.cno ?", h.Messages[1]);
                Assert.True(h.Form.Visible);

                // No discards the change, and the window is expected to close.
                h.Answer(DialogResult.No);
                h.Call("exitToolStripMenuItem_Click");
                Assert.False(h.Form.Visible);
            });
        }

        [Fact]
        public void OpenCancelledAtTheSavePromptKeepsTheCodeplugAndALaterOpenLoads()
        {
            Harness.Run(h =>
            {
                h.Open(Samples.WriteCno(h.Dir, Samples.NewCodeplug()));
                h.Select("NodeMenu");
                h.Get<NumericUpDown>("numMenuHangTime").Value = 20;
                Codeplug other = Samples.NewCodeplug();
                // Removing a zone leaves the other codeplug with one, so the zone count tells
                // which file is loaded.
                other.Zones.RemoveAt(1);
                string otherPath = Samples.WriteCno(h.Dir, other, "other.cno");

                // The file dialog comes first, then the save-changes prompt takes Cancel, which
                // abandons the open.
                h.PickFile(otherPath);
                h.Answer(DialogResult.Cancel);
                h.Call("openToolStripMenuItem_Click");
                // Both the two zones and the edited hang time show the loaded codeplug was kept
                // untouched.
                Assert.Equal(2, Form1.Cp.Zones.Count);
                Assert.Equal(20, Form1.Cp.MenuHangTime);

                // Once saved, Open raises no prompt (only a file dialog is queued), and the
                // one-zone file loads.
                h.Call("saveCodeplugToolStripMenuItem_Click");
                h.Open(otherPath);
                Assert.Single(Form1.Cp.Zones);
            });
        }
    }
}
