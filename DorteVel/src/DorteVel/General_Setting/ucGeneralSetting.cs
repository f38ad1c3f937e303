/*
 * Shows the general settings of a codeplug and writes each check box change straight back into it.
 * DisplayCodeplugDetail stores the codeplug and the parent form and must run before any change,
 * since every handler uses both; UpdateGeneralSetting then loads the controls with isSaveUndo
 * cleared. The handlers stay attached while loading, so they still write the same values back but
 * add no undo entries. The Pre-Tone box is enabled only while Talk Permit is on and tones are not
 * all disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorteVel.CodeplugArea;
using DorteVel.Localization;
using DorteVel.Util.Common.Control;

namespace DorteVel.General_Setting
{
    /// <summary>
    /// General settings of an MCodeplug: the radio ID, the radio-wide flags and the tones. The
    /// Paradise codeplug has its own screen, ucParadiseGeneralSetting.
    /// </summary>
    public class ucGeneralSetting : UserControl, IDisplayDetail
    {
        #region Private Fields
        private ComCodeplug gsCp;
        private Form1 frm;
        /// <summary>
        /// True except while UpdateGeneralSetting loads values; each handler checks it before
        /// recording an undo entry.
        /// </summary>
        bool isSaveUndo = true;

        private IContainer components = null;
        private Label lblGenSet;
        private Panel pnlGS;
        private Label lblRadioId;
        private TextBox txtRadioId;
        private CheckBox chkEnablePrivacySettings;
        private CheckBox chkHmResource;
        private Label lblTonesAlerts;
        private Panel pnlTone;
        private CheckBox chkDisableAllTones;
        private CheckBox chkTalkPermit;
        private CheckBox chkPreTone;
        #endregion

        #region Constructor
        /// <summary>
        /// Only builds the controls; gsCp and frm stay null until DisplayCodeplugDetail.
        /// </summary>
        public ucGeneralSetting()
        {
            InitializeComponent();
        }
        #endregion

        #region Private Methods
        private void UpdateGeneralSetting()
        {
            isSaveUndo = false;

            // The text box is read-only, so the radio ID is shown here but not edited.
            txtRadioId.Text = gsCp.SubscriberId.ToString();

            // The privacy flag is decoded from the radio and saved to the file only from the OTA
            // codeplug version on; older codeplugs keep it off.
            chkEnablePrivacySettings.Checked = gsCp.EnablePrivacySettings;
            chkEnablePrivacySettings.Enabled = gsCp.CodeplugVersion >= ComCodeplug.CODEPLUG_VERSION_OTA_CP;

            chkHmResource.Checked = gsCp.HmResource;

            chkDisableAllTones.Checked = gsCp.DisableAllTones;
            chkTalkPermit.Checked = gsCp.TalkPermit;
            chkPreTone.Checked = gsCp.PreTone;
            // Sets Pre-Tone's enabled state even when no box changed, since assigning an unchanged
            // Checked value raises no event.
            UpdatePreToneEnable();

            isSaveUndo = true;
        }

        private void UpdatePreToneEnable()
        {
            // Reads the codeplug, not the boxes: with TalkPermit true and DisableAllTones true,
            // Pre-Tone is disabled but keeps its checked value.
            if (gsCp.TalkPermit && gsCp.DisableAllTones == false)
            {
                chkPreTone.Enabled = true;
            }
            else
            {
                chkPreTone.Enabled = false;
            }
        }

        private void chkEnablePrivacySettings_CheckedChanged(object sender, EventArgs e)
        {
            if (isSaveUndo)
            {
                // The undo entry is recorded before gsCp changes.
                frm.AddUndoList(true, false);
            }
            gsCp.EnablePrivacySettings = chkEnablePrivacySettings.Checked;
        }

        private void chkHmResource_CheckedChanged(object sender, EventArgs e)
        {
            if (isSaveUndo)
            {
                frm.AddUndoList(true, false);
            }
            gsCp.HmResource = chkHmResource.Checked;
        }

        private void chkDisableAllTones_CheckedChanged(object sender, EventArgs e)
        {
            if (isSaveUndo)
            {
                frm.AddUndoList(true, false);
            }
            gsCp.DisableAllTones = chkDisableAllTones.Checked;
            // Runs after gsCp is updated, because UpdatePreToneEnable reads gsCp.
            UpdatePreToneEnable();
        }

        private void chkTalkPermit_CheckedChanged(object sender, EventArgs e)
        {
            if (isSaveUndo)
            {
                frm.AddUndoList(true, false);
            }
            gsCp.TalkPermit = chkTalkPermit.Checked;
            UpdatePreToneEnable();
        }

        private void chkPreTone_CheckedChanged(object sender, EventArgs e)
        {
            if (isSaveUndo)
            {
                frm.AddUndoList(true, false);
            }
            gsCp.PreTone = chkPreTone.Checked;
        }
        #endregion

        #region IDisplayDetail Members

        public void DisplayCodeplugDetail(ComCodeplug cp, Form1 fm)
        {
            gsCp = cp;
            frm = fm;
            this.Dock = DockStyle.Fill;

            UpdateGeneralSetting();
        }

        //Used for updating tree node name in parent form
        public string DetailScreenName()
        {
            return "NodeGeneral";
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

        private static CheckBox NewCheckBox(string name, string text, int row)
        {
            CheckBox chk = new CheckBox();
            chk.Name = name;
            chk.Text = text;
            chk.AutoSize = true;
            // Rows are 26 pixels apart starting at y = 10: row 0 sits at 10, row 2 at 62.
            chk.Location = new Point(12, 10 + row * 26);
            chk.UseVisualStyleBackColor = true;
            return chk;
        }

        /// <summary>
        /// Builds the layout in code; the handlers are attached here, before any codeplug has been
        /// set.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblGenSet = CommFunc.NewCaption("lblGenSet", ProjResourceMgrFact.GetString("@Tab_Page_Cp_General_Setting"));
            this.pnlGS = new Panel();
            this.lblRadioId = new Label();
            this.txtRadioId = new TextBox();
            this.chkEnablePrivacySettings = NewCheckBox("chkEnablePrivacySettings", "Enable Privacy Settings", 1);
            this.chkHmResource = NewCheckBox("chkHmResource", "Hot Mic Resource", 2);
            this.lblTonesAlerts = CommFunc.NewCaption("lblTonesAlerts", "Tones/Alerts");
            this.pnlTone = new Panel();
            this.chkDisableAllTones = NewCheckBox("chkDisableAllTones", "Disable All Tones", 0);
            this.chkTalkPermit = NewCheckBox("chkTalkPermit", "Talk Permit Tone", 1);
            this.chkPreTone = NewCheckBox("chkPreTone", "Pre-Tone", 2);
            this.pnlGS.SuspendLayout();
            this.pnlTone.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRadioId
            // 
            this.lblRadioId.AutoSize = true;
            this.lblRadioId.Location = new Point(12, 12);
            this.lblRadioId.Name = "lblRadioId";
            this.lblRadioId.Text = ProjResourceMgrFact.GetString("@Radio_ID");
            // 
            // txtRadioId
            // 
            this.txtRadioId.Location = new Point(180, 9);
            this.txtRadioId.Size = new Size(120, 20);
            this.txtRadioId.Name = "txtRadioId";
            this.txtRadioId.ReadOnly = true;
            // 
            // pnlGS
            // 
            this.chkEnablePrivacySettings.CheckedChanged += new EventHandler(this.chkEnablePrivacySettings_CheckedChanged);
            this.chkHmResource.CheckedChanged += new EventHandler(this.chkHmResource_CheckedChanged);
            this.pnlGS.Controls.Add(this.lblRadioId);
            this.pnlGS.Controls.Add(this.txtRadioId);
            this.pnlGS.Controls.Add(this.chkEnablePrivacySettings);
            this.pnlGS.Controls.Add(this.chkHmResource);
            this.pnlGS.Dock = DockStyle.Top;
            this.pnlGS.Height = 92;
            this.pnlGS.Name = "pnlGS";
            // 
            // pnlTone
            // 
            this.chkDisableAllTones.CheckedChanged += new EventHandler(this.chkDisableAllTones_CheckedChanged);
            this.chkTalkPermit.CheckedChanged += new EventHandler(this.chkTalkPermit_CheckedChanged);
            this.chkPreTone.CheckedChanged += new EventHandler(this.chkPreTone_CheckedChanged);
            this.pnlTone.Controls.Add(this.chkDisableAllTones);
            this.pnlTone.Controls.Add(this.chkTalkPermit);
            this.pnlTone.Controls.Add(this.chkPreTone);
            this.pnlTone.Dock = DockStyle.Top;
            this.pnlTone.Height = 92;
            this.pnlTone.Name = "pnlTone";
            // 
            // ucGeneralSetting
            // 
            this.AutoScroll = true;
            this.BackColor = SystemColors.Window;
            // Docked controls are laid out in reverse order of adding, so the last added is on top.
            this.Controls.Add(this.pnlTone);
            this.Controls.Add(this.lblTonesAlerts);
            this.Controls.Add(this.pnlGS);
            this.Controls.Add(this.lblGenSet);
            this.Name = "ucGeneralSetting";
            this.Size = new Size(720, 240);
            this.pnlGS.ResumeLayout(false);
            this.pnlGS.PerformLayout();
            this.pnlTone.ResumeLayout(false);
            this.pnlTone.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
