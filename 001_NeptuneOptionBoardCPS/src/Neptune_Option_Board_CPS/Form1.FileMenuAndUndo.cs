/*
 * Backs the main form's File and Edit menus: rebuilding a zone's contact nodes, filling the
 * frequency-file controls and tree from the model, closing and saving the codeplug and frequency
 * files, and undo. The codeplug is saved as XML encrypted with keyString. The frequency file is
 * saved as the bytes EncodeForOTA writes into a memory stream, and when a debugger is attached a
 * plain XML copy is written beside either file. The undo engine's two flags, bAnyChangeCpMade and
 * bAnyChangeFrMade, are cleared by successful saves and by closes, and they decide which files the
 * close prompt offers to save. Undo pushes the current model and tree onto redo, swaps in the
 * stored snapshot, rebuilds the controls, then restores tree expansion and selection from the
 * stored node clone and node name.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Diagnostics;
using Ralvotor;
using System.Deployment.Application;

namespace Neptune_Option_Board_CPS {
	public partial class Form1 : Form {

		#region Context Menu Methods
		/// <summary>
		/// Searches the whole codeplug tree for the node named "NodeContacts" plus the zone index
		/// (zone 3 gives "NodeContacts3") and replaces its children with one node per contact in
		/// Cp.Zones[zoneIndex], each with Cut, Copy and Delete menu items. If no such node exists,
		/// nothing changes and the zone is never read.
		/// </summary>
		private void UpdateContactsNodes(byte zoneIndex) {
			TreeNode tmpNode = this.treeViewCodeplug.SelectedNode;
			String searchString = "NodeContacts" + zoneIndex.ToString();
			TreeNode[] tnArray = treeViewCodeplug.Nodes.Find(searchString, true);

			if (tnArray.Length > 0) {
				TreeNodeCollection tnc = tnArray[0].Nodes;
				// Clearing first keeps the tree in step with the model; adding without it would
				// list each contact again on every refresh.
				tnc.Clear();
				TreeNode tmp;
				foreach (Contact c in Cp.Zones[zoneIndex].Contacts) {
					// Contact nodes get only their display text and no Name, so a Nodes.Find by
					// name cannot reach them.
					tmp = new TreeNode(c.ContactName);
					tmp.ContextMenu = new System.Windows.Forms.ContextMenu();
					tmp.ContextMenu.MenuItems.Add("Cut", new System.EventHandler(this.contactCut_OnClick));
					tmp.ContextMenu.MenuItems.Add("Copy", new System.EventHandler(this.contactCopy_OnClick));
					tmp.ContextMenu.MenuItems.Add("Delete", new System.EventHandler(this.contactDelete_OnClick));
					tnc.Add(tmp);
				}
				TreeNode t = treeViewCodeplug.SelectedNode;
			}
		}
		#endregion

		#region Update Controls with Structures
		/// <summary>
		/// Fills the frequency-file controls and rebuilds the site tree under "NodeNetworkId" from
		/// FreqFile, with the undo engine paused so these writes are not recorded as user edits.
		/// </summary>
		public void UpdateFrequencyFileControls() {
			// We don't want the model structure modifications cascading through the undo engine, so pause the engine
			undoEngine.PauseEngine = true;

			try {
				// Invoke if we are not on a UI thread
				if (this.InvokeRequired == true) {
					// The invoked call runs this whole method again on the UI thread, including
					// its own pause and resume. Afterwards this call still reaches the resume
					// below.
					this.Invoke(new SetVoidDelegate(UpdateFrequencyFileControls));
				}
				else {
					// Show panel to start
					this.panelNetwork.BringToFront();

					// Version packs three fields into 16 bits: major in the top 3 bits (0–7),
					// minor in the next 3 (0–7), build in the low 10 (0–1023). Example: 0x2C05
					// gives major (0x2000 >> 13) = 1, minor (0x0C00 >> 10) = 3, build 0x005 = 5.
					FreqFile.MajorVer = (byte)((FreqFile.Version & 0xE000) >> 13);
					FreqFile.MinorVer = (byte)((FreqFile.Version & 0x1C00) >> 10);
					FreqFile.BuildVer = (ushort)(FreqFile.Version & 0x03FF);

					numFreqFileMajorVersion.Value = (decimal)Form1.FreqFile.MajorVer;
					numFreqFileMinorVersion.Value = (decimal)Form1.FreqFile.MinorVer;
					numFreqFileBuildVersion.Value = (decimal)Form1.FreqFile.BuildVer;
					// The frequency file shows the same network ID as the codeplug text box.
					this.txtFreqFileNetworkId.Text = this.txtCodeplugNetworkId.Text;

					// If "NodeNetworkId" is not found, indexing [0] throws, and the handler below
					// logs it without rethrowing.
					TreeNode[] tnArray = treeViewFrequencies.Nodes.Find("NodeNetworkId", true);
					TreeNodeCollection tnc = tnArray[0].Nodes;
					tnc.Clear();
					TreeNode t, tmp;
					TreeNode[] children;

					foreach (Site site in Form1.FreqFile.Sites) {
						t = new TreeNode(site.SiteName);
						// Sites are named by SiteName so Nodes.Find can reach them later. For a
						// site "North" the container is named "NorthRepeatersNode" and its
						// children "North Radio ID 1", "North Radio ID 2" and so on.
						t.Name = site.SiteName;
						t.ContextMenu = new System.Windows.Forms.ContextMenu();
						t.ContextMenu.MenuItems.Add("Delete", new System.EventHandler(this.siteDelete_OnClick));
						tmp = new TreeNode();
						tmp.Text = "Repeaters";
						tmp.Name = t.Name + "RepeatersNode";
						t.Nodes.Add(tmp);
						tnc.Add(t);

						// One child per channel, labelled from 1 up to MAX_CHANNELS_PER_SITE and
						// stored at index i - 1.
						children = new TreeNode[MAX_CHANNELS_PER_SITE];
						for (int i = 1; i <= MAX_CHANNELS_PER_SITE; i++) {
							TreeNode c = new TreeNode();
							c.Text = "Radio ID " + i.ToString();
							c.Name = t.Name + " " + c.Text;
							children[i - 1] = c;
						}

						tmp.Nodes.AddRange(children);

						// limit frequency ranges to only those available on this frequency file
						LimitFreqRanges();
					}

					// Only the network panel stays enabled; every other editing panel listed here
					// is disabled while the frequency file is shown.
					panelMenu.Enabled = false;
					panelButtonsMobile.Enabled = false;
					panelButtonsPortable.Enabled = false;
					panelTextMessages.Enabled = false;
					panelNetwork.Enabled = true;
					panelSiteModel.Enabled = false;
					panelRepeaters.Enabled = false;
					panelRepeaterModel.Enabled = false;
					panelNOB.Enabled = false;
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
				}
			}
			catch (Exception ex) {
				// The exception is logged and swallowed, so control always reaches the line that
				// unpauses the undo engine.
				ErrLg.Write("Exception in UpdateFrequencyFileControls: " + ex.ToString());
			}

			// We should resume tracking model changes for undo
			undoEngine.PauseEngine = false;
		}
		#endregion

		#region File Menu Methods

		private void saveAsToolStripMenuItem_Click(object sender, EventArgs e) {

		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
			this.Close();
		}
		/// <summary>
		/// Builds the display names, then prompts according to which of the two dirty flags are
		/// set. Yes saves, then closes only if every requested save returns true. No closes without
		/// saving. Cancel leaves both files open. With neither flag set it closes directly.
		/// </summary>
		private void closeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Example: NetworkId 12 at version 1.3.5 gives "12_ver1_3_5.tfn".
			openedFr_filename = String.Format("{0}_ver{1}_{2}_{3}.tfn", FreqFile.NetworkId, FreqFile.MajorVer, FreqFile.MinorVer, FreqFile.BuildVer);
			if(openedFr_filename == "")
				openedFr_filename = String.Format("{0}_ver{1}_{2}_{3}.tfn", txtFreqFileNetworkId.Text, numFreqFileMajorVersion.Value.ToString(), numFreqFileMinorVersion.Value.ToString(), numFreqFileBuildVersion.Value.ToString());

			// A codeplug with no file name is shown as "UntitledN.cno". The counter advances each
			// time, so successive untitled names differ.
			if(openedCp_filename == "")
			{
				openedCp_filename = "Untitled" + untitle_count.ToString() + ".cno";
				untitle_count++;
			}

			if (undoEngine.bAnyChangeCpMade && undoEngine.bAnyChangeFrMade)
			{
				System.Windows.Forms.DialogResult result;
				result = MessageBox.Show("Save changes to " + openedCp_filename + " and " + openedFr_filename + " ?", "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);
				if (result.Equals(System.Windows.Forms.DialogResult.Yes))
				{
					// Because && short-circuits, the frequency file is not saved when the codeplug
					// save fails. In either failure case both files stay open.
					if (saveCodePlug() && saveFrequencyFile())
						CloseFile();
					else
					{
						// Both flags are cleared whenever the dual save does not fully succeed.
						allow_open_newCpfile = false;
						allow_open_newFrfile = false;
					}
				}
				else if (result.Equals(System.Windows.Forms.DialogResult.No))
				{
					CloseFile();
				}
			}
			else if (undoEngine.bAnyChangeCpMade && undoEngine.bAnyChangeFrMade == false)
			{
				System.Windows.Forms.DialogResult result;
				result = MessageBox.Show("Save changes to " + openedCp_filename + " ?", "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);
				if (result.Equals(System.Windows.Forms.DialogResult.Yes))
				{
					if (saveCodePlug())
						CloseFile();
				}
				else if (result.Equals(System.Windows.Forms.DialogResult.No))
				{
					CloseFile();
				}
			}
			else if (undoEngine.bAnyChangeCpMade == false && undoEngine.bAnyChangeFrMade)
			{
				System.Windows.Forms.DialogResult result;

				result = MessageBox.Show("Save changes to " + openedFr_filename + "?", "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);
				if (result.Equals(System.Windows.Forms.DialogResult.Yes))
				{
					if (saveFrequencyFile())
						CloseFile();
				}
				else if (result.Equals(System.Windows.Forms.DialogResult.No))
				{
					CloseFile();
				}
			}
			else
				CloseFile();
		}
		/// <summary>
		/// Resets only the frequency-file state and leaves the codeplug loaded: open status, path,
		/// name, tree children, version controls, site list and the frequency dirty flag.
		/// </summary>
		private void CloseFrequenciesFile()
		{
			FFFILE_OPEN_STATUS = 0;
			fileOpenPathFrequency = "";
			openedFr_filename = "";
			TreeNode[] tnArray = treeViewFrequencies.Nodes.Find("NodeNetworkId", true);
			treeViewFrequencies.SelectedNode = tnArray[0];
			TreeNodeCollection tnc = tnArray[0].Nodes;
			tnc.Clear();
			numFreqFileBuildVersion.Value = 0;
			numFreqFileMinorVersion.Value = 0;
			numFreqFileMajorVersion.Value = 0;
			FreqFile.Sites.Clear();

			// Site ID choices 1 through 6 are appended to cbSiteId.
			for (int i = 1; i <= 6; i++)
			{
				cbSiteId.Items.Add(i.ToString());
			}

			undoEngine.bAnyChangeFrMade = false;
		}

		/// <summary>
		/// Resets both files: paths, open status, names and both dirty flags. It clears the
		/// frequency tree and sites, disables the plain Save items, shows the blank panel and
		/// reports no open file. Unlike CloseCodeplugAndFreqFiles, it leaves the Save As items
		/// enabled and selectedSiteIndex unchanged.
		/// </summary>
		private void CloseFile()
		{
			saveCodeplugToolStripMenuItem.Enabled = false;
			saveFrequencyFileToolStripMenuItem.Enabled = false;
			fileOpenPathCodeplug = "";
			fileOpenPathFrequency = "";
			CODEFILE_OPEN_STATUS = 0;
			FFFILE_OPEN_STATUS = 0;
			readFrequenciesToolStripMenuItem.Enabled = false;
			TreeNode[] tnArray = treeViewFrequencies.Nodes.Find("NodeNetworkId", true);
			treeViewFrequencies.SelectedNode = tnArray[0];
			TreeNodeCollection tnc = tnArray[0].Nodes;
			tnc.Clear();
			numFreqFileBuildVersion.Value = 0;
			numFreqFileMinorVersion.Value = 0;
			numFreqFileMajorVersion.Value = 0;
			openedCp_filename = "";
			openedFr_filename = "";
			undoEngine.bAnyChangeCpMade = false;
			undoEngine.bAnyChangeFrMade = false;	
			
			Form1.FreqFile.Sites.Clear();

			for (int i = 1; i <= 6; i++)
			{
				cbSiteId.Items.Add(i.ToString());
			}

			pnlBlank.BringToFront();

			FileOpenStatus(false);
		}

		/// <summary>
		/// Does the same reset as CloseFile, and also disables both Save As items and resets
		/// selectedSiteIndex to 0.
		/// </summary>
		private void CloseCodeplugAndFreqFiles()
		{
			saveCodeplugToolStripMenuItem.Enabled = false;
			saveFrequencyFileToolStripMenuItem.Enabled = false;
			saveAsCodeplugToolStripMenuItem1.Enabled = false;
			saveAsFrequencyFileToolStripMenuItem1.Enabled = false;
			readFrequenciesToolStripMenuItem.Enabled = false;
			fileOpenPathCodeplug = "";
			fileOpenPathFrequency = "";
			CODEFILE_OPEN_STATUS = 0;
			FFFILE_OPEN_STATUS = 0;
			TreeNode[] tnArray = treeViewFrequencies.Nodes.Find("NodeNetworkId", true);
			treeViewFrequencies.SelectedNode = tnArray[0];
			TreeNodeCollection tnc = tnArray[0].Nodes;
			tnc.Clear();

			Form1.selectedSiteIndex = 0;

			numFreqFileBuildVersion.Value = 0;
			numFreqFileMinorVersion.Value = 0;
			numFreqFileMajorVersion.Value = 0;
			openedCp_filename = "";
			openedFr_filename = "";
			undoEngine.bAnyChangeCpMade = false;
			undoEngine.bAnyChangeFrMade = false;

			Form1.FreqFile.Sites.Clear();

			int siteSize = 6;
			if (Form1.Cp.CodeplugVersion > Form1.Cp.CodeplugVersion10A)
				siteSize = 6;

			for (int i = 1; i <= siteSize; i++)
			{
				cbSiteId.Items.Add(i.ToString());
			}

			pnlBlank.BringToFront();

			FileOpenStatus(false);
		}

		private void saveToolStripMenuItem_Click(object sender, EventArgs e) {
		}

		/// <summary>
		/// CheckCodePlugFile gates the save. On success the XML is encrypted and written over
		/// fileOpenPathCodeplug, since FileMode.Create truncates an existing file. The dirty flag
		/// is cleared only after the writes; an exception skips that and is only logged.
		/// </summary>
		private void saveCodeplugToolStripMenuItem_Click(object sender, EventArgs e) {
			String codeplugString = "";
			try {
				if (CheckCodePlugFile())
				{
					// Do the xml representation.
					codeplugString = Cp.ComposeXml();

					// Encrypt this string.
					String encryptedString = Cryptography.EncryptString(codeplugString, keyString);

					// write encrypted codeplug to our file
					using (StreamWriter writer = new StreamWriter(new FileStream(fileOpenPathCodeplug, System.IO.FileMode.Create))) {
						writer.Write(encryptedString);
						writer.Flush();
					}
					// With a debugger attached, the unencrypted XML is also written, for example
					// "C:\a\b.cno" becomes "C:\a\b.xml".
					if (Debugger.IsAttached) {
						using (StreamWriter writer = new StreamWriter(new FileStream(fileOpenPathCodeplug.Replace("cno", "xml"), System.IO.FileMode.Create))) {
							writer.Write(codeplugString);
							writer.Flush();
						}
					}

					undoEngine.bAnyChangeCpMade = false;
				}
				else
				{
					// Reached when CheckCodePlugFile returns false. Nothing is written and the
					// codeplug stays marked as changed.
					MessageBox.Show("Warning : Site All Call is not allowed as Registration Group when Emergency Revert Group is configured for Selected Registration Talk Group ID.\n Please choose a different Registration Group Name.");
				}
			}
			catch (Exception ex) {
				ErrLg.Write("Exception while saving file: " + ex.ToString());
			}
		}
		/// <summary>
		/// A 0.0.0 version is refused. Otherwise the encoded bytes are written to
		/// fileOpenPathFrequency and the dirty flag is cleared. The debug XML step after the
		/// if/else runs in either branch.
		/// </summary>
		private void saveFrequencyFileToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				if (FreqFile.MajorVer != 0 || FreqFile.MinorVer != 0 || FreqFile.BuildVer != 0)
				{
					// Short-circuit: the prompt appears only when the version is unchanged, and
					// only Yes proceeds. When isVersionDirty is true the save goes ahead without
					// asking.
					if (FreqFile.isVersionDirty == false && MessageBox.Show("Warning! Frequency File version has not changed. Continue with save?", "Warning!", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
					{
						// Intentionally left empty
					}
					else
					{
						MemoryStream ms = new MemoryStream();
						FreqFile.EncodeForOTA(ms);

						// write frequency file to filepath
						FileStream fs = new FileStream(this.fileOpenPathFrequency, System.IO.FileMode.Create);
						byte[] fileBytes = new byte[ms.Length];

						// Move back to start of ms to read all bytes
						ms.Position = 0;
						ms.Read(fileBytes, 0, fileBytes.Length);
						fs.Write(fileBytes, 0, fileBytes.Length);
						fs.Flush();
						fs.Close();

						undoEngine.bAnyChangeFrMade = false;
					}
				}
				else
				{
					MessageBox.Show("Error: Frequency File version must not be 0.0.0! Please modify the version number and try again.", "Error!");
				}
				// The XML is composed on every pass but written only when a debugger is attached.
				String xmlString = FreqFile.ComposeXml();
				if (Debugger.IsAttached) {
					using (StreamWriter writer = new StreamWriter(new FileStream(this.fileOpenPathFrequency.Replace(".tfn", ".xml"), System.IO.FileMode.Create))) {
						writer.Write(xmlString);
						writer.Flush();
						writer.Close();
					}
				}
			}
			catch (Exception ex) {
				ErrLg.Write("Exception while saving file: " + ex.ToString());
			}
		}

		/// <summary>
		/// Does nothing while ignoreSaveAsCodeplug is set. On OK it runs the same check, XML and
		/// encryption as Save, but writes to the chosen file. Cancel writes nothing.
		/// </summary>
		private void saveAsCodeplugToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			if (!ignoreSaveAsCodeplug)
			{
				// Create SaveFileDialog
				SaveFileDialog sfd = new SaveFileDialog();
				String xmlString = "";

				// Set filter options and filter index.
				sfd.Filter = "Codeplug files (*.cno)|*.cno|All Files (*.*)|*.*";
				sfd.FilterIndex = 0;
				sfd.RestoreDirectory = true;

				// Call the ShowDialog method to show the dialog box.
				DialogResult result = sfd.ShowDialog();

				// Process input if the user clicked OK.
				if (result == DialogResult.OK) {
					try {
						if (CheckCodePlugFile())
						{
							// Do the xml representation.
							xmlString = Cp.ComposeXml();

							// Encrypt this string.
							String encryptedString = Cryptography.EncryptString(xmlString, keyString);

							// write encrypted codeplug to our file
							using (StreamWriter writer = new StreamWriter(new FileStream(sfd.FileName, System.IO.FileMode.Create))) {
								writer.Write(encryptedString);
								writer.Flush();
							}
							if (Debugger.IsAttached) {
								using (StreamWriter writer = new StreamWriter(new FileStream(sfd.FileName.Replace(".cno", ".xml"), System.IO.FileMode.Create))) {
									writer.Write(xmlString);
									writer.Flush();
								}
							}
							undoEngine.bAnyChangeCpMade = false;
							// The path is adopted only after the write succeeds, so a later plain
							// Save targets the new file.
							fileOpenPathCodeplug = sfd.FileName;
						}
						else
						{
							MessageBox.Show("Warning : Site All Call is not allowed as Registration Group when Emergency Revert Group is configured for Selected Registration Talk Group ID.\n Please choose a different Registration Group Name.");
						}
					}
					catch (Exception ex) {
						ErrLg.Write("Exception while saving file: " + ex.ToString());
					}
				}
			}
		}

		/// <summary>
		/// Pre-fills the default "{NetworkId}_ver{major}_{minor}_{build}.tfn" name and refuses a
		/// 0.0.0 version before the dialog is shown. On OK it runs the same unchanged-version
		/// prompt and encoding as Save.
		/// </summary>
		private void saveAsFrequencyFileToolStripMenuItem1_Click(object sender, EventArgs e) {
			// Create SaveFileDialog
			SaveFileDialog sfd = new SaveFileDialog();
			String xmlString = "";

			// Set filter options and filter index.
			sfd.Filter = "Frequency files (*.tfn)|*.tfn|All Files (*.*)|*.*";
			sfd.FilterIndex = 0;
			sfd.RestoreDirectory = true;

			// Default filename
			sfd.FileName = String.Format("{0}_ver{1}_{2}_{3}.tfn", FreqFile.NetworkId, FreqFile.MajorVer, FreqFile.MinorVer, FreqFile.BuildVer);

			// The dialog opens only when at least one version field is non-zero.
			if (FreqFile.MajorVer != 0 || FreqFile.MinorVer != 0 || FreqFile.BuildVer != 0) {
				// Call the ShowDialog method to show the dialog box.
				DialogResult result = sfd.ShowDialog();

				// Process input if the user clicked OK.
				if (result == DialogResult.OK) {

					try {
						if (FreqFile.isVersionDirty == false && MessageBox.Show("Warning! Frequency File version has not changed. Continue with save?", "Warning!", MessageBoxButtons.YesNoCancel) != DialogResult.Yes) {
							MessageBox.Show("Error: Frequency File version must not be 0.0.0! Please modify the version number and try again.", "Error!");
						}
						else {
							MemoryStream ms = new MemoryStream();
							FreqFile.EncodeForOTA(ms);

							// write frequency file to filepath

							FileStream fs = new FileStream(sfd.FileName, System.IO.FileMode.Create);
							byte[] fileBytes = new byte[ms.Length];

							// Move back to start of ms to read all bytes
							ms.Position = 0;
							ms.Read(fileBytes, 0, fileBytes.Length);
							fs.Write(fileBytes, 0, fileBytes.Length);
							fs.Flush();
							fs.Close();

							// After a successful Save As the frequency file counts as open under its
							// new name, which a later Save writes to.
							FFFILE_OPEN_STATUS = 1;
							fileOpenPathFrequency = sfd.FileName;
							undoEngine.bAnyChangeFrMade = false;
						}
						xmlString = FreqFile.ComposeXml();
						if (Debugger.IsAttached) {
							using (StreamWriter writer = new StreamWriter(new FileStream(sfd.FileName.Replace(".tfn", ".xml"), System.IO.FileMode.Create))) {
								writer.Write(xmlString);
								writer.Flush();
								writer.Close();
							}
						}
					}
					catch (Exception ex) {
						ErrLg.Write("Exception while saving file: " + ex.ToString());
					}
				}
			}
			else {
				if (FreqFile.MajorVer == 0 && FreqFile.MinorVer == 0 && FreqFile.BuildVer == 0)
					MessageBox.Show("Error: Frequency File version must not be 0.0.0! Please modify the version number and try again.", "Error!");
			}
		}



		#endregion


		#region Edit Menu Items

		/// <summary>
		/// GetUndoEvent returns a model snapshot in cmd[0], a cloned root tree node in cmd[1] and
		/// the selected node's name in cmd[2]. A null cmd[0] means there is nothing to undo. The
		/// snapshot's type chooses whether the codeplug or the frequency file is restored.
		/// </summary>
		private void undoToolStripMenuItem_Click(object sender, EventArgs e) {
			object[] cmd = undoEngine.GetUndoEvent();
			if (cmd[0] != null) {
				if (cmd[0] is Codeplug) {
					// The current state is pushed onto redo before the snapshot replaces Cp, so
					// redo can restore it. With no node selected, a null name is saved.
					undoEngine.AddRedoEvent(Cp, (TreeNode)this.treeViewCodeplug.Nodes[0].Clone(), treeViewCodeplug.SelectedNode != null ? (String)treeViewCodeplug.SelectedNode.Name.Clone() : null);
					Cp = (Codeplug)cmd[0];
					this.UpdateCodeplugControls();
					TreeNode selectedTn = null;
					// cmd[1] is the tree as it was when the snapshot was taken. Its expansion
					// state is read at the same child indices as the rebuilt tree.
					TreeNode currentTn = (TreeNode)cmd[1];
					if (currentTn.IsExpanded)
						this.treeViewCodeplug.Nodes[0].Expand();
					// Walks the rebuilt tree six levels deep, expanding each node whose
					// counterpart in the clone was expanded. Each node whose Name equals cmd[2]
					// becomes the selection, so the last match visited wins.
					for (int i0 = 0; i0 < treeViewCodeplug.Nodes.Count; i0++) {			// Codeplug
						selectedTn = (TreeNode)this.treeViewCodeplug.Nodes[i0];
						if (selectedTn.Name == (string)cmd[2])
							treeViewCodeplug.SelectedNode = selectedTn;
						for (int i1 = 0; i1 < treeViewCodeplug.Nodes[i0].Nodes.Count; i1++) {   // Node Index Container
							if (currentTn.Nodes[i1].IsExpanded)
								treeViewCodeplug.Nodes[i0].Nodes[i1].Expand();
							selectedTn = (TreeNode)this.treeViewCodeplug.Nodes[i0].Nodes[i1];
							if (selectedTn.Name == (string)cmd[2])
								treeViewCodeplug.SelectedNode = selectedTn;
							for (int i2 = 0; i2 < treeViewCodeplug.Nodes[i0].Nodes[i1].Nodes.Count; i2++) { // Node
								if (currentTn.Nodes[i1].Nodes[i2].IsExpanded)
									treeViewCodeplug.Nodes[i0].Nodes[i1].Nodes[i2].Expand();
								selectedTn = (TreeNode)this.treeViewCodeplug.Nodes[i0].Nodes[i1].Nodes[i2];
								if (selectedTn.Name == (string)cmd[2])
									treeViewCodeplug.SelectedNode = selectedTn;
								for (int i3 = 0; i3 < treeViewCodeplug.Nodes[i0].Nodes[i1].Nodes[i2].Nodes.Count; i3++) {	// Child
									if (currentTn.Nodes[i1].Nodes[i2].Nodes[i3].IsExpanded)
										treeViewCodeplug.Nodes[i0].Nodes[i1].Nodes[i2].Nodes[i3].Expand();
									selectedTn = (TreeNode)this.treeViewCodeplug.Nodes[i0].Nodes[i1].Nodes[i2].Nodes[i3];
									if (selectedTn.Name == (string)cmd[2])
										treeViewCodeplug.SelectedNode = selectedTn;
									for (int i4 = 0; i4 < treeViewCodeplug.Nodes[i0].Nodes[i1].Nodes[i2].Nodes[i3].Nodes.Count; i4++) {	// GrandChild
										if (currentTn.Nodes[i1].Nodes[i2].Nodes[i3].Nodes[i4].IsExpanded)
											treeViewCodeplug.Nodes[i0].Nodes[i1].Nodes[i2].Nodes[i3].Nodes[i4].Expand();
										selectedTn = (TreeNode)this.treeViewCodeplug.Nodes[i0].Nodes[i1].Nodes[i2].Nodes[i3].Nodes[i4];
										if (selectedTn.Name == (string)cmd[2])
											treeViewCodeplug.SelectedNode = selectedTn;
										for (int i5 = 0; i5 < treeViewCodeplug.Nodes[i0].Nodes[i1].Nodes[i2].Nodes[i3].Nodes[i4].Nodes.Count; i5++)
										{	// GreatGrandChild
											if (currentTn.Nodes[i1].Nodes[i2].Nodes[i3].Nodes[i4].Nodes[i5].IsExpanded)
												treeViewCodeplug.Nodes[i0].Nodes[i1].Nodes[i2].Nodes[i3].Nodes[i4].Nodes[i5].Expand();
											selectedTn = (TreeNode)this.treeViewCodeplug.Nodes[i0].Nodes[i1].Nodes[i2].Nodes[i3].Nodes[i4].Nodes[i5];
											if (selectedTn.Name == (string)cmd[2])
												treeViewCodeplug.SelectedNode = selectedTn;
										}
									}
								}
							}
						}
					}
				}
				else if (cmd[0] is FrequencyFile) {
					// Same order as the codeplug branch: push the current file and tree onto redo,
					// swap in the snapshot, then rebuild the controls.
					undoEngine.AddRedoEvent(Form1.FreqFile, (TreeNode)this.treeViewFrequencies.Nodes[0].Clone(), treeViewFrequencies.SelectedNode != null ? (String)treeViewFrequencies.SelectedNode.Name.Clone() : null);
					Form1.FreqFile = (FrequencyFile)cmd[0];
					this.UpdateFrequencyFileControls();
					// Nodes.Find searches all levels. The first match becomes the selection, and
					// the whole tree is expanded if the stored root was expanded.
					TreeNode[] array = treeViewFrequencies.Nodes.Find((string)cmd[2], true);
					treeViewFrequencies.SelectedNode = array[0];
					TreeNode currentTn = (TreeNode)cmd[1];
					if (currentTn.IsExpanded)
						this.treeViewFrequencies.ExpandAll();
				}


			}
		}
		#endregion
	}
}
