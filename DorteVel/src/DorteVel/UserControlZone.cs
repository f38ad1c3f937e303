/*
 * Shows one zone-table row as a user control: a position label, an alias box, and numeric and
 * check controls for roaming, timing, RSSI and OTA settings. Callers fill the row through
 * one-value setter methods and attach their own change handlers with AddZoneTableEventHandlers;
 * only the position and alias can be read back. Order matters. Once handlers are attached, each
 * setter that changes a value raises the matching ValueChanged, CheckedChanged or TextChanged
 * event. PreferredSiteIdMaximum must raise the range before a site id above 50 is set. Five of the
 * six checkboxes darken while focused.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DorteVel
{
    public partial class UserControlZone : UserControl
    {
        public UserControlZone()
        {
            InitializeComponent();
        }

        public byte ZonePosition
        {
            get
            {
                // byte.Parse throws if the label text is not a whole number from 0 to 255; the
                // designer starts it at "0".
                return byte.Parse( lblZoneTblPos.Text );
            }
            set
            {
                lblZoneTblPos.Text = value.ToString();
            }
        }

        public void ZoneAlias( String name, byte rowNum )
        {
            txtZoneTblAlias.Text = name;
            // Reserves three tab stops per row, so row 4 gets TabIndex 12. The other controls keep
            // their designer TabIndex values.
            txtZoneTblAlias.TabIndex = rowNum * 3;
        }

        public String ZoneAlias()
        {
            return txtZoneTblAlias.Text;
        }

        public void PreferredSiteId( byte id )
        {
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum.
            // Here that range is 1 to 50 unless PreferredSiteIdMaximum has changed it, so an id of
            // 0 throws.
            nudZoneTblPrefSiteId.Value = id;
        }

        public void PreferLastRegistered( bool chk )
        {
            chkZoneTblPrefLastReg.Checked = chk;
        }

        public void DisableRoam( bool chk )
        {
            chkZoneTblDisRoam.Checked = chk;
        }

        public void CsbkRoamDelayTime( ushort time )
        {
            // Range 600 to 30000, so a stored value below 600 throws here.
            numZoneTbCsbklRoamDelayTime.Value = time;
        }

        public void RoamDwellTime( ushort time )
        {
            numZoneTblRoamDwellTime.Value = time;
        }

        public void ReacquireTime( ushort time )
        {
            // Minimum is left at its default of 0, so the range is 0 to 600.
            numZoneTblReacquireTime.Value = time;
        }

        public void PttTimeoutTime( ushort time )
        {
            // Range is 15 to 495; larger ushort values throw.
            numZoneTblPttTimeOutTime.Value = time;
        }

        public void BsiWaitTime( ushort time )
        {
            numZoneTblBsiWaitTime.Value = time;
        }

        public void RemoteMonitorDurationTime( ushort time )
        {
            numZoneTblRemoteMonitorDurationTime.Value = time;
        }

        public void UnconfirmedFileXferDwellTime( ushort time )
        {
            numZoneTblUnconfirmedFileXferDwellTime.Value = time;
        }

        public void FileTransferAttemptIntervalTime( ushort time )
        {
            numZoneTblFileTransferAttemptIntervalTime.Value = time;
        }

        public void RssiPreferred( int val )
        {
            // Range is -127 to -40, so callers must pass a negative value such as -100; any
            // positive value throws.
            numZoneTblRssiPreferred.Value = val;
        }

        public void RssiMinimum( int val )
        {
            // Range is -128 to -40, one below the preferred control's floor.
            numZoneTblRssiMinimum.Value = val;
        }

        public void RssiRoamDelayTime( ushort val )
        {
            // Range is 10 to 255; 0 throws.
            numZoneTblRssiRoamDelayTime.Value = val;
        }

        public void EnableOtaFileTransfer( bool chk )
        {
            chkZoneTblEnableOtaFileTransfer.Checked = chk;
        }

        public void OtaUpdateOnCompletion( bool chk )
        {
            chkZoneTblOtaUpdateOnCompletion.Checked = chk;
        }

        public void HighPower( bool chk )
        {
            chkZoneTblPowerLevel.Checked = chk;
        }

        public void EnableEtca( bool chk, bool disable )
        {
            // The box is enabled only when the disable argument is true.
            chkZoneTblEnableEtca.Enabled = disable;

            // When the argument is false, the box is greyed out and keeps its previous check
            // state, because chk is ignored.
            if( disable )
            {
                chkZoneTblEnableEtca.Checked = chk;
            }
        }

        private void chkZoneTblPowerLevel_Enter(object sender, EventArgs e)
        {
            // DarkGray marks the focused checkbox; the matching Leave handler restores it.
            chkZoneTblPowerLevel.BackColor = Color.DarkGray;
        }

        private void chkZoneTblPowerLevel_Leave(object sender, EventArgs e)
        {
            // Color.Empty makes the box take its parent's background again instead of a fixed
            // colour.
            chkZoneTblPowerLevel.BackColor = Color.Empty;
        }

        private void chkZoneTblEnableOtaFileTransfer_Enter(object sender, EventArgs e)
        {
            chkZoneTblEnableOtaFileTransfer.BackColor = Color.DarkGray;
        }

        private void chkZoneTblEnableOtaFileTransfer_Leave(object sender, EventArgs e)
        {
            chkZoneTblEnableOtaFileTransfer.BackColor = Color.Empty;
        }

        private void chkZoneTblOtaUpdateOnCompletion_Enter(object sender, EventArgs e)
        {
            chkZoneTblOtaUpdateOnCompletion.BackColor = Color.DarkGray;
        }

        private void chkZoneTblOtaUpdateOnCompletion_Leave(object sender, EventArgs e)
        {
            chkZoneTblOtaUpdateOnCompletion.BackColor = Color.Empty;
        }

        private void chkZoneTblDisRoam_Enter(object sender, EventArgs e)
        {
            chkZoneTblDisRoam.BackColor = Color.DarkGray;
        }

        private void chkZoneTblDisRoam_Leave(object sender, EventArgs e)
        {
            chkZoneTblDisRoam.BackColor = Color.Empty;
        }

        private void chkZoneTblPrefLastReg_Enter(object sender, EventArgs e)
        {
            chkZoneTblPrefLastReg.BackColor = Color.DarkGray;
        }

        private void chkZoneTblPrefLastReg_Leave(object sender, EventArgs e)
        {
            chkZoneTblPrefLastReg.BackColor = Color.Empty;
        }

        public void AddZoneTableEventHandlers(
            EventHandler aliasEnter,
            EventHandler aliasLeave,
            EventHandler prefSiteChange,
            EventHandler prefLastChange,
            EventHandler disRoamChange,
            EventHandler roamDelayChange,
            EventHandler roamDwellChange,
            EventHandler reacquireChange,
            EventHandler pttTimeOutChange,
            EventHandler bsiChange,
            EventHandler remoteMonChange,
            EventHandler unconfChange,
            EventHandler fileXferChange,
            EventHandler rssiPrefChange,
            EventHandler rssiMinChange,
            EventHandler rssiDelayChange,
            EventHandler enableOtaFileTransferChange,
            EventHandler otaUpdateChange,
            EventHandler powerLevelChange,
            EventHandler aliasChanged,
            EventHandler enableEtcaChange
            )
        {
            // Each call adds another subscription, so calling this twice makes every handler run
            // twice per change. Handlers receive the inner control, not this UserControl, as
            // sender.
            this.txtZoneTblAlias.Enter += aliasEnter;
            this.txtZoneTblAlias.Leave += aliasLeave;
            this.nudZoneTblPrefSiteId.ValueChanged += prefSiteChange;
            this.chkZoneTblPrefLastReg.CheckedChanged += prefLastChange;
            this.chkZoneTblDisRoam.CheckedChanged += disRoamChange;
            this.numZoneTbCsbklRoamDelayTime.ValueChanged += roamDelayChange;
            this.numZoneTblRoamDwellTime.ValueChanged += roamDwellChange;
            this.numZoneTblReacquireTime.ValueChanged += reacquireChange;
            this.numZoneTblPttTimeOutTime.ValueChanged += pttTimeOutChange;
            this.numZoneTblBsiWaitTime.ValueChanged += bsiChange;
            this.numZoneTblRemoteMonitorDurationTime.ValueChanged += remoteMonChange;
            this.numZoneTblUnconfirmedFileXferDwellTime.ValueChanged += unconfChange;
            this.numZoneTblFileTransferAttemptIntervalTime.ValueChanged += fileXferChange;
            this.numZoneTblRssiPreferred.ValueChanged += rssiPrefChange;
            this.numZoneTblRssiMinimum.ValueChanged += rssiMinChange;
            this.numZoneTblRssiRoamDelayTime.ValueChanged += rssiDelayChange;
            this.chkZoneTblEnableOtaFileTransfer.CheckedChanged += enableOtaFileTransferChange;
            this.chkZoneTblOtaUpdateOnCompletion.CheckedChanged += otaUpdateChange;
            this.chkZoneTblPowerLevel.CheckedChanged += powerLevelChange;
            this.chkZoneTblEnableEtca.CheckedChanged += enableEtcaChange;
            // TextChanged fires for programmatic ZoneAlias calls as well as typing, while Enter
            // and Leave fire only on focus changes.
            this.txtZoneTblAlias.TextChanged += aliasChanged;
        }

        public void OtaSettingsEnable( bool enableOta )
        {
            // The OTA enable checkbox itself is left active, so it can still switch these
            // dependent controls back on.
            this.chkZoneTblOtaUpdateOnCompletion.Enabled = enableOta;
            this.numZoneTblUnconfirmedFileXferDwellTime.Enabled = enableOta;
            this.numZoneTblFileTransferAttemptIntervalTime.Enabled = enableOta;
        }

        public void PreferredSiteIdMaximum( int maxSiteNumber )
        {
            // If the new Maximum is below the current Value, NumericUpDown lowers Value to match
            // and raises ValueChanged. For example, with a current value of 40 and a new maximum
            // of 32, the value becomes 32.
            this.nudZoneTblPrefSiteId.Maximum = maxSiteNumber;
        }
    }
}
