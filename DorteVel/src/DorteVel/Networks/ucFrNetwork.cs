/*
 * A WinForms user control that edits one frequency file's network ID and its three-part version
 * inside the parent Form1. The constructor stores the frequency file, the form and the codeplug,
 * optionally adds a tree node, and then UpdateFrNetwork fills the controls with the handlers
 * detached, so that filling them does not count as an edit. The ID combo offers 0 plus each
 * positive codeplug network ID, minus IDs held by other frequency files. Choosing an ID checks for
 * duplicates, records an undo step, renames the tree node and writes the file back into the form's
 * list. Each version spinner stores its part, repacks the 16-bit Version value and refreshes the
 * form's frequency list.
 */
namespace DorteVel.Networks
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using DorteVel;
    using DorteVel.CodeplugArea;
    using DorteVel.FrequencyFile_Area;
    using DorteVel.Networks;
    using DorteVel.Localization;
    using DorteVel.Util.Common.Control;

    // Common User Control - Fr(FrequencyFile) Tree
    public class ucFrNetwork : UserControl
    {
        #region Designer Variables

        private IContainer components;
        private ComboBox cmbFrNetworkID;
        private Label label9;
        private Label label8;
        private Label label7;
        private NumericUpDown numFreqFileBuildVersion;
        private NumericUpDown numFreqFileMinorVersion;
        private NumericUpDown numFreqFileMajorVersion;
        private Label label55;
        private Label lblNetwork;
        private Panel pnlFrNetwork;

        #endregion

        #region Private Variables

        private Form1 frm;                                          // Current parent form
        private ComCodeplug netFrCp;                                // Current Codeplug 
        /// <summary>
        /// The four-argument constructor replaces this with the caller's file; the parameterless
        /// constructor keeps it and leaves frm and netFrCp null.
        /// </summary>
        private DorteVel.FrequencyFile_Area.FrequencyFile netFr = new FrequencyFile();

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

        /// <summary>
        /// The spinner maxima of 1023, 7 and 7 match the 10-, 3- and 3-bit fields packed by
        /// UpdateFreqFileVersion.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucFrNetwork));
            this.cmbFrNetworkID = new ComboBox();
            this.label9 = new Label();
            this.label8 = new Label();
            this.label7 = new Label();
            this.numFreqFileBuildVersion = new NumericUpDown();
            this.numFreqFileMinorVersion = new NumericUpDown();
            this.numFreqFileMajorVersion = new NumericUpDown();
            this.label55 = new Label();
            this.lblNetwork = new Label();
            this.pnlFrNetwork = new Panel();
            ((ISupportInitialize)(this.numFreqFileBuildVersion)).BeginInit();
            ((ISupportInitialize)(this.numFreqFileMinorVersion)).BeginInit();
            ((ISupportInitialize)(this.numFreqFileMajorVersion)).BeginInit();
            this.pnlFrNetwork.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbFrNetworkID
            // 
            this.cmbFrNetworkID.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFrNetworkID.FormattingEnabled = true;
            resources.ApplyResources(this.cmbFrNetworkID, "cmbFrNetworkID");
            this.cmbFrNetworkID.Name = "cmbFrNetworkID";
            this.cmbFrNetworkID.SelectedIndexChanged += new EventHandler(this.cmbFrNetworkID_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // numFreqFileBuildVersion
            // 
            resources.ApplyResources(this.numFreqFileBuildVersion, "numFreqFileBuildVersion");
            this.numFreqFileBuildVersion.Maximum = new decimal(new int[] { 1023, 0, 0, 0 });
            this.numFreqFileBuildVersion.Name = "numFreqFileBuildVersion";
            this.numFreqFileBuildVersion.ValueChanged += new EventHandler(this.numFreqFileBuildVersion_ValueChanged);
            // 
            // numFreqFileMinorVersion
            // 
            resources.ApplyResources(this.numFreqFileMinorVersion, "numFreqFileMinorVersion");
            this.numFreqFileMinorVersion.Maximum = new decimal(new int[] { 7, 0, 0, 0 });
            this.numFreqFileMinorVersion.Name = "numFreqFileMinorVersion";
            this.numFreqFileMinorVersion.ValueChanged += new EventHandler(this.numFreqFileMinorVersion_ValueChanged);
            // 
            // numFreqFileMajorVersion
            // 
            resources.ApplyResources(this.numFreqFileMajorVersion, "numFreqFileMajorVersion");
            this.numFreqFileMajorVersion.Maximum = new decimal(new int[] { 7, 0, 0, 0 });
            this.numFreqFileMajorVersion.Name = "numFreqFileMajorVersion";
            this.numFreqFileMajorVersion.ValueChanged += new EventHandler(this.numFreqFileMajorVersion_ValueChanged);
            // 
            // label55
            // 
            resources.ApplyResources(this.label55, "label55");
            this.label55.Name = "label55";
            // 
            // lblNetwork
            // 
            this.lblNetwork.BackColor = SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.lblNetwork, "lblNetwork");
            this.lblNetwork.ForeColor = SystemColors.ActiveCaptionText;
            this.lblNetwork.Name = "lblNetwork";
            // 
            // pnlFrNetwork
            // 
            this.pnlFrNetwork.Controls.Add(this.label55);
            this.pnlFrNetwork.Controls.Add(this.cmbFrNetworkID);
            this.pnlFrNetwork.Controls.Add(this.numFreqFileMajorVersion);
            this.pnlFrNetwork.Controls.Add(this.label9);
            this.pnlFrNetwork.Controls.Add(this.numFreqFileMinorVersion);
            this.pnlFrNetwork.Controls.Add(this.label8);
            this.pnlFrNetwork.Controls.Add(this.numFreqFileBuildVersion);
            this.pnlFrNetwork.Controls.Add(this.label7);
            resources.ApplyResources(this.pnlFrNetwork, "pnlFrNetwork");
            this.pnlFrNetwork.Name = "pnlFrNetwork";
            // 
            // ucFrNetwork
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.CausesValidation = false;
            this.Controls.Add(this.pnlFrNetwork);
            this.Controls.Add(this.lblNetwork);
            this.Name = "ucFrNetwork";
            this.Load += new EventHandler(this.ucFrNetwork_Load);
            ((ISupportInitialize)(this.numFreqFileBuildVersion)).EndInit();
            ((ISupportInitialize)(this.numFreqFileMinorVersion)).EndInit();
            ((ISupportInitialize)(this.numFreqFileMajorVersion)).EndInit();
            this.pnlFrNetwork.ResumeLayout(false);
            this.pnlFrNetwork.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion // Designer Functions

        #region Public Functions
        public ucFrNetwork()
        {
            InitializeComponent();
        }

        /// <summary>
        /// frm and netFrCp must be assigned before UpdateFrNetwork, because building the ID list
        /// reads both.
        /// </summary>
        public ucFrNetwork(DorteVel.FrequencyFile_Area.FrequencyFile prmFreqFile, Form1 prmFrm, ComCodeplug prmCp, bool isAddNew)
        {
            this.InitializeComponent();

            this.frm = prmFrm;
            this.netFrCp = prmCp;
            this.netFr = prmFreqFile;

            this.Dock = DockStyle.Fill;

            if (isAddNew)
           {
               frm.AddNetworkFrequencyNode(this.netFr);
           }

            this.UpdateFrNetwork();
        }
        #endregion // Public Functions

        #region Private Functions

        /// <summary>
        /// DataSource is cleared first because a WinForms combo box does not allow Items.Clear
        /// while it is data-bound. The combo's index maps straight into netFr.netFrItemList, which
        /// the selection handler relies on.
        /// </summary>
        private void CreateFrNetworkIDItems()
        {
            cmbFrNetworkID.DataSource = null;    // Reset item
            cmbFrNetworkID.Items.Clear();
            netFr.netFrItemList.Clear();
            ComboBoxItems comboBoxItems = new ComboBoxItems();      // Default value
            comboBoxItems.DisplayMember = "0";
            comboBoxItems.ValueMember = "0";
            // The "0" entry always comes first, so a network ID of 0 is shown by selecting index
            // 0.
            netFr.netFrItemList.Add(comboBoxItems);
            foreach (CpNetwork net in netFrCp.Networks)
           {
               if (net.NetworkID > 0)
               {
                   comboBoxItems = new ComboBoxItems();
                   comboBoxItems.DisplayMember = net.NetworkID.ToString();
                   comboBoxItems.ValueMember = net.NetworkID.ToString();
                   netFr.netFrItemList.Add(comboBoxItems);
               }
            }

            int tempIndex;
            // Remove used items
            foreach (FrequencyFile freqFile in frm.listFr)
           {
                for (tempIndex = 0; tempIndex < netFr.netFrItemList.Count; tempIndex++)
                {
                    if (freqFile.NetworkId != 0 && Convert.ToUInt16(netFr.netFrItemList[tempIndex].ValueMember) == freqFile.NetworkId
                        && frm.listFr.IndexOf(freqFile) != frm.GetSelectedFrIndexNode())
                    {
                        netFr.netFrItemList.RemoveAt(tempIndex);
                    }
                }
            }
            // Binding is done only after the list is complete.
            cmbFrNetworkID.DataSource = netFr.netFrItemList;
            cmbFrNetworkID.DisplayMember = "DisplayMember";
            cmbFrNetworkID.ValueMember = "ValueMember";
        }

        /// <summary>
        /// Handlers are detached first, so that setting the values and the selection records no
        /// undo step and writes nothing back to the form.
        /// </summary>
        private void UpdateFrNetwork()
        {
            UnhookEventHandler();

            numFreqFileMajorVersion.Value = netFr.MajorVer;
            numFreqFileMinorVersion.Value = netFr.MinorVer;
            numFreqFileBuildVersion.Value = netFr.BuildVer;

            lblNetwork.Text = String.Format(ProjResourceMgrFact.GetString("@Network"), netFr.NetworkId);
            CreateFrNetworkIDItems();
            SelectFrNetworkID();

            HookupEventHandler();
        }

        /// <summary>
        /// Unhook runs before every hookup, so each handler stays attached exactly once, including
        /// the one the designer wired.
        /// </summary>
        private void HookupEventHandler()
        {
            cmbFrNetworkID.SelectedIndexChanged += new EventHandler(cmbFrNetworkID_SelectedIndexChanged);

            numFreqFileMajorVersion.ValueChanged += new EventHandler(numFreqFileMajorVersion_ValueChanged);
            numFreqFileMinorVersion.ValueChanged += new EventHandler(numFreqFileMinorVersion_ValueChanged);
            numFreqFileBuildVersion.ValueChanged += new EventHandler(numFreqFileBuildVersion_ValueChanged);
        }

        private void UnhookEventHandler()
        {
            cmbFrNetworkID.SelectedIndexChanged -= new EventHandler(cmbFrNetworkID_SelectedIndexChanged);

            numFreqFileMajorVersion.ValueChanged -= new EventHandler(numFreqFileMajorVersion_ValueChanged);
            numFreqFileMinorVersion.ValueChanged -= new EventHandler(numFreqFileMinorVersion_ValueChanged);
            numFreqFileBuildVersion.ValueChanged -= new EventHandler(numFreqFileBuildVersion_ValueChanged);
        }


        /// <summary>
        /// Any exception is only written to the console, and the combo keeps whatever selection
        /// binding left.
        /// </summary>
        private void SelectFrNetworkID()
        {
        	try
            {
               if (netFr.NetworkId == 0)
               {
				  cmbFrNetworkID.SelectedIndex = 0;
               }
               else
               {
                    cmbFrNetworkID.SelectedValue = netFr.NetworkId.ToString();
               }
            }
            catch (Exception exc)
            {
                Console.WriteLine("SelectFrNetworkID - Exception : " + exc.ToString());
            }
        }

        /// <summary>
        /// SelectedIndex is -1 when nothing is selected, which would break the list lookup.
        /// </summary>
        private void cmbFrNetworkID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbFrNetworkID.SelectedIndex >= 0)
            {
                // Check duplicated id
                if (CheckDupeNetIdFr(Convert.ToUInt16(netFr.netFrItemList[cmbFrNetworkID.SelectedIndex].ValueMember)) == true)
                {
                    // Update node name
                    frm.AddUndoList(false, true);
                    // The undo step is recorded before anything changes. The tree node is renamed,
                    // the ID is stored, and the file is written into the form's list at the
                    // selected index.
                    frm.UpdateTreeNodeName(Convert.ToUInt16(netFr.netFrItemList[cmbFrNetworkID.SelectedIndex].ValueMember));
                    netFr.NetworkId = Convert.ToUInt16(netFr.netFrItemList[cmbFrNetworkID.SelectedIndex].ValueMember);
                    frm.listFr[frm.GetSelectedFrIndexNode()] = netFr;
                    lblNetwork.Text = String.Format(ProjResourceMgrFact.GetString("@Network"), netFr.NetworkId);
                }
                else
                {
                    MessageBox.Show(this, ProjResourceMgrFact.GetString("@Duplicate_Network_ID"), ProjResourceMgrFact.GetString("@Error"));
                    // A rejected ID restores the combo to the file's current ID.
                    cmbFrNetworkID.SelectedValue = netFr.NetworkId.ToString();
                }
            }
        }

        /// <summary>
        /// Returns true when newId is free. Zero is never treated as a duplicate. Example: with
        /// list IDs [5, 0, 7] and selected index 1, newId 7 matches at i=2 and returns false, while
        /// newId 0 returns true.
        /// </summary>
        private bool CheckDupeNetIdFr(UInt16 newId)
        {
            bool returnValue = true;

            for (int i = 0; i < frm.listFr.Count; i++)
            {
                if (frm.listFr[i].NetworkId == newId && i != frm.GetSelectedFrIndexNode() && frm.listFr[i].NetworkId > 0 && newId > 0)
                {
                    returnValue = false;
                    break;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// The undo step is recorded before the version part changes.
        /// </summary>
        private void numFreqFileMajorVersion_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(false, true);
            NumericUpDown numFreqFileMajorVersion = sender as NumericUpDown;

            netFr.MajorVer = (int)numFreqFileMajorVersion.Value;
            UpdateFreqFileVersion();
            frm.UpdateFrequencyList(netFr, netFr.NetworkId);
        }

        /// <summary>
        /// Example: Major 1, Minor 2 and Build 5 give 5 | 0x0800 | 0x2000 = 0x2805 (10245). The
        /// masks keep each part inside its field, so a build of 1024 would pack as 0.
        /// </summary>
        private void UpdateFreqFileVersion()
        {
            // [Major Version: 3bits][Minor Version: 3bits][Build Number: 10bits]
            ushort val = 0;

            val = (ushort)(netFr.BuildVer & 0x03FF);
            val |= (ushort)((netFr.MinorVer & 0x07) << 10);
            val |= (ushort)((netFr.MajorVer & 0x07) << 13);
            netFr.Version = val;
        }

        private void numFreqFileMinorVersion_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(false, true);
            NumericUpDown numFreqFileMinorVersion = sender as NumericUpDown;

            netFr.MinorVer = (int)numFreqFileMinorVersion.Value;
            UpdateFreqFileVersion();
            frm.UpdateFrequencyList(netFr, netFr.NetworkId);

        }

        /// <summary>
        /// Builds from 0 to 1023 fill the 10-bit field.
        /// </summary>
        private void numFreqFileBuildVersion_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(false, true);
            NumericUpDown numFreqFileBuildVersion = sender as NumericUpDown;

            netFr.BuildVer = (int)numFreqFileBuildVersion.Value;
            UpdateFreqFileVersion();
            frm.UpdateFrequencyList(netFr, netFr.NetworkId);
        }

        /// <summary>
        /// Nothing happens on load; the constructor already filled the controls.
        /// </summary>
        private void ucFrNetwork_Load(object sender, EventArgs e)
        {
        }

        #endregion Private Functions
    }
}
