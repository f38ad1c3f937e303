/*
 * Shows every zone of a codeplug as one editable row in a scrolling table, under a header whose
 * labels are placed from the columns table. DisplayCodeplugDetail stores the codeplug and main
 * form, then AddZoneListItem fills one UserControlZone per zone from its CpZone and attaches this
 * class's handlers to the row's controls. Each handler finds the zone through ZoneOf, asks frm to
 * record an undo entry and writes the control's value into the zone. The RSSI and OTA handlers
 * check or ask first, and put a refused value back while the loading flag makes the resulting
 * event return at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorteVel.CodeplugArea;
using DorteVel.Localization;
using DorteVel.Util.Common.Config;

namespace DorteVel.Zones
{
    /// <summary>
    /// The zones of the codeplug as a table, one UserControlZone row per zone. A row's
    /// ZonePosition is its zone's position in zonesCp.Zones plus one, and every handler finds its
    /// zone through it. Edits follow the rules of the zone's general tab (ucGeneralZoneParameters).
    /// </summary>
    public class ucZonesList : UserControl, IDisplayDetail
    {
        /// <summary>
        /// Set by DisplayCodeplugDetail; AddZoneListItem, ZoneOf and every handler read
        /// zonesCp.Zones, so it must be set before any row exists.
        /// </summary>
        private ComCodeplug zonesCp;
        /// <summary>
        /// Receives an AddUndoList call before each stored change, and the alias rename through
        /// UpdateZonesTreeNode.
        /// </summary>
        private Form1 frm;
        /// <summary>
        /// Set while a handler puts a refused value back, so that write does not run the handler
        /// again.
        /// </summary>
        private bool loading;
        private Label lblZones;
        /// <summary>
        /// Holds the header control first, then the rows in the order they were added, stacked
        /// top-down with no wrapping.
        /// </summary>
        private FlowLayoutPanel flpZones;

        /// <summary>
        /// Left edge and header text of each column of UserControlZone, in its designer order.
        /// </summary>
        private static readonly object[][] columns = new object[][]
        {
            new object[] { 12, "#" },
            new object[] { 69, "Zone Alias" },
            new object[] { 221, "Preferred Site ID" },
            new object[] { 297, "High Power" },
            new object[] { 360, "ETCA" },
            new object[] { 432, "PTT Time-Out" },
            new object[] { 515, "Remote Monitor" },
            new object[] { 620, "OTA File Transfer" },
            new object[] { 700, "OTA Update" },
            new object[] { 787, "Unconf. Dwell" },
            new object[] { 884, "File Xfer Interval" },
            new object[] { 995, "Disable Roam" },
            new object[] { 1070, "Prefer Last Reg." },
            new object[] { 1148, "CSBK Roam Delay" },
            new object[] { 1247, "Roam Dwell" },
            new object[] { 1347, "Reacquire" },
            new object[] { 1430, "BSI Wait" },
            new object[] { 1508, "RSSI Preferred" },
            new object[] { 1588, "RSSI Minimum" },
            new object[] { 1680, "RSSI Roam Delay" },
        };

        /// <summary>
        /// Builds only the title and the column header; rows come later from DisplayCodeplugDetail.
        /// </summary>
        public ucZonesList()
        {
            InitializeComponent();
        }

        #region IDisplayDetail Members

        /// <summary>
        /// Each zone's row is added once per call, so a second call on the same control would add a
        /// second set of rows after the first.
        /// </summary>
        public void DisplayCodeplugDetail(ComCodeplug cp, Form1 fm)
        {
            zonesCp = cp;
            frm = fm;
            this.Dock = DockStyle.Fill;

            // Layout is suspended so the panel arranges itself once after all rows are in, not
            // once per added row.
            flpZones.SuspendLayout();
            foreach (CpZone zone in zonesCp.Zones)
            {
                // The current zone count is passed as the zone limit.
                AddZoneListItem(zone, zonesCp.Zones.Count);
            }
            flpZones.ResumeLayout();
        }

        public string DetailScreenName()
        {
            return "NodeZones";
        }

        #endregion

        /// <summary>
        /// Adds the row of a zone that is already in zonesCp.Zones. maxZones is the caller's zone
        /// limit, which the caller checks before it adds the zone.
        /// </summary>
        public void AddZoneListItem(CpZone zone, int maxZones)
        {
            // The row's numbering comes from the zone's place in the list: the third zone has
            // index 2, so the row is named "zoneRow2" and gets ZonePosition 3.
            int index = zonesCp.Zones.IndexOf(zone);
            UserControlZone row = new UserControlZone();
            row.Name = "zoneRow" + index.ToString();

            row.ZonePosition = (byte)(index + 1);
            row.ZoneAlias(zone.ZoneAlias, (byte)index);
            // As on the general tab, the site ID range is raised to MAX_SITEID and a larger stored
            // ID is clamped to it.
            if (zone.PreferredSiteId > ComConfig.MAX_SITEID)
            {
                // The clamp is written back into the zone itself, so just showing a zone with a
                // larger stored ID changes the codeplug.
                zone.PreferredSiteId = ComConfig.MAX_SITEID;
            }
            // The maximum is set before the value, so the clamped ID is already inside the
            // control's range when it is put in.
            row.PreferredSiteIdMaximum(ComConfig.MAX_SITEID);
            row.PreferredSiteId(zone.PreferredSiteId);
            row.PreferLastRegistered(zone.PreferLastRegistered);
            row.DisableRoam(zone.DisableRoam);
            row.CsbkRoamDelayTime(zone.CsbkRoamDelayTime);
            row.RoamDwellTime(zone.RoamDwellTime);
            row.ReacquireTime(zone.ReacquireTime);
            row.PttTimeoutTime(zone.PttTimeoutTime);
            row.BsiWaitTime(zone.BsiWaitTime);
            row.RemoteMonitorDurationTime(zone.RemoteMonitorDurationTime);
            row.UnconfirmedFileXferDwellTime(zone.UnconfirmedFileXferDwellTime);
            row.FileTransferAttemptIntervalTime(zone.FileTransferAttemptIntervalTime);
            row.RssiPreferred(zone.RssiPreferred);
            row.RssiMinimum(zone.RssiMinimum);
            row.RssiRoamDelayTime(zone.RssiRoamDelayTime);
            row.EnableOtaFileTransfer(zone.EnableOtaFileTransfer);
            row.OtaUpdateOnCompletion(zone.OtaUpdateOnCompletion);
            // The OTA detail settings follow the OTA transfer flag, as enableOta_CheckedChanged
            // keeps them on each later change.
            row.OtaSettingsEnable(zone.EnableOtaFileTransfer);
            row.HighPower(zone.HighPower);
            row.EnableEtca(zone.EnableEtca, true);

            // Handlers are attached only after every value is set, so filling the row raises none
            // of them: no zone is written and no undo entry is made while loading.
            row.AddZoneTableEventHandlers(
                null,
                new EventHandler(zoneAlias_Leave),
                new EventHandler(prefSite_ValueChanged),
                new EventHandler(prefLastReg_CheckedChanged),
                new EventHandler(disableRoam_CheckedChanged),
                new EventHandler(roamDelay_ValueChanged),
                new EventHandler(roamDwell_ValueChanged),
                new EventHandler(reacquire_ValueChanged),
                new EventHandler(pttTimeOut_ValueChanged),
                new EventHandler(bsiWait_ValueChanged),
                new EventHandler(remoteMonitor_ValueChanged),
                new EventHandler(unconfirmedDwell_ValueChanged),
                new EventHandler(fileXferInterval_ValueChanged),
                new EventHandler(rssiPreferred_ValueChanged),
                new EventHandler(rssiMinimum_ValueChanged),
                new EventHandler(rssiDelay_ValueChanged),
                new EventHandler(enableOta_CheckedChanged),
                new EventHandler(otaUpdate_CheckedChanged),
                new EventHandler(powerLevel_CheckedChanged),
                null,
                new EventHandler(enableEtca_CheckedChanged));

            flpZones.Controls.Add(row);
        }

        /// <summary>
        /// Requires the sender to sit directly inside its UserControlZone. ZonePosition is
        /// one-based, so position 3 maps to Zones[2]; this holds only while the rows' positions
        /// still match the list order.
        /// </summary>
        private CpZone ZoneOf(object sender)
        {
            UserControlZone row = (UserControlZone)((Control)sender).Parent;
            return zonesCp.Zones[row.ZonePosition - 1];
        }

        #region Row Event Handlers

        /// <summary>
        /// The alias rules of ucGeneralZoneParameters.ValidateZoneName: 1 to 16 characters and
        /// unique among the zones. A refused alias is put back.
        /// </summary>
        private void zoneAlias_Leave(object sender, EventArgs e)
        {
            TextBox aliasTextBox = (TextBox)sender;
            CpZone zone = ZoneOf(sender);

            // An unchanged alias leaves without a message or an undo entry.
            if (aliasTextBox.Text == zone.ZoneAlias)
            {
                return;
            }
            // Only the emptiness test trims; the length test counts the raw text, so "   " is
            // refused as empty while " A" passes with two characters.
            if (aliasTextBox.Text.Trim().Length == 0 || aliasTextBox.Text.Length > ComConfig.ALIAS_SIZE - 1)
            {
                MessageBox.Show(this, ProjResourceMgrFact.GetString("@Form1_Text_Validate_Length_Error"));
                aliasTextBox.Text = zone.ZoneAlias;
                return;
            }
            // The check uses string ==, which is ordinal and case-sensitive, so "Zone" and "zone"
            // may both exist.
            foreach (CpZone other in zonesCp.Zones)
            {
                if (other != zone && other.ZoneAlias == aliasTextBox.Text)
                {
                    MessageBox.Show(this, String.Format(ProjResourceMgrFact.GetString("@Form1_Text_Validate_Exist_Already"), aliasTextBox.Text));
                    aliasTextBox.Text = zone.ZoneAlias;
                    return;
                }
            }

            // Every handler records the undo entry before it writes the zone.
            frm.AddUndoList(true, false);
            // The old alias is kept because the tree update needs both names, and it runs only
            // after the zone holds the new one.
            string oldAlias = zone.ZoneAlias;
            zone.ZoneAlias = aliasTextBox.Text;
            frm.UpdateZonesTreeNode(oldAlias, zone.ZoneAlias);
        }

        private void prefSite_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            // The control's decimal value is converted to a byte, as the site ID is stored as one.
            ZoneOf(sender).PreferredSiteId = (byte)((NumericUpDown)sender).Value;
        }

        private void prefLastReg_CheckedChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            ZoneOf(sender).PreferLastRegistered = ((CheckBox)sender).Checked;
        }

        private void disableRoam_CheckedChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            ZoneOf(sender).DisableRoam = ((CheckBox)sender).Checked;
        }

        private void roamDelay_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            ZoneOf(sender).CsbkRoamDelayTime = (ushort)((NumericUpDown)sender).Value;
        }

        private void roamDwell_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            ZoneOf(sender).RoamDwellTime = (ushort)((NumericUpDown)sender).Value;
        }

        private void reacquire_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            ZoneOf(sender).ReacquireTime = (ushort)((NumericUpDown)sender).Value;
        }

        private void pttTimeOut_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            ZoneOf(sender).PttTimeoutTime = (ushort)((NumericUpDown)sender).Value;
        }

        /// <summary>
        /// The byte and ushort casts match the zone fields' types; the row's controls bound what
        /// values reach them.
        /// </summary>
        private void bsiWait_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            ZoneOf(sender).BsiWaitTime = (byte)((NumericUpDown)sender).Value;
        }

        private void remoteMonitor_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            ZoneOf(sender).RemoteMonitorDurationTime = (byte)((NumericUpDown)sender).Value;
        }

        private void unconfirmedDwell_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            ZoneOf(sender).UnconfirmedFileXferDwellTime = (byte)((NumericUpDown)sender).Value;
        }

        private void fileXferInterval_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            ZoneOf(sender).FileTransferAttemptIntervalTime = (byte)((NumericUpDown)sender).Value;
        }

        /// <summary>
        /// As on the general tab, the preferred RSSI must stay above the stored minimum; a refused
        /// value is put back.
        /// </summary>
        private void rssiPreferred_ValueChanged(object sender, EventArgs e)
        {
            // Putting back a refused value raises ValueChanged again at once; the flag makes that
            // inner call return, so it neither rechecks nor stores.
            if (loading)
            {
                return;
            }
            NumericUpDown numRssi = (NumericUpDown)sender;
            CpZone zone = ZoneOf(sender);
            // Equal values are refused too: with a stored minimum of 20, a preferred value of 20
            // is put back while 21 is stored.
            if (zone.RssiMinimum >= numRssi.Value)
            {
                loading = true;
                // The box returns to the zone's stored value, and the message is shown only after
                // the flag is cleared.
                numRssi.Value = zone.RssiPreferred;
                loading = false;
                MessageBox.Show(this, ProjResourceMgrFact.GetString("@Minimul_RSSI_Error"));
            }
            else
            {
                frm.AddUndoList(true, false);
                zone.RssiPreferred = (int)numRssi.Value;
            }
        }

        /// <summary>
        /// The minimum RSSI must stay below the stored preferred value.
        /// </summary>
        private void rssiMinimum_ValueChanged(object sender, EventArgs e)
        {
            if (loading)
            {
                return;
            }
            NumericUpDown numRssi = (NumericUpDown)sender;
            CpZone zone = ZoneOf(sender);
            // The check uses the stored preferred value, which always matches its box because
            // refused entries are put back: with preferred 50, a minimum of 50 is refused and 49
            // is stored.
            if (numRssi.Value >= zone.RssiPreferred)
            {
                loading = true;
                numRssi.Value = zone.RssiMinimum;
                loading = false;
                MessageBox.Show(this, ProjResourceMgrFact.GetString("@Minimul_RSSI_Error"));
            }
            else
            {
                frm.AddUndoList(true, false);
                zone.RssiMinimum = (int)numRssi.Value;
            }
        }

        private void rssiDelay_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            ZoneOf(sender).RssiRoamDelayTime = (ushort)((NumericUpDown)sender).Value;
        }

        /// <summary>
        /// Turning OTA file transfer on asks the question of the general tab; No unchecks the box
        /// and stores nothing.
        /// </summary>
        private void enableOta_CheckedChanged(object sender, EventArgs e)
        {
            if (loading)
            {
                return;
            }
            CheckBox chkOta = (CheckBox)sender;
            // The row is needed to enable or disable its OTA detail settings after the change.
            UserControlZone row = (UserControlZone)chkOta.Parent;
            // Only checking the box asks; unchecking stores at once. No is the default button, so
            // pressing Enter keeps OTA off.
            if (chkOta.Checked &&
                MessageBox.Show(this, ProjResourceMgrFact.GetString("@Form1_transferEnableText"),
                                ProjResourceMgrFact.GetString("@Form1_transferCaptionText"),
                                MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                // Without the flag, unchecking here would re-enter this handler, store false and
                // add an undo entry for a change that was never made.
                loading = true;
                chkOta.Checked = false;
                loading = false;
                return;
            }
            frm.AddUndoList(true, false);
            ZoneOf(sender).EnableOtaFileTransfer = chkOta.Checked;
            row.OtaSettingsEnable(chkOta.Checked);
        }

        private void otaUpdate_CheckedChanged(object sender, EventArgs e)
        {
            if (loading)
            {
                return;
            }
            CheckBox chkUpdate = (CheckBox)sender;
            CpZone zone = ZoneOf(sender);
            // The question is asked only when the box is checked and the zone's OTA transfer is
            // on; otherwise the new state is stored without asking.
            if (chkUpdate.Checked && zone.EnableOtaFileTransfer &&
                MessageBox.Show(this, ProjResourceMgrFact.GetString("@Form1_chkOtaUpdateOnCompletion"),
                                ProjResourceMgrFact.GetString("@Form1_completionCaptionText"),
                                MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                // The box is unchecked under the flag, so the re-raised event neither stores nor
                // adds an undo entry.
                loading = true;
                chkUpdate.Checked = false;
                loading = false;
                return;
            }
            frm.AddUndoList(true, false);
            zone.OtaUpdateOnCompletion = chkUpdate.Checked;
        }

        /// <summary>
        /// Stored straight from the check box, with no check or question.
        /// </summary>
        private void powerLevel_CheckedChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            ZoneOf(sender).HighPower = ((CheckBox)sender).Checked;
        }

        private void enableEtca_CheckedChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            ZoneOf(sender).EnableEtca = ((CheckBox)sender).Checked;
        }

        #endregion

        /// <summary>
        /// Builds the title strip, the header and the row panel in code. Each header label spans
        /// from its column's left edge to the next column's, so "#" at 12 with the next at 69 gets
        /// width 57, and the last label gets a fixed 80. The fill panel is added before the
        /// top-docked title, so the title takes its strip first and the panel fills what remains.
        /// The header is the panel's first child, so it stays above every row.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblZones = new Label();
            this.flpZones = new FlowLayoutPanel();
            // The header scales like the UserControlZone rows (same AutoScaleDimensions), so its
            // labels stay over the row's columns on any font.
            UserControl pnlHeader = new UserControl();
            this.SuspendLayout();
            pnlHeader.SuspendLayout();
            // 
            // lblZones
            // 
            this.lblZones.BackColor = SystemColors.GradientActiveCaption;
            this.lblZones.ForeColor = SystemColors.ActiveCaptionText;
            this.lblZones.Dock = DockStyle.Top;
            this.lblZones.Height = 24;
            this.lblZones.TextAlign = ContentAlignment.MiddleLeft;
            this.lblZones.Name = "lblZones";
            this.lblZones.Text = ProjResourceMgrFact.GetString("@Tab_Page_Cp_Zones");
            // 
            // pnlHeader: one label over each column of the rows
            // 
            pnlHeader.AutoScaleDimensions = new SizeF(8F, 16F);
            pnlHeader.AutoScaleMode = AutoScaleMode.Font;
            pnlHeader.Name = "pnlHeader";
            pnlHeader.Size = new Size(1755, 40);
            for (int i = 0; i < columns.Length; i++)
            {
                Label lblColumn = new Label();
                lblColumn.Text = (string)columns[i][1];
                lblColumn.Location = new Point((int)columns[i][0], 2);
                lblColumn.Size = new Size(i + 1 < columns.Length ? (int)columns[i + 1][0] - (int)columns[i][0] : 80, 36);
                pnlHeader.Controls.Add(lblColumn);
            }
            pnlHeader.ResumeLayout(false);
            // 
            // flpZones
            // 
            this.flpZones.AutoScroll = true;
            this.flpZones.Dock = DockStyle.Fill;
            this.flpZones.FlowDirection = FlowDirection.TopDown;
            this.flpZones.WrapContents = false;
            this.flpZones.Name = "flpZones";
            this.flpZones.Controls.Add(pnlHeader);
            // 
            // ucZonesList
            // 
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.flpZones);
            this.Controls.Add(this.lblZones);
            this.Name = "ucZonesList";
            this.ResumeLayout(false);
        }
    }
}
