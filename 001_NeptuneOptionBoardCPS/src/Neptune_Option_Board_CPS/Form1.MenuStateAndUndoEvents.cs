/*
 * Sets up the main form's starting state and keeps its menus in step with the undo engine, device
 * operations and open files. The constructor subscribes the undo-engine add/remove events to
 * handlers that recompute the Undo and Redo menu items, and routes the XnlEngine upload-complete,
 * operation-complete and progress events to form methods. It also registers every editor panel in
 * allPanels, which LimitTabStops later walks so only the visible panel's controls take part in tab
 * navigation. The device menu can be toggled from worker threads because both toggles marshal onto
 * the UI thread first. On exit, the undo engine's change flags decide which save prompt, if any,
 * is shown before the application closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;


namespace Neptune_Option_Board_CPS
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Static so it can be called without a form instance; it blocks until the user dismisses
        /// the message box.
        /// </summary>
        public static void ResultDisplay(string resultString)
        {
            MessageBox.Show(resultString);
        }


        /// <summary>
        /// Six display labels for call types, kept in a fixed order, so an index into the array
        /// selects its label.
        /// </summary>
        public string[] callTypeText = {"Group Call", "Private Call", "Multigroup Call", "Dispatch Call",
                                 "Site All Call Voice", "Site All Call Text"};

        private string keyString = "This is just some made-up string";
        private string previousContactName = "";
        private string previousZoneName = "";
        private string modelName = "";
        private string CpRadioModelFamily = "";
        private string ConnectedRadioModelFamily = "";
        private string fileOpenPathCodeplug = "";
        private string fileOpenPathFrequency = "";
        private UndoEngine undoEngine = new UndoEngine();
        private List<Panel> allPanels = new List<Panel>();
		
		/// <summary>
		/// Caption and body pair describing what enabling over-the-air file transfer implies for
		/// the programmer and radio user.
		/// </summary>
		private string transferCaptionText = "Enable Connect Plus Over-the-air (OTA) File Transfer?";
		private string transferEnableText = @"When enabled for Connect Plus OTA File Transfer, the Connect Plus radio can update certain files (Network Frequency File& Connect Plus Option Board firmware) over-the-air.  When not enabled, these files can only be updated by using Connect Plus CPS and a programming cable.  The radio user is not prompted before the radio starts receiving an OTA File Transfer, and the radio will not receive calls during an OTA File Transfer in progress. However, the radio user can initiate a call at any time, which cancels the OTA File Transfer for that radio. By enabling Connect Plus OTA File Transfer, the radio programmer acknowledges the following:

- The System Administrator should understand how Connect Plus OTA File Transfer works, and should schedule OTA File Transfers so as not to interfere with critical operations.

- The radio user should be informed how Connect Plus OTA File Transfer works, and should be instructed about the radio’s ergonomic indications of an OTA File Transfer in progress.";

		/// <summary>
		/// Caption and body pair describing what enabling automatic firmware update on completion
		/// implies.
		/// </summary>
		private string completionCaptionText = "Enable Update on Completion?";
		private string completionEnableText = @"When “Update on Completion” is enabled, the radio will automatically upgrade to a new version of Connect Plus Option Board firmware when the radio has finished acquiring the firmware file over-the-air.  The radio user will not be prompted before the Connect Plus Option Board starts the upgrade. The upgrade will take several seconds and require an automatic radio reset.  The radio user cannot make or receive calls until the process is complete.  If “Update on Completion” is not enabled, the Connect Plus Option Board upgrades to its new firmware the next time the radio is turned on in a Connect Plus zone. By enabling 'Update on Completion', the radio programmer acknowledges the following:

- The radio user will not be warned or prompted before the Connect Plus Option Board starts upgrading to its new firmware.

- The radio user should be informed how the upgrade process works, and should be instructed about the radio’s ergonomic indications of a Connect Plus Option Board firmware upgrade in progress.";

		public string pre_do = "";
        public string openedCp_filename = "";
        public string openedFr_filename = "";
		public bool allow_open_newCpfile = true;
		public bool allow_open_newFrfile = true;


        //Drag and Drop globals
        private int maxZonesPerNetwork = 16;
        /// <summary>
        /// Effect reported during drag and drop; it starts as a move rather than a copy.
        /// </summary>
        private DragDropEffects CurrentEffect = DragDropEffects.Move;
        private TreeNode dragNode = new TreeNode();


        /// <summary>
        /// Undo handlers are wired before any edits can occur, so the Undo and Redo menu items
        /// track the engine from the first change onward.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            undoEngine.UndoItemAdded += 
                  new UndoItemAddedHandler(undoEngine_UndoItemAdded);
            undoEngine.UndoItemRemoved +=
                  new UndoItemRemovedHandler(undoEngine_UndoItemRemoved);

            //Initial state for controls
            FileOpenStatus(false);
            textDebug.Hide();
            editToolStripMenuItem.Enabled = false;
            writeCodeplugToolStripMenuItem.Enabled = false;
            writeFrequenciesToolStripMenuItem.Enabled = false;
            cloneCodeplugToolStripMenuItem.Enabled = false;
            cloneFrequenciesToolStripMenuItem.Enabled = false;
            pasteToolStripMenuItem.Enabled = false;
            readFrequenciesToolStripMenuItem.Enabled = false;

            //Init the list of all panels
            allPanels.Add(panelContacts);
            allPanels.Add(tblContacts);
            allPanels.Add(panelNOB);
            allPanels.Add(panelGeneral);
            allPanels.Add(panelButtonsPortable);
            allPanels.Add(tblOneTouchCallPortable);
            allPanels.Add(tblOneTouchCallMobile);
            allPanels.Add(panelTextMessages);
            allPanels.Add(tblTextMessages);
            allPanels.Add(panelMenu);
            allPanels.Add(panelZones);
            allPanels.Add(tblZones);
            allPanels.Add(panelZoneModel);
            allPanels.Add(panelContact);
            allPanels.Add(panelKnobPositionsModel);
            allPanels.Add(panelNetwork);
            allPanels.Add(panelSiteModel);
            allPanels.Add(panelRepeaters);
            allPanels.Add(tblRepeaters);
            allPanels.Add(panelRepeaterModel);
            allPanels.Add(panelRxGroupLists);
            allPanels.Add(panelRxGroupListModel);
            allPanels.Add(panelTelemetry);
            allPanels.Add(panelRoam);
            allPanels.Add(panelRoamListModel);

            //Main Xnl class instance
            xnlEngine = new XnlEngine(this);

            //Set up event handads
            CpUploadCompleteHandler CpUploadCompleteDelegate
                = new CpUploadCompleteHandler(UpdateCodeplugControls);
            xnlEngine.CpUploadCompleteEvent += CpUploadCompleteDelegate;

            FfUploadCompleteHandler FfUploadCompleteDelegate
                = new FfUploadCompleteHandler(UpdateFrequencyFileControls);
            xnlEngine.FfUploadCompleteEvent += FfUploadCompleteDelegate;

            ObOperationCompleteHandler ObOperationCompleteDelegate
                = new ObOperationCompleteHandler(EnableDeviceMenu);
            xnlEngine.ObOperationCompleteEvent += ObOperationCompleteDelegate;

            // The progress bar is assigned before the progress events are subscribed, so it is
            // already set when the first progress event arrives.
            progress = progBar;
            StartProgressEventHandler StartProgressDelegate
                = new StartProgressEventHandler(StartProgress);
            xnlEngine.StartProgressEvent += StartProgressDelegate;

            UpdateProgressEventHandler UpdateProgressDelegate
                = new UpdateProgressEventHandler(UpdateProgress);
            xnlEngine.UpdateProgressEvent += UpdateProgressDelegate;

            RemoveProgessEventHandler RemoveProgressDelegate
                = new RemoveProgessEventHandler(RemoveProgress);
            xnlEngine.RemoveProgressEvent += RemoveProgressDelegate;

            string appText = " Version ";
            System.Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            //This handles the case where CPS is run from the local drive after installing
            // because ApplicationDeployment.CurrentDeployment and .CurrentVersion 
            // generates an exception when CPS is NOT running from the published location after it was installed.
            if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
            {
                appText += String.Format("{0}.{1:00}.{2:00}.{3:000}",
                                    version.Major, version.Minor,
                                        version.Build, version.Revision);
            }
            else
            {
                appText += String.Format("{0:00}.{1:00}.{2:000}",
                                    version.Major, version.Minor, version.Revision);
            }

            this.Text += appText;

            // Starts with the blank panel on top so no editor panel shows before a file is loaded.
            pnlBlank.BringToFront();
        }




        /// <summary>
        /// Safe to call from a worker thread: when InvokeRequired is true it re-invokes itself on
        /// the UI thread with Invoke, which waits for the call to complete.
        /// </summary>
        private void DisableDeviceMenu()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    //Access the form's thread from within this other thread
                    this.Invoke(new SetVoidDelegate(DisableDeviceMenu), (object[])null);
                }
                else
                {		
                    //disable the menus to prevent user operations on the queue,
                    //1>'Cancel' is enabled to allow user to cancel the transaction, 
                    // and also to allow user's exit from a waiting state up on consecutive error 
                    deviceToolStripMenuItem.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including ones thrown during Invoke, are written to the log and not
                // rethrown, so callers are never interrupted by a failed menu update.
                Ralvotor.ErrLg.Write("Exception in DisableDeviceMenu: " + ex.ToString());
            }
        }


        /// <summary>
        /// Mirrors DisableDeviceMenu, marshalling to the UI thread before enabling the menu; it is
        /// the handler for the engine's operation-complete event.
        /// </summary>
        private void EnableDeviceMenu()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    //Access the form's thread from within this other thread
                    this.Invoke(new SetVoidDelegate(EnableDeviceMenu), (object[])null);
                }
                else
                {		
                    //enable device menu after callback operation submit is done from the queue.
                    deviceToolStripMenuItem.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Ralvotor.ErrLg.Write("Exception in EnableDeviceMenu: " + ex.ToString());
            }
        }


        /// <summary>
        /// Recomputes both menu items from the engine's counts rather than assuming which stack
        /// changed, since removing an undo item can also add a redo item.
        /// </summary>
        private void undoEngine_UndoItemRemoved()
        {
            if (undoEngine.UndoItemCount() == 0)
            {
                undoToolStripMenuItem.Enabled = false;
            }
            else
            {
                undoToolStripMenuItem.Enabled = true;
            }

            if (undoEngine.RedoItemCount() == 0)
            {
                redoToolStripMenuItem.Enabled = false;
            }
            else
            {
                redoToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Same result as the removal handler, written with greater-than tests; adding an item can
        /// also clear the redo stack, which is why Redo is re-checked here.
        /// </summary>
        private void undoEngine_UndoItemAdded()
        {
            if (undoEngine.UndoItemCount() > 0)
            {
                undoToolStripMenuItem.Enabled = true;
            }
            else
            {
                undoToolStripMenuItem.Enabled = false;
            }

            if (undoEngine.RedoItemCount() > 0)
            {
                redoToolStripMenuItem.Enabled = true;
            }
            else
            {
                redoToolStripMenuItem.Enabled = false;
            }
        }





        private void FrequencyFileOpenStatus(bool status)
        {
        }

        /// <summary>
        /// Shows or hides the blank cover panel and enables or disables the file-dependent menu
        /// items together, so they cannot disagree about whether a file is open.
        /// </summary>
        private void FileOpenStatus(bool status)
        {
            if (status == true)
            {
                pnlBlank.SendToBack();
            }
            else
            {
                pnlBlank.BringToFront();
            }


            writeCodeplugToolStripMenuItem.Enabled = status;
            closeToolStripMenuItem.Enabled = status;
            saveAsFrequencyFileToolStripMenuItem1.Enabled = status;
        }






        /// <summary>
        /// Builds the two file names used in the prompts, then picks one of three prompts from the
        /// undo engine's codeplug and frequency change flags; with neither flag set no prompt is
        /// shown and the method returns without exiting.
        /// </summary>
        private void OnExit(object sender, EventArgs e)
        {         
            DialogResult mDberesult;
            // The frequency name is assembled from the loaded file's network id and version parts,
            // for example network id N1 with version 2.0.5 gives "N1_ver2_0_5.tfn".
            openedFr_filename = FreqFile.NetworkId + "_ver" + FreqFile.MajorVer + "_" 
                                                    + FreqFile.MinorVer + "_"
                                                    + FreqFile.BuildVer + ".tfn";
            if (openedFr_filename == "") //new file case
            {
                openedFr_filename = txtFreqFileNetworkId.Text + "_ver" + numFreqFileMajorVersion.Value.ToString() + "_"
                                                                      + numFreqFileMinorVersion.Value.ToString() + "_"
                                                                      + numFreqFileBuildVersion.Value.ToString() + ".tfn";
            }

            if (openedCp_filename == "")//It is a new file!!
            {
                // An unsaved codeplug gets a numbered placeholder name, and the counter advances
                // each time this runs on an unnamed codeplug.
                openedCp_filename = "Untitled" + this.untitle_count.ToString() + ".cno";
                untitle_count += 1;
            }//if

            if (undoEngine.bAnyChangeCpMade == true && undoEngine.bAnyChangeFrMade == true)
            {
                mDberesult = (MessageBox.Show("Save changes to " + openedCp_filename + " and " + openedFr_filename + " ?", "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel));
                if (mDberesult.Equals(System.Windows.Forms.DialogResult.Yes))
                {
                    // The application exits only if both saves report success; the &&
                    // short-circuits, so a failed codeplug save skips the frequency save and the
                    // form stays open.
                    if (saveCodePlug() == true && saveFrequencyFile() == true)
                    {
                        Application.Exit();
                    }
                }
                else if (mDberesult.Equals(System.Windows.Forms.DialogResult.No))
                {
                    Application.Exit();
                }
                else if (mDberesult.Equals(System.Windows.Forms.DialogResult.Cancel))
                {
					// Cancel keeps the application running and re-enables the device menu.
					EnableDeviceMenu();
                }
            }
            else if (undoEngine.bAnyChangeCpMade == true && undoEngine.bAnyChangeFrMade == false)
            {
                mDberesult = (MessageBox.Show("Save changes to " + openedCp_filename + " ?", "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel));
                if (mDberesult.Equals(System.Windows.Forms.DialogResult.Yes))
                {
                    // If the save fails or is abandoned, the method returns and the form remains
                    // open.
                    if (saveCodePlug() == true)
                    {
                        Application.Exit();
                    }
                }
                else if (mDberesult.Equals(System.Windows.Forms.DialogResult.No))
                {
                    Application.Exit();
                }
                else if (mDberesult.Equals(System.Windows.Forms.DialogResult.Cancel))
                {
					EnableDeviceMenu();
                }
            }

            else if (undoEngine.bAnyChangeCpMade == false && undoEngine.bAnyChangeFrMade == true)
            {
                mDberesult = (MessageBox.Show("Save changes to " + openedFr_filename + "?", "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel));
                if (mDberesult.Equals(System.Windows.Forms.DialogResult.Yes))
                {
                    // Only the frequency file is saved in this branch; exit follows only when that
                    // save returns true.
                    if (saveFrequencyFile() == true)
                    {
                        Application.Exit();
                    }
                }
                else if (mDberesult.Equals(System.Windows.Forms.DialogResult.No))
                {
                    Application.Exit();
                }
                else if (mDberesult.Equals(System.Windows.Forms.DialogResult.Cancel))
                {
					EnableDeviceMenu();
                }
            }

        }


        /// <summary>
        /// For every registered panel, direct child controls get TabStop false, except in the
        /// selected panel, where enabled controls get TabStop true. Disabled controls in the
        /// selected panel keep their previous setting, and controls nested deeper than one level
        /// are not touched. A panel not in allPanels leaves every registered panel without tab
        /// stops.
        /// </summary>
        private void LimitTabStops(Panel selectedNodePanel)
        {

            for (int i = 0; i < allPanels.Count; ++i)
            {
                if (allPanels[i] == selectedNodePanel)
                {
                    foreach (Control ctrl in selectedNodePanel.Controls)
                    {
                        if (ctrl.Enabled == true)
                        {
                            ctrl.TabStop = true;

                            // The 'headings' controls do not need to be tab stops
                            if (((selectedNodePanel == tblContacts) && (ctrl is UserControlContactHeadings))
                                || ((selectedNodePanel == tblZones) && (ctrl is UserControlZoneHeadings))
                                || ((selectedNodePanel == tblRepeaters) && (ctrl is UserControlRepeaterHeadings)))
                            {
                                ctrl.TabStop = false;
                            }
                        }
                    }// foreach

                }
                else
                {
                    foreach (Control ctrl2 in allPanels[i].Controls)
                    {
                        ctrl2.TabStop = false;
                    }
                }
            }
        }


        

        /// <summary>
        /// Selects a node as soon as it is expanded, so expanding a branch also moves the selection
        /// and whatever reacts to it.
        /// </summary>
        private void treeViewCodeplug_AfterExpand(object sender, TreeViewEventArgs e)
        {
            treeViewCodeplug.SelectedNode = e.Node;
        }

        /// <summary>
        /// Any mouse button selects the clicked node, so a right-click acts on the node under the
        /// cursor rather than the previously selected one.
        /// </summary>
        private void treeViewCodeplug_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            treeViewCodeplug.SelectedNode = e.Node;
        }

    }
}
