/*
 * Opens a codeplug (.cno) or frequency (.tfn) file chosen in a file dialog and loads it into the
 * form in two stages. The first stage, inside the try block, reads the file as text and asks
 * whether to save the unsaved changes that undoEngine reports. It then closes what is open and
 * sets allow_open_newCpfile and allow_open_newFrfile, which decide whether loading goes on. The
 * second stage acts on those flags: it either parses the decrypted text into a new Codeplug or
 * rereads a frequency file as bytes and decodes it. A frequency file is taken only after a
 * codeplug is open (CODEFILE_OPEN_STATUS is 1) and only when Check_Frequency accepts its transmit
 * frequencies.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Resources;
using System.Timers;
using System.Windows.Forms;
using Ralvotor;
using System.Xml.Serialization;


namespace Neptune_Option_Board_CPS
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Sets up and shows the dialog, settles unsaved work, then loads the picked file; fileText
        /// carries the file's contents from the first stage to the codeplug load in the second.
        /// </summary>
        private void OpenFile()
        {
            string fileText = "";
            OpenFileDialog o = new OpenFileDialog();
            // The dialog starts in a "Sample Codeplugs" folder beside the application's common
            // data folder, and the same folder is added as a shortcut.
            o.InitialDirectory = Path.GetDirectoryName(Application.CommonAppDataPath) + @"\Sample Codeplugs";
            o.CustomPlaces.Add(Path.GetDirectoryName(Application.CommonAppDataPath) + @"\Sample Codeplugs");
            o.Filter = "Codeplug files (*.cno)|*.cno|Frequency files (*.tfn)|*.tfn|All Files (*.*)|*.*"; ;
            o.FilterIndex = 0;
            o.RestoreDirectory = false;

            if (o.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    using (StreamReader sr = new StreamReader(new FileStream(o.FileName, FileMode.Open, FileAccess.Read)))
                    {
                        // The whole file is read as text whatever its extension; only the .cno
                        // path later decrypts and uses it, while a .tfn is read again as raw bytes
                        // below.
                        fileText = sr.ReadToEnd();

                        // Built from the frequency file now in memory so the save prompt can name
                        // it; for NetworkId 12 and versions 1, 2, 3 this gives "12_ver1_2_3.tfn".
                        openedFr_filename = String.Format("{0}_ver{1}_{2}_{3}.tfn", FreqFile.NetworkId, FreqFile.MajorVer, FreqFile.MinorVer, FreqFile.BuildVer);
                        if (openedFr_filename == "")
                        {
                            openedFr_filename = String.Format("{0}_ver{1}_{2}_{3}.tfn", txtFreqFileNetworkId.Text, numFreqFileMajorVersion.Value.ToString(), numFreqFileMinorVersion.Value.ToString(), numFreqFileBuildVersion.Value.ToString());
                        }
                        if (openedCp_filename == "")
                        {

                            // A codeplug with no name yet gets a numbered placeholder: with
                            // untitle_count at 0 it is "Untitled0.cno", and the counter moves on
                            // so the next one becomes "Untitled1.cno".
                            this.openedCp_filename = "Untitled" + this.untitle_count.ToString() + ".cno";
                            this.untitle_count++;
                        }

                        
                        // The four branches below match the four combinations of unsaved codeplug
                        // and frequency changes. Yes saves the changed files before closing, No
                        // closes without saving, and Cancel clears both allow flags so the second
                        // stage loads nothing.
                        if(o.FileName.EndsWith(".cno"))
                        {
                            if (undoEngine.bAnyChangeCpMade && undoEngine.bAnyChangeFrMade)
                            {
                                DialogResult reslut = MessageBox.Show("Save changes to " + openedCp_filename + " and " + openedFr_filename +" ?", "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);
                                if (Object.Equals(reslut, DialogResult.Yes))
                                {
                                    saveCodePlug();
                                    saveFrequencyFile();
                                    CloseFile();
                                    CODEFILE_OPEN_STATUS = 1;
                                    fileOpenPathCodeplug = o.FileName;
                                    // Decryption happens only once the user has agreed to replace
                                    // the open files. On Cancel fileText stays encrypted, but the
                                    // cleared flag keeps it from being parsed.
                                    fileText = Cryptography.DecryptString(fileText, keyString);
                                    readFrequenciesToolStripMenuItem.Enabled = true;
                                    allow_open_newCpfile = true;
                                    allow_open_newFrfile = true;
                                }
                                else if (Object.Equals(reslut, DialogResult.No))
                                {
                                    CloseFile();
                                    CODEFILE_OPEN_STATUS = 1;
                                    fileOpenPathCodeplug = o.FileName;
                                    fileText = Cryptography.DecryptString(fileText, keyString);
                                    readFrequenciesToolStripMenuItem.Enabled = true;
                                    allow_open_newCpfile = true;
                                    allow_open_newFrfile = true;
                                }
                                else if (Object.Equals(reslut, DialogResult.Cancel))
                                {
                                    allow_open_newCpfile = false;
                                    allow_open_newFrfile = false;
                                }
                            }
                            else if (undoEngine.bAnyChangeCpMade && !undoEngine.bAnyChangeFrMade)
                            {
                                DialogResult reslut = MessageBox.Show("Save changes to " + openedCp_filename + " ?", "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);
                                if (Object.Equals(reslut, DialogResult.Yes))
                                {
                                    saveCodePlug();
                                    CloseFile();
                                    CODEFILE_OPEN_STATUS = 1;
                                    fileOpenPathCodeplug = o.FileName;
                                    fileText = Cryptography.DecryptString(fileText, keyString);
                                    readFrequenciesToolStripMenuItem.Enabled = true;
                                    allow_open_newCpfile = true;
                                }
                                else if (Object.Equals(reslut, DialogResult.No))
                                {
                                    CloseFile();
                                    CODEFILE_OPEN_STATUS = 1;
                                    fileOpenPathCodeplug = o.FileName;
                                    fileText = Cryptography.DecryptString(fileText, keyString);
                                    readFrequenciesToolStripMenuItem.Enabled = true;
                                    allow_open_newCpfile = true;
                                }
                                else if (Object.Equals(reslut, DialogResult.Cancel))
                                {
                                    allow_open_newCpfile = false;
                                    allow_open_newFrfile = false;
                                }
                            }
                            else if (!undoEngine.bAnyChangeCpMade && undoEngine.bAnyChangeFrMade)
                            {
                                DialogResult reslut = MessageBox.Show("Save changes to " + openedFr_filename + "?", "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);
                                if (Object.Equals(reslut, DialogResult.Yes))
                                {
                                    saveFrequencyFile();
                                    CloseFile();
                                    CODEFILE_OPEN_STATUS = 1;
                                    fileOpenPathCodeplug = o.FileName;
                                    fileText = Cryptography.DecryptString(fileText, keyString);
                                    readFrequenciesToolStripMenuItem.Enabled = true;
                                    allow_open_newCpfile = true;
                                    allow_open_newFrfile = true;
                                }
                                else if (Object.Equals(reslut, DialogResult.No))
                                {
                                    CloseFile();
                                    CODEFILE_OPEN_STATUS = 1;
                                    fileOpenPathCodeplug = o.FileName;
                                    fileText = Cryptography.DecryptString(fileText, keyString);
                                    readFrequenciesToolStripMenuItem.Enabled = true;
                                    allow_open_newCpfile = true;
                                }
                                else if (Object.Equals(reslut, DialogResult.Cancel))
                                {
                                    allow_open_newCpfile = false;
                                    allow_open_newFrfile = false;
                                }
                            }
                            else
                            {
                                // With no unsaved changes the codeplug is closed and the new one
                                // accepted without a prompt.
                                CloseFile();
                                CODEFILE_OPEN_STATUS = 1;
                                fileOpenPathCodeplug = o.FileName;
                                fileText = Cryptography.DecryptString(fileText, keyString);
                                readFrequenciesToolStripMenuItem.Enabled = true;
                                allow_open_newCpfile = true;
                            }
                        }
                        else if(o.FileName.EndsWith(".tfn"))
                        {
                            // A frequency file cannot be opened before a codeplug. Here
                            // FFFILE_OPEN_STATUS is cleared and reading frequencies is disabled,
                            // and CODEFILE_OPEN_STATUS being 0 also keeps the second stage from
                            // loading it.
                            if (this.CODEFILE_OPEN_STATUS == 0)
                            {
                                MessageBox.Show("Error : Codeplug file must be opened first!", "Error!");
                                FFFILE_OPEN_STATUS = 0;
                                readFrequenciesToolStripMenuItem.Enabled = false;
                            }
                            else
                            {
                                // Both flags start as true, so a frequency file with no unsaved
                                // changes is loaded without any prompt.
                                allow_open_newCpfile = true;
                                allow_open_newFrfile = true;

                                // When the frequency file has no unsaved changes, this prompt is
                                // skipped.
                                if (undoEngine.bAnyChangeFrMade)
                                {
                                    DialogResult reslut = MessageBox.Show("Save changes to " + openedFr_filename + "?", "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);
                                    if (Object.Equals(reslut, DialogResult.Yes))
                                    {
                                        saveFrequencyFile();
                                        // Only the frequency file is closed; the open codeplug
                                        // stays loaded.
                                        CloseFrequenciesFile();
                                        fileOpenPathFrequency = o.FileName;
                                        allow_open_newFrfile = true;
                                    }
                                    else if (Object.Equals(reslut, DialogResult.No))
                                    {
                                        CloseFrequenciesFile();
                                        fileOpenPathFrequency = o.FileName;
                                        allow_open_newFrfile = true;
                                    }
                                    else if (Object.Equals(reslut, DialogResult.Cancel))
                                    {
                                        allow_open_newFrfile = false;
                                    }
                                }
                                // The path is recorded whether or not the prompt ran; on Cancel it
                                // is allow_open_newFrfile being false that stops the load below.
                                fileOpenPathFrequency = o.FileName;                                
                            }
                        }
                    }
                }
                catch( Exception ex)
                {
                    // Any exception in the first stage is only logged. The second stage still runs
                    // on whatever flags and fileText were set before the failure.
                    ErrLg.Write("Exception in file open: " + ex.ToString());
                }
            }

            // The second stage runs outside the try block and after the dialog, keyed on the
            // chosen file's extension.
            if (o.FileName.EndsWith(".cno") || o.FileName.EndsWith(".xml"))
            {
                if (allow_open_newCpfile)
                {
                    saveCodeplugToolStripMenuItem.Enabled = true;

                    // A fresh Codeplug replaces the previous one and is filled by parsing the
                    // decrypted text.
                    Cp = new Codeplug();
                    Cp.UpdateFromFile(fileText);
                    // The zone selection is reset so it starts at the first zone of the newly
                    // loaded codeplug.
                    selectedZoneIndex = 0;

                    UpdateCodeplugControls();
                    LimitTabStops(null);

                    panelNOB.BringToFront();

                    // Only the option board panel is left enabled after a codeplug load; every
                    // other settings panel is disabled.
                    panelNOB.Enabled = true;
                    panelMenu.Enabled = false;
                    panelButtonsMobile.Enabled = false;
                    panelButtonsPortable.Enabled = false;
                    panelTextMessages.Enabled = false;
                    panelNetwork.Enabled = false;
                    panelSiteModel.Enabled = false;
                    panelRepeaters.Enabled = false;
                    panelRepeaterModel.Enabled = false;
                    panelZones.Enabled = false;
                    panelContact.Enabled = false;
                    panelRxGroupLists.Enabled = false;
                    panelTelemetry.Enabled = false;
                    panelRoam.Enabled = false;
                    panelRoamListModel.Enabled = false;
                    panelZoneModel.Enabled = false;
                    panelContacts.Enabled = false;
                    panelKnobPositionsModel.Enabled = false;
                    panelGeneral.Enabled = false;

                    panelNOB.BringToFront();

                    // The selected node of the codeplug tree is expanded and renamed "NodeRoot",
                    // and the tree gets focus.
                    treeViewCodeplug.SelectedNode.Expand();
                    treeViewCodeplug.SelectedNode.Name = "NodeRoot";
                    treeViewCodeplug.Focus();

                    FileOpenStatus(true);

                    cloneCodeplugToolStripMenuItem.Enabled = true;

                    // The displayed name now comes from the opened path, replacing any "Untitled"
                    // placeholder set earlier.
                    this.openedCp_filename = GetFileName(o.FileName.ToString());
                }
            }
            else if(o.FileName.EndsWith(".tfn") && (this.CODEFILE_OPEN_STATUS == 1) && allow_open_newFrfile)
            {
                FreqFile = new FrequencyFile();
                byte[] fileBytes = null;

                try
                {
                    // The frequency file is read into a byte array sized to the file length with a
                    // single Read call. If opening fails, the exception is logged and fileBytes
                    // stays null, which skips decoding.
                    FileStream fs = new FileStream(o.FileName, FileMode.Open, FileAccess.Read);
                    fileBytes = new byte[fs.Length];
                    fs.Read(fileBytes, 0, fileBytes.Length);
                    fs.Close();
                }
                catch (System.Exception ex)
                {
                    ErrLg.Write("Exception in file open: " + ex.ToString());
                }

                if (fileBytes != null)
                {
                    // The bytes are wrapped in a MemoryStream because DecodeFromSavedOTA reads
                    // from a stream.
                    MemoryStream ms = new MemoryStream(fileBytes);
                    FreqFile.DecodeFromSavedOTA(ms);
                    // The decoded file is accepted only if its channel frequencies fit the
                    // codeplug's band; otherwise it is closed again below.
                    if (Check_Frequency() == true)
                    {
                        saveFrequencyFileToolStripMenuItem.Enabled = true;
                        FFFILE_OPEN_STATUS = 1;

                        UpdateFrequencyFileControls();

                        treeViewFrequencies.SelectedNode = treeViewFrequencies.TopNode;
                        treeViewFrequencies.Select();
                        // After a frequency load the network panel is shown and enabled, and the
                        // site, repeater and repeater model panels are disabled.
                        LimitTabStops(panelNetwork);
                        panelNetwork.BringToFront();

                        FileOpenStatus(true);

                        cloneFrequenciesToolStripMenuItem.Enabled = true;
                        writeFrequenciesToolStripMenuItem.Enabled = true;

                        panelNetwork.Enabled = true;
                        panelSiteModel.Enabled = false;
                        panelRepeaters.Enabled = false;
                        panelRepeaterModel.Enabled = false;

                        // The name is rebuilt from the decoded network id and versions, so later
                        // prompts name the file just opened.
                        this.openedFr_filename = String.Format("{0}_ver{1}_{2}_{3}.tfn", FreqFile.NetworkId, FreqFile.MajorVer, FreqFile.MinorVer, FreqFile.BuildVer);
                        // The file has just been loaded, so its change flag is cleared and the
                        // next open will not ask to save it.
                        undoEngine.bAnyChangeFrMade = false;
                     }
                    else
                    {
                        // On a band mismatch, FFFILE_OPEN_STATUS goes back to 0, the user is told,
                        // the status bar is cleared and the frequency file is closed.
                        fileBytes = null;
                        FFFILE_OPEN_STATUS = 0;

                        MessageBox.Show("Error : Codeplug and frequency file bandwidths are incompatible", "Error!");
                        UpdateStatusBar("");

                        CloseFrequenciesFile();
                    }
                }
            }

            // Save As menu items are enabled only when the codeplug's version is older than
            // CodeplugVersionNewest.
            EnableSaveAsMenuItems(Cp.CodeplugVersion < Cp.CodeplugVersionNewest);
        }

        /// <summary>
        /// Checks every channel of the first site against a frequency limit picked by the fourth
        /// character of model. Zero TxFreq values are skipped, and a model character other than
        /// 'Q', 'T' or 'J' returns true without any check.
        /// </summary>
        private bool Check_Frequency()
        {
            bool result = true;
            double freq_check = 0;

            // For 'Q' a nonzero TxFreq below 403 MHz fails; for example 400e6 gives 403e6 > 400e6
            // and 400e6 > 0, so the result is false and the loop stops.
            if (this.model[3] == 'Q')
            {
                freq_check = 403e6;
                // Only Sites[0] is checked, for MAX_CHANNELS_PER_SITE channels; the Sites.Count
                // test inside the loop makes an empty site list return true.
                for (int i = 0; i < MAX_CHANNELS_PER_SITE; i++)
                {
                    if (FreqFile.Sites.Count > 0)
                    {
                        if (freq_check > FreqFile.Sites[0].Channels[i].TxFreq && FreqFile.Sites[0].Channels[i].TxFreq > 0)
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }
            else if (this.model[3] == 'T')
            {
                // For 'T' the lower limit is 450 MHz; a channel at 440e6 fails, while 460e6 or 0
                // passes.
                freq_check = 450e6;
                for (int i = 0; i < MAX_CHANNELS_PER_SITE; i++)
                {
                    if (FreqFile.Sites.Count > 0)
                    {
                        if (freq_check > FreqFile.Sites[0].Channels[i].TxFreq && FreqFile.Sites[0].Channels[i].TxFreq > 0)
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }
            else if (this.model[3] == 'J')
            {
                // For 'J' the test is reversed and 174 MHz is an upper limit: a nonzero TxFreq
                // above it, such as 400e6, fails, while 150e6 passes.
                freq_check = 174e6;
                for (int i = 0; i < MAX_CHANNELS_PER_SITE; i++)
                {
                    if (FreqFile.Sites.Count > 0)
                    {
                        if (freq_check < FreqFile.Sites[0].Channels[i].TxFreq && FreqFile.Sites[0].Channels[i].TxFreq > 0)
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }

            return result;
        }

    }
}
