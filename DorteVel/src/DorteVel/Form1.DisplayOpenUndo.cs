/*
 * Drives the form's detail panel, file opening and undo/redo for codeplugs and frequency files.
 * Selecting a node in either tree picks a user control; ClearPanel disposes the previous control
 * before the new one is added to pnlDisplay. OpenFile reads a .cno, .xml, .efc or .tfn file, asks
 * for confirmation before replacing open work, then either builds a codeplug object or decodes a
 * frequency file that Check_Frequency tests against a band chosen from the model. Undo and redo
 * each keep up to three CpsMemento snapshots, newest at index 0, and no snapshot is taken while
 * undoEngine.PauseEngine is set, which the display code sets around its own updates.
 */
namespace DorteVel {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Threading;
    using DorteVel.Networks;
    using DorteVel.PhoneList;
    using DorteVel.Util;
    using DorteVel.Util.Common;
    using DorteVel.Util.Common.Config;
    using DorteVel.Localization;
    using DorteVel.FrequencyFile_Area;
    using DorteVel.CodeplugArea;
    using DorteVel.FrSiteModel;
    using DorteVel.FrRepeater;

    public partial class Form1 : System.Windows.Forms.Form {

        /// <summary>
        /// Derives CpRadioModelFamily from the first comma-separated entry of Cp.RadioModelNumber
        /// and maps the families listed below to Cp.RadioModelNumberIndex; families not listed
        /// leave the index as it was. ConnectedRadioModelFamily is trimmed the same way but not
        /// mapped. Any exception, such as one from a string too short for the removals, is logged
        /// and swallowed.
        /// </summary>
        private void UpdateParadiseRadioFamiliesAndIndex() {
            try {
                // Remove(9, 1) below needs at least ten characters in the first entry; input that
                // passes this check but is shorter throws, and the catch at the end logs it.
                if (Cp.RadioModelNumber.Length >= 9) {
                    string[] sModelNumbers = Cp.RadioModelNumber.Split(',');
                    // Drops the characters at positions 9, 8, 7 and 4, highest first so that each
                    // removal leaves the lower positions where they were. Example: "ABCDEFGHIJK"
                    // becomes "ABCDEFGHIK", then "ABCDEFGHK", then "ABCDEFGK", then "ABCDFGK".
                    CpRadioModelFamily = sModelNumbers[0].Remove(9, 1);
                    CpRadioModelFamily = CpRadioModelFamily.Remove(8, 1);
                    CpRadioModelFamily = CpRadioModelFamily.Remove(7, 1);
                    CpRadioModelFamily = CpRadioModelFamily.Remove(4, 1);
                    // The trimmed family must match a case exactly; anything else falls to default
                    // and keeps the previous index.
                    switch (CpRadioModelFamily) {
                        case "M28QC9AN":
                            Cp.RadioModelNumberIndex = 19;
                            break;
                        case "M28JC9AN":
                            Cp.RadioModelNumberIndex = 20;
                            break;
                        case "H56RC9AN":
                            Cp.RadioModelNumberIndex = 21;
                            break;
                        case "H56JC9AN":
                            Cp.RadioModelNumberIndex = 22;
                            break;
                        case "H56UN9AN":
                            Cp.RadioModelNumberIndex = 23;
                            break;
                        case "H56QN9AN":
                        Cp.RadioModelNumberIndex = 24;
                            break;
                        // For this family, xnlEngine.deviceEnum picks the index: 7 gives 25, 8
                        // gives 28 and 9 gives 29. With deviceEnum at 0 or any other value the
                        // index is left unchanged. OpenFile resets deviceEnum to 0 before it loads
                        // a file.
                        case "H56RN9AN":
                        case "H56RN9AN04":
                            if (xnlEngine.deviceEnum > 0) {
                                if (xnlEngine.deviceEnum.Equals((byte)7)) {
                                    Cp.RadioModelNumberIndex = 25;
                                } else if (xnlEngine.deviceEnum.Equals((byte)8)) {
                                    Cp.RadioModelNumberIndex = 28;
                                } else if (xnlEngine.deviceEnum.Equals((byte)9)) {
                                    Cp.RadioModelNumberIndex = 29;
                                }
                            }
                            break;
                        case "H56JN9AN":
                            Cp.RadioModelNumberIndex = 26;
                            break;
                        default:
                            //No OP
                            break;
                    }
                }

                // The connected radio's number is not split on commas, so the whole string is
                // trimmed; the same ten-character requirement applies.
                if (ConnectedRadioModelNumber.Length >= 9) {
                    ConnectedRadioModelFamily = ConnectedRadioModelNumber.Remove(9, 1);
                    ConnectedRadioModelFamily = ConnectedRadioModelFamily.Remove(8, 1);
                    ConnectedRadioModelFamily = ConnectedRadioModelFamily.Remove(7, 1);
                    ConnectedRadioModelFamily = ConnectedRadioModelFamily.Remove(4, 1);
                }
            } catch (Exception Ex) {
                Trident.ErrLg.Write("Exception in UpdateParadiseRadioFamiliesAndIndex: " + Ex.ToString());
                Console.WriteLine("Exception in UpdateParadiseRadioFamiliesAndIndex: " + Ex.ToString());
            }
        }

        /// <summary>
        /// Replaces the panel contents with a failsoft list bound to Cp and this form. It then
        /// re-enables splitContainer1 and puts the cursor back to the default.
        /// </summary>
        private void DisplayFailsoftList() {
            ClearPanel(pnlDisplay);
            displayDetail = new ucFailsoftList();
            displayDetail.DisplayCodeplugDetail(Cp, this);
            pnlDisplay.Controls.Add((Control)displayDetail);
            splitContainer1.Enabled = true;
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Same pattern as DisplayFailsoftList: clear the panel, create the control, bind it to Cp
        /// and this form, add it.
        /// </summary>
        private void DisplayNetworkSetting() {
            ClearPanel(pnlDisplay);
            displayDetail = new ucNetwork();
            displayDetail.DisplayCodeplugDetail(Cp, this);
            pnlDisplay.Controls.Add((Control)displayDetail);
        }

        private void DisplayNetworksList() {
            ClearPanel(pnlDisplay);
            displayDetail = new ucNetworksList();
            displayDetail.DisplayCodeplugDetail(Cp, this);
            pnlDisplay.Controls.Add((Control)displayDetail);
        }

        private void DisplayPhoneList() {
            displayDetail = new ucPhoneList();
            displayDetail.DisplayCodeplugDetail(Cp, this);
            pnlDisplay.Controls.Add((Control)displayDetail);
        }

        /// <summary>
        /// A node selection ends any drag-and-drop that is in progress; the selection is then
        /// handled by treeviewCodeplugSelect.
        /// </summary>
        private void treeViewCodeplug_AfterSelect(object sender, TreeViewEventArgs e) {
            if(DragDropInProgress) {
                DragDropInProgress = false;
            }
            treeviewCodeplugSelect();
        }

        /// <summary>
        /// Handles clicks even on the node that is already selected, which raises no AfterSelect.
        /// The AfterSelect handler is detached while SelectedNode is set, so the selection logic
        /// runs once, from the explicit call, rather than twice. nodeLock serializes this with any
        /// other code that takes the same lock.
        /// </summary>
        private void treeViewFrequencies_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
            bool lockTaken = false;
            try {
                // The lockTaken overload lets the finally block release the lock only if it was
                // actually acquired.
                Monitor.Enter(nodeLock, ref lockTaken);
                treeViewFrequencies.AfterSelect -= new TreeViewEventHandler(treeViewFrequencies_AfterSelect);
                treeViewFrequencies.SelectedNode = e.Node;
                treeViewFrequenciesSelect();
                treeViewFrequencies.AfterSelect += new TreeViewEventHandler(treeViewFrequencies_AfterSelect);
            } finally {
                if(lockTaken)
                    Monitor.Exit(nodeLock);
            }
        }

        /// <summary>
        /// Maps the depth of the selected node to a view. Level 1 is a frequency file indexed into
        /// listFr, level 2 is a site under it, level 3 is a repeater list under a site, and level 4
        /// is a single repeater. FreqFile and selectedSiteIndex are recovered from ancestor nodes,
        /// whose Tag holds the FrequencyFile. Undo recording is paused while the view is built, so
        /// setting up the controls pushes no snapshots.
        /// </summary>
        private void treeViewFrequenciesSelect() {
            try {
                undoEngine.PauseEngine = true;
                // Moves tab focus to the frequency tree and off the codeplug tree. The Site and
                // Zone menus start disabled, and only a file node enables Site again.
                treeViewFrequencies.TabStop = true;
                treeViewCodeplug.TabStop = false;
                siteToolStripMenuItem.Enabled = false;
                zoneToolStripMenuItem.Enabled = false;
                switch (treeViewFrequencies.SelectedNode.Level) {
                    case 0:
                        // With no frequency files loaded, the root shows an empty panel; otherwise
                        // the current view is kept.
                        if (listFr.Count == 0) {
                            ClearPanel(pnlDisplay);
                        }
                        break;
                    case 1:
                        {
                            if (treeViewFrequencies.SelectedNode.Level == 0) {
                                if (listFr.Count == 0) {
                                    ClearPanel(pnlDisplay);
                                }
                            }
                            else {
                                siteToolStripMenuItem.Enabled = true;
                                // The node's index among its siblings is used directly as the
                                // listFr position, so the tree order must match the list order.
                                FreqFile = listFr[treeViewFrequencies.SelectedNode.Index];
                                DisplayFrNetwork(false);
                            }
                        }
                        break;
                    case 2:
                        siteToolStripMenuItem.Enabled = false;
                        // A site node's index among its file's children is the site index passed
                        // to ucFrSite.
                        selectedSiteIndex = (byte)treeViewFrequencies.SelectedNode.Index;
                        FreqFile = ((FrequencyFile)treeViewFrequencies.SelectedNode.Parent.Tag);
                        DisplayFrSite();
                        break;
                    case 3:
                        siteToolStripMenuItem.Enabled = false;
                        FreqFile = ((FrequencyFile)treeViewFrequencies.SelectedNode.Parent.Parent.Tag);
                        // The repeater list reads the site index from the parent of the selected
                        // node itself; see DisplayRepeaterList.
                        DisplayRepeaterList();
                        break;
                    case 4:
                        siteToolStripMenuItem.Enabled = false;
                        // From a repeater node, two levels up is the site and three levels up is
                        // the file; the node's own index picks the repeater within that site.
                        selectedSiteIndex = (byte)treeViewFrequencies.SelectedNode.Parent.Parent.Index;
                        FreqFile = ((FrequencyFile)treeViewFrequencies.SelectedNode.Parent.Parent.Parent.Tag);
                        int radioIndex = treeViewFrequencies.SelectedNode.Index;
                        DisplayRepeaterDetail(radioIndex, selectedSiteIndex);
                        break;
                }
                undoEngine.PauseEngine = false;
            } catch (Exception ex) {
                System.Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Controls are copied out first because the panel's collection changes as controls leave
        /// it. All are removed before any is disposed, so no disposed control is still parented to
        /// the panel. Locking on the form serializes this with callers that lock the same object.
        /// </summary>
        private void ClearPanel(Panel p) {
            lock (this) {
                List<Control> controls = new List<Control>();
                foreach (Control c in p.Controls) {
                    controls.Add(c);
                }
                p.Controls.Clear();
                foreach (Control c in controls) {
                    c.Dispose();
                }
            }
        }

        /// <summary>
        /// prmRadioIdx selects the repeater and prmSlctSite selects the site within FreqFile.
        /// BringToFront raises pnlDisplay above its sibling controls.
        /// </summary>
        private void DisplayRepeaterDetail(int prmRadioIdx, int prmSlctSite) {
            ClearPanel(pnlDisplay);

            ucRepeater rep = new ucRepeater(FreqFile, Cp, this, prmRadioIdx, prmSlctSite);
            pnlDisplay.Controls.Add(rep);
            pnlDisplay.BringToFront();
        }

        private void DisplayRepeaterList() {
            ClearPanel(this.pnlDisplay);

            // The selected node is a repeater-list node, so its parent's index is the site index.
            ucRepeaterList repList = new ucRepeaterList(FreqFile, Cp, this, treeViewFrequencies.SelectedNode.Parent.Index);
            pnlDisplay.Controls.Add(repList);
            pnlDisplay.BringToFront();
        }

        private void DisplayFrSite() {
            this.ClearPanel(pnlDisplay);

            // selectedSiteIndex must be set before this call; treeViewFrequenciesSelect sets it
            // for site nodes.
            ucFrSite frSite = new ucFrSite(FreqFile, this, Cp, (int)selectedSiteIndex);
            pnlDisplay.Controls.Add(frSite);
            pnlDisplay.BringToFront();
        }

        private void DisplayFrNetwork(bool prmBool) {
            this.ClearPanel(pnlDisplay);

            ucFrNetwork frNetwork = new ucFrNetwork(FreqFile, this, Cp, prmBool);
            pnlDisplay.Controls.Add(frNetwork);
            pnlDisplay.BringToFront();
        }

        /// <summary>
        /// Keyboard and programmatic selection changes go through the same routine as mouse clicks.
        /// </summary>
        private void treeViewFrequencies_AfterSelect(object sender, TreeViewEventArgs e) {
            treeViewFrequenciesSelect();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e) {
            OpenFile();
        }

        /// <summary>
        /// Opens one file chosen by the user and branches on its extension: .cno and .xml are read
        /// as text, .efc as raw bytes, and .tfn is read in the loading phase. For .cno and .efc,
        /// the current work is closed after any confirmations; a .tfn adds a frequency file and
        /// needs a codeplug to be open already. openConfirmed and the two allow_open flags carry
        /// the user's answers from the prompt phase to the loading phase below.
        /// </summary>
        private void OpenFile() {

            // File loads start with deviceEnum at 0. This makes
            // UpdateParadiseRadioFamiliesAndIndex leave the index of the deviceEnum-dependent
            // family unchanged.
            xnlEngine.deviceEnum = 0;
            string data = "";
            byte[] otaFileBytes = null;
            bool openConfirmed = true;
            Util.Common.Config.CommEnum.Result result = Util.Common.Config.CommEnum.Result.SUCCESS;
            allow_open_newCpfile = true;
            allow_open_newFrfile = true;
            OpenFileDialog ofd = new OpenFileDialog();
            // While openedCp_path is empty, the dialog opens in the Sample Codeplugs folder under
            // filePath and lists it as a shortcut; otherwise it starts in the folder of the last
            // opened codeplug.
            if (openedCp_path == "") {
                ofd.InitialDirectory = filePath + "\\Sample Codeplugs";
                ofd.CustomPlaces.Add(filePath + "\\Sample Codeplugs");
            }
            else {
                ofd.InitialDirectory = openedCp_path;
            }
            ofd.Filter = string.Format("{0}(*.cno)|*.cno|{1} (*.efc)|*.efc|{2} (*.tfn)|*.tfn|{3} (*.*)|*.*",
                ProjResourceMgrFact.GetString("@File_Dialog_Codeplug_Files"),
                ProjResourceMgrFact.GetString("@File_Dialog_OTA_Files"),
                ProjResourceMgrFact.GetString("@File_Dialog_Frequency_Files"),
                ProjResourceMgrFact.GetString("@File_Dialog_All_Files"));
            ofd.FilterIndex = 0;
            // RestoreDirectory makes the dialog restore the process's current directory when it
            // closes.
            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog() == DialogResult.OK) {
                try {
                    // Only the content is read here; .cno text is decrypted later, after the user
                    // has agreed to replace the open codeplug.
                    if (ofd.FileName.EndsWith(".cno") || ofd.FileName.EndsWith(".xml")) {
                        using (System.IO.StreamReader sr = new System.IO.StreamReader(new System.IO.FileStream(ofd.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))) {
                            data = sr.ReadToEnd();
                        }
                    }
                    else if (ofd.FileName.EndsWith(".efc")) {
                        using (System.IO.BinaryReader br = new System.IO.BinaryReader(System.IO.File.Open(ofd.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))) {
                            otaFileBytes = br.ReadBytes((int)br.BaseStream.Length);
                        }
                    }
                    // .xml files skip this block, so they reach the loader without prompts,
                    // without closing the open files and without decryption.
                    if ((ofd.FileName.EndsWith(".cno") || ofd.FileName.EndsWith(".efc"))) {
                        // When frequency files are loaded, the user must first agree to discard
                        // them; answering No cancels the open entirely.
                        if (listFr.Count > 0) {
                            DialogResult r = System.Windows.Forms.MessageBox.Show(this, ProjResourceMgrFact.GetString("@Discard_Frequency"), "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNo);
                            if (r == DialogResult.Yes) {
                                // Unsaved codeplug changes bring up a second prompt, whose text is
                                // formatted with openedCp_filename after NameCodeplugFile has run.
                                // Cancel stops the open, Yes continues only if saveCodePlug
                                // returns true, and No continues and drops the changes.
                                if (undoEngine.bAnyChangeCpMade) {
                                    NameCodeplugFile(true);
                                    DialogResult cp = MessageBox.Show(String.Format(ProjResourceMgrFact.GetString("@Form1_Saving_File"), openedCp_filename), "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);
                                    if (cp.Equals(DialogResult.Cancel)) {
                                        allow_open_newCpfile = false;
                                        allow_open_newFrfile = false;
                                        openConfirmed = false;
                                    }
                                    else if (cp.Equals(DialogResult.Yes)) {
                                        openConfirmed = saveCodePlug();
                                    }
                                    else if (cp.Equals(DialogResult.No)) {
                                        allow_open_newCpfile = true;
                                        allow_open_newFrfile = true;
                                    }
                                    if (openConfirmed) {
                                        // From here the old codeplug and frequency files are
                                        // closed, the codeplug is marked open, and the path is
                                        // recorded before the new content is parsed below.
                                        CloseCodeplugAndFreqFiles();
                                        CODEFILE_OPEN_STATUS = 1;
                                        fileOpenPathCodeplug = ofd.FileName;
                                        if (ofd.FileName.EndsWith(".cno")) {
                                            // Decrypted with keyString only for .cno; .efc bytes
                                            // stay raw for UpdateFromOtaFile.
                                            data = Trident.Cryptography.DecryptString(data, keyString);
                                        }
                                        readFrequenciesToolStripMenuItem.Enabled = true;
                                        allow_open_newCpfile = true;
                                    }
                                }
                                else {
                                    CloseCodeplugAndFreqFiles();
                                    CODEFILE_OPEN_STATUS = 1;
                                    fileOpenPathCodeplug = ofd.FileName;
                                    if (ofd.FileName.EndsWith(".cno")) {
                                        data = Trident.Cryptography.DecryptString(data, keyString);
                                    }
                                    allow_open_newCpfile = true;
                                    readFrequenciesToolStripMenuItem.Enabled = true;
                                    editToolStripMenuItem.Enabled = true;
                                }

                                openedCp_path = System.IO.Path.GetDirectoryName(ofd.FileName);
                                // Switches the side menu to the codeplug tab.
                                tabTreeMenu.SelectedIndex = 0;
                            }
                            else {
                                allow_open_newCpfile = false;
                                allow_open_newFrfile = false;
                                openConfirmed = false;
                            }
                        }
                        else {
                            // No frequency files are loaded, so this runs the same save prompt and
                            // close sequence as above without the discard question.
                            if (undoEngine.bAnyChangeCpMade) {
                                NameCodeplugFile(true);
                                DialogResult cp = MessageBox.Show(String.Format(ProjResourceMgrFact.GetString("@Form1_Saving_File"), openedCp_filename), "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);
                                if (cp.Equals(DialogResult.Cancel)) {
                                    allow_open_newCpfile = false;
                                    allow_open_newFrfile = false;
                                    openConfirmed = false;
                                }
                                else if (cp.Equals(DialogResult.Yes)) {
                                    openConfirmed = saveCodePlug();
                                }
                                else if (cp.Equals(DialogResult.No)) {
                                    allow_open_newCpfile = true;
                                    allow_open_newFrfile = true;
                                }
                                if (openConfirmed) {
                                    CloseCodeplugAndFreqFiles();
                                    CODEFILE_OPEN_STATUS = 1;
                                    fileOpenPathCodeplug = ofd.FileName;
                                    if (ofd.FileName.EndsWith(".cno")) {
                                        data = Trident.Cryptography.DecryptString(data, keyString);
                                    }
                                    allow_open_newCpfile = true;
                                    readFrequenciesToolStripMenuItem.Enabled = true;
                                    editToolStripMenuItem.Enabled = true;
                                }
                            }
                            else {
                                CloseCodeplugAndFreqFiles();
                                CODEFILE_OPEN_STATUS = 1;
                                fileOpenPathCodeplug = ofd.FileName;
                                if (ofd.FileName.EndsWith(".cno")) {
                                    data = Trident.Cryptography.DecryptString(data, keyString);
                                }
                                allow_open_newCpfile = true;
                                readFrequenciesToolStripMenuItem.Enabled = true;
                                editToolStripMenuItem.Enabled = true;
                            }
                            openedCp_path = System.IO.Path.GetDirectoryName(ofd.FileName);
                            tabTreeMenu.SelectedIndex = 0;
                        }
                    }
                    else if (ofd.FileName.EndsWith(".tfn")) {
                        // A frequency file is accepted only on top of an open codeplug; otherwise
                        // an error is shown and nothing is loaded.
                        if (CODEFILE_OPEN_STATUS == 0) {
                            System.Windows.Forms.MessageBox.Show(this, ProjResourceMgrFact.GetString("@File_Open_Error"), ProjResourceMgrFact.GetString("@Error"));
                            FFFILE_OPEN_STATUS = 0;
                            readFrequenciesToolStripMenuItem.Enabled = false;
                            openConfirmed = false;
                        }
                        else {
                            // Switches to the frequency tab and resets the site selection; the
                            // file itself is read in the loading phase below.
                            tabTreeMenu.SelectedIndex = 1;
                            allow_open_newCpfile = true;
                            selectedSiteIndex = 0;
                            allow_open_newFrfile = true;
                            fileOpenPathFrequency = ofd.FileName;
                        }
                    }
                } catch (Exception ex) {
                    // Any failure while reading or prompting cancels loading; the error goes to
                    // the log and the console.
                    openConfirmed = false;
                    Trident.ErrLg.Write("Exception in file open: " + ex.ToString());
                    Console.WriteLine("Exception in file open: " + ex.ToString());
                }
            }
            else {
                openConfirmed = false;
            }
            // openConfirmed stays true only if the dialog was confirmed, no read failed and the
            // user did not cancel or fail a save. It gates all the loading below.
            if (openConfirmed) {
                // Codeplug loading. Save is disabled after an .efc is opened and enabled for .cno
                // and .xml.
                if (ofd.FileName.EndsWith(".cno") || ofd.FileName.EndsWith(".xml") || ofd.FileName.EndsWith(".efc")) {
                    if (allow_open_newCpfile) {
                        if (ofd.FileName.EndsWith(".efc")) {
                            saveCodeplugToolStripMenuItem.Enabled = false;
                        }
                        else {
                            saveCodeplugToolStripMenuItem.Enabled = true;
                        }
                        // MCodeplug is the default; for .efc it is replaced below by the type
                        // chosen from the file name.
                        Cp = new MCodeplug();
                        if (ofd.FileName.EndsWith(".cno") || ofd.FileName.EndsWith(".xml")) {
                            // UpdateFromFile parses the decrypted .cno text, or the .xml text as
                            // read.
                            result = Cp.UpdateFromFile(data);
                        }
                        else if (ofd.FileName.EndsWith(".efc")) {
                            // The third underscore-separated part of the file name must be an
                            // integer. For example, "a_b_25_c.efc" gives 25, which selects
                            // PCodeplug, while 22 selects MCodeplug. A name with fewer than three
                            // parts, or a third part that is not a number, throws from this
                            // method.
                            if (Convert.ToInt32(System.IO.Path.GetFileName(ofd.FileName).Split('_')[2]) >= 23) {
                                isParadiseRadio = true;
                                Cp = new PCodeplug();
                            }
                            else {
                                isParadiseRadio = false;
                                Cp = new MCodeplug();
                            }
                            result = Cp.UpdateFromOtaFile(otaFileBytes);
                        }
                        // On success, the model type reported by the codeplug, not the file
                        // extension, decides which set of controls is rebuilt, and isParadiseRadio
                        // is set again from it.
                        if (result == Util.Common.Config.CommEnum.Result.SUCCESS) {
                            selectedZoneIndex = 0;
                            if (Cp.GetModelType() == Model.Paradise) {
                                //Paradise Code Plug
                                isParadiseRadio = true;
                                UpdateParadiseCodeplug();
                            }
                            else {
                                isParadiseRadio = false;
                                UpdateCodeplugControls();
                            }
                            // Depends on the tree update above having selected a node; that node
                            // is then named NodeRoot.
                            this.treeViewCodeplug.SelectedNode.Expand();
                            this.treeViewCodeplug.SelectedNode.Name = "NodeRoot";
                            this.treeViewCodeplug.Focus();
                            FileOpenStatus(true);
                            cloneCodeplugToolStripMenuItem.Enabled = true;
                            openedCp_filename = GetFileName(ofd.FileName.ToString());
                            // True when the loaded codeplug is older than CodeplugVersionNewest;
                            // the same comparison sets the Save As menu state at the end of the
                            // method.
                            ignoreSaveAsCodeplug = (Cp.CodeplugVersion < Cp.CodeplugVersionNewest) ? true : false;
                            txtCodeplugFilename.Text = System.IO.Path.GetFileName(ofd.FileName);
                        }
                        else {
                            System.Windows.Forms.MessageBox.Show(this, ProjResourceMgrFact.GetString("@Open_Codeplug_Error"), ProjResourceMgrFact.GetString("@Error"));
                        }
                    }
                }
                else if (ofd.FileName.EndsWith(".tfn") && this.CODEFILE_OPEN_STATUS == 1) {
                    // At most 16 frequency files can be loaded; once 16 are loaded, the next one
                    // is refused with a message.
                    if (listFr.Count < 16) {
                        if (allow_open_newFrfile) {
                            // FreqFile is replaced before decoding because Check_Frequency reads
                            // FreqFile. After a failed decode or check, FreqFile still refers to
                            // this rejected object.
                            FreqFile = new FrequencyFile();
                            byte[] frequencyFileBytes = null;
                            try {
                                System.IO.FileStream fs = new System.IO.FileStream(ofd.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                                frequencyFileBytes = new byte[fs.Length];
                                fs.Read(frequencyFileBytes, 0, frequencyFileBytes.Length);
                                fs.Close();
                            } catch (Exception ex1) {
                                Trident.ErrLg.Write("Exception in file open: " + ex1.ToString());
                                Console.WriteLine("Exception in file open: " + ex1.ToString());
                            }
                            if (frequencyFileBytes != null) {
                                System.IO.MemoryStream ms = new System.IO.MemoryStream(frequencyFileBytes);
                                // The file is accepted only if it decodes and Check_Frequency
                                // approves its channels and network id.
                                if (FreqFile.DecodeFromSavedOTA(ms) && Check_Frequency()) {
                                    this.FFFILE_OPEN_STATUS = 1;
                                    UpdateFrequencyFileControls();
                                    // isErrorFr is read after UpdateFrequencyFileControls. When it
                                    // is set, it is cleared, and the menus and file name are left
                                    // as they were.
                                    if (!isErrorFr) {
                                        FileOpenStatus(true);
                                        cloneFrequenciesToolStripMenuItem.Enabled = true;
                                        writeFrequenciesToolStripMenuItem.Enabled = true;
                                        // Example: NetworkId 12 with versions 1, 4 and 7 gives
                                        // "12_ver1_4_7.tfn".
                                        openedFr_filename = String.Format("{0}_ver{1}_{2}_{3}.tfn", FreqFile.NetworkId, FreqFile.MajorVer, FreqFile.MinorVer, FreqFile.BuildVer);
                                        // A freshly loaded frequency file counts as unchanged.
                                        undoEngine.bAnyChangeFrMade = false;
                                    }
                                    else {
                                        isErrorFr = false;
                                    }
                                }
                                else {
                                    frequencyFileBytes = null;
                                    this.FFFILE_OPEN_STATUS = 0;
                                    System.Windows.Forms.MessageBox.Show(this, ProjResourceMgrFact.GetString("@Band_Incompatible"), ProjResourceMgrFact.GetString("@Error"));
                                    UpdateStatusBar("");
                                }
                            }
                        }
                    } else {
                        System.Windows.Forms.MessageBox.Show(this, ProjResourceMgrFact.GetString("@Max_Networks"));
                    }
                }
            }
            // Runs on every path, including a cancelled dialog, whenever a codeplug object exists.
            if (Cp != null) {
                EnableSaveAsCodeplugMenuItems((Cp.CodeplugVersion < Cp.CodeplugVersionNewest) ? true : false);
            }
        }

        /// <summary>
        /// Chooses a band from the fourth character of model, then scans each site's channels up to
        /// the first channel whose TxFreq is zero, failing when a TxFreq or RxFreq falls outside
        /// the band. For codeplugs at CODEPLUG_VERSION_ONE_DOT_THREE or later, a file that passes
        /// must also carry a NetworkId found in Cp.NetworkIDs.
        /// </summary>
        private bool Check_Frequency() {
            bool result = true;
            double fMin;
            double fMax = 0;
            // Example: 'J' gives 136000000 to 174000000, so a channel with TxFreq 150000000 and
            // RxFreq 180000000 fails on RxFreq. 'T' and 'X' share one band. 'R' takes its bounds
            // from the model-index methods below, and any character not listed uses 806000000 to
            // 941000000.
            switch (model[3]) {
                case 'Q':
                    fMin = 403000000;
                    fMax = 470000000;
                    break;
                case 'T':
                    fMin = 450000000;
                    fMax = 527000000;
                    break;
                case 'X':
                    fMin = 450000000;
                    fMax = 527000000;
                    break;
                case 'J':
                    fMin = 136000000;
                    fMax = 174000000;
                    break;
                case 'R':
                    fMin = Convert.ToDouble(GetMinFrequencyRange());
                    fMax = Convert.ToDouble(GetMaxFrequencyRange());
                    break;
                case 'N':
                    fMin = 350000000;
                    fMax = 400000000;
                    break;
                default:
                    fMin = 806000000;
                    fMax = 941000000;
                    break;
            }
            // A zero TxFreq ends the scan of a site, and channels before it must have both
            // frequencies in range.
            if (FreqFile.Sites.Count > 0) {
                int i;
                foreach (FrSite Site in FreqFile.Sites) {
                    for (i = 0; i < ComConfig.MAX_CHANNELS_PER_SITE; i++) {
                        if (Site.Channels[i].TxFreq != 0) {
                            if ((Site.Channels[i].TxFreq < fMin) || (Site.Channels[i].TxFreq > fMax)
                                || (Site.Channels[i].RxFreq < fMin) || (Site.Channels[i].RxFreq > fMax)) {
                                result = false;
                                break;
                            }
                        }
                        else {
                            result = true;
                            break;
                        }
                    }
                }
            }
            if (result) {
                // From this codeplug version on, the frequency file's network id must match one of
                // the codeplug's ids; older codeplugs skip this test.
                if (Cp.CodeplugVersion >= ComConfig.CODEPLUG_VERSION_ONE_DOT_THREE) {
                    result = false;
                    for (int i = 0; i < Cp.NetworkIDs.Length; i++) {
                        if (Cp.NetworkIDs[i] == FreqFile.NetworkId) {
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// CpRadioModelFamily must be set first. For M28 and H56 families, the upper bound follows
        /// the index set by UpdateParadiseRadioFamiliesAndIndex: 25 gives 527000000, 28 gives
        /// 438000000, 29 gives 512000000, and any other index leaves 0, which makes every nonzero
        /// frequency fail Check_Frequency. Other families get 527000000.
        /// </summary>
        public decimal GetMaxFrequencyRange() {
            decimal maxFreqRange = 0;
            if (CpRadioModelFamily.StartsWith("M28") || CpRadioModelFamily.StartsWith("H56")) {
                if (Cp.RadioModelNumberIndex.Equals(25)) {
                    maxFreqRange = 527000000;
                }
                else if (Cp.RadioModelNumberIndex.Equals(28)) {
                    maxFreqRange = 438000000;
                }
                else if (Cp.RadioModelNumberIndex.Equals(29)) {
                    maxFreqRange = 512000000;
                }
            }
            else {
                maxFreqRange = 527000000;
            }
            return maxFreqRange;
        }

        /// <summary>
        /// The lower bound is 403000000 for indices 25, 28 and 29 and for families other than M28
        /// and H56. Other M28 or H56 indices give 0.
        /// </summary>
        public decimal GetMinFrequencyRange() {
            decimal minFreqRange = 0;
            if (CpRadioModelFamily.StartsWith("M28") || CpRadioModelFamily.StartsWith("H56")) {
                if (Cp.RadioModelNumberIndex.Equals(25)) {
                    minFreqRange = 403000000;
                }
                else if (Cp.RadioModelNumberIndex.Equals(28)) {
                    minFreqRange = 403000000;
                }
                else if (Cp.RadioModelNumberIndex.Equals(29)) {
                    minFreqRange = 403000000;
                }
            }
            else {
                minFreqRange = 403000000;
            }
            return minFreqRange;
        }

        /// <summary>
        /// Rebuilds the codeplug tree and menus for a non-Paradise codeplug. When called off the UI
        /// thread it calls itself again synchronously through Invoke, and the outer call then only
        /// resets PauseEngine. Undo recording stays paused for the whole rebuild, so tree and panel
        /// updates push no snapshots.
        /// </summary>
        public void UpdateCodeplugControls() {
            undoEngine.PauseEngine = true;
            try {
                if (this.InvokeRequired) {
                    this.Invoke(new SetVoidDelegate(UpdateCodeplugControls), null);
                }
                else if (allow_open_newCpfile) {
                    // InitializeTreeview runs first, so the node updates and TopNode selection
                    // below act on a fresh tree.
                    InitializeTreeview();
                    treeViewCodeplug.Enabled = true;
                    treeViewCodeplug.Visible = true;
                    CODEFILE_OPEN_STATUS = 1;
                    writeCodeplugToolStripMenuItem.Enabled = true;
                    saveAsCodeplugToolStripMenuItem1.Enabled = true;
                    oTACodeplugFileToolStripMenuItem.Enabled = true;
                    readFrequenciesToolStripMenuItem.Enabled = true;
                    cloneCodeplugToolStripMenuItem.Enabled = true;

                    // isCSARadio is set from Cp.RadioModelNumber before the model and family
                    // information is updated.
                    SetupCsaRadio();

                    UpdateModelInfo();
                    UpdateRadioFamiliesAndIndex();
                    // Selecting TopNode before and after the zone and network rebuilds leaves the
                    // root selected when DisplayNOBDetail runs.
                    this.treeViewCodeplug.SelectedNode = this.treeViewCodeplug.TopNode;
                    undoEngine.PauseEngine = true;
                    UpdateZonesNodes();
                    saveAsUpgradeVersionToolStripMenuItem.Enabled = (Cp.CodeplugVersion < Cp.CodeplugVersionNewest) ? true : false;
                    UpdateNetworksNodes();
                    this.treeViewCodeplug.SelectedNode = this.treeViewCodeplug.TopNode;
                    FileOpenStatus(true);
                    pnlBlank.SendToBack();
                    DisplayNOBDetail();
                    EnableSaveAsCodeplugMenuItems((Cp.CodeplugVersion < Cp.CodeplugVersionNewest) ? true : false);
                    if (treeViewCodeplug.Visible) {
                        editToolStripMenuItem.Enabled = true;
                    }
                    else {
                        editToolStripMenuItem.Enabled = false;
                    }
                }
            } catch (Exception ex) {
                Trident.ErrLg.Write("Exception in UpdateCodeplugControls: " + ex.ToString());
                Console.WriteLine("Exception in UpdateCodeplugControls: " + ex.ToString());
                // After a failure, the device menu is enabled again.
                SetupDeviceMenuEnable(true);
            }
            undoEngine.PauseEngine = false;
        }

        /// <summary>
        /// Pushes a snapshot of the current Cp and listFr to the front of undoList and keeps at
        /// most three; for example, with A, B, C (A newest), adding D leaves D, A, B. Does nothing
        /// while PauseEngine is set. The flags mark which side has unsaved changes, and OpenFile
        /// reads bAnyChangeCpMade to decide whether to ask for a save.
        /// </summary>
        public void AddUndoList(bool isCpChange, bool isFrChange) {
            if (undoEngine.PauseEngine) return;
            CpsMemento fc = new CpsMemento(Cp, listFr, this);
            undoList.Insert(0, fc);
            if (undoList.Count > 3) {
                undoList.RemoveAt(undoList.Count - 1);
            }
            if (this.undoToolStripMenuItem.Enabled.Equals(false)) {
                SetupUndoMenuItemEnable(true);
            }
            if (isCpChange) {
                undoEngine.bAnyChangeCpMade = true;
            }
            if (isFrChange) {
                undoEngine.bAnyChangeFrMade = true;
            }
        }

        /// <summary>
        /// Marks a side as changed when the newest snapshot holds a different Cp or listFr object
        /// from the one the form holds now; identical references leave the flags alone. undoList
        /// must not be empty.
        /// </summary>
        private void SetChangeFlag() {
            if (!object.ReferenceEquals(undoList[0].CmCp, Cp)) {
                undoEngine.bAnyChangeCpMade = true;
            }
            if (!object.ReferenceEquals(undoList[0].ListFrequency, listFr)) {
                undoEngine.bAnyChangeFrMade = true;
            }
        }

        /// <summary>
        /// Pushes the current state onto redoList, restores undoList[0] through its UndoRedo, then
        /// drops that entry. Undo is disabled once the list is empty, and Redo is enabled.
        /// </summary>
        private void Undo() {
            if (undoList.Count > 0) {
                AddRedoList();
                undoList[0].UndoRedo(this);
                undoList.RemoveAt(0);
                Console.WriteLine("undoList.Count : " + undoList.Count);
                if (redoList.Count > 3) {
                    redoList.RemoveAt(redoList.Count - 1);
                }
                if (undoList.Count == 0) {
                    SetupUndoMenuItemEnable(false);
                }
                if (this.redoToolStripMenuItem.Enabled.Equals(false)) {
                    SetupRedoMenuItemEnable(true);
                }
            }
        }

        /// <summary>
        /// Same three-entry cap as undoList, with the current state placed at index 0.
        /// </summary>
        private void AddRedoList() {
            CpsMemento fc = new CpsMemento(Cp, listFr, this);
            this.redoList.Insert(0, fc);
            if (redoList.Count > 3) {
                redoList.RemoveAt(redoList.Count - 1);
            }
            if (this.redoToolStripMenuItem.Enabled.Equals(false)) {
                SetupRedoMenuItemEnable(true);
            }
        }

        private void SetupUndoMenuItemEnable(bool prmBool) {
            this.undoToolStripMenuItem.Enabled = prmBool;
        }

        /// <summary>
        /// Mirror of Undo: the current state goes onto undoList through AddUndoList without setting
        /// change flags, then redoList[0] is restored and dropped. AddUndoList returns early while
        /// PauseEngine is set, and in that case no undo snapshot is kept for this step.
        /// </summary>
        private void Redo() {
            if (redoList.Count > 0) {
                AddUndoList(false, false);
                redoList[0].UndoRedo(this);
                redoList.RemoveAt(0);
                if (undoList.Count > 3) {
                    undoList.RemoveAt(undoList.Count - 1);
                }
                if (redoList.Count == 0) {
                    SetupRedoMenuItemEnable(false);
                }
                if (this.undoToolStripMenuItem.Enabled.Equals(false)) {
                    SetupUndoMenuItemEnable(true);
                }
            }
        }

        private void SetupRedoMenuItemEnable(bool prmBool) {
            this.redoToolStripMenuItem.Enabled = prmBool;
        }

        /// <summary>
        /// isCSARadio is true when either of the two model strings appears anywhere in the model
        /// number, including inside any comma-separated entry.
        /// </summary>
        private void SetupCsaRadio() {
            if (Cp.RadioModelNumber.Contains("H55UCH9LB3AN") ||
                 Cp.RadioModelNumber.Contains("H55UCH9LB3BN")) {

                isCSARadio = true;
            }
            else {
                isCSARadio = false;
            }
        }
    }
}
