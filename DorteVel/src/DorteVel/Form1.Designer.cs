namespace DorteVel
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveCodeplugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFrequencyFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsCodeplugToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsMaintainVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsUpgradeVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsFrequencyFileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.oTACodeplugFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsMaintainOtaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsUpgradeOtaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupCallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.privateCallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.multiGroupCallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dispatchCallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.siteAllCallVoiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.siteAllCallTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.siteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.byNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.byPositionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readCodeplugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.writeCodeplugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cloneCodeplugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readFrequenciesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.writeFrequenciesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cloneFrequenciesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flashConnectPlusOptionBoardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eraseConnectPlusOptionBoardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.switchRadiosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsAndIndexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutDorteVelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.txtCodeplugFilename = new System.Windows.Forms.ToolStripTextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tssLblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabTreeMenu = new System.Windows.Forms.TabControl();
            this.tabCodeplugPage = new System.Windows.Forms.TabPage();
            this.treeViewCodeplug = new System.Windows.Forms.TreeView();
            this.tabFrequencyPage = new System.Windows.Forms.TabPage();
            this.treeViewFrequencies = new System.Windows.Forms.TreeView();
            this.pnlDisplay = new System.Windows.Forms.Panel();
            this.pnlBlank = new System.Windows.Forms.Panel();
            this.textDebug = new System.Windows.Forms.TextBox();
            this.contextMenuStripZones = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addZoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zonePasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zonesSortByNameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripContacts = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addGroupCallMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addPrivateCallMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addMultiGroupCallMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addDispatchCallMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addSiteAllCallVoiceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addSiteAllCallTextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contactPasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contactNodesSortByTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contactNodesSortByNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripNetworks = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addNetworkIDStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripNetworkID = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStripFrequency = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addNetFrequencytoolStripMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripSites = new System.Windows.Forms.ContextMenuStrip(this.components);
            progress = new System.Windows.Forms.ProgressBar();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabTreeMenu.SuspendLayout();
            this.tabCodeplugPage.SuspendLayout();
            this.tabFrequencyPage.SuspendLayout();
            this.contextMenuStripZones.SuspendLayout();
            this.contextMenuStripContacts.SuspendLayout();
            this.contextMenuStripNetworks.SuspendLayout();
            this.contextMenuStripNetworkID.SuspendLayout();
            this.contextMenuStripFrequency.SuspendLayout();
            this.contextMenuStripSites.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.deviceToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1000, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(60, 22);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.closeToolStripMenuItem.Text = "&Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveCodeplugToolStripMenuItem,
            this.saveFrequencyFileToolStripMenuItem});
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveCodeplugToolStripMenuItem
            // 
            this.saveCodeplugToolStripMenuItem.Name = "saveCodeplugToolStripMenuItem";
            this.saveCodeplugToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.saveCodeplugToolStripMenuItem.Text = "&Codeplug";
            this.saveCodeplugToolStripMenuItem.Click += new System.EventHandler(this.saveCodeplugToolStripMenuItem_Click);
            // 
            // saveFrequencyFileToolStripMenuItem
            // 
            this.saveFrequencyFileToolStripMenuItem.Name = "saveFrequencyFileToolStripMenuItem";
            this.saveFrequencyFileToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.saveFrequencyFileToolStripMenuItem.Text = "&Frequency File";
            this.saveFrequencyFileToolStripMenuItem.Click += new System.EventHandler(this.saveFrequencyFileToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveAsCodeplugToolStripMenuItem1,
            this.saveAsFrequencyFileToolStripMenuItem1,
            this.oTACodeplugFileToolStripMenuItem});
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.saveAsToolStripMenuItem.Text = "Save &As";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // saveAsCodeplugToolStripMenuItem1
            // 
            this.saveAsCodeplugToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveAsMaintainVersionToolStripMenuItem,
            this.saveAsUpgradeVersionToolStripMenuItem});
            this.saveAsCodeplugToolStripMenuItem1.Name = "saveAsCodeplugToolStripMenuItem1";
            this.saveAsCodeplugToolStripMenuItem1.Size = new System.Drawing.Size(200, 22);
            this.saveAsCodeplugToolStripMenuItem1.Text = "&Codeplug";
            this.saveAsCodeplugToolStripMenuItem1.Click += new System.EventHandler(this.saveAsCodeplugToolStripMenuItem1_Click);
            // 
            // saveAsMaintainVersionToolStripMenuItem
            // 
            this.saveAsMaintainVersionToolStripMenuItem.Name = "saveAsMaintainVersionToolStripMenuItem";
            this.saveAsMaintainVersionToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.saveAsMaintainVersionToolStripMenuItem.Text = "&Maintain Version...";
            this.saveAsMaintainVersionToolStripMenuItem.Click += new System.EventHandler(this.saveAsMaintainVersionToolStripMenuItem_Click);
            // 
            // saveAsUpgradeVersionToolStripMenuItem
            // 
            this.saveAsUpgradeVersionToolStripMenuItem.Name = "saveAsUpgradeVersionToolStripMenuItem";
            this.saveAsUpgradeVersionToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.saveAsUpgradeVersionToolStripMenuItem.Text = "&Upgrade Version...";
            this.saveAsUpgradeVersionToolStripMenuItem.Click += new System.EventHandler(this.saveAsUpgradeVersionToolStripMenuItem_Click);
            // 
            // saveAsFrequencyFileToolStripMenuItem1
            // 
            this.saveAsFrequencyFileToolStripMenuItem1.Name = "saveAsFrequencyFileToolStripMenuItem1";
            this.saveAsFrequencyFileToolStripMenuItem1.Size = new System.Drawing.Size(200, 22);
            this.saveAsFrequencyFileToolStripMenuItem1.Text = "&Frequency File...";
            this.saveAsFrequencyFileToolStripMenuItem1.Click += new System.EventHandler(this.saveAsFrequencyFileToolStripMenuItem1_Click);
            // 
            // oTACodeplugFileToolStripMenuItem
            // 
            this.oTACodeplugFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveAsMaintainOtaToolStripMenuItem,
            this.saveAsUpgradeOtaToolStripMenuItem});
            this.oTACodeplugFileToolStripMenuItem.Name = "oTACodeplugFileToolStripMenuItem";
            this.oTACodeplugFileToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.oTACodeplugFileToolStripMenuItem.Text = "&OTA Codeplug File";
            // 
            // saveAsMaintainOtaToolStripMenuItem
            // 
            this.saveAsMaintainOtaToolStripMenuItem.Name = "saveAsMaintainOtaToolStripMenuItem";
            this.saveAsMaintainOtaToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.saveAsMaintainOtaToolStripMenuItem.Text = "&Maintain Version...";
            this.saveAsMaintainOtaToolStripMenuItem.Click += new System.EventHandler(this.saveAsMaintainOtaToolStripMenuItem_Click);
            // 
            // saveAsUpgradeOtaToolStripMenuItem
            // 
            this.saveAsUpgradeOtaToolStripMenuItem.Name = "saveAsUpgradeOtaToolStripMenuItem";
            this.saveAsUpgradeOtaToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.saveAsUpgradeOtaToolStripMenuItem.Text = "&Upgrade Version...";
            this.saveAsUpgradeOtaToolStripMenuItem.Click += new System.EventHandler(this.saveAsUpgradeOtaToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.zoneToolStripMenuItem,
            this.contactToolStripMenuItem,
            this.siteToolStripMenuItem,
            this.sortToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(60, 22);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Enabled = false;
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.undoToolStripMenuItem.Text = "&Undo";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Enabled = false;
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.redoToolStripMenuItem.Text = "&Redo";
            this.redoToolStripMenuItem.Click += new System.EventHandler(this.redoToolStripMenuItem_Click);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.cutToolStripMenuItem.Text = "Cu&t";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.copyToolStripMenuItem.Text = "&Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.pasteToolStripMenuItem.Text = "&Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // zoneToolStripMenuItem
            // 
            this.zoneToolStripMenuItem.Name = "zoneToolStripMenuItem";
            this.zoneToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.zoneToolStripMenuItem.Text = "&Zone";
            this.zoneToolStripMenuItem.Click += new System.EventHandler(this.zoneToolStripMenuItem_Click);
            // 
            // contactToolStripMenuItem
            // 
            this.contactToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.groupCallToolStripMenuItem,
            this.privateCallToolStripMenuItem,
            this.multiGroupCallToolStripMenuItem,
            this.dispatchCallToolStripMenuItem,
            this.siteAllCallVoiceToolStripMenuItem,
            this.siteAllCallTextToolStripMenuItem});
            this.contactToolStripMenuItem.Name = "contactToolStripMenuItem";
            this.contactToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.contactToolStripMenuItem.Text = "C&ontact";
            this.contactToolStripMenuItem.Click += new System.EventHandler(this.contactToolStripMenuItem_Click);
            // 
            // groupCallToolStripMenuItem
            // 
            this.groupCallToolStripMenuItem.Name = "groupCallToolStripMenuItem";
            this.groupCallToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.groupCallToolStripMenuItem.Text = "&Group Call";
            this.groupCallToolStripMenuItem.Click += new System.EventHandler(this.groupCallToolStripMenuItem_Click);
            // 
            // privateCallToolStripMenuItem
            // 
            this.privateCallToolStripMenuItem.Name = "privateCallToolStripMenuItem";
            this.privateCallToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.privateCallToolStripMenuItem.Text = "&Private Call";
            this.privateCallToolStripMenuItem.Click += new System.EventHandler(this.privateCallToolStripMenuItem_Click);
            // 
            // multiGroupCallToolStripMenuItem
            // 
            this.multiGroupCallToolStripMenuItem.Name = "multiGroupCallToolStripMenuItem";
            this.multiGroupCallToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.multiGroupCallToolStripMenuItem.Text = "&Multigroup Call";
            this.multiGroupCallToolStripMenuItem.Click += new System.EventHandler(this.multiGroupCallToolStripMenuItem_Click);
            // 
            // dispatchCallToolStripMenuItem
            // 
            this.dispatchCallToolStripMenuItem.Name = "dispatchCallToolStripMenuItem";
            this.dispatchCallToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.dispatchCallToolStripMenuItem.Text = "&Dispatch Call";
            this.dispatchCallToolStripMenuItem.Click += new System.EventHandler(this.dispatchCallToolStripMenuItem_Click);
            // 
            // siteAllCallVoiceToolStripMenuItem
            // 
            this.siteAllCallVoiceToolStripMenuItem.Name = "siteAllCallVoiceToolStripMenuItem";
            this.siteAllCallVoiceToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.siteAllCallVoiceToolStripMenuItem.Text = "Site All Call &Voice";
            this.siteAllCallVoiceToolStripMenuItem.Click += new System.EventHandler(this.siteAllCallVoiceToolStripMenuItem_Click);
            // 
            // siteAllCallTextToolStripMenuItem
            // 
            this.siteAllCallTextToolStripMenuItem.Name = "siteAllCallTextToolStripMenuItem";
            this.siteAllCallTextToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.siteAllCallTextToolStripMenuItem.Text = "Site All Call &Text";
            this.siteAllCallTextToolStripMenuItem.Click += new System.EventHandler(this.siteAllCallTextToolStripMenuItem_Click);
            // 
            // siteToolStripMenuItem
            // 
            this.siteToolStripMenuItem.Enabled = false;
            this.siteToolStripMenuItem.Name = "siteToolStripMenuItem";
            this.siteToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.siteToolStripMenuItem.Text = "&Site";
            this.siteToolStripMenuItem.Click += new System.EventHandler(this.siteToolStripMenuItem_Click);
            // 
            // sortToolStripMenuItem
            // 
            this.sortToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.byNameToolStripMenuItem,
            this.byPositionToolStripMenuItem});
            this.sortToolStripMenuItem.Name = "sortToolStripMenuItem";
            this.sortToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.sortToolStripMenuItem.Text = "S&ort";
            // 
            // byNameToolStripMenuItem
            // 
            this.byNameToolStripMenuItem.Name = "byNameToolStripMenuItem";
            this.byNameToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.byNameToolStripMenuItem.Text = "By &Name";
            this.byNameToolStripMenuItem.Click += new System.EventHandler(this.byNameToolStripMenuItem_Click);
            // 
            // byPositionToolStripMenuItem
            // 
            this.byPositionToolStripMenuItem.Name = "byPositionToolStripMenuItem";
            this.byPositionToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.byPositionToolStripMenuItem.Text = "By &Position";
            this.byPositionToolStripMenuItem.Click += new System.EventHandler(this.byPositionToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBarToolStripMenuItem,
            this.statusBarToolStripMenuItem,
            this.debugToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(60, 22);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // toolBarToolStripMenuItem
            // 
            this.toolBarToolStripMenuItem.Checked = true;
            this.toolBarToolStripMenuItem.CheckOnClick = true;
            this.toolBarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolBarToolStripMenuItem.Name = "toolBarToolStripMenuItem";
            this.toolBarToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.toolBarToolStripMenuItem.Text = "&Toolbar";
            this.toolBarToolStripMenuItem.Click += new System.EventHandler(this.toolBarToolStripMenuItem_Click);
            // 
            // statusBarToolStripMenuItem
            // 
            this.statusBarToolStripMenuItem.Checked = true;
            this.statusBarToolStripMenuItem.CheckOnClick = true;
            this.statusBarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.statusBarToolStripMenuItem.Name = "statusBarToolStripMenuItem";
            this.statusBarToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.statusBarToolStripMenuItem.Text = "&Status Bar";
            this.statusBarToolStripMenuItem.Click += new System.EventHandler(this.statusBarToolStripMenuItem_Click);
            // 
            // debugToolStripMenuItem
            // 
            this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
            this.debugToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.debugToolStripMenuItem.Text = "&Debug";
            this.debugToolStripMenuItem.Click += new System.EventHandler(this.debugToolStripMenuItem_Click);
            // 
            // deviceToolStripMenuItem
            // 
            this.deviceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readCodeplugToolStripMenuItem,
            this.writeCodeplugToolStripMenuItem,
            this.cloneCodeplugToolStripMenuItem,
            this.readFrequenciesToolStripMenuItem,
            this.writeFrequenciesToolStripMenuItem,
            this.cloneFrequenciesToolStripMenuItem,
            this.flashConnectPlusOptionBoardToolStripMenuItem,
            this.eraseConnectPlusOptionBoardToolStripMenuItem,
            this.switchRadiosToolStripMenuItem});
            this.deviceToolStripMenuItem.Name = "deviceToolStripMenuItem";
            this.deviceToolStripMenuItem.Size = new System.Drawing.Size(60, 22);
            this.deviceToolStripMenuItem.Text = "&Device";
            // 
            // readCodeplugToolStripMenuItem
            // 
            this.readCodeplugToolStripMenuItem.Name = "readCodeplugToolStripMenuItem";
            this.readCodeplugToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.readCodeplugToolStripMenuItem.Text = "&Read Codeplug";
            this.readCodeplugToolStripMenuItem.Click += new System.EventHandler(this.readCodeplugToolStripMenuItem_Click);
            // 
            // writeCodeplugToolStripMenuItem
            // 
            this.writeCodeplugToolStripMenuItem.Name = "writeCodeplugToolStripMenuItem";
            this.writeCodeplugToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.writeCodeplugToolStripMenuItem.Text = "&Write Codeplug";
            this.writeCodeplugToolStripMenuItem.Click += new System.EventHandler(this.writeCodeplugToolStripMenuItem_Click);
            // 
            // cloneCodeplugToolStripMenuItem
            // 
            this.cloneCodeplugToolStripMenuItem.Name = "cloneCodeplugToolStripMenuItem";
            this.cloneCodeplugToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.cloneCodeplugToolStripMenuItem.Text = "&Clone Codeplug";
            this.cloneCodeplugToolStripMenuItem.Click += new System.EventHandler(this.cloneCodeplugToolStripMenuItem_Click);
            // 
            // readFrequenciesToolStripMenuItem
            // 
            this.readFrequenciesToolStripMenuItem.Name = "readFrequenciesToolStripMenuItem";
            this.readFrequenciesToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.readFrequenciesToolStripMenuItem.Text = "Read &Frequencies";
            this.readFrequenciesToolStripMenuItem.Click += new System.EventHandler(this.readFrequenciesToolStripMenuItem_Click);
            // 
            // writeFrequenciesToolStripMenuItem
            // 
            this.writeFrequenciesToolStripMenuItem.Name = "writeFrequenciesToolStripMenuItem";
            this.writeFrequenciesToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.writeFrequenciesToolStripMenuItem.Text = "Write Fre&quencies";
            this.writeFrequenciesToolStripMenuItem.Click += new System.EventHandler(this.writeFrequenciesToolStripMenuItem_Click);
            // 
            // cloneFrequenciesToolStripMenuItem
            // 
            this.cloneFrequenciesToolStripMenuItem.Name = "cloneFrequenciesToolStripMenuItem";
            this.cloneFrequenciesToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.cloneFrequenciesToolStripMenuItem.Text = "Clo&ne Frequencies";
            this.cloneFrequenciesToolStripMenuItem.Click += new System.EventHandler(this.cloneFrequenciesToolStripMenuItem_Click);
            // 
            // flashConnectPlusOptionBoardToolStripMenuItem
            // 
            this.flashConnectPlusOptionBoardToolStripMenuItem.Name = "flashConnectPlusOptionBoardToolStripMenuItem";
            this.flashConnectPlusOptionBoardToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.flashConnectPlusOptionBoardToolStripMenuItem.Text = "F&lash Option Board";
            this.flashConnectPlusOptionBoardToolStripMenuItem.Click += new System.EventHandler(this.flashConnectPlusOptionBoardToolStripMenuItem_Click);
            // 
            // eraseConnectPlusOptionBoardToolStripMenuItem
            // 
            this.eraseConnectPlusOptionBoardToolStripMenuItem.Name = "eraseConnectPlusOptionBoardToolStripMenuItem";
            this.eraseConnectPlusOptionBoardToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.eraseConnectPlusOptionBoardToolStripMenuItem.Text = "&Erase Option Board";
            this.eraseConnectPlusOptionBoardToolStripMenuItem.Click += new System.EventHandler(this.eraseConnectPlusOptionBoardToolStripMenuItem_Click);
            // 
            // switchRadiosToolStripMenuItem
            // 
            this.switchRadiosToolStripMenuItem.Name = "switchRadiosToolStripMenuItem";
            this.switchRadiosToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.switchRadiosToolStripMenuItem.Text = "&Switch Radios";
            this.switchRadiosToolStripMenuItem.Click += new System.EventHandler(this.switchRadiosToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsAndIndexToolStripMenuItem,
            this.aboutDorteVelToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(60, 22);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // contentsAndIndexToolStripMenuItem
            // 
            this.contentsAndIndexToolStripMenuItem.Name = "contentsAndIndexToolStripMenuItem";
            this.contentsAndIndexToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.contentsAndIndexToolStripMenuItem.Text = "&Contents and Index";
            this.contentsAndIndexToolStripMenuItem.Click += new System.EventHandler(this.contentsAndIndexToolStripMenuItem_Click);
            // 
            // aboutDorteVelToolStripMenuItem
            // 
            this.aboutDorteVelToolStripMenuItem.Name = "aboutDorteVelToolStripMenuItem";
            this.aboutDorteVelToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.aboutDorteVelToolStripMenuItem.Text = "&About DorteVel";
            this.aboutDorteVelToolStripMenuItem.Click += new System.EventHandler(this.aboutDorteVelToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txtCodeplugFilename});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1000, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // txtCodeplugFilename
            // 
            this.txtCodeplugFilename.AutoSize = false;
            this.txtCodeplugFilename.Name = "txtCodeplugFilename";
            this.txtCodeplugFilename.Size = new System.Drawing.Size(300, 23);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssLblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 678);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1000, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tssLblStatus
            // 
            this.tssLblStatus.Name = "tssLblStatus";
            this.tssLblStatus.Size = new System.Drawing.Size(985, 17);
            this.tssLblStatus.Spring = true;
            this.tssLblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 49);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabTreeMenu);
            this.splitContainer1.Panel1MinSize = 150;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pnlDisplay);
            this.splitContainer1.Panel2.Controls.Add(this.pnlBlank);
            this.splitContainer1.Size = new System.Drawing.Size(1000, 509);
            this.splitContainer1.SplitterDistance = 280;
            this.splitContainer1.TabIndex = 2;
            // 
            // tabTreeMenu
            // 
            this.tabTreeMenu.Controls.Add(this.tabCodeplugPage);
            this.tabTreeMenu.Controls.Add(this.tabFrequencyPage);
            this.tabTreeMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabTreeMenu.Location = new System.Drawing.Point(0, 0);
            this.tabTreeMenu.Name = "tabTreeMenu";
            this.tabTreeMenu.SelectedIndex = 0;
            this.tabTreeMenu.Size = new System.Drawing.Size(280, 509);
            this.tabTreeMenu.TabIndex = 0;
            this.tabTreeMenu.Click += new System.EventHandler(this.tabTreeMenu_Click);
            this.tabTreeMenu.SelectedIndexChanged += new System.EventHandler(this.tabTreeMenu_SelectedIndexChanged);
            // 
            // tabCodeplugPage
            // 
            this.tabCodeplugPage.Controls.Add(this.treeViewCodeplug);
            this.tabCodeplugPage.Location = new System.Drawing.Point(4, 22);
            this.tabCodeplugPage.Name = "tabCodeplugPage";
            this.tabCodeplugPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabCodeplugPage.Size = new System.Drawing.Size(272, 483);
            this.tabCodeplugPage.TabIndex = 0;
            this.tabCodeplugPage.Text = "Codeplug";
            this.tabCodeplugPage.UseVisualStyleBackColor = true;
            this.tabCodeplugPage.Click += new System.EventHandler(this.tabCodeplugPage_Click);
            // 
            // treeViewCodeplug
            // 
            this.treeViewCodeplug.AllowDrop = true;
            this.treeViewCodeplug.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewCodeplug.HideSelection = false;
            this.treeViewCodeplug.LabelEdit = true;
            this.treeViewCodeplug.Location = new System.Drawing.Point(3, 3);
            this.treeViewCodeplug.Name = "treeViewCodeplug";
            this.treeViewCodeplug.Size = new System.Drawing.Size(266, 477);
            this.treeViewCodeplug.TabIndex = 0;
            this.treeViewCodeplug.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewCodeplug_AfterLabelEdit);
            this.treeViewCodeplug.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeViewCodeplug_AfterExpand);
            this.treeViewCodeplug.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewCodeplug_AfterSelect);
            this.treeViewCodeplug.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewCodeplug_NodeMouseClick);
            this.treeViewCodeplug.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewCodeplug_ItemDrag);
            this.treeViewCodeplug.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewCodeplug_DragDrop);
            this.treeViewCodeplug.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewCodeplug_DragEnter);
            this.treeViewCodeplug.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewCodeplug_DragOver);
            this.treeViewCodeplug.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeViewCodeplug_MouseUp);
            this.treeViewCodeplug.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDown);
            // 
            // tabFrequencyPage
            // 
            this.tabFrequencyPage.Controls.Add(this.treeViewFrequencies);
            this.tabFrequencyPage.Location = new System.Drawing.Point(4, 22);
            this.tabFrequencyPage.Name = "tabFrequencyPage";
            this.tabFrequencyPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabFrequencyPage.Size = new System.Drawing.Size(272, 483);
            this.tabFrequencyPage.TabIndex = 1;
            this.tabFrequencyPage.Text = "Frequency";
            this.tabFrequencyPage.UseVisualStyleBackColor = true;
            this.tabFrequencyPage.Click += new System.EventHandler(this.tabFrequencyPage_Click);
            // 
            // treeViewFrequencies
            // 
            this.treeViewFrequencies.AllowDrop = true;
            this.treeViewFrequencies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewFrequencies.HideSelection = false;
            this.treeViewFrequencies.Location = new System.Drawing.Point(3, 3);
            this.treeViewFrequencies.Name = "treeViewFrequencies";
            this.treeViewFrequencies.Size = new System.Drawing.Size(266, 477);
            this.treeViewFrequencies.TabIndex = 0;
            this.treeViewFrequencies.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewFrequencies_AfterLabelEdit);
            this.treeViewFrequencies.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFrequencies_AfterSelect);
            this.treeViewFrequencies.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewFrequencies_NodeMouseClick);
            this.treeViewFrequencies.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewFrequencies_ItemDrag);
            this.treeViewFrequencies.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewFrequencies_DragDrop);
            this.treeViewFrequencies.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewFrequencies_DragEnter);
            this.treeViewFrequencies.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewFrequencies_DragOver);
            this.treeViewFrequencies.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDown);
            // 
            // pnlDisplay
            // 
            this.pnlDisplay.AutoScroll = true;
            this.pnlDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDisplay.Location = new System.Drawing.Point(0, 0);
            this.pnlDisplay.Name = "pnlDisplay";
            this.pnlDisplay.Size = new System.Drawing.Size(716, 509);
            this.pnlDisplay.TabIndex = 0;
            // 
            // pnlBlank
            // 
            this.pnlBlank.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBlank.Location = new System.Drawing.Point(0, 0);
            this.pnlBlank.Name = "pnlBlank";
            this.pnlBlank.Size = new System.Drawing.Size(716, 509);
            this.pnlBlank.TabIndex = 1;
            // 
            // textDebug
            // 
            this.textDebug.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textDebug.Location = new System.Drawing.Point(0, 558);
            this.textDebug.Multiline = true;
            this.textDebug.Name = "textDebug";
            this.textDebug.ReadOnly = true;
            this.textDebug.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textDebug.Size = new System.Drawing.Size(1000, 120);
            this.textDebug.TabIndex = 4;
            this.textDebug.Visible = false;
            this.textDebug.WordWrap = false;
            // 
            // contextMenuStripZones
            // 
            this.contextMenuStripZones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addZoneToolStripMenuItem,
            this.zonePasteToolStripMenuItem,
            this.zonesSortByNameMenuItem});
            this.contextMenuStripZones.Name = "contextMenuStripZones";
            this.contextMenuStripZones.Size = new System.Drawing.Size(201, 70);
            this.contextMenuStripZones.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripZones_Opening);
            // 
            // addZoneToolStripMenuItem
            // 
            this.addZoneToolStripMenuItem.Name = "addZoneToolStripMenuItem";
            this.addZoneToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.addZoneToolStripMenuItem.Text = "Add Zone";
            this.addZoneToolStripMenuItem.Click += new System.EventHandler(this.addZoneToolStripMenuItem_Click);
            // 
            // zonePasteToolStripMenuItem
            // 
            this.zonePasteToolStripMenuItem.Enabled = false;
            this.zonePasteToolStripMenuItem.Name = "zonePasteToolStripMenuItem";
            this.zonePasteToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.zonePasteToolStripMenuItem.Text = "Paste";
            this.zonePasteToolStripMenuItem.Click += new System.EventHandler(this.zonePaste_OnClick);
            // 
            // zonesSortByNameMenuItem
            // 
            this.zonesSortByNameMenuItem.Name = "zonesSortByNameMenuItem";
            this.zonesSortByNameMenuItem.Size = new System.Drawing.Size(200, 22);
            this.zonesSortByNameMenuItem.Text = "Sort by Name";
            this.zonesSortByNameMenuItem.Click += new System.EventHandler(this.zonesSortByNameMenuItem_Click);
            // 
            // contextMenuStripContacts
            // 
            this.contextMenuStripContacts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addGroupCallMenuItem,
            this.addPrivateCallMenuItem,
            this.addMultiGroupCallMenuItem,
            this.addDispatchCallMenuItem,
            this.addSiteAllCallVoiceMenuItem,
            this.addSiteAllCallTextMenuItem,
            this.contactPasteToolStripMenuItem,
            this.contactNodesSortByTypeToolStripMenuItem,
            this.contactNodesSortByNameToolStripMenuItem});
            this.contextMenuStripContacts.Name = "contextMenuStripContacts";
            this.contextMenuStripContacts.Size = new System.Drawing.Size(201, 202);
            // 
            // addGroupCallMenuItem
            // 
            this.addGroupCallMenuItem.Name = "addGroupCallMenuItem";
            this.addGroupCallMenuItem.Size = new System.Drawing.Size(200, 22);
            this.addGroupCallMenuItem.Text = "Add Group Call";
            this.addGroupCallMenuItem.Click += new System.EventHandler(this.addGroupCallMenuItem_Click);
            // 
            // addPrivateCallMenuItem
            // 
            this.addPrivateCallMenuItem.Name = "addPrivateCallMenuItem";
            this.addPrivateCallMenuItem.Size = new System.Drawing.Size(200, 22);
            this.addPrivateCallMenuItem.Text = "Add Private Call";
            this.addPrivateCallMenuItem.Click += new System.EventHandler(this.addPrivateCallMenuItem_Click);
            // 
            // addMultiGroupCallMenuItem
            // 
            this.addMultiGroupCallMenuItem.Name = "addMultiGroupCallMenuItem";
            this.addMultiGroupCallMenuItem.Size = new System.Drawing.Size(200, 22);
            this.addMultiGroupCallMenuItem.Text = "Add Multigroup Call";
            this.addMultiGroupCallMenuItem.Click += new System.EventHandler(this.addMultiGroupCallMenuItem_Click);
            // 
            // addDispatchCallMenuItem
            // 
            this.addDispatchCallMenuItem.Name = "addDispatchCallMenuItem";
            this.addDispatchCallMenuItem.Size = new System.Drawing.Size(200, 22);
            this.addDispatchCallMenuItem.Text = "Add Dispatch Call";
            this.addDispatchCallMenuItem.Click += new System.EventHandler(this.addDispatchCallMenuItem_Click);
            // 
            // addSiteAllCallVoiceMenuItem
            // 
            this.addSiteAllCallVoiceMenuItem.Name = "addSiteAllCallVoiceMenuItem";
            this.addSiteAllCallVoiceMenuItem.Size = new System.Drawing.Size(200, 22);
            this.addSiteAllCallVoiceMenuItem.Text = "Add Site All Call Voice";
            this.addSiteAllCallVoiceMenuItem.Click += new System.EventHandler(this.addSiteAllCallVoiceMenuItem_Click);
            // 
            // addSiteAllCallTextMenuItem
            // 
            this.addSiteAllCallTextMenuItem.Name = "addSiteAllCallTextMenuItem";
            this.addSiteAllCallTextMenuItem.Size = new System.Drawing.Size(200, 22);
            this.addSiteAllCallTextMenuItem.Text = "Add Site All Call Text";
            this.addSiteAllCallTextMenuItem.Click += new System.EventHandler(this.addSiteAllCallTextMenuItem_Click);
            // 
            // contactPasteToolStripMenuItem
            // 
            this.contactPasteToolStripMenuItem.Enabled = false;
            this.contactPasteToolStripMenuItem.Name = "contactPasteToolStripMenuItem";
            this.contactPasteToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.contactPasteToolStripMenuItem.Text = "Paste";
            this.contactPasteToolStripMenuItem.Click += new System.EventHandler(this.contactPaste_OnClick);
            // 
            // contactNodesSortByTypeToolStripMenuItem
            // 
            this.contactNodesSortByTypeToolStripMenuItem.Name = "contactNodesSortByTypeToolStripMenuItem";
            this.contactNodesSortByTypeToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.contactNodesSortByTypeToolStripMenuItem.Text = "Sort by Type";
            this.contactNodesSortByTypeToolStripMenuItem.Click += new System.EventHandler(this.contactNodesSortByTypeToolStripMenuItem_Click);
            // 
            // contactNodesSortByNameToolStripMenuItem
            // 
            this.contactNodesSortByNameToolStripMenuItem.Name = "contactNodesSortByNameToolStripMenuItem";
            this.contactNodesSortByNameToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.contactNodesSortByNameToolStripMenuItem.Text = "Sort by Name";
            this.contactNodesSortByNameToolStripMenuItem.Click += new System.EventHandler(this.contactNodesSortByNameToolStripMenuItem_Click);
            // 
            // contextMenuStripNetworks
            // 
            this.contextMenuStripNetworks.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNetworkIDStripMenuItem});
            this.contextMenuStripNetworks.Name = "contextMenuStripNetworks";
            this.contextMenuStripNetworks.Size = new System.Drawing.Size(201, 26);
            // 
            // addNetworkIDStripMenuItem
            // 
            this.addNetworkIDStripMenuItem.Name = "addNetworkIDStripMenuItem";
            this.addNetworkIDStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.addNetworkIDStripMenuItem.Text = "Add Network";
            this.addNetworkIDStripMenuItem.Click += new System.EventHandler(this.addNetworkIDStripMenuItem_Click);
            // 
            // contextMenuStripNetworkID
            // 
            this.contextMenuStripNetworkID.Name = "contextMenuStripNetworkID";
            this.contextMenuStripNetworkID.Size = new System.Drawing.Size(201, 4);
            // 
            // contextMenuStripFrequency
            // 
            this.contextMenuStripFrequency.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNetFrequencytoolStripMenu});
            this.contextMenuStripFrequency.Name = "contextMenuStripFrequency";
            this.contextMenuStripFrequency.Size = new System.Drawing.Size(201, 26);
            // 
            // addNetFrequencytoolStripMenu
            // 
            this.addNetFrequencytoolStripMenu.Name = "addNetFrequencytoolStripMenu";
            this.addNetFrequencytoolStripMenu.Size = new System.Drawing.Size(200, 22);
            this.addNetFrequencytoolStripMenu.Text = "Add Network";
            this.addNetFrequencytoolStripMenu.Click += new System.EventHandler(this.addNetFrequencytoolStripMenu_Click);
            // 
            // contextMenuStripSites
            // 
            this.contextMenuStripSites.Name = "contextMenuStripSites";
            this.contextMenuStripSites.Size = new System.Drawing.Size(201, 4);
            // 
            // progress
            // 
            progress.Location = new System.Drawing.Point(188, 252);
            progress.Name = "progress";
            progress.Size = new System.Drawing.Size(600, 23);
            progress.TabIndex = 5;
            progress.Visible = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(progress);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.textDebug);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DorteVel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tabTreeMenu.ResumeLayout(false);
            this.tabCodeplugPage.ResumeLayout(false);
            this.tabFrequencyPage.ResumeLayout(false);
            this.contextMenuStripZones.ResumeLayout(false);
            this.contextMenuStripContacts.ResumeLayout(false);
            this.contextMenuStripNetworks.ResumeLayout(false);
            this.contextMenuStripNetworkID.ResumeLayout(false);
            this.contextMenuStripFrequency.ResumeLayout(false);
            this.contextMenuStripSites.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveCodeplugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveFrequencyFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsCodeplugToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem saveAsMaintainVersionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsUpgradeVersionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsFrequencyFileToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem oTACodeplugFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsMaintainOtaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsUpgradeOtaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contactToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem groupCallToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem privateCallToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem multiGroupCallToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dispatchCallToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem siteAllCallVoiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem siteAllCallTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem siteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sortToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem byPositionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolBarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem debugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readCodeplugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem writeCodeplugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cloneCodeplugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readFrequenciesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem flashConnectPlusOptionBoardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eraseConnectPlusOptionBoardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem switchRadiosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contentsAndIndexToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutDorteVelToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tssLblStatus;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TabPage tabCodeplugPage;
        private System.Windows.Forms.TabPage tabFrequencyPage;
        private System.Windows.Forms.TreeView treeViewFrequencies;
        private System.Windows.Forms.Panel pnlDisplay;
        private System.Windows.Forms.Panel pnlBlank;
        private System.Windows.Forms.TextBox textDebug;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripZones;
        private System.Windows.Forms.ToolStripMenuItem addZoneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zonePasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zonesSortByNameMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripContacts;
        private System.Windows.Forms.ToolStripMenuItem addGroupCallMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addPrivateCallMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addMultiGroupCallMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addDispatchCallMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addSiteAllCallVoiceMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addSiteAllCallTextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contactPasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contactNodesSortByTypeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contactNodesSortByNameToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripNetworks;
        private System.Windows.Forms.ToolStripMenuItem addNetworkIDStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripNetworkID;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripFrequency;
        private System.Windows.Forms.ToolStripMenuItem addNetFrequencytoolStripMenu;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSites;
    }
}
