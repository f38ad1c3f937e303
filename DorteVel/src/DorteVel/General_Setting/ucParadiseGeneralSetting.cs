/*
 * A user control shows and edits general codeplug settings: a read-only subscriber ID, the
 * pre-tone flag and the privacy-settings flag. The host must call DisplayCodeplugDetail first,
 * which stores the codeplug and main form and fills the controls; the checkbox handlers use both,
 * so they need that call to have happened. Each checkbox edit is written straight back to the
 * codeplug, after an undo entry is added on the main form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DorteVel.Util;
using DorteVel.CodeplugArea;
using DorteVel.Localization;
using DorteVel.Util.Common.Control;

namespace DorteVel.General_Setting
{
    public partial class ucParadiseGeneralSetting : UserControl, IDisplayDetail
    {
        #region Private Fields
        private ComCodeplug gsCp;
        private Form1 frm;
        /// <summary>
        /// While false, checkbox handlers skip undo recording; UpdateGeneralSetting clears it so
        /// that filling controls from the codeplug does not create undo entries.
        /// </summary>
        bool isSaveUndo = true;
        private List<ComboBoxItems> hmrItems = new List<ComboBoxItems>();
        #endregion

        #region Constructor
        public ucParadiseGeneralSetting()
        {
            InitializeComponent();
        }
        #endregion
        
        #region Private Methods
        private void ucGeneralSetting_Load(object sender, EventArgs e)
        {
        }

        private void UpdateGeneralSetting()
        {
            isSaveUndo = false;
            
            txtRadioId.Text = gsCp.SubscriberId.ToString();
            chkPreTone.Checked = gsCp.PreTone;

            // Pre-tone is editable only when talk permit is on and tones are not all disabled;
            // otherwise it still shows the stored value but is greyed out.
            if (gsCp.TalkPermit && gsCp.DisableAllTones == false)
            {
                chkPreTone.Enabled = true;
            }
            else
            {
                chkPreTone.Enabled = false;           
            }

            chkEnablePrivacySettings.Enabled = true;
            chkEnablePrivacySettings.Checked = gsCp.EnablePrivacySettings;
            isSaveUndo = true;
        }

        private void chkPreTone_CheckedChanged(object sender, EventArgs e)
        {
            if (isSaveUndo)
            {
                frm.AddUndoList(true, false);
            }
            
            gsCp.PreTone = chkPreTone.Checked;
        }

        private void chkEnablePrivacySettings_CheckedChanged(object sender, EventArgs e)
        {
            if (isSaveUndo)
            {
                frm.AddUndoList(true, false);
            }
            gsCp.EnablePrivacySettings = chkEnablePrivacySettings.Checked;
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
    }
}
