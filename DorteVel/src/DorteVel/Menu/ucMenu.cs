using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorteVel.CodeplugArea;
using DorteVel.Localization;
using DorteVel.Util.Common.Control;

namespace DorteVel.Menu
{
    /// <summary>
    /// Radio menu of an MCodeplug: the menu hang time and the menu entries the radio offers (the
    /// codeplug's menu mask). Each check box edits one flag of the open codeplug. ucParadiseMenu is
    /// the Paradise counterpart.
    /// </summary>
    public class ucMenu : UserControl, IDisplayDetail
    {
        /// <summary>
        /// One check box of the page: the codeplug flag it shows and edits, and whether the open
        /// codeplug's version saves that flag.
        /// </summary>
        private class MenuFlag
        {
            public string Name;
            public string Text;
            public Func<ComCodeplug, bool> Get;
            public Action<ComCodeplug, bool> Set;
            public Func<ComCodeplug, bool> IsSaved;

            public MenuFlag(string name, string text, Func<ComCodeplug, bool> get, Action<ComCodeplug, bool> set, Func<ComCodeplug, bool> isSaved)
            {
                Name = name;
                Text = text;
                Get = get;
                Set = set;
                IsSaved = isSaved;
            }
        }

        #region Private Fields
        private ComCodeplug menuCp;
        private Form1 frm;
        bool isSaveUndo = true;

        private IContainer components = null;
        private Label lblMenu;
        private Panel pnlMenu;
        private Label lblMenuHangTime;
        private NumericUpDown numMenuHangTime;
        private List<CheckBox> chkFlags = new List<CheckBox>();
        #endregion

        #region Constructor
        public ucMenu()
        {
            InitializeComponent();
        }
        #endregion

        #region Private Methods
        private static bool Always(ComCodeplug cp)
        {
            return true;
        }

        /// <summary>
        /// The flags of the page in groups: a caption and its check boxes. The version rules are
        /// those of the codeplug's file and radio formats: scan and edit list from 1.0a, horn/lights
        /// from the GPIO version, privacy from the OTA version, man down and beacon from the man down
        /// version. Older codeplugs show such a flag disabled.
        /// </summary>
        private static List<KeyValuePair<string, MenuFlag[]>> CreateMenuGroups()
        {
            List<KeyValuePair<string, MenuFlag[]>> groups = new List<KeyValuePair<string, MenuFlag[]>>();
            groups.Add(new KeyValuePair<string, MenuFlag[]>(ProjResourceMgrFact.GetString("@Tab_Page_Cp_Menu"), new MenuFlag[] {
                new MenuFlag("chkMenuTextMessage", ProjResourceMgrFact.GetString("@Text_Message"), c => c.MenuTextMessage, (c, v) => c.MenuTextMessage = v, Always),
                new MenuFlag("chkMenuScan", ProjResourceMgrFact.GetString("@Scan"), c => c.MenuScan, (c, v) => c.MenuScan = v, c => c.CodeplugVersion >= ComCodeplug.CODEPLUG_VERSION_1_0A),
                new MenuFlag("chkMenuEditList", "Edit Scan List", c => c.MenuEditList, (c, v) => c.MenuEditList = v, c => c.CodeplugVersion >= ComCodeplug.CODEPLUG_VERSION_1_0A) }));
            groups.Add(new KeyValuePair<string, MenuFlag[]>(ProjResourceMgrFact.GetString("@Contacts"), new MenuFlag[] {
                new MenuFlag("chkContactsCallAlert", ProjResourceMgrFact.GetString("@Call_Alert"), c => c.ContactsCallAlert, (c, v) => c.ContactsCallAlert = v, Always),
                new MenuFlag("chkContactsEdit", "Edit Contact", c => c.ContactsEdit, (c, v) => c.ContactsEdit = v, Always),
                new MenuFlag("chkContactsManualDial", "Manual Dial", c => c.ContactsManualDial, (c, v) => c.ContactsManualDial = v, Always),
                new MenuFlag("chkContactsRadioCheck", "Radio Check", c => c.ContactsRadioCheck, (c, v) => c.ContactsRadioCheck = v, Always),
                new MenuFlag("chkContactsRemoteMonitor", "Remote Monitor", c => c.ContactsRemoteMonitor, (c, v) => c.ContactsRemoteMonitor = v, Always),
                new MenuFlag("chkContactsRadioEnable", "Radio Enable", c => c.ContactsRadioEnable, (c, v) => c.ContactsRadioEnable = v, Always),
                new MenuFlag("chkContactsRadioDisable", "Radio Disable", c => c.ContactsRadioDisable, (c, v) => c.ContactsRadioDisable = v, Always) }));
            groups.Add(new KeyValuePair<string, MenuFlag[]>("Call Log", new MenuFlag[] {
                new MenuFlag("chkCallLogMissedCalls", "Missed Calls", c => c.CallLogMissedCalls, (c, v) => c.CallLogMissedCalls = v, Always),
                new MenuFlag("chkCallLogAnsweredCalls", "Answered Calls", c => c.CallLogAnsweredCalls, (c, v) => c.CallLogAnsweredCalls = v, Always),
                new MenuFlag("chkCallLogOutgoingCalls", "Outgoing Calls", c => c.CallLogOutgoingCalls, (c, v) => c.CallLogOutgoingCalls = v, Always) }));
            groups.Add(new KeyValuePair<string, MenuFlag[]>("Utilities", new MenuFlag[] {
                new MenuFlag("chkUtilitiesTonesAlerts", "Tones/Alerts", c => c.UtilitiesTonesAlerts, (c, v) => c.UtilitiesTonesAlerts = v, Always),
                new MenuFlag("chkUtilitiesPower", "Power", c => c.UtilitiesPower, (c, v) => c.UtilitiesPower = v, Always),
                new MenuFlag("chkUtilitiesBacklight", "Backlight", c => c.UtilitiesBacklight, (c, v) => c.UtilitiesBacklight = v, Always),
                new MenuFlag("chkUtilitiesKeypadLock", "Keypad Lock", c => c.UtilitiesKeypadLock, (c, v) => c.UtilitiesKeypadLock = v, Always),
                new MenuFlag("chkUtilitiesLedIndicator", "LED Indicator", c => c.UtilitiesLedIndicator, (c, v) => c.UtilitiesLedIndicator = v, Always),
                new MenuFlag("chkUtilitiesHornLights", "Horn/Lights", c => c.UtilitiesHornLights, (c, v) => c.UtilitiesHornLights = v, c => c.CodeplugVersion >= ComCodeplug.CODEPLUG_VERSION_GPIO),
                new MenuFlag("chkUtilitiesPrivacy", "Privacy", c => c.UtilitiesPrivacy, (c, v) => c.UtilitiesPrivacy = v, c => c.CodeplugVersion >= ComCodeplug.CODEPLUG_VERSION_OTA_CP),
                new MenuFlag("chkUtilitiesManDownAlarm", "Man Down Alarm", c => c.UtilitiesManDownAlarm, (c, v) => c.UtilitiesManDownAlarm = v, c => c.CodeplugVersion >= ComCodeplug.CODEPLUG_VERSION_MAN_DOWN),
                new MenuFlag("chkUtilitiesBeacon", "Beacon", c => c.UtilitiesBeacon, (c, v) => c.UtilitiesBeacon = v, c => c.CodeplugVersion >= ComCodeplug.CODEPLUG_VERSION_MAN_DOWN) }));
            return groups;
        }

        private void UpdateMenu()
        {
            // Setting Value and Checked below raises their changed events, so undo recording is
            // switched off while the page loads values from the codeplug.
            isSaveUndo = false;

            numMenuHangTime.Value = menuCp.MenuHangTime;
            foreach (CheckBox chk in chkFlags)
            {
                MenuFlag flag = (MenuFlag)chk.Tag;
                chk.Checked = flag.Get(menuCp);
                chk.Enabled = flag.IsSaved(menuCp);
            }

            isSaveUndo = true;
        }

        private void numMenuHangTime_ValueChanged(object sender, EventArgs e)
        {
            if (isSaveUndo)
            {
                // The undo entry is added before the codeplug value is overwritten.
                frm.AddUndoList(true, false);
                // Minimum and Maximum keep the value within a byte; typed text outside them is
                // clamped by the control.
                menuCp.MenuHangTime = (byte)numMenuHangTime.Value;
            }
        }

        private void chkFlag_CheckedChanged(object sender, EventArgs e)
        {
            if (isSaveUndo)
            {
                CheckBox chk = (CheckBox)sender;
                frm.AddUndoList(true, false);
                ((MenuFlag)chk.Tag).Set(menuCp, chk.Checked);
            }
        }
        #endregion

        #region IDisplayDetail Members

        public void DisplayCodeplugDetail(ComCodeplug cp, Form1 fm)
        {
            // Both references must be set before UpdateMenu, because the handlers it triggers use
            // menuCp and frm.
            menuCp = cp;
            frm = fm;
            this.Dock = DockStyle.Fill;

            UpdateMenu();
        }

        //Used for updating tree node name in parent form
        public string DetailScreenName()
        {
            return "NodeMenu";
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A panel with the group's check boxes in two columns, starting at the given row.
        /// </summary>
        private Panel NewFlagPanel(Panel pnl, MenuFlag[] flags, int firstRow)
        {
            for (int i = 0; i < flags.Length; i++)
            {
                CheckBox chk = new CheckBox();
                chk.Name = flags[i].Name;
                chk.Text = flags[i].Text;
                chk.AutoSize = true;
                chk.Location = new Point(12 + ((firstRow + i) % 2) * 240, 10 + ((firstRow + i) / 2) * 26);
                chk.UseVisualStyleBackColor = true;
                chk.Tag = flags[i];
                chk.CheckedChanged += new EventHandler(this.chkFlag_CheckedChanged);
                pnl.Controls.Add(chk);
                chkFlags.Add(chk);
            }
            pnl.Dock = DockStyle.Top;
            pnl.Height = 14 + ((firstRow + flags.Length + 1) / 2) * 26;
            return pnl;
        }

        private void InitializeComponent()
        {
            List<KeyValuePair<string, MenuFlag[]>> groups = CreateMenuGroups();
            this.lblMenu = CommFunc.NewCaption("lblMenu", groups[0].Key);
            this.pnlMenu = new Panel();
            this.lblMenuHangTime = new Label();
            this.numMenuHangTime = new NumericUpDown();
            ((ISupportInitialize)(this.numMenuHangTime)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMenuHangTime
            // 
            this.lblMenuHangTime.AutoSize = true;
            this.lblMenuHangTime.Location = new Point(12, 12);
            this.lblMenuHangTime.Name = "lblMenuHangTime";
            this.lblMenuHangTime.Text = "Menu Hang Time";
            // 
            // numMenuHangTime
            // 
            this.numMenuHangTime.Location = new Point(180, 9);
            this.numMenuHangTime.Size = new Size(60, 20);
            this.numMenuHangTime.Minimum = 0;
            this.numMenuHangTime.Maximum = 255;
            this.numMenuHangTime.Name = "numMenuHangTime";
            this.numMenuHangTime.ValueChanged += new EventHandler(this.numMenuHangTime_ValueChanged);
            // 
            // pnlMenu: the hang time takes the first row, the first group's flags follow.
            // 
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Controls.Add(this.lblMenuHangTime);
            this.pnlMenu.Controls.Add(this.numMenuHangTime);
            NewFlagPanel(this.pnlMenu, groups[0].Value, 2);
            // 
            // ucMenu
            // 
            this.AutoScroll = true;
            this.BackColor = SystemColors.Window;
            // Docked controls are laid out in reverse order of adding, so the last added is on top.
            for (int g = groups.Count - 1; g > 0; g--)
            {
                Panel pnl = new Panel();
                pnl.Name = "pnlGroup" + g.ToString();
                this.Controls.Add(NewFlagPanel(pnl, groups[g].Value, 0));
                this.Controls.Add(CommFunc.NewCaption("lblGroup" + g.ToString(), groups[g].Key));
            }
            this.Controls.Add(this.pnlMenu);
            this.Controls.Add(this.lblMenu);
            this.Name = "ucMenu";
            this.Size = new Size(720, 480);
            ((ISupportInitialize)(this.numMenuHangTime)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
