/*
 * Edits one site of a network's frequency file in place: its site ID and, on dual band models,
 * whether it uses the 800 or 900 MHz band. The constructor stores the shared FrequencyFile, the
 * parent form and the site's index, then UpdateFrSite loads the controls with the change handlers
 * detached. Each edit records an undo entry on the parent form, writes into
 * siteFr.Sites[siteIndex] and asks the form to refresh its frequency list, so the form and this
 * control work on the same FrequencyFile object.
 */
namespace DorteVel.FrSiteModel
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using DorteVel;
    using DorteVel.CodeplugArea;
    using DorteVel.FrequencyFile_Area;
    using DorteVel.Localization;
    using DorteVel.Util.Common.Config;

    // Common User Control - Fr(FrequencyFile) Tree, one site of a network
    public class ucFrSite : UserControl
    {
        #region Designer Variables

        private IContainer components;
        private Label lblSiteId;
        private NumericUpDown numSiteId;
        private Label lblBandWidth;
        private ComboBox cmbBandWidth;
        private Label lblSite;
        private Panel pnlFrSite;

        #endregion

        #region Private Variables

        private Form1 frm;                                          // Current parent form
        /// <summary>
        /// Replaced by the constructor's prmFreqFile, so edits go to the caller's object.
        /// </summary>
        private FrequencyFile siteFr = new FrequencyFile();         // Network of the site
        private int siteIndex;                                      // Position of the site in siteFr.Sites

        #endregion

        #region Designer Functions

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucFrSite));
            this.lblSiteId = new Label();
            this.numSiteId = new NumericUpDown();
            this.lblBandWidth = new Label();
            this.cmbBandWidth = new ComboBox();
            this.lblSite = new Label();
            this.pnlFrSite = new Panel();
            ((ISupportInitialize)(this.numSiteId)).BeginInit();
            this.pnlFrSite.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSiteId
            // 
            resources.ApplyResources(this.lblSiteId, "lblSiteId");
            this.lblSiteId.Name = "lblSiteId";
            // 
            // numSiteId
            // 
            resources.ApplyResources(this.numSiteId, "numSiteId");
            this.numSiteId.Maximum = new decimal(new int[] { ComConfig.MAX_SITE_NUMBER, 0, 0, 0 });
            this.numSiteId.Minimum = new decimal(new int[] { ComConfig.MIN_SITE_NUMBER, 0, 0, 0 });
            this.numSiteId.Value = new decimal(new int[] { ComConfig.MIN_SITE_NUMBER, 0, 0, 0 });
            this.numSiteId.Name = "numSiteId";
            this.numSiteId.ValueChanged += new EventHandler(this.numSiteId_ValueChanged);
            // 
            // lblBandWidth
            // 
            resources.ApplyResources(this.lblBandWidth, "lblBandWidth");
            this.lblBandWidth.Name = "lblBandWidth";
            // 
            // cmbBandWidth
            // 
            this.cmbBandWidth.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBandWidth.FormattingEnabled = true;
            this.cmbBandWidth.Items.AddRange(new object[] {
            resources.GetString("cmbBandWidth.Items"),
            resources.GetString("cmbBandWidth.Items1")});
            resources.ApplyResources(this.cmbBandWidth, "cmbBandWidth");
            this.cmbBandWidth.Name = "cmbBandWidth";
            this.cmbBandWidth.SelectedIndexChanged += new EventHandler(this.cmbBandWidth_SelectedIndexChanged);
            // 
            // lblSite
            // 
            this.lblSite.BackColor = SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.lblSite, "lblSite");
            this.lblSite.ForeColor = SystemColors.ActiveCaptionText;
            this.lblSite.Name = "lblSite";
            // 
            // pnlFrSite
            // 
            this.pnlFrSite.Controls.Add(this.lblSiteId);
            this.pnlFrSite.Controls.Add(this.numSiteId);
            this.pnlFrSite.Controls.Add(this.lblBandWidth);
            this.pnlFrSite.Controls.Add(this.cmbBandWidth);
            resources.ApplyResources(this.pnlFrSite, "pnlFrSite");
            this.pnlFrSite.Name = "pnlFrSite";
            // 
            // ucFrSite
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.CausesValidation = false;
            this.Controls.Add(this.pnlFrSite);
            this.Controls.Add(this.lblSite);
            this.Name = "ucFrSite";
            ((ISupportInitialize)(this.numSiteId)).EndInit();
            this.pnlFrSite.ResumeLayout(false);
            this.pnlFrSite.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion // Designer Functions

        #region Public Functions

        public ucFrSite(FrequencyFile prmFreqFile, Form1 prmFrm, ComCodeplug prmCp, int prmSiteIndex)
        {
            // The controls must exist before UpdateFrSite fills them, so this call comes first.
            this.InitializeComponent();

            this.frm = prmFrm;
            this.siteFr = prmFreqFile;
            this.siteIndex = prmSiteIndex;

            this.Dock = DockStyle.Fill;

            this.UpdateFrSite();
        }

        #endregion // Public Functions

        #region Private Functions

        private void UpdateFrSite()
        {
            // Handlers are detached while values are loaded, so filling the controls adds no undo
            // entries and does not write back into the site.
            UnhookEventHandler();

            FrSite site = siteFr.Sites[siteIndex];
            // Clamped because setting Value outside Minimum..Maximum throws; a stored ID above
            // Maximum is shown as Maximum, and the site itself is not changed.
            numSiteId.Value = Math.Max(numSiteId.Minimum, Math.Min(numSiteId.Maximum, site.SiteId));
            lblSite.Text = String.Format(ProjResourceMgrFact.GetString("@Frequency_Site"), site.SiteId);

            // Only the 800/900 MHz dual band models ('U') choose a band per site.
            bool dualBand = frm.model != null && frm.model.Length > 3 && frm.model[3] == 'U';
            lblBandWidth.Visible = dualBand;
            cmbBandWidth.Visible = dualBand;
            if (dualBand)
            {
                // Index 1 means the 900 MHz band; any other stored band is shown as index 0.
                cmbBandWidth.SelectedIndex = (site.BandWidth == CommEnum.Bandwidth.DUAL_BAND_900) ? 1 : 0;
            }

            HookupEventHandler();
        }

        private void HookupEventHandler()
        {
            // Paired with UnhookEventHandler; adding a handler twice would run it twice per
            // change, so every hookup follows an unhook.
            numSiteId.ValueChanged += new EventHandler(numSiteId_ValueChanged);
            cmbBandWidth.SelectedIndexChanged += new EventHandler(cmbBandWidth_SelectedIndexChanged);
        }

        private void UnhookEventHandler()
        {
            // Delegates match by target and method, so these new EventHandler instances still
            // detach the ones InitializeComponent attached.
            numSiteId.ValueChanged -= new EventHandler(numSiteId_ValueChanged);
            cmbBandWidth.SelectedIndexChanged -= new EventHandler(cmbBandWidth_SelectedIndexChanged);
        }

        /// <summary>
        /// Returns true when no other site of the network has newId.
        /// </summary>
        private bool CheckDupeSiteId(byte newId)
        {
            for (int i = 0; i < siteFr.Sites.Count; i++)
            {
                // The site's own slot is skipped, so keeping its current ID passes; with IDs 1, 2,
                // 3 and siteIndex 0, newId 2 fails at i = 1.
                if (i != siteIndex && siteFr.Sites[i].SiteId == newId)
                {
                    return false;
                }
            }
            return true;
        }

        private void numSiteId_ValueChanged(object sender, EventArgs e)
        {
            FrSite site = siteFr.Sites[siteIndex];
            byte newId = (byte)numSiteId.Value;
            // The site name is built from the ID, as GetUnusedSiteID does, and the tree node text
            // stays equal to it, because DeleteSite finds the site by that name.
            string newName = String.Format(ProjResourceMgrFact.GetString("@Site_Name_N"), newId);

            if (CheckDupeSiteId(newId))
            {
                // The undo entry is added before the site changes.
                frm.AddUndoList(false, true);
                site.SiteId = newId;
                site.SiteName = newName;
                frm.UpdateSiteFrNode(newId.ToString());
                lblSite.Text = String.Format(ProjResourceMgrFact.GetString("@Frequency_Site"), newId);
                // Called after the site holds its new ID and name, so the refreshed list shows
                // them.
                frm.UpdateFrequencyList(siteFr, siteFr.NetworkId);
            }
            else
            {
                MessageBox.Show(this, String.Format(ProjResourceMgrFact.GetString("@Form1_Text_Validate_Exist_Already"), newName), ProjResourceMgrFact.GetString("@Error"));
                // Detached so that restoring the old ID does not raise ValueChanged again and
                // record an undo entry for it.
                UnhookEventHandler();
                numSiteId.Value = site.SiteId;
                HookupEventHandler();
            }
        }

        private void cmbBandWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no item is selected, and there is nothing to apply then.
            if (cmbBandWidth.SelectedIndex < 0)
                return;

            FrSite site = siteFr.Sites[siteIndex];
            CommEnum.Bandwidth newBandWidth = (cmbBandWidth.SelectedIndex == 1) ? CommEnum.Bandwidth.DUAL_BAND_900 : CommEnum.Bandwidth.DUAL_BAND_800;
            // Reselecting the current band records no undo entry and leaves the channel
            // frequencies alone.
            if (site.BandWidth == newBandWidth)
                return;

            frm.AddUndoList(false, true);
            site.BandWidth = newBandWidth;
            // The channels take the new band's first pair, as a new site does (Form1.SetBandwidth),
            // so the repeater screens never show a frequency outside the site's band.
            foreach (FrChannel channel in site.Channels)
            {
                if (newBandWidth == CommEnum.Bandwidth.DUAL_BAND_800)
                {
                    channel.TxFreq = 806000000.0;
                    channel.RxFreq = 851000000.0;
                }
                else
                {
                    channel.TxFreq = 896000000.0;
                    channel.RxFreq = 935000000.0;
                }
            }
            // Refreshes the form's frequency list so it shows the rewritten channel frequencies.
            frm.UpdateFrequencyList(siteFr, siteFr.NetworkId);
        }

        #endregion Private Functions
    }
}
