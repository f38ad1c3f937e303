using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorteVel.CodeplugArea;
using DorteVel.FrequencyFile_Area;
using DorteVel.Localization;

namespace DorteVel.Networks
{
    /// <summary>
    /// The Networks node: one row per network of the codeplug, in the order of Cp.Networks and of
    /// the network nodes. The network ID is edited here with the rules of ucNetwork, the screen of
    /// a single network; the multigroup ID is shown only.
    /// </summary>
    public class ucNetworksList : UserControl, IDisplayDetail
    {
        #region Private Fields
        private ComCodeplug netCp;
        private Form1 frm;

        private IContainer components = null;
        private Label lblNetworks;
        private Panel pnlNetworks;
        private List<TextBox> txtNetworkIds = new List<TextBox>();
        private List<TextBox> txtMultiGroupIds = new List<TextBox>();
        #endregion

        #region Constructor
        public ucNetworksList()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Adds the row of a network that Form1 has just added to Cp.Networks.
        /// </summary>
        public void AddNetworkListItem(CpNetwork network)
        {
            int index = netCp.Networks.IndexOf(network);
            AddRow(index);
            txtNetworkIds[index].Text = network.NetworkID.ToString();
            txtMultiGroupIds[index].Text = network.MultiGroupId.ToString();
        }
        #endregion

        #region Private Methods
        private void UpdateNetworksList()
        {
            for (int i = 0; i < netCp.Networks.Count; i++)
            {
                AddNetworkListItem(netCp.Networks[i]);
            }
        }

        /// <summary>
        /// Adds the label, network ID and multigroup ID boxes of row index, and grows the panel.
        /// </summary>
        private void AddRow(int index)
        {
            Label lbl = new Label();
            lbl.AutoSize = true;
            lbl.Location = new Point(12, 40 + index * 28);
            lbl.Name = "lblNetwork" + (index + 1).ToString();
            lbl.Text = (index + 1).ToString();
            pnlNetworks.Controls.Add(lbl);

            TextBox tbId = new TextBox();
            tbId.Location = new Point(60, 37 + index * 28);
            tbId.Size = new Size(120, 20);
            tbId.Name = "txtNetworkId" + (index + 1).ToString();
            tbId.Tag = index;
            tbId.KeyDown += new KeyEventHandler(this.txtNetworkId_KeyDown);
            tbId.Leave += new EventHandler(this.txtNetworkId_Leave);
            pnlNetworks.Controls.Add(tbId);
            txtNetworkIds.Add(tbId);

            TextBox tbMg = new TextBox();
            tbMg.Location = new Point(200, 37 + index * 28);
            tbMg.Size = new Size(120, 20);
            tbMg.Name = "txtMultiGroupId" + (index + 1).ToString();
            tbMg.ReadOnly = true;
            pnlNetworks.Controls.Add(tbMg);
            txtMultiGroupIds.Add(tbMg);

            pnlNetworks.Height = 40 + (index + 1) * 28;
        }

        private void txtNetworkId_KeyDown(object sender, KeyEventArgs e)
        {
            frm.txtNumericField_KeyDown(sender, e);
        }

        /// <summary>
        /// Accepts 0 to 4095 that no other network uses (any number of networks may share 0), as
        /// ucNetwork does. The ID is written to the network and to NetworkIDs, and the network's
        /// node, zones and frequency files move to it. A refused or empty ID puts back the stored
        /// one.
        /// </summary>
        private void txtNetworkId_Leave(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            int index = (int)tb.Tag;
            ushort oldId = netCp.Networks[index].NetworkID;
            ushort num = 0;

            if (tb.Text.Trim() == string.Empty || tb.Text.Trim() == oldId.ToString())
            {
                tb.Text = oldId.ToString();
            }
            else if (!ushort.TryParse(tb.Text.Trim(), out num) || num > 4095)
            {
                MessageBox.Show(this, ProjResourceMgrFact.GetString("@Form1_NetworkID_OutofRange"));
                tb.Text = oldId.ToString();
            }
            else if (!VerifyNetworkId(num, index))
            {
                MessageBox.Show(this, ProjResourceMgrFact.GetString("@Form1_NetworkID_Exist_Already"), ProjResourceMgrFact.GetString("@Error"));
                tb.Text = oldId.ToString();
            }
            else
            {
                // The undo entry is added before the codeplug value is overwritten.
                frm.AddUndoList(true, false);
                netCp.Networks[index].NetworkID = num;
                netCp.NetworkIDs[index] = num;
                frm.UpdateCpTreeNode(num, oldId, index);
                // Zones and frequency files with ID 0 belong to no network and stay.
                if (oldId != 0)
                {
                    foreach (CpZone zone in netCp.Zones)
                    {
                        if (zone.ZoneNetworkID == oldId)
                        {
                            zone.ZoneNetworkID = num;
                        }
                    }
                    foreach (FrequencyFile fr in frm.listFr)
                    {
                        if (fr.NetworkId == oldId)
                        {
                            fr.NetworkId = num;
                        }
                    }
                }
                tb.Text = num.ToString();
            }
        }

        /// <summary>
        /// False when another network already uses a non-zero nwId.
        /// </summary>
        private bool VerifyNetworkId(ushort nwId, int index)
        {
            for (int i = 0; i < netCp.Networks.Count; i++)
            {
                if (i != index && nwId > 0 && netCp.Networks[i].NetworkID == nwId)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region IDisplayDetail Members

        public void DisplayCodeplugDetail(ComCodeplug cp, Form1 fm)
        {
            netCp = cp;
            frm = fm;
            this.Dock = DockStyle.Fill;

            UpdateNetworksList();
        }

        //Used for updating tree node name in parent form
        public string DetailScreenName()
        {
            return "NodeNetworks";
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

        private static Label NewHeader(string name, string text, int x)
        {
            Label lbl = new Label();
            lbl.AutoSize = true;
            lbl.Location = new Point(x, 12);
            lbl.Name = name;
            lbl.Text = text;
            return lbl;
        }

        private void InitializeComponent()
        {
            this.lblNetworks = new Label();
            this.pnlNetworks = new Panel();
            this.pnlNetworks.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNetworks
            // 
            this.lblNetworks.BackColor = SystemColors.GradientActiveCaption;
            this.lblNetworks.ForeColor = SystemColors.ActiveCaptionText;
            this.lblNetworks.Dock = DockStyle.Top;
            this.lblNetworks.Height = 20;
            this.lblNetworks.Name = "lblNetworks";
            this.lblNetworks.Text = ProjResourceMgrFact.GetString("@Tab_Page_Cp_Networks");
            this.lblNetworks.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlNetworks: a header row; AddRow adds the rows of the networks below it.
            // 
            this.pnlNetworks.Controls.Add(NewHeader("lblIndex", "#", 12));
            this.pnlNetworks.Controls.Add(NewHeader("lblNetworkId", ProjResourceMgrFact.GetString("@Zone_General_Zone_NetworkID"), 60));
            this.pnlNetworks.Controls.Add(NewHeader("lblMultiGroupId", "Multigroup ID", 200));
            this.pnlNetworks.Dock = DockStyle.Top;
            this.pnlNetworks.Height = 40;
            this.pnlNetworks.Name = "pnlNetworks";
            // 
            // ucNetworksList
            // 
            this.AutoScroll = true;
            this.BackColor = SystemColors.Window;
            // Docked controls are laid out in reverse order of adding, so the last added is on top.
            this.Controls.Add(this.pnlNetworks);
            this.Controls.Add(this.lblNetworks);
            this.Name = "ucNetworksList";
            this.Size = new Size(720, 320);
            this.pnlNetworks.ResumeLayout(false);
            this.pnlNetworks.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
