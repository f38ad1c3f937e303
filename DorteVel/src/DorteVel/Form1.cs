/*
 * Main editor window: it builds the codeplug and frequency trees, wires the radio engine's upload
 * and operation events to refresh handlers, and swaps detail pages into a shared display panel.
 * Clicking a codeplug tree node runs treeviewCodeplugSelect, which matches the node by its name,
 * localized text and depth. That sets shared selection indexes such as selectedZoneIndex, then
 * calls one Display method. Each Display method builds a control in displayDetail, fills it from
 * Cp with DisplayCodeplugDetail and adds it to pnlDisplay. pnlBlank covers the display while no
 * file is open, and the undo engine is paused while a page is built.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Trident;

using DorteVel.CodeplugArea;
using DorteVel.FrequencyFile_Area;
using DorteVel.Util.Common.Control;
using DorteVel.Localization;
using DorteVel.Buttons;
using DorteVel.General_Setting;
using DorteVel.Connect_Plus_NOB;
using DorteVel.Menu;
using DorteVel.Accessories;
using DorteVel.Zones;
using DorteVel.TextMessage;

namespace DorteVel
{
    public partial class Form1 : Form
    {
        int MAX_CONTACTS = 50;
        /// <summary>
        /// Holds six localized call-type labels, filled in Construct in a fixed order: index 0
        /// group, 1 private, 2 multigroup, 3 dispatch, 4 site-all voice, 5 site-all text.
        /// </summary>
        public string[] callTypeText = new string[6];
        public bool actOnBandWidthChange = true;
        string keyString = "This is just some made-up string";
        public string modelName = "";
        string fileOpenPathCodeplug = "";
        string fileOpenPathFrequency = "";
        UndoEngine undoEngine = new UndoEngine();
        public string CpRadioModelFamily = "";
        public string ConnectedRadioModelFamily = "";
        public string pre_do = "";
        public string openedCp_filename = "";
        public string openedOtaCp_filename = "";
        public string openedCp_path = "";
        public string openedFr_filename = "";
        public bool allow_open_newCpfile = true;
        public bool allow_open_newFrfile = true;
        int maxZonesPerNetwork = 16;
        string otaFilename = "";
        public List<FrequencyFile> listFr = new List<FrequencyFile>();
        string preNetIdFr = "";
        List<CpsMemento> undoList = new List<CpsMemento>();
        List<CpsMemento> redoList = new List<CpsMemento>();
        /// <summary>
        /// Base folder for the form: either the path passed to the constructor or a folder derived
        /// from the common application data path.
        /// </summary>
        string filePath = "";
        object nodeLock = new object();
        private DragDropEffects CurrentEffect = DragDropEffects.Move;
        bool _SuspendCodePlugExpandHandler = false;
        TreeNode dragNode = new TreeNode();
        /// <summary>
        /// Saved expand/collapse state for the frequency tree.
        /// </summary>
        TreeViewExpansionCollection tvfrExpansions = new TreeViewExpansionCollection();

        /// <summary>
        /// The caller supplies the base path; InitializeComponent must run before Construct,
        /// because Construct touches the designer-created controls.
        /// </summary>
        public Form1(string filePath)
        {
            InitializeComponent();
            this.filePath = filePath;
            Construct();
        }

        public Form1()
        {
            InitializeComponent();

            // CommonAppDataPath ends in a version folder, so taking its directory name drops that
            // last segment and leaves a path that stays the same across versions.
            filePath = Path.GetDirectoryName(Application.CommonAppDataPath);

            Construct();
        }

        /// <summary>
        /// This Function helps you to communicate to functions
        /// running on say, a worker thread.  so the functions
        /// will always run correctly irrespective of the
        /// thread the code is running on.
        /// </summary>
        /// <param name="resultString">Input to the function.
        /// Here it is string.  We can send generic arguments</param>
        public void ResultDisplay(string resultString)
        {
            // Invoke is synchronous, so a caller off the UI thread blocks here until the modal
            // message box has been closed on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => ResultDisplay(resultString)));
                return;
            }
            // This is a place where you want to do something specific
            // You can use a message box to let user know something has happened.
            MessageBox.Show(this, resultString);
        }

        private void Construct()
        {
            // The splash stays up for about 3000 ms. The loop pumps messages with DoEvents so the
            // splash paints and the UI keeps responding while the constructor waits.
            Splash splash = new Splash();
            splash.Show();

            DateTime timestart;
            timestart = System.DateTime.Now;

            while (DateTime.Now.Subtract(timestart).TotalMilliseconds <= 3000)
            {
                Application.DoEvents();
            }

            splash.Close();

            // The two undo events keep the Undo and Redo menu items enabled only while the engine
            // holds items of that kind.
            undoEngine.UndoItemAdded += new UndoItemAddedHandler(undoEngine_UndoItemAdded);
            undoEngine.UndoItemRemoved += new UndoItemRemovedHandler(undoEngine_UndoItemRemoved);

            // Starts in the no-file state: pnlBlank covers the display, and writing or closing a
            // codeplug is disabled until a file is opened.
            FileOpenStatus(false);

            textDebug.Hide();

            editToolStripMenuItem.Enabled = false;
            writeCodeplugToolStripMenuItem.Enabled = false;
            writeFrequenciesToolStripMenuItem.Enabled = false;
            cloneCodeplugToolStripMenuItem.Enabled = false;
            cloneFrequenciesToolStripMenuItem.Enabled = false;
            pasteToolStripMenuItem.Enabled = false;
            readFrequenciesToolStripMenuItem.Enabled = false;

            // The engine gets this form, and its completion events are routed to the refresh
            // methods. SetupDeviceMenuEnable marshals itself onto the UI thread when it is raised
            // from another thread.
            xnlEngine = new XnlEngine(this);
            // Now enable the delegates
            CpUploadCompleteHandler cpUploadCompleteHandler = new CpUploadCompleteHandler(UpdateCodeplugControls);
            xnlEngine.CpUploadCompleteEvent += cpUploadCompleteHandler;

            FfUploadCompleteHandler ffUploadCompleteHandler = new FfUploadCompleteHandler(UpdateFrequencyFileControls);
            xnlEngine.FfUploadCompleteEvent += ffUploadCompleteHandler;

            MultiFfUploadCompleteHandler multiFfUploadCompleteHandler = new MultiFfUploadCompleteHandler(UpdateMultiFrequencyFiles);
            xnlEngine.MultiFfUploadCompleteEvent += multiFfUploadCompleteHandler;

            ObOperationCompleteHandler obOperationCompleteHandler = new ObOperationCompleteHandler(SetupDeviceMenuEnable);
            xnlEngine.ObOperationCompleteEvent += obOperationCompleteHandler;

            ParadiseCpUploadCompleteHandler paradiseCpUploadCompleteHandler = new ParadiseCpUploadCompleteHandler(UpdateParadiseCodeplug);
            xnlEngine.PcpUploadCompleteEvent += paradiseCpUploadCompleteHandler;

            // Update the main form version label
            string VersionText = String.Format(" - " + ProjResourceMgrFact.GetString("@Version") + " R", new object[0]);

            Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
            {
                VersionText += String.Format("{0}.{1:00}.{2:00}.{3:000}", ver.Major, ver.Minor, ver.Build, ver.Revision);
            }
            else
            {
                VersionText += String.Format("{0:00}.{1:00}.{2:000}", ver.Major, ver.Minor, ver.Revision);
            }
            this.Text += VersionText;

            // Raised again here, so the blank panel is on top before the trees are filled.
            pnlBlank.BringToFront();
            callTypeText[0] = ProjResourceMgrFact.GetString("@Group_Call");
            callTypeText[1] = ProjResourceMgrFact.GetString("@Private_Call");
            callTypeText[2] = ProjResourceMgrFact.GetString("@Multigroup_Call");
            callTypeText[3] = ProjResourceMgrFact.GetString("@Dispatch_Call");
            callTypeText[4] = ProjResourceMgrFact.GetString("@Site_All_Call_Voice");
            callTypeText[5] = ProjResourceMgrFact.GetString("@Site_All_Call_Text");
            // Runs last, after callTypeText and the title are set, so the default tree nodes can
            // use their localized text.
            GenerateTreeViewNodes();
        }

        /// <summary>
        /// Builds the default tree skeleton. Later code finds the codeplug root by its Name
        /// "NodeRoot", but finds most other nodes by their localized Text. The depth of each node
        /// in the tree matters, because treeviewCodeplugSelect branches on Level.
        /// </summary>
        private void GenerateTreeViewNodes()
        {
            // Code plug tab container
            // Node 'Tuner Connect Plus OB'
            TreeNode TreeNodeRoot = new TreeNode();
            // "NodeRoot" is the only name that treeviewCodeplugSelect tests directly. The root is
            // Level 0, and its children are Level 1.
            TreeNodeRoot.Name = "NodeRoot";
            TreeNodeRoot.Text = ProjResourceMgrFact.GetString("@Tab_Page_Cp_CpOB");
            treeViewCodeplug.Nodes.Add(TreeNodeRoot);
            // Node 'General Setting'
            TreeNode TreeNodeGeneralSetting = new TreeNode();
            TreeNodeGeneralSetting.Name = "NodeGeneral";
            TreeNodeGeneralSetting.Text = ProjResourceMgrFact.GetString("@Tab_Page_Cp_General_Setting");
            TreeNodeRoot.Nodes.Add(TreeNodeGeneralSetting);

            // Node 'Accessories'
            TreeNode TreeNodeAccessories = new TreeNode();
            TreeNodeAccessories.Name = "NodeAccessories";
            TreeNodeAccessories.Text = ProjResourceMgrFact.GetString("@Tab_Page_Cp_Accessories");
            TreeNodeRoot.Nodes.Add(TreeNodeAccessories);

            // Node 'Buttons'
            TreeNode TreeNodeButtons = new TreeNode();
            TreeNodeButtons.Name = "NodeButtons";
            TreeNodeButtons.Text = ProjResourceMgrFact.GetString("@Tab_Page_Cp_Buttons");
            TreeNodeRoot.Nodes.Add(TreeNodeButtons);

            // Node '16 Text Messages'
            TreeNode TreeNodeTextMsg = new TreeNode();
            TreeNodeTextMsg.Name = "NodeTextMessages";
            TreeNodeTextMsg.Text = ProjResourceMgrFact.GetString("@Tab_Page_Cp_Text");
            TreeNodeRoot.Nodes.Add(TreeNodeTextMsg);

            // Node 'Menu'
            TreeNode TreeNodeMenu = new TreeNode();
            TreeNodeMenu.Name = "NodeMenu";
            TreeNodeMenu.Text = ProjResourceMgrFact.GetString("@Tab_Page_Cp_Menu");
            TreeNodeRoot.Nodes.Add(TreeNodeMenu);

            // Node 'Zones'
            TreeNode TreeNodeZones = new TreeNode();
            TreeNodeZones.Name = "NodeZones";
            TreeNodeZones.Text = ProjResourceMgrFact.GetString("@Tab_Page_Cp_Zones");
            // The Zones node and the Networks node carry their own context menus, so
            // right-clicking them offers menu actions that apply to the whole list.
            TreeNodeZones.ContextMenuStrip = contextMenuStripZones;
            TreeNodeRoot.Nodes.Add(TreeNodeZones);

            //  Node 'Zone 1'
            TreeNode TreeNodeZonesZone0 = new TreeNode();
            TreeNodeZonesZone0.Name = "NodeZone0";
            TreeNodeZonesZone0.Text = ProjResourceMgrFact.GetString("@Tab_Page_Cp_Zones_Zone1");
            TreeNodeZones.Nodes.Add(TreeNodeZonesZone0);

            //      Node 'Contacts'
            TreeNode TreeNodeContacts = new TreeNode();
            TreeNodeContacts.Name = "NodeContacts";
            TreeNodeContacts.Text = ProjResourceMgrFact.GetString("@Tab_Page_Cp_Zones_Zone_Contacts");
            TreeNodeZonesZone0.Nodes.Add(TreeNodeContacts);

            //      Node 'Channel Selection'
            TreeNode TreeNodeChanSel = new TreeNode();
            TreeNodeChanSel.Name = "NodeKnobPositions0";
            TreeNodeChanSel.Text = ProjResourceMgrFact.GetString("@Tab_Page_Cp_Zones_Zone_Channel");
            TreeNodeZonesZone0.Nodes.Add(TreeNodeChanSel);

            //      Node 'Emergency'
            TreeNode TreeNodeEmergency = new TreeNode();
            TreeNodeEmergency.Name = "NodeEmergency0";
            TreeNodeEmergency.Text = ProjResourceMgrFact.GetString("@Tab_Page_Cp_Zones_Zone_Er");
            TreeNodeZonesZone0.Nodes.Add(TreeNodeEmergency);

            //      Node 'Scan'
            TreeNode TreeNodeScan = new TreeNode();
            TreeNodeScan.Name = "NodeScan0";
            TreeNodeScan.Text = ProjResourceMgrFact.GetString("@Tab_Page_Cp_Zones_Zone_Scan");
            TreeNodeZonesZone0.Nodes.Add(TreeNodeScan);

            //Node 'Networks'
            TreeNode TreeNodeNetworks = new TreeNode();
            TreeNodeNetworks.Name = "NodeNetworks";
            TreeNodeNetworks.Text = ProjResourceMgrFact.GetString("@Tab_Page_Cp_Networks");
            TreeNodeNetworks.ContextMenuStrip = contextMenuStripNetworks;
            TreeNodeRoot.Nodes.Add(TreeNodeNetworks);

            // Network 1
            TreeNode TreeNodeNetworksNetwork0 = new TreeNode();
            TreeNodeNetworksNetwork0.Name = "NodeNetwork0";
            TreeNodeNetworksNetwork0.Text = ProjResourceMgrFact.GetString("@Tab_Page_Cp_Network_1");
            TreeNodeNetworksNetwork0.ContextMenuStrip = contextMenuStripNetworkID;
            TreeNodeNetworks.Nodes.Add(TreeNodeNetworksNetwork0);

            //      Node 'Failsoft'
            TreeNode TreeNodeFailsoft = new TreeNode();
            TreeNodeFailsoft.Name = "NodeFailsoft0";
            TreeNodeFailsoft.Text = ProjResourceMgrFact.GetString("@Tab_Page_Cp_Failsoft_1");
            TreeNodeNetworksNetwork0.Nodes.Add(TreeNodeFailsoft);

            // Frequency File tab container
            // Node 'Networks'
            TreeNode TreeNodeFreqNetworks = new TreeNode();
            TreeNodeFreqNetworks.Name = "NodeNetworkFrequency";
            TreeNodeFreqNetworks.Text = ProjResourceMgrFact.GetString("@Tab_Page_Fr_Networks");
            TreeNodeFreqNetworks.ContextMenuStrip = contextMenuStripFrequency;
            treeViewFrequencies.Nodes.Add(TreeNodeFreqNetworks);
                // Node 'Networks-Network'
                TreeNode TreeNodeNetwork = new TreeNode();
                TreeNodeNetwork.Name = "NodeNetworkID";
                TreeNodeNetwork.Text = ProjResourceMgrFact.GetString("@Tab_Page_Fr_Network");
                TreeNodeNetwork.ContextMenuStrip = contextMenuStripSites;
                TreeNodeFreqNetworks.Nodes.Add(TreeNodeNetwork); // One default to the network node
        }

        /// <summary>
        /// Handler for the engine's operation-complete event. It locks or unlocks the device menu,
        /// the tree tabs and the display panel together.
        /// </summary>
        public void SetupDeviceMenuEnable(bool prmBool)
        {
            try
            {
                // When raised off the UI thread, the method calls itself again through Invoke and
                // returns, so every control change below happens on the UI thread.
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() => SetupDeviceMenuEnable(prmBool)));
                    return;
                }

                deviceToolStripMenuItem.Enabled = prmBool;
                tabTreeMenu.Enabled = prmBool;

                // With no codeplug loaded, the three frequency actions stay disabled even when
                // prmBool is true.
                if (Cp == null)
                {
                    readFrequenciesToolStripMenuItem.Enabled = false;
                    cloneFrequenciesToolStripMenuItem.Enabled = false;
                    writeFrequenciesToolStripMenuItem.Enabled = false;
                }
                pnlDisplay.Enabled = prmBool;
            }
            catch (Exception ex)
            {
                // Failures are logged to both ErrLg and the console and are not rethrown, so the
                // event source never sees them.
                ErrLg.Write("Exception in EnableDeviceMenu: " + ex.ToString());
                Console.WriteLine("Exception in EnableDeviceMenu: " + ex.ToString());
            }
        }

        /// <summary>
        /// Recomputes both menu states from the engine's counts after an item is removed. Removing
        /// an undo item can change the redo count as well, so Redo is checked too.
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
        /// Same rule as the removal handler: each menu item is enabled exactly when its count is
        /// above zero.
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

        /// <summary>
        /// true hides pnlBlank behind the display and enables Write and Close; false covers the
        /// display again and disables both.
        /// </summary>
        private void FileOpenStatus(bool status)
        {//false-->close; true-->open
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
        }

        /// <summary>
        /// Gets/sets whether code plugs are allowed to
        /// change the code plug tree expansions.
        /// </summary>
        public bool SuspendCodePlugExpandHandler
        {
            get { return _SuspendCodePlugExpandHandler; }
            set { _SuspendCodePlugExpandHandler = value; }
        }

        private void treeViewCodeplug_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // While suspended, expansions made by code leave the selection unchanged. Otherwise
            // expanding a node also selects it.
            if (SuspendCodePlugExpandHandler == true)
            {
                return;
            }
            treeViewCodeplug.SelectedNode = e.Node;
        }

        private void treeViewCodeplug_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {

                // The AfterSelect handler is detached while SelectedNode is set, so that
                // assignment does not also run treeViewCodeplug_AfterSelect. The page is then
                // built once, by the direct call below, before the handler is attached again.
                treeViewCodeplug.AfterSelect -= new TreeViewEventHandler(treeViewCodeplug_AfterSelect);
                treeViewCodeplug.SelectedNode = e.Node;

                // A click ends any pending drag state first, because treeviewCodeplugSelect skips
                // all page building while DragDropInProgress is true.
                if (DragDropInProgress)
                {
                    DragDropInProgress = false;
                }
                treeviewCodeplugSelect();
                treeViewCodeplug.AfterSelect += new TreeViewEventHandler(treeViewCodeplug_AfterSelect);
            }
            catch (Exception ex)
            {
                ErrLg.Write("nodemouseclick - exception : " + ex.ToString());
                Console.WriteLine("nodemouseclick - exception : " + ex.ToString());
            }
        }

        /// <summary>
        /// A right-click selects its node and shows its page through the tree's NodeMouseClick
        /// handler before the node's context menu opens, so the menu acts on that node: Mono opens
        /// the menu, and runs its item, before it raises NodeMouseClick.
        /// </summary>
        private void treeView_MouseDown(object sender, MouseEventArgs e)
        {
            // Only right-clicks on a node are forwarded; the sender picks the codeplug handler or
            // the frequency handler.
            TreeNode node = ((TreeView)sender).GetNodeAt(e.X, e.Y);
            if (e.Button == MouseButtons.Right && node != null)
            {
                TreeNodeMouseClickEventArgs args = new TreeNodeMouseClickEventArgs(node, e.Button, e.Clicks, e.X, e.Y);
                if (sender == treeViewCodeplug)
                {
                    treeViewCodeplug_NodeMouseClick(sender, args);
                }
                else
                {
                    treeViewFrequencies_NodeMouseClick(sender, args);
                }
            }
        }

        /// <summary>
        /// Clears the display and rebuilds it for the selected codeplug node. The branches are
        /// tried in order and the first match wins. The root is matched by Name; Level 1 nodes by
        /// exact localized Text; deeper nodes by whether FullPath contains the Zones or the
        /// Networks text. The Zones test runs before the Networks test.
        /// </summary>
        private void treeviewCodeplugSelect()
        {
            // Pausing the undo engine while the page is built keeps the values loaded into the new
            // controls from being recorded as undoable changes. It is turned back on at the end.
            undoEngine.PauseEngine = true;

            // The panel is cleared once here, so Display methods that do not clear it themselves
            // still start from an empty panel.
            ClearPanel(pnlDisplay);
            siteToolStripMenuItem.Enabled = false;

            if (!DragDropInProgress)
            {
                treeViewFrequencies.TabStop = false;
                treeViewCodeplug.TabStop = true;
                if (treeViewCodeplug.SelectedNode.Name.Equals("NodeRoot"))
                {
                    DisplayNOBDetail();
                    EnableEditMenu(false);
                }
                else
                {
                    // Contact, zone and sort actions are switched off first; only the Zones list
                    // and Contacts branches below turn them back on.
                    contactToolStripMenuItem.Enabled = false;
                    zoneToolStripMenuItem.Enabled = false;
                    sortToolStripMenuItem.Enabled = false;
                    byNameToolStripMenuItem.Enabled = false;
                    byPositionToolStripMenuItem.Visible = false;

                    if (treeViewCodeplug.SelectedNode.Text.Equals(ProjResourceMgrFact.GetString("@Tab_Page_Cp_CpOB")))
                    {
                        DisplayNOBDetail();
                        EnableEditMenu(false);
                    }
                    else if (treeViewCodeplug.SelectedNode.Text.Equals(ProjResourceMgrFact.GetString("@Tab_Page_Cp_General_Setting")))
                    {
                        EnableEditMenu(false);
                        DisplayGeneralSetting();
                    }
                    else if (treeViewCodeplug.SelectedNode.Text.Equals(ProjResourceMgrFact.GetString("@Tab_Page_Cp_Accessories")))
                    {
                        EnableEditMenu(false);
                        DisplayAccessories();
                    }

                    else if (treeViewCodeplug.SelectedNode.Text.Equals(ProjResourceMgrFact.GetString("@Tab_Page_Cp_Buttons")))
                    {
                        EnableEditMenu(false);
                        DisplayButtons();
                    }
                    else if (treeViewCodeplug.SelectedNode.Text.Equals(ProjResourceMgrFact.GetString("@Tab_Page_Cp_Text")))
                    {
                        EnableEditMenu(false);
                        DisplayTextMsg();
                    }
                    else if (treeViewCodeplug.SelectedNode.Text.Equals(ProjResourceMgrFact.GetString("@Tab_Page_Cp_Menu")))
                    {
                        EnableEditMenu(false);
                        DisplayMenu();
                    }
                    else if (treeViewCodeplug.SelectedNode.Text.Equals(ProjResourceMgrFact.GetString("@Tab_Page_Cp_Zones")))
                    {
                        DisplayZonesList();
                        zoneToolStripMenuItem.Enabled = true;
                        cutToolStripMenuItem.Enabled = false;
                        copyToolStripMenuItem.Enabled = false;
                        pasteToolStripMenuItem.Enabled = true;
                        sortToolStripMenuItem.Enabled = true;
                        byNameToolStripMenuItem.Enabled = true;
                    }

                    else if (treeViewCodeplug.SelectedNode.Text.Equals(ProjResourceMgrFact.GetString("@Tab_Page_Cp_Networks")))
                    {
                        DisplayNetworksList();
                        pnlDisplay.BringToFront();
                        EnableCutCopyPaste(false);
                        sortToolStripMenuItem.Enabled = false;
                    }
                    else if (treeViewCodeplug.SelectedNode.Level >= 2 && treeViewCodeplug.SelectedNode.FullPath.Contains(ProjResourceMgrFact.GetString("@Tab_Page_Cp_Zones")))
                    {
                        if (treeViewCodeplug.SelectedNode.Level == 2)
                        {
                            // The zone is found by matching the node text to ZoneAlias, and the
                            // first match wins. If no alias matches, selectedZoneIndex keeps its
                            // previous value. The IndexOf result is stored as a byte.
                            foreach (CpZone zone in Cp.Zones)
                            {
                                if (treeViewCodeplug.SelectedNode.Text.Equals(zone.ZoneAlias))
                                {
                                    selectedZoneIndex = (byte)Cp.Zones.IndexOf(zone);
                                    break;
                                }
                            }
                            DisplayZoneTabpage();
                            cutToolStripMenuItem.Enabled = true;
                            copyToolStripMenuItem.Enabled = true;
                            pasteToolStripMenuItem.Enabled = false;
                        }
                        else if (treeViewCodeplug.SelectedNode.Level == 3 &&
                            treeViewCodeplug.SelectedNode.Text.Equals(ProjResourceMgrFact.GetString("@Tab_Page_Cp_Zones_Zone_Contacts")))
                        {
                            foreach (CpZone zone in Cp.Zones)
                            {
                                // For zone pages at Level 3, the parent node is the zone node, so
                                // its text names the zone.
                                if (treeViewCodeplug.SelectedNode.Parent.Text.Equals(zone.ZoneAlias))
                                {
                                    selectedZoneIndex = (byte)Cp.Zones.IndexOf(zone);
                                    break;
                                }
                            }
                            DisplayContactListTabpage();
                            cutToolStripMenuItem.Enabled = false;
                            copyToolStripMenuItem.Enabled = false;
                            pasteToolStripMenuItem.Enabled = true;
                            contactToolStripMenuItem.Enabled = true;
                            sortToolStripMenuItem.Enabled = true;
                            byNameToolStripMenuItem.Enabled = true;
                            byPositionToolStripMenuItem.Visible = true;
                        }

                        else if (treeViewCodeplug.SelectedNode.Level == 4 &&
                            treeViewCodeplug.SelectedNode.Parent.Text.Equals(ProjResourceMgrFact.GetString("@Tab_Page_Cp_Zones_Zone_Contacts")))
                        {
                            foreach (CpZone zone in Cp.Zones)
                            {
                                // A contact node sits at Level 4, so its grandparent is the zone
                                // node. The contact is then looked up in that zone by its node
                                // text, and its ContactIndex is used as the selection.
                                if (treeViewCodeplug.SelectedNode.Parent.Parent.Text.Equals(zone.ZoneAlias))
                                {
                                    selectedZoneIndex = (byte)Cp.Zones.IndexOf(zone);
                                    break;
                                }
                            }
                            CpContact contact = Cp.Zones[selectedZoneIndex].GetContact(treeViewCodeplug.SelectedNode.Text);
                            selectedContactIndex = contact.ContactIndex;

                            DisplayContactDetail();
                            cutToolStripMenuItem.Enabled = true;
                            copyToolStripMenuItem.Enabled = true;
                            pasteToolStripMenuItem.Enabled = false;
                        }
                        else if (treeViewCodeplug.SelectedNode.Level == 3 &&
                            treeViewCodeplug.SelectedNode.Text.Equals(ProjResourceMgrFact.GetString("@Tab_Page_Cp_Zones_Zone_Channel")))
                        {
                            // Set before the channel selection page is built.
                            ignoreKnobWrnMsg = true;
                            foreach (CpZone zone in Cp.Zones)
                            {
                                if (treeViewCodeplug.SelectedNode.Parent.Text.Equals(zone.ZoneAlias))
                                {
                                    selectedZoneIndex = (byte)Cp.Zones.IndexOf(zone);
                                    break;
                                }
                            }
                            EnableEditMenu(false);

                            DisplayChannelSelectionTabpage();
                        }
                        else if (treeViewCodeplug.SelectedNode.Level == 3 &&
                            treeViewCodeplug.SelectedNode.Text.Equals(ProjResourceMgrFact.GetString("@Tab_Page_Cp_Zones_Zone_Er")))
                        {
                            foreach (CpZone zone in Cp.Zones)
                            {
                                if (treeViewCodeplug.SelectedNode.Parent.Text.Equals(zone.ZoneAlias))
                                {
                                    selectedZoneIndex = (byte)Cp.Zones.IndexOf(zone);
                                    break;
                                }
                            }
                            DisplayEmergencyTabpage();
                            EnableEditMenu(false);
                        }
                        else if (treeViewCodeplug.SelectedNode.Level == 3 &&
                            treeViewCodeplug.SelectedNode.Text.Equals(ProjResourceMgrFact.GetString("@Tab_Page_Cp_Zones_Zone_Scan")))
                        {
                            foreach (CpZone zone in Cp.Zones)
                            {
                                if (treeViewCodeplug.SelectedNode.Parent.Text.Equals(zone.ZoneAlias))
                                {
                                    selectedZoneIndex = (byte)Cp.Zones.IndexOf(zone);
                                    break;
                                }
                            }
                            DisplayScanTabpage();
                            EnableEditMenu(false);
                        }
                    }
                    else if (treeViewCodeplug.SelectedNode.Level >= 2 && treeViewCodeplug.SelectedNode.FullPath.Contains(ProjResourceMgrFact.GetString("@Tab_Page_Cp_Networks")))
                    {
                        if (treeViewCodeplug.SelectedNode.Level == 2 && treeViewCodeplug.SelectedNode.Text.Contains(ProjResourceMgrFact.GetString("@Zone_General_Zone_NetworkID")))
                        {
                            // The node's position among the network nodes selects the CpNetwork.
                            // For example, the second network node has Index 1 and maps to
                            // Cp.Networks[1].
                            selectedNetIndexCodeplug = treeViewCodeplug.SelectedNode.Index;
                            CpNetwork network = Cp.Networks[selectedNetIndexCodeplug];

                            DisplayNetworkSetting();
                            pnlDisplay.BringToFront();
                            EnableCutCopyPaste(false);
                            sortToolStripMenuItem.Enabled = false;
                        }
                        else if (treeViewCodeplug.SelectedNode.Level == 3 && treeViewCodeplug.SelectedNode.Text.Contains(ProjResourceMgrFact.GetString("@Failsoft")))
                        {
                            // The split container is disabled and the wait cursor shown before the
                            // failsoft list is built.
                            splitContainer1.Enabled = false;
                            Cursor.Current = Cursors.WaitCursor;
                            DisplayFailsoftList();
                            pnlDisplay.BringToFront();
                            EnableCutCopyPaste(false);
                            sortToolStripMenuItem.Enabled = false;
                        }
                    }
                }
            }
            undoEngine.PauseEngine = false;
        }

        /// <summary>
        /// Shows the wait cursor while the buttons page is built and filled, then restores the
        /// default cursor.
        /// </summary>
        private void DisplayButtons()
        {
            Cursor = Cursors.WaitCursor;
            ClearPanel(pnlDisplay);
            displayDetail = new ucButtons();
            displayDetail.DisplayCodeplugDetail(Cp, this);
            pnlDisplay.Controls.Add((Control)displayDetail);
            pnlDisplay.BringToFront();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Picks the general-settings control by codeplug model: one for Paradise and one for SVU.
        /// </summary>
        private void DisplayGeneralSetting()
        {
            ClearPanel(pnlDisplay);

            if (Cp.GetModelType() == Model.Paradise)
            {
                displayDetail = new ucParadiseGeneralSetting();
            }
            else if (Cp.GetModelType() == Model.SVU)
            {
                displayDetail = new ucGeneralSetting();
            }
            displayDetail.DisplayCodeplugDetail(Cp, this);
            pnlDisplay.Controls.Add((Control)displayDetail);
            pnlDisplay.BringToFront();
        }

        private void DisplayNOBDetail()
        {
            ClearPanel(pnlDisplay);
            displayDetail = new ucNOB();
            displayDetail.DisplayCodeplugDetail(Cp, this);
            pnlDisplay.Controls.Add((Control)displayDetail);
            pnlDisplay.BringToFront();
        }

        /// <summary>
        /// The Paradise model gets its own menu control; every other model gets ucMenu.
        /// </summary>
        private void DisplayMenu()
        {
            ClearPanel(pnlDisplay);
            if (Cp.GetModelType() == Model.Paradise)
            {
                displayDetail = new ucParadiseMenu();
            }
            else
            {
                displayDetail = new ucMenu();
            }
            displayDetail.DisplayCodeplugDetail(Cp, this);
            pnlDisplay.Controls.Add((Control)displayDetail);
            pnlDisplay.BringToFront();
        }

        /// <summary>
        /// Does not clear the panel itself; it relies on treeviewCodeplugSelect having done that
        /// just before.
        /// </summary>
        private void DisplayAccessories()
        {
            displayDetail = new ucAccessories();
            displayDetail.DisplayCodeplugDetail(Cp, this);
            pnlDisplay.Controls.Add((Control)displayDetail);
            pnlDisplay.BringToFront();


        }

        /// <summary>
        /// Sets Cut, Copy and Paste together. Pages that need a mix of these, such as the zone and
        /// contact pages, set the items one by one instead.
        /// </summary>
        private void EnableEditMenu(bool prmBool)
        {
            copyToolStripMenuItem.Enabled = prmBool;
            cutToolStripMenuItem.Enabled = prmBool;
            pasteToolStripMenuItem.Enabled = prmBool;
        }

        /// <summary>
        /// Reads selectedContactIndex and selectedZoneIndex, which the caller must set first. The
        /// control is chosen by model (Paradise or SVU), and the panel is not cleared here.
        /// </summary>
        private void DisplayContactDetail()
        {
            if (Cp.GetModelType() == Model.Paradise)
            {
                displayDetail = new ucParadiseContact(selectedContactIndex, selectedZoneIndex);
            }
            else if (Cp.GetModelType() == Model.SVU)
            {
                displayDetail = new ucContact(selectedContactIndex, selectedZoneIndex);
            }
            displayDetail.DisplayCodeplugDetail(Cp, this);
            pnlDisplay.Controls.Add((Control)displayDetail);
            pnlDisplay.BringToFront();
        }

        /// <summary>
        /// Each zone sub-page uses the same ucZone control. The ZoneSelection value passed with the
        /// zone index picks which page it shows.
        /// </summary>
        private void DisplayScanTabpage()
        {
            displayDetail = new ucZone(selectedZoneIndex, (int)ZoneSelection.SCAN);
            displayDetail.DisplayCodeplugDetail(Cp, this);
            pnlDisplay.Controls.Add((Control)displayDetail);
            pnlDisplay.BringToFront();
        }

        private void DisplayEmergencyTabpage()
        {
            displayDetail = new ucZone(selectedZoneIndex, (int)ZoneSelection.EMERGENCY);
            displayDetail.DisplayCodeplugDetail(Cp, this);
            pnlDisplay.Controls.Add((Control)displayDetail);
            pnlDisplay.BringToFront();
        }

        /// <summary>
        /// Public, and it clears the panel itself, so it can rebuild the channel selection page
        /// when called from outside tree selection.
        /// </summary>
        public void DisplayChannelSelectionTabpage()
        {
            ClearPanel(pnlDisplay);
            displayDetail = new ucZone(selectedZoneIndex, (int)ZoneSelection.CHANNEL_SELECTION);
            displayDetail.DisplayCodeplugDetail(Cp, this);
            pnlDisplay.Controls.Add((Control)displayDetail);
            pnlDisplay.BringToFront();
        }

        private void DisplayContactListTabpage()
        {
            ClearPanel(pnlDisplay);
            displayDetail = new ucZone(selectedZoneIndex, (int)ZoneSelection.CONTACTS);
            displayDetail.DisplayCodeplugDetail(Cp, this);
            pnlDisplay.Controls.Add((Control)displayDetail);
            pnlDisplay.BringToFront();
        }

        private void DisplayZoneTabpage()
        {
            ClearPanel(pnlDisplay);
            displayDetail = new ucZone(selectedZoneIndex, (int)ZoneSelection.ZONE);
            displayDetail.DisplayCodeplugDetail(Cp, this);
            pnlDisplay.Controls.Add((Control)displayDetail);
            pnlDisplay.BringToFront();
        }

        /// <summary>
        /// Lists every zone of the loaded codeplug, with the wait cursor shown while the list
        /// control is built.
        /// </summary>
        private void DisplayZonesList()
        {
            Cursor = Cursors.WaitCursor;
            ClearPanel(pnlDisplay);
            displayDetail = new ucZonesList();
            displayDetail.DisplayCodeplugDetail(Cp, this);
            pnlDisplay.Controls.Add((Control)displayDetail);
            pnlDisplay.BringToFront();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Like DisplayAccessories, it relies on the caller having cleared pnlDisplay before adding
        /// the text message page.
        /// </summary>
        private void DisplayTextMsg()
        {
            displayDetail = new ucTextMessage();
            displayDetail.DisplayCodeplugDetail(Cp, this);
            pnlDisplay.Controls.Add((Control)displayDetail);
            pnlDisplay.BringToFront();
        }
    }
}
