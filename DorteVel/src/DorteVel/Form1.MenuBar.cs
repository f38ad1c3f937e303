/*
 * Handles Form1's menu commands: adding contacts, cut, copy and paste of zones and contacts, and
 * re-sorting contact nodes in the codeplug tree. It also toggles the tool and status bars, opens
 * localized help, and reads or writes the codeplug and frequency data through xnlEngine. The
 * device handlers share a pattern: disable the device menus, connect only if the engine is not
 * already connected, run a chain of prompts or checks, and re-enable the menus on each failure or
 * cancel path. Cut and copy store the copied kind in pre_do, and paste uses it to pick the zone or
 * contact paste routine. Writing runs only after the zone validators, a model family and serial
 * match between Cp and the connected radio, and the network checks all pass, in that order.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using System.IO.Ports;
using System.Diagnostics;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using DorteVel.Localization;
using DorteVel.CodeplugArea;
using DorteVel.Util.Common.Control;
using DorteVel.FrequencyFile_Area;
using DorteVel.Util.Common.Config;
namespace DorteVel
{
    public partial class Form1 : Form
    {
        #region Declare

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.TreeView treeViewCodeplug;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusBarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem byNameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem writeFrequenciesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cloneFrequenciesToolStripMenuItem;
        /// <summary>
        /// Set to the localized untitled name plus untitle_count after a codeplug is read from the
        /// radio.
        /// </summary>
        private System.Windows.Forms.ToolStripTextBox txtCodeplugFilename;
        /// <summary>
        /// Its selected index is set to 0 before a codeplug read and to 1 before some frequency
        /// reads.
        /// </summary>
        private System.Windows.Forms.TabControl tabTreeMenu;



        /// <summary>
        /// Holds the radio connection. Handlers treat conMgmtState == DONE together with
        /// IsSockConnected as an existing connection they can reuse without calling TryConnect.
        /// </summary>
        XnlEngine xnlEngine;

        /// <summary>
        /// Set to 1 by BeginCpReadAndCloseFiles once a codeplug has been read from the radio.
        /// </summary>
        public int CODEFILE_OPEN_STATUS;
        /// <summary>
        /// Compared against 1 after a codeplug read to decide whether the frequencies file must
        /// also be closed.
        /// </summary>
        public int FFFILE_OPEN_STATUS;

        #endregion

        /// <summary>
        /// Appended to the localized untitled name shown in txtCodeplugFilename after a radio read.
        /// </summary>
        public int untitle_count;
        /// <summary>
        /// Chosen from the connected radio's model number prefix. It decides whether Cp becomes a
        /// PCodeplug or an MCodeplug, and it is passed to ReadCodeplug.
        /// </summary>
        private bool isParadiseRadio;

        #region Add Contact Node event
        /// <summary>
        /// Adds a call-type-5 contact to the selected zone, but only when the contacts node is
        /// selected and at least one zone exists. A zone may hold at most one such contact. Only
        /// the zone at selectedZoneIndex is scanned, and finding an existing one shows the limit
        /// message and adds nothing.
        /// </summary>
        private void addSiteAllCallTextMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            if (treeViewCodeplug.SelectedNode.Name.StartsWith("NodeContacts"))
            {
                bool max_sact = false;
                if (Cp.Zones.Count > 0)
                {
                    foreach (CpContact cpContact in Cp.Zones[selectedZoneIndex].Contacts)
                    {
                        if (cpContact.CallType == 5)
                        {
                            MessageBox.Show(ProjResourceMgrFact.GetString("@Max_SACT_Zone"));
                            max_sact = true;
                            break;
                        }
                    }
                    // max_sact stays false only when the loop found no call-type-5 contact in the
                    // zone.
                    if (!max_sact)
                    {
                        AddNewContact(5, false);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a call-type-1 contact when a contacts node is selected. The second argument is true
        /// here and false for the site call above.
        /// </summary>
        private void addPrivateCallMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            if (treeViewCodeplug.SelectedNode.Name.StartsWith("NodeContacts"))
            {
                AddNewContact(1, true);
            }
        }
        #endregion


        #region Multi Network Menu CLick Events: OCT 15 2017
        /// <summary>
        /// Creates a new multi-network site. The undo entry is added before the change, and then
        /// the clone and write frequency menu items are enabled.
        /// </summary>
        private void siteToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            AddUndoList(false, true);          //Apr06
            AddMultiNetFrNewSite();

            cloneFrequenciesToolStripMenuItem.Enabled = true;
            writeFrequenciesToolStripMenuItem.Enabled = true;
        }
        #endregion

        #region Edit Menu Click Events
        /// <summary>
        /// Cut is done as copy followed by delete. The copy fills the buffer that paste reads, so
        /// the order matters: deleting first would leave nothing to paste.
        /// </summary>
        private void cutToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            if (!(treeViewCodeplug.SelectedNode.Text.Equals(ProjResourceMgrFact.GetString("@Zones"))))
            {
                // The selected node is a zone when its parent is the zones root.
                if (treeViewCodeplug.SelectedNode.Parent.Text.Equals(ProjResourceMgrFact.GetString("@Zones")))
                {
                    // Codeplugs at version 1.3 or newer must keep at least one zone. Cutting the
                    // only zone is refused and only an error is shown.
                    if (Cp.CodeplugVersion >= ComConfig.CODEPLUG_VERSION_ONE_DOT_THREE && Cp.Zones.Count == 1)
                    {
                        MessageBox.Show(this, ProjResourceMgrFact.GetString("@Form1_Minimum_Required"), ProjResourceMgrFact.GetString("@Error"));
                    }
                    else
                    {
                        // pre_do records what was copied, so that paste can choose the zone or
                        // contact path.
                        pre_do = "zone";
                        zoneCopy_OnClick(sender, e);
                        DeleteZone();
                        pasteToolStripMenuItem.Enabled = true;
                    }
                }
                else if (!treeViewCodeplug.SelectedNode.Text.Equals(ProjResourceMgrFact.GetString("@Contacts")))
                {
                    // A contact is recognised by its parent being the contacts root. It is deleted
                    // without the confirmation prompt.
                    if (treeViewCodeplug.SelectedNode.Parent.Text.Equals(ProjResourceMgrFact.GetString("@Contacts")))
                    {
                        pre_do = "contact";
                        contactCopy_OnClick(sender, e);
                        pasteToolStripMenuItem.Enabled = true;
                        contactDelete_OnClickNoWarning(sender, e);
                    }
                }
            }
            // Paste is enabled on every path through this handler, including when nothing was cut.
            pasteToolStripMenuItem.Enabled = true;

        }

        /// <summary>
        /// Copies a zone or a contact into the paste buffer. The zones root itself and the contacts
        /// root are ignored.
        /// </summary>
        private void copyToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            if (!(treeViewCodeplug.SelectedNode.Text.Equals(ProjResourceMgrFact.GetString("@Zones_Upper"))))//Zones!
            {
                // A zone is recognised when the first four characters of the node text equal the
                // localized "@Zone_Upper" string. The length check keeps Substring from throwing
                // on shorter text.
                if (treeViewCodeplug.SelectedNode.Text.Length >= 4 && treeViewCodeplug.SelectedNode.Text.Substring(0, 4).Equals(ProjResourceMgrFact.GetString("@Zone_Upper")))
                {
                    pre_do = "zone";               //Zone!
                    zoneCopy_OnClick(sender, e);
                    pasteToolStripMenuItem.Enabled = true;
                }
                else if (!treeViewCodeplug.SelectedNode.Text.Equals(ProjResourceMgrFact.GetString("@Contacts")))
                {
                    pre_do = "contact";               //Contact!
                    contactCopy_OnClick(sender, e);
                    pasteToolStripMenuItem.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Pastes according to pre_do. A zone can be pasted only onto the zones root and a contact
        /// only onto the contacts root. Any other target shows an error, and an unset pre_do does
        /// nothing.
        /// </summary>
        private void pasteToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            switch (pre_do)
            {
                case "zone":
                    {
                        if (treeViewCodeplug.SelectedNode.Text.Equals(ProjResourceMgrFact.GetString("@Zones")))
                        {
                            zonePaste_OnClick(sender, e);
                        }
                        else
                        {
                            MessageBox.Show(ProjResourceMgrFact.GetString("@Form1_pasteToolStripMenuItem_Click_Error"), ProjResourceMgrFact.GetString("@Error"));
                        }
                        break;
                    }
                case "contact":
                    {
                        if (treeViewCodeplug.SelectedNode.Text.Equals(ProjResourceMgrFact.GetString("@Contacts")))
                        {
                            contactPaste_OnClick(sender, e);
                        }
                        else
                        {
                            MessageBox.Show(ProjResourceMgrFact.GetString("@Form1_pasteToolStripMenuItem_Click_Error"), ProjResourceMgrFact.GetString("@Error"));
                        }
                        break;
                    }
            }
        }


        /// <summary>
        /// Sorts only the tree nodes, not the Cp data. For contacts, it collects the node texts of
        /// the selected zone's contacts node, sorts them with the default string comparison, clears
        /// the node and re-adds them. Zones are handed to SortZoneNodes.
        /// </summary>
        private void byNameToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            if (byNameToolStripMenuItem.Enabled == true)
            {
                if (treeViewCodeplug.SelectedNode.Text.Equals(ProjResourceMgrFact.GetString("@Contacts")))
                {
                    // Contacts nodes are named "NodeContacts" plus the zone index, for example
                    // "NodeContacts2" for zone 2. Find searches the whole tree and the first match
                    // is used.
                    TreeNode[] contactsNodes = treeViewCodeplug.Nodes.Find("NodeContacts" + selectedZoneIndex.ToString(), true);
                    TreeNodeCollection contactsNode = contactsNodes[0].Nodes;
                    List<string> contactNameList = new List<string>(contactsNode.Count);

                    foreach (TreeNode node in contactsNode)
                    {
                        contactNameList.Add(node.Text);
                    }
                    contactNameList.Sort();
                    contactsNode.Clear();

                    foreach (String contactName in contactNameList)
                    {
                        this.addContactNode(contactName, contactsNode);
                    }
                }
                else if (treeViewCodeplug.SelectedNode.Text.Equals(ProjResourceMgrFact.GetString("@Zones")))
                {
                    SortZoneNodes();
                }
            }
        }

        /// <summary>
        /// Rebuilds the selected zone's contact nodes in Cp order, grouped by call type in the
        /// sequence 3, 0, 2, 1, 5, 4. For example, contacts with types [1, 0, 3, 0] come back as
        /// the type-3 contact, both type-0 contacts in their original order, then the type-1
        /// contact. A contact whose CallType is outside 0–5 falls into no list and gets no node.
        /// </summary>
        private void byPositionToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            List<string> dispatchCallNames = new List<string>();
            List<string> groupCallNames = new List<string>();
            List<string> multiGroupCallNames = new List<string>();
            List<string> privateCallNames = new List<string>();
            List<string> siteAllCallTextNames = new List<string>();
            List<string> siteAllCallVoiceNames = new List<string>();
            // add into separate lists
            foreach (CpContact cpContact in Cp.Zones[selectedZoneIndex].Contacts)
            {
                var callType = cpContact.CallType;
                switch (callType)
                {
                    case 3:
                        {
                            dispatchCallNames.Add(cpContact.ContactName);
                            break;
                        }
                    case 0:
                        {
                            groupCallNames.Add(cpContact.ContactName);
                            break;
                        }
                    case 2:
                        {
                            multiGroupCallNames.Add(cpContact.ContactName);
                            break;
                        }
                    case 1:
                        {
                            privateCallNames.Add(cpContact.ContactName);
                            break;
                        }
                    case 5:
                        {
                            siteAllCallTextNames.Add(cpContact.ContactName);
                            break;
                        }
                    case 4:
                        {
                            siteAllCallVoiceNames.Add(cpContact.ContactName);
                            break;
                        }
                }
            }
            {
                // The node lists are built from the Cp contacts before the tree node is cleared,
                // so clearing loses no names.
                TreeNode[] contactsNodes = treeViewCodeplug.Nodes.Find("NodeContacts" + selectedZoneIndex.ToString(), true);
                {
                    TreeNodeCollection contactsNode = contactsNodes[0].Nodes;
                    contactsNode.Clear();

                    foreach (String contactName in dispatchCallNames)
                    {
                        this.addContactNode(contactName, contactsNode);
                    }
                    foreach (String contactName in groupCallNames)
                    {
                        this.addContactNode(contactName, contactsNode);
                    }
                    foreach (String contactName in multiGroupCallNames)
                    {
                        this.addContactNode(contactName, contactsNode);
                    }
                    foreach (String contactName in privateCallNames)
                    {
                        this.addContactNode(contactName, contactsNode);
                    }
                    foreach (String contactName in siteAllCallTextNames)
                    {
                        this.addContactNode(contactName, contactsNode);
                    }
                    foreach (String contactName in siteAllCallVoiceNames)
                    {
                        this.addContactNode(contactName, contactsNode);
                    }
                }
            }
        }
        #endregion

        #region View Menu Click Events
        private void toolBarToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // The toolbar's visibility follows the menu item's Checked state.
            this.toolStrip1.Visible = toolBarToolStripMenuItem.Checked;
        }

        private void statusBarToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // The status bar's visibility follows the menu item's Checked state.
            this.statusStrip1.Visible = statusBarToolStripMenuItem.Checked;
        }

        #endregion

        #region Help Menu Click Events
        /// <summary>
        /// Opens Help.html in the help folder named after the full current culture, for example
        /// "de-DE", when such a folder exists. Otherwise it uses the folder chosen by
        /// GetCultureHelpFileFolder.
        /// </summary>
        private void contentsAndIndexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsExistCultureFolder())
            {
                Process.Start(filePath + "\\Help Files\\" + CultureInfo.CurrentCulture.ToString() + "\\Help.html");
            }
            else
            {
                string helpFileFolder = GetCultureHelpFileFolder();
                Process.Start(helpFileFolder + "\\Help.html");
            }
        }

        /// <summary>
        /// Falls back to a language match. The first folder under "Help Files" whose name starts
        /// with the two-letter language code is used. For example, culture "fr-CA" with only an
        /// "fr-FR" folder present opens "fr-FR". With no match, "en-US" is used.
        /// </summary>
        private string GetCultureHelpFileFolder()
        {
            bool contain_current_countryLang_help_file = false;
            //Split the Application's language in order to get the specific help file path
            string cultureHelpFolder = "";
            string[] LanFilePath = Directory.GetDirectories(this.filePath + "\\" + "Help Files");

            string helpFileFolderName;
            foreach (string item in LanFilePath)
            {
                helpFileFolderName = new DirectoryInfo(item).Name;
                if (helpFileFolderName.StartsWith(CultureInfo.CurrentCulture.TwoLetterISOLanguageName))
                {
                    contain_current_countryLang_help_file = true;
                    cultureHelpFolder = item;
                    break;
                }
            }
            if (contain_current_countryLang_help_file == false)
            {
                // Open the most up-to-date English version of help docs
                cultureHelpFolder = this.filePath + "\\Help Files\\en-US";
            }
            return cultureHelpFolder;
        }

        /// <summary>
        /// Returns true when any subdirectory path under "Help Files" contains the full culture
        /// name, such as "en-GB".
        /// </summary>
        private bool IsExistCultureFolder()
        {
            bool existCulture = false;
            string[] dirs = Directory.GetDirectories(this.filePath + "\\" + "Help Files");
            foreach (string str in dirs)
            {
                if (str.Contains(CultureInfo.CurrentCulture.ToString()))
                {
                    existCulture = true;
                    break;
                }
            }
            return existCulture;
        }

        /// <summary>
        /// Shows the about box modally.
        /// </summary>
        private void aboutDorteVelToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            AboutBox1 mAboutBox = new AboutBox1();
            mAboutBox.ShowDialog();
        }
        #endregion
        /// <summary>
        /// Does nothing unless the engine is connected. It reads the model number, then pumps
        /// window messages for about two seconds before ConnectedRadioModelNumber is inspected. It
        /// then builds an empty codeplug object of the matching type and reads the radio's codeplug
        /// into it.
        /// </summary>
        private void BeginCpReadAndCloseFiles()
        {
            if (xnlEngine.conMgmtState == XnlEngine.ConMgmtState.DONE)
            {
              
                xnlEngine.ReadModelNumber();
                DateTime now = new DateTime();
                now = DateTime.Now;
                while (DateTime.Now.Subtract(now).TotalMilliseconds <= 2000)
                {
                    Application.DoEvents();
                }
                
                // The model prefixes "M28", "H56" and "H81" select the PCodeplug type and set
                // isParadiseRadio. Every other prefix selects MCodeplug.
                if (ConnectedRadioModelNumber.StartsWith("M28")
                    || ConnectedRadioModelNumber.StartsWith("H56")
                    || ConnectedRadioModelNumber.StartsWith("H81"))
                {
                    isParadiseRadio = true;
                    // Cp is replaced before ReadCodeplug so the read fills an object of the type
                    // that matches the radio.
                    Cp = new PCodeplug();
                }
                else
                {
                    isParadiseRadio = false;
                    Cp = new MCodeplug();
                }
                xnlEngine.ReadCodeplug(isParadiseRadio);
                // After the read, open codeplug and frequency files are closed, the codeplug is
                // marked open, and both allow flags are set so new files may be opened.
                CloseCodeplugAndFreqFiles();
                CODEFILE_OPEN_STATUS = 1;
                if (FFFILE_OPEN_STATUS == 1)
                {
                    CloseFrequenciesFile();
                }
                allow_open_newCpfile = true;
                allow_open_newFrfile = true;

            }
        }

        /// <summary>
        /// Reads the codeplug from the radio. It connects only when needed and disables the device
        /// menus while it works. When frequency files are loaded, the user must first agree to
        /// discard them; declining disconnects and re-enables the menus. When connecting fails,
        /// only the error message and menu re-enable happen before the file naming calls.
        /// </summary>
        private void readCodeplugToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            bool radio_connected = false;
            SetupDeviceMenuEnable(false);
            if (xnlEngine.conMgmtState != XnlEngine.ConMgmtState.DONE || !xnlEngine.IsSockConnected)
            {
                Console.WriteLine("Trying to connect...");
                if (xnlEngine.TryConnect() != XnlEngine.ConMgmtState.DONE)
                {
                    MessageBox.Show(ProjResourceMgrFact.GetString("@Unable_Connect_Radio"));
                    SetupDeviceMenuEnable(true);
                }
                else { radio_connected = true; }
            }
            else { radio_connected = true; }


            NameFreqFile();
            NameCodeplugFile(true); //choice of Go To row when filename info field,  bool showGotoRow = true
            if (radio_connected)
            {
                if (listFr.Count > 0)
                {
                    // Answering Yes leads to SavetoReadCodeplug, which may still prompt to save
                    // unsaved codeplug changes before reading.
                    DialogResult drr = MessageBox.Show(this, ProjResourceMgrFact.GetString("@Discard_Frequency"), "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNo);
                    if (drr == DialogResult.Yes)
                    {
                        SavetoReadCodeplug();
                        txtCodeplugFilename.Text = ProjResourceMgrFact.GetString("@Untitled") + untitle_count.ToString();
                    }
                    else
                    {
                        allow_open_newCpfile = false;
                        allow_open_newFrfile = false;
                        xnlEngine.TcpDisconnect();
                        SetupDeviceMenuEnable(true);
                    }
                }
                else
                {
                    SavetoReadCodeplug();
                    txtCodeplugFilename.Text = ProjResourceMgrFact.GetString("@Untitled") + untitle_count.ToString();
                }
            }
        }

        /// <summary>
        /// Prompts to save only when the undo engine reports codeplug changes. Yes reads only after
        /// a successful save; a failed save clears the allow flags and re-enables the menus but
        /// keeps the connection. No reads without saving. Cancel clears the flags, disconnects and
        /// re-enables the menus. With no changes it switches to tab 0 and reads at once.
        /// </summary>
        private void SavetoReadCodeplug()
        {
            if (undoEngine.bAnyChangeCpMade) //Feb 12 2019
            {
                NameCodeplugFile(true); //showGotoRow = true    /after xnlEngine tcpconnect
                DialogResult drr = MessageBox.Show(String.Format(ProjResourceMgrFact.GetString("@Form1_Saving_File"), openedCp_filename), "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);

                if (drr.Equals(DialogResult.Yes))
                {
                    if (saveCodePlug())
                    {
                        tabTreeMenu.SelectedIndex = 0;       //Dec 17 2018
                        BeginCpReadAndCloseFiles();
                    }
                    else
                    {
                        allow_open_newCpfile = false;
                        allow_open_newFrfile = false;
                        SetupDeviceMenuEnable(true);
                    }
                }
                else if (drr.Equals(DialogResult.No))
                {
                    tabTreeMenu.SelectedIndex = 0;       //Dec 17 2018
                    BeginCpReadAndCloseFiles();
                }
                else if (drr.Equals(DialogResult.Cancel))
                {
                    allow_open_newCpfile = false;
                    allow_open_newFrfile = false;
                    xnlEngine.TcpDisconnect();
                    SetupDeviceMenuEnable(true);
                }
            }
            else
            { tabTreeMenu.SelectedIndex = 0; BeginCpReadAndCloseFiles(); }
        }

        /// <summary>
        /// Reads the frequency file from the radio after connecting if needed. Codeplugs at version
        /// 1.3 or newer replace listFr and clear the frequency tree, after the user confirms a
        /// discard when frequency files are loaded. Older codeplugs instead offer to save unsaved
        /// frequency changes, and they read without resetting listFr. Every successful read enables
        /// the clone and write frequency items and sets allow_open_newFrfile.
        /// </summary>
        private void readFrequenciesToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            bool radio_connected = false;
            SetupDeviceMenuEnable(false);
            if (xnlEngine.conMgmtState != XnlEngine.ConMgmtState.DONE || !xnlEngine.IsSockConnected)
            {
                Console.WriteLine("Trying to connect...");
                if (xnlEngine.TryConnect() != XnlEngine.ConMgmtState.DONE)
                {
                    MessageBox.Show(ProjResourceMgrFact.GetString("@Unable_Connect_Radio"));
                    SetupDeviceMenuEnable(true);
                }
                else { radio_connected = true; };
            }
            else { radio_connected = true; };

            NameFreqFile();
            if (radio_connected)
            {
                // Tree expansion state is reset before any frequency tree is rebuilt.
                tvfrExpansions = new TreeViewExpansionCollection();

                if (Cp.CodeplugVersion >= ComConfig.CODEPLUG_VERSION_ONE_DOT_THREE)
                {
                    CreateFrFileNameList();                //Sep 15, 2016
                    if (listFr.Count > 0)
                    {
                        DialogResult drr = MessageBox.Show(ProjResourceMgrFact.GetString("@Discard_Frequency"), "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNo);
                        if (drr.Equals(DialogResult.Yes))
                        {
                            if (xnlEngine.conMgmtState == XnlEngine.ConMgmtState.DONE)
                            {
                                // listFr is replaced with a new empty list and the tree is cleared
                                // before the read, so only the radio's data remains.
                                listFr = new List<FrequencyFile>();
                                ClearFrequencyTreeNode();
                                xnlEngine.ReadFrequencyFile();
                                FileOpenStatus(true);
                                cloneFrequenciesToolStripMenuItem.Enabled = true;
                                writeFrequenciesToolStripMenuItem.Enabled = true;
                                allow_open_newFrfile = true;
                            }

                        }
                        else//MessageBox = No
                        {
                            // Declining the discard disconnects and restores the menus. Nothing is
                            // read.
                            allow_open_newFrfile = false;
                            xnlEngine.TcpDisconnect();
                            SetupDeviceMenuEnable(true);
                        }
                    }
                    else if (xnlEngine.conMgmtState == XnlEngine.ConMgmtState.DONE)
                    {
                        listFr = new List<FrequencyFile>();
                        ClearFrequencyTreeNode();
                        xnlEngine.ReadFrequencyFile();
                        FileOpenStatus(true);
                        cloneFrequenciesToolStripMenuItem.Enabled = true;
                        writeFrequenciesToolStripMenuItem.Enabled = true;
                        allow_open_newFrfile = true;
                    }
                }
                else
                {
                    if (undoEngine.bAnyChangeFrMade)
                    {
                        // Yes reads only after saveFrequencyFile succeeds. No reads without
                        // saving. Cancel disconnects.
                        DialogResult drr = MessageBox.Show(String.Format(ProjResourceMgrFact.GetString("@Form1_Saving_File"), openedFr_filename), "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);

                        if (drr.Equals(DialogResult.Yes))
                        {
                            if (saveFrequencyFile())
                            {
                                if (xnlEngine.conMgmtState == XnlEngine.ConMgmtState.DONE)
                                {
                                    xnlEngine.ReadFrequencyFile();
                                    FileOpenStatus(true);
                                    cloneFrequenciesToolStripMenuItem.Enabled = true;
                                    writeFrequenciesToolStripMenuItem.Enabled = true;
                                    allow_open_newFrfile = true;
                                }
                            }
                            else
                            {
                                allow_open_newFrfile = false;
                                SetupDeviceMenuEnable(true);
                            }
                        }
                        else if (drr.Equals(DialogResult.No))
                        {
                            if (xnlEngine.conMgmtState == XnlEngine.ConMgmtState.DONE)
                            {
                                tabTreeMenu.SelectedIndex = 1;
                                xnlEngine.ReadFrequencyFile();
                                FileOpenStatus(true);
                                cloneFrequenciesToolStripMenuItem.Enabled = true;
                                writeFrequenciesToolStripMenuItem.Enabled = true;
                                allow_open_newFrfile = true;
                            }
                        }
                        else if (drr.Equals(DialogResult.Cancel))
                        {
                            allow_open_newFrfile = false;
                            xnlEngine.TcpDisconnect();
                            SetupDeviceMenuEnable(true);
                        }
                    }
                    else if (xnlEngine.conMgmtState == XnlEngine.ConMgmtState.DONE)
                    {
                        xnlEngine.ReadFrequencyFile();
                        FileOpenStatus(true);
                        cloneFrequenciesToolStripMenuItem.Enabled = true;
                        writeFrequenciesToolStripMenuItem.Enabled = true;
                        allow_open_newFrfile = true;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one file name per loaded frequency file from its network ID and version parts.
        /// For example, NetworkId 12 with version 1.3.7 gives "12_ver1_3_7.tfn".
        /// </summary>
        private List<String> CreateFrFileNameList()
        {
            List<String> frNameList = new List<String>();
            string nameString;
            foreach (FrequencyFile fr in listFr)
            {
                nameString = string.Format("{0}_ver{1}_{2}_{3}.tfn", fr.NetworkId, fr.MajorVer, fr.MinorVer, fr.BuildVer);
                frNameList.Add(nameString);
            }
            return frNameList;
        }

        /// <summary>
        /// Requires every zone to contain at least one contact of call type 0 or 2. The check stops
        /// at the first zone without one and shows that zone's alias, returning false. A codeplug
        /// with no zones also shows an error and returns false. A zone with no contacts fails.
        /// </summary>
        private bool ValidateZoneGroups()
        {
            bool netResult = false;
            if (Cp.Zones.Count > 0)
            {

                foreach (CpZone cpZone in Cp.Zones)
                {
                    // Reset for each zone, so the returned value reflects the last zone checked.
                    netResult = false;
                    foreach (CpContact cpContact in cpZone.Contacts)
                    {
                        if (cpContact.CallType == 0 || cpContact.CallType == 2)
                        {
                            netResult = true;
                            break;
                        }
                    }
                    if (!netResult)
                    {
                        MessageBox.Show(String.Format(ProjResourceMgrFact.GetString("@Mininum_Group_Call_Zone_N"), cpZone.ZoneAlias));
                        break;
                    }
                }
            }
            else
            {
                MessageBox.Show(this, ProjResourceMgrFact.GetString("@Mininum_Group_Call"));
            }
            return netResult;
        }

        private bool ValidateZoneChannelSelections()
        {
            bool netResult = false;
            string defaultNone = ProjResourceMgrFact.GetString("@Unassigned");
            if (Cp.Zones.Count > 0)
            {

                foreach (CpZone cpZone in Cp.Zones)
                {
                    netResult = false;
                    foreach (CpChannelSelection cpChnlSel in cpZone.KnobAssignments)
                    {
                        if (cpChnlSel.ContactName != defaultNone)
                        {
                            netResult = true;
                            break;
                        }
                    }
                    if (!netResult)
                    {
                        MessageBox.Show(String.Format(ProjResourceMgrFact.GetString("@Mininum_Group_Call_Zone_N"), cpZone.ZoneAlias));
                        break;
                    }
                }
            }
            else
            {
                MessageBox.Show(this, ProjResourceMgrFact.GetString("@Mininum_Group_Call"));
            }
            return netResult;
        }

        /// <summary>
        /// Derives 8-character family strings from the codeplug's model number and the connected
        /// radio's model number by deleting characters at indexes 9, 8, 7 and 4. It works from the
        /// highest index down so earlier positions do not shift. For example, "ABCDEFGHIJKL"
        /// becomes "ABCDFGKL". The codeplug family is then mapped to RadioModelNumberIndex; an
        /// unlisted family leaves the index unchanged.
        /// </summary>
        private void UpdateRadioFamiliesAndIndex()
        {
            try
            {
                if (Cp.RadioModelNumber.Length >= 9)
                {
                    // Only the text before the first comma is used.
                    string[] splitted = Cp.RadioModelNumber.Split(new char[1] { ',' });
                    // Remove(9, 1) needs at least ten characters in this first part. A shorter
                    // part throws, and the catch below logs it, leaving both family fields
                    // unchanged.
                    CpRadioModelFamily = splitted[0].Remove(9, 1); // remove the last digit
                    CpRadioModelFamily = CpRadioModelFamily.Remove(8, 1); //remove the 9th digit
                    CpRadioModelFamily = CpRadioModelFamily.Remove(7, 1); //remove the 8th digit
                    CpRadioModelFamily = CpRadioModelFamily.Remove(4, 1); //remove the 5th digit
                    CpRadioModelFamily.Trim();

                    switch (CpRadioModelFamily)
                    {
                        case "M27UC9AN":
                            {
                                Cp.RadioModelNumberIndex = 01;  //M27UC9AN
                                break;
                            }
                        case "M27TC9AN":
                            {
                                Cp.RadioModelNumberIndex = 03;  //M27TC9AN
                                break;
                            }
                        case "M27QC9AN":
                            {
                                Cp.RadioModelNumberIndex = 02; //M27QC9AN
                                break;
                            }
                        case "M27JC9AN":
                            {
                                Cp.RadioModelNumberIndex = 04; //M27JC9AN
                                break;
                            }
                        case "M27UH9AN":
                            {
                                Cp.RadioModelNumberIndex = 05; //M27UH9AN                              
                                break;
                            }
                        case "M27TH9AN":
                            {
                                Cp.RadioModelNumberIndex = 07; //M27TH9AN
                                break;
                            }
                        case "M27QH9AN":
                            {
                                Cp.RadioModelNumberIndex = 06; //M27QH9AN
                                break;
                            }
                        case "M27JH9AN":
                            {
                                Cp.RadioModelNumberIndex = 08; //M27JH9AN
                                break;
                            }
                        case "H55UC9AN":
                            {
                                Cp.RadioModelNumberIndex = 09; //H55UC9AN
                                break;
                            }
                        case "H55TC9AN":
                            {
                                Cp.RadioModelNumberIndex = 11; //H55TC9AN
                                break;
                            }
                        case "H55QC9AN":
                            {
                                Cp.RadioModelNumberIndex = 10; //H55QC9AN
                                break;
                            }
                        case "H55JC9AN":
                            {
                                Cp.RadioModelNumberIndex = 12; //H55JC9AN
                                break;
                            }
                        // Both of these families share index 13.
                        case "H55UH9AN":
                        case "H55UH9BN":
                            {
                                Cp.RadioModelNumberIndex = 13; //H55UH9AN  H55UH9BN                              
                                break;
                            }
                        case "H55TH9AN":
                            {
                                Cp.RadioModelNumberIndex = 15; //H55TH9AN
                                break;
                            }
                        case "H55QH9AN":
                            {
                                Cp.RadioModelNumberIndex = 14; //H55QH9AN
                                break;
                            }
                        case "H55JH9AN":
                            {
                                Cp.RadioModelNumberIndex = 16; //H55JH9AN
                                break;
                            }
                        case "H55XC9AN":  //( Mar. 2, 2018)
                            {
                                Cp.RadioModelNumberIndex = 17; //H55XC9AN
                                break;
                            }
                        case "H55XH9AN":
                            {
                                Cp.RadioModelNumberIndex = 18; //H55XH9AN
                                break;
                            }
                        case "M28QC9AN":
                            {
                                Cp.RadioModelNumberIndex = 19; //M28QC9AN
                                break;
                            }
                        case "M28JC9AN":
                            {
                                Cp.RadioModelNumberIndex = 20; //M28JC9AN
                                break;
                            }
                        case "H56RC9AN":
                            {
                                Cp.RadioModelNumberIndex = 21; //H56RC9AN
                                break;
                            }
                        case "H56JC9AN":
                            {
                                Cp.RadioModelNumberIndex = 22; //H56JC9AN
                                break;
                            }
                    }
                }
                // The connected radio's number is shortened the same way, so the two families can
                // be compared directly in the write handler.
                if (ConnectedRadioModelNumber.Length >= 9)
                {
                    ConnectedRadioModelFamily = ConnectedRadioModelNumber.Remove(9, 1);
                    ConnectedRadioModelFamily = ConnectedRadioModelFamily.Remove(8, 1);
                    ConnectedRadioModelFamily = ConnectedRadioModelFamily.Remove(7, 1);
                    ConnectedRadioModelFamily = ConnectedRadioModelFamily.Remove(4, 1);
                }
            }
            catch (Exception ex)
            {
                Trident.ErrLg.Write("Exception in UpdateRadioFamiliesAndIndex: " + ex.ToString());
                Console.WriteLine("Exception in UpdateRadioFamiliesAndIndex: " + ex.ToString());
            }
        }

        /// <summary>
        /// Writes Cp to the radio. Validation runs first, short-circuiting in the order zone
        /// groups, knob assignments, then registration groups. After connecting, the radio's model
        /// number is read and families are derived. The radio must match the codeplug's family and
        /// then its serial number. Zone network IDs, the network list and the emergency revert rule
        /// are then checked in turn. Each failure shows its own message and re-enables the menus.
        /// </summary>
        private void writeCodeplugToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            if (ValidateZoneGroups() && ValidateZoneChannelSelections() && ValidateRegistrationGroups())  //FEB 12 2019
            {
                SetupDeviceMenuEnable(false);

                if (xnlEngine.conMgmtState != XnlEngine.ConMgmtState.DONE || !xnlEngine.IsSockConnected)
                {
                    Console.WriteLine("Trying to connect...");
                    if (xnlEngine.TryConnect() != XnlEngine.ConMgmtState.DONE)
                    {
                        MessageBox.Show(ProjResourceMgrFact.GetString("@Unable_Connect_Radio"));
                        SetupDeviceMenuEnable(true);
                    }
                }
                // When TryConnect fails, the state is not DONE, so this block is skipped and
                // nothing is written.
                if (xnlEngine.conMgmtState == XnlEngine.ConMgmtState.DONE)
                {

                    xnlEngine.ReadModelNumber();
                    DateTime now = new DateTime();
                    now = DateTime.Now;
                    // About two seconds of message pumping pass before the families are derived
                    // from ConnectedRadioModelNumber.
                    while (DateTime.Now.Subtract(now).TotalMilliseconds <= 2000)
                    {
                        Application.DoEvents();
                    }
                    UpdateRadioFamiliesAndIndex();
                    if (ConnectedRadioModelFamily != CpRadioModelFamily)
                    {
                        MessageBox.Show(this, ProjResourceMgrFact.GetString("@Form1_Different_Model_Family"));
                        SetupDeviceMenuEnable(true);
                    }
                    else if (ConnectedRadioSerialNumber != Cp.RadioSerialNumber)
                    {
                        MessageBox.Show(ProjResourceMgrFact.GetString("@Form1_Different_Serial_NoMatch"));
                        SetupDeviceMenuEnable(true);
                    }
                    else if (CheckZoneNetworkID())
                    {
                        if (CheckNetworkList())
                        {
                            if (CheckDefaultErReverGrp())
                            {
                                // An older codeplug version is raised to the newest before
                                // writing. A version already at the newest or above is left as is.
                                if (Cp.CodeplugVersion < Cp.CodeplugVersionNewest)
                                {
                                    Cp.CodeplugVersion = Cp.CodeplugVersionNewest;
                                }
                                
                                xnlEngine.WriteCodeplug(Cp, false);
                            }
                            else
                            {
                                MessageBox.Show(this,ProjResourceMgrFact.GetString("@Unable_Change_DERT_Network2"),ProjResourceMgrFact.GetString("Error!"));
                                SetupDeviceMenuEnable(true);
                            }
                        }
                        else
                        {
                            MessageBox.Show(this,ProjResourceMgrFact.GetString("@Codeplug_Networks_List_NetworkID_Zero"),ProjResourceMgrFact.GetString("Error!"));
                            SetupDeviceMenuEnable(true);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ProjResourceMgrFact.GetString("@Codeplug_Zone_NetworkID_Zero"), ProjResourceMgrFact.GetString("@Error"));
                        SetupDeviceMenuEnable(true);
                    }
                }
            }
        }
        /// <summary>
        /// Returns false when any network has NetworkID zero or below. An empty network list
        /// returns true.
        /// </summary>
        private bool CheckNetworkList()
        {
            bool result = true;
            if (Cp.Networks.Count > 0)
            {
                foreach (CpNetwork cpNet in Cp.Networks)
                {
                    if (cpNet.NetworkID <= 0)
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// For each network whose RevertZoneIndex is Byte.MaxValue (255), no zone in that network
        /// may have EmergencyRevertGroup set to 1. One such zone makes the result false. The inner
        /// break only leaves the zone loop, but the result stays false.
        /// </summary>
        private bool CheckDefaultErReverGrp()
        {
            bool result = true;
            if (Cp.Networks.Count > 0)
            {
                foreach (CpNetwork cpNetwk in Cp.Networks)
                {
                    if (cpNetwk.RevertZoneIndex == Byte.MaxValue)
                    {
                        foreach (CpZone cpZone in Cp.Zones)
                        {
                            if (cpNetwk.NetworkID == cpZone.ZoneNetworkID && cpZone.EmergencyRevertGroup == 1)
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns false when any zone has ZoneNetworkID zero or below. An empty zone list returns
        /// true.
        /// </summary>
        private bool CheckZoneNetworkID()
        {
            bool result = true;
            if (Cp.Zones.Count > 0)
            {
                foreach (CpZone cpZone in Cp.Zones)
                {
                    if (cpZone.ZoneNetworkID <= 0)
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

    }
}
