/*
 * A WinForms user control that shows and edits the general settings of one zone in a codeplug
 * object it shares with the main form. The constructor stores the zone index, the codeplug and the
 * form, then UpdateGeneralZoneParameters copies the zone's fields into the controls while their
 * change handlers are detached, so loading neither writes back nor calls frm.AddUndoList. After
 * that, most handlers call frm.AddUndoList and then write the control's value straight into
 * zoneCp.Zones[selectedZoneIndex]; several of them round or reject the value and set the control
 * back. Choosing a network id also rewrites multigroup call ids in the zone's contacts and knob
 * assignments and prunes scan list entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DorteVel.CodeplugArea;
using DorteVel;
using DorteVel.Util.Common.Control;
using DorteVel.Util;
using System.Threading;

namespace DorteVel.Zones
{
    public partial class ucGeneralZoneParameters : UserControl
    {
        /// <summary>
        /// Index into zoneCp.Zones of the zone being edited; it is reset to 0 when it points past
        /// the end of the list, both at load and in the preferred site handler.
        /// </summary>
        private int selectedZoneIndex;
        /// <summary>
        /// Codeplug whose Zones and Networks are read and changed in place; every edit in this
        /// control goes directly into it.
        /// </summary>
        private ComCodeplug zoneCp;
        /// <summary>
        /// Main form, used for undo entries, renaming the zone tree node, fail-soft time
        /// validation, threaded message boxes and the model string that gates the packet data
        /// group.
        /// </summary>
        private Form1 frm;
        /// <summary>
        /// Kept in the same order as cmbZoneNetId.Items, so the combo's SelectedIndex also indexes
        /// this list; SetupNetworkIDList rebuilds both together.
        /// </summary>
        private List<ComboBoxItems> listZoneNid = new List<ComboBoxItems>();
        /// <summary>
        /// Alias text captured when the alias box gains focus; Leave and ValidateZoneName compare
        /// against it to detect unchanged text.
        /// </summary>
        private String preZoneAlias="";

        /// <summary>
        /// Builds the controls only; zoneCp and frm stay null and no zone data is loaded.
        /// </summary>
        public ucGeneralZoneParameters()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: InitializeComponent creates the controls and subscribes the designer
        /// handlers, the fields are set next, and only then can UpdateGeneralZoneParameters read
        /// zoneCp and frm.
        /// </summary>
        public ucGeneralZoneParameters(int prmIndex, ComCodeplug prmCp, Form1 prmFrm)
        {
            InitializeComponent();

            selectedZoneIndex = prmIndex;
            zoneCp = prmCp;
            frm = prmFrm;
            this.Dock = DockStyle.Fill;

            UpdateGeneralZoneParameters();
        }

        /// <summary>
        /// Setting Checked or Value raises CheckedChanged or ValueChanged, so the handlers are
        /// removed first to keep loading from calling AddUndoList and writing the same values back;
        /// removing with a new delegate instance works because delegates compare equal by target
        /// and method.
        /// </summary>
        private void UpdateGeneralZoneParameters()
        {
            chkEnableOtaFileXfer.CheckedChanged -= new System.EventHandler(this.chkEnableOtaFileXfer_CheckedChanged);
            chkOtaUpdateOnCompletion.CheckedChanged -= new System.EventHandler(this.chkOtaUpdateOnCompletion_CheckedChanged);
            chkEnableETCA.CheckedChanged -= new System.EventHandler(this.chkEnableETCA_CheckedChanged);
            chkEnableVoiceAnnouncement.CheckedChanged -= new System.EventHandler(this.chkEnableVoiceAnnounement_CheckedChanged);
            chkDisableHotMic.CheckedChanged -= new System.EventHandler(this.chkDisableHotMic_CheckedChanged);
            numRemoteMonitorDurationTime.ValueChanged -= new System.EventHandler(this.numRemoteMonitorDurationTime_ValueChanged);
            numZonePreferredSiteId.ValueChanged -= new EventHandler(this.numZonePreferredSiteId_ValueChanged);
            this.chkPreferLastRegistered.CheckedChanged -= new System.EventHandler(this.chkPreferLastRegistered_CheckedChanged);
            chkPowerLevel.CheckedChanged -= new System.EventHandler(this.chkPowerLevel_CheckedChanged);
            numRoamDelayTime.ValueChanged -= new System.EventHandler(this.numRoamDelayTime_ValueChanged);
            numRoamDwellTime.ValueChanged -= new System.EventHandler(this.numRoamDwellTime_ValueChanged);
            numReacquireTime.ValueChanged -= new System.EventHandler(this.numReacquireTime_ValueChanged);
            numPttTimeOutTimer.ValueChanged -= new System.EventHandler(this.numPttTimeOutTimer_ValueChanged);
            numBsiWaitTimer.ValueChanged -= new System.EventHandler(this.numBsiWaitTimer_ValueChanged);
            numUnconfirmedFileXferDwellTimer.ValueChanged -= new System.EventHandler(this.numUnconfirmedFileXferDwellTimer_ValueChanged);
            numFileTransferAttemptIntervalTimer.ValueChanged -= new System.EventHandler(this.numFileTransferAttemptIntervalTimer_ValueChanged);
            numRssiPreferred.ValueChanged -= new System.EventHandler(this.numRssiPreferred_ValueChanged);
            numRssiMinimum.ValueChanged -= new System.EventHandler(this.numRssiMinimum_ValueChanged);
            numRssiDelayTime.ValueChanged -= new System.EventHandler(this.numRssiDelayTime_ValueChanged);

            // With 3 zones and an index of 5, the first zone is shown instead; with no zones the
            // index stays 0 and the block below is skipped, leaving the designer defaults on
            // screen.
            if (selectedZoneIndex >= zoneCp.Zones.Count)
            {
                selectedZoneIndex = 0;
            }

            if (zoneCp.Zones.Count != 0)
            {
                // The localized format string receives the alias as its argument to build the
                // header label.
                this.lblZoneAlias.Text = String.Format(Localization.ProjResourceMgrFact.GetString("@Zone_General_Zone_N"), zoneCp.Zones[this.selectedZoneIndex].ZoneAlias);
                this.txtZoneAlias.Text = zoneCp.Zones[this.selectedZoneIndex].ZoneAlias;

                lblEnableVoiceAnnouncement.Text = Localization.ProjResourceMgrFact.GetString("@Zone_General_EnableVoiceAnnouncement");
                // The voice announcement row is shown and enabled only for the Paradise model and
                // hidden for every other model.
                if (zoneCp.GetModelType() == Model.Paradise)
                {
                    lblEnableVoiceAnnouncement.Visible = true;
                    chkEnableVoiceAnnouncement.Visible = true;
                    chkEnableVoiceAnnouncement.Enabled = true;
                }
                else
                {
                    lblEnableVoiceAnnouncement.Visible = false;
                    chkEnableVoiceAnnouncement.Visible = false;
                    chkEnableVoiceAnnouncement.Enabled = false;
                }

                // Runs before the numeric fields are loaded and may reset the zone's ZoneNetworkID
                // to 0 when no network matches it.
                UpdateZoneNetwork();

                // The stored site id is clamped to 100, and the control's Maximum is raised from
                // the designer's 50 to the same 100; a stored 120 becomes 100 in the codeplug
                // itself, with no undo entry because no handler runs.
                byte maxRangeId = 100;
                if (this.zoneCp.Zones[this.selectedZoneIndex].PreferredSiteId > maxRangeId)
                {
                    this.zoneCp.Zones[this.selectedZoneIndex].PreferredSiteId = maxRangeId;
                }
                this.numZonePreferredSiteId.Maximum = (decimal)maxRangeId;
                this.numZonePreferredSiteId.Text = this.zoneCp.Zones[this.selectedZoneIndex].PreferredSiteId.ToString();
                this.numZonePreferredSiteId.Value = this.zoneCp.Zones[this.selectedZoneIndex].PreferredSiteId;

                this.chkPreferLastRegistered.Checked = this.zoneCp.Zones[this.selectedZoneIndex].PreferLastRegistered;
                this.chkDisableRoam.Checked = this.zoneCp.Zones[this.selectedZoneIndex].DisableRoam;
                // These assignments expect each stored value to lie within the control's
                // Minimum..Maximum, since NumericUpDown throws ArgumentOutOfRangeException for a
                // Value outside that range.
                this.numRoamDelayTime.Value = (decimal)this.zoneCp.Zones[this.selectedZoneIndex].CsbkRoamDelayTime;
                this.numRoamDwellTime.Value = (decimal)this.zoneCp.Zones[this.selectedZoneIndex].RoamDwellTime;
                this.numReacquireTime.Value = (decimal)this.zoneCp.Zones[this.selectedZoneIndex].ReacquireTime;
                this.numPttTimeOutTimer.Value = (decimal)this.zoneCp.Zones[this.selectedZoneIndex].PttTimeoutTime;
                this.numBsiWaitTimer.Value = (decimal)this.zoneCp.Zones[this.selectedZoneIndex].BsiWaitTime;
                this.numRemoteMonitorDurationTime.Value = (decimal)this.zoneCp.Zones[this.selectedZoneIndex].RemoteMonitorDurationTime;

                this.numUnconfirmedFileXferDwellTimer.Value = (decimal)this.zoneCp.Zones[this.selectedZoneIndex].UnconfirmedFileXferDwellTime;
                this.numFileTransferAttemptIntervalTimer.Value = (decimal)this.zoneCp.Zones[this.selectedZoneIndex].FileTransferAttemptIntervalTime;
                // The sbyte cast keeps only the low 8 bits as a signed number, so a stored 156 and
                // a stored -100 both show as -100, fitting the negative ranges of these controls
                // (-127..-40 preferred, -128..-40 minimum).
                this.numRssiPreferred.Value = (decimal)(sbyte)this.zoneCp.Zones[this.selectedZoneIndex].RssiPreferred;
                this.numRssiMinimum.Value = (decimal)(sbyte)this.zoneCp.Zones[this.selectedZoneIndex].RssiMinimum;
                this.numRssiDelayTime.Value = (decimal)this.zoneCp.Zones[this.selectedZoneIndex].RssiRoamDelayTime;
                this.chkEnableOtaFileXfer.Checked = zoneCp.Zones[selectedZoneIndex].EnableOtaFileTransfer;
                this.chkOtaUpdateOnCompletion.Checked = zoneCp.Zones[selectedZoneIndex].OtaUpdateOnCompletion;
                this.chkPowerLevel.Checked = zoneCp.Zones[selectedZoneIndex].HighPower;

                // The OTA-dependent controls are enabled only while OTA file transfer is checked,
                // the same rule chkEnableOtaFileXfer_CheckedChanged applies on later changes.
                this.chkOtaUpdateOnCompletion.Enabled = chkEnableOtaFileXfer.Checked;
                this.lblUpdateOTA.Enabled = chkEnableOtaFileXfer.Checked;
                this.lblUnconfirmedFileXferDwellTimer.Enabled = chkEnableOtaFileXfer.Checked;
                this.numUnconfirmedFileXferDwellTimer.Enabled = chkEnableOtaFileXfer.Checked;
                this.lblFileTransferAttemptIntervalTimer.Enabled = chkEnableOtaFileXfer.Checked;
                this.numFileTransferAttemptIntervalTimer.Enabled = chkEnableOtaFileXfer.Checked;

                // The ETCA box is always enabled and loaded, independent of model.
                chkEnableETCA.Enabled = true;
                this.chkEnableETCA.Checked = zoneCp.Zones[selectedZoneIndex].EnableEtca;

                // Only Paradise loads the stored voice announcement flag; for other models the
                // hidden box keeps whatever Checked state it had.
                if (zoneCp.GetModelType() == Model.Paradise)
                {
                    chkEnableVoiceAnnouncement.Enabled = true;
                    this.chkEnableVoiceAnnouncement.Checked = zoneCp.Zones[selectedZoneIndex].EnableVoiceAnnouncement;
                }
                else
                {
                    chkEnableVoiceAnnouncement.Enabled = false;
                }

                // Failsoft
                this.UnhookZonePanelFsEventHandler();
                // The fail-soft handlers are detached by the Unhook call just above and reattached
                // by HookupZonePanelFsEventHandler below, which both run only when zones exist.
                this.chkFailsoftEnable.Checked = this.zoneCp.Zones[this.selectedZoneIndex].FailsoftSearchEnable;
                // FsDelayTime is shown in the search-time control, whose designer range is 10..60
                // in steps of 5.
                this.numFailsoftSearchTime.Value = (decimal)this.zoneCp.Zones[this.selectedZoneIndex].FsDelayTime;
                this.numFailsoftDwellTime.Value = (decimal)this.zoneCp.Zones[this.selectedZoneIndex].FsDwellTime;

                // Packet Data

                if (frm.model[0].ToString().Equals("M"))
                {
                    // The packet data group appears only when the first character of frm.model is
                    // "M"; otherwise it is hidden and its controls are not loaded.
                    this.grbPacketDataCalls.Visible = true;

                    this.chkEnablePacketData.Checked = zoneCp.Zones[selectedZoneIndex].PacketDataEnable;
                    // The interval control is enabled from the checkbox so it follows the same
                    // rule as chkEnablePacketData_CheckedChanged.
                    this.numPDMinInterval.Enabled = chkEnablePacketData.Checked;
                    this.numPDMinInterval.Value = (decimal)this.zoneCp.Zones[this.selectedZoneIndex].PacketDataMinReqInterval;
                }
                else
                {
                    this.grbPacketDataCalls.Visible = false;
                }

                chkDisableHotMic.Checked = zoneCp.Zones[selectedZoneIndex].DisableHotMicPtt;

                // Reattaches the three fail-soft handlers removed before they were loaded.
                this.HookupZonePanelFsEventHandler();

            }
            // Reattached whether or not any zone exists, balancing the removals at the top so each
            // handler keeps a single subscription.
            this.chkEnableOtaFileXfer.CheckedChanged += new System.EventHandler(this.chkEnableOtaFileXfer_CheckedChanged);
            this.chkOtaUpdateOnCompletion.CheckedChanged += new System.EventHandler(this.chkOtaUpdateOnCompletion_CheckedChanged);
            this.chkEnableETCA.CheckedChanged += new System.EventHandler(this.chkEnableETCA_CheckedChanged);
            chkEnableVoiceAnnouncement.CheckedChanged += new System.EventHandler(this.chkEnableVoiceAnnounement_CheckedChanged);
            this.chkDisableHotMic.CheckedChanged += new System.EventHandler(this.chkDisableHotMic_CheckedChanged);
            this.numRemoteMonitorDurationTime.ValueChanged += new System.EventHandler(this.numRemoteMonitorDurationTime_ValueChanged);
            this.numZonePreferredSiteId.ValueChanged += new EventHandler(this.numZonePreferredSiteId_ValueChanged);
            this.chkPreferLastRegistered.CheckedChanged += new System.EventHandler(this.chkPreferLastRegistered_CheckedChanged);
            chkPowerLevel.CheckedChanged += new System.EventHandler(this.chkPowerLevel_CheckedChanged);
            numRoamDelayTime.ValueChanged += new System.EventHandler(this.numRoamDelayTime_ValueChanged);
            numRoamDwellTime.ValueChanged += new System.EventHandler(this.numRoamDwellTime_ValueChanged);
            numReacquireTime.ValueChanged += new System.EventHandler(this.numReacquireTime_ValueChanged);
            numPttTimeOutTimer.ValueChanged += new System.EventHandler(this.numPttTimeOutTimer_ValueChanged);
            numBsiWaitTimer.ValueChanged += new System.EventHandler(this.numBsiWaitTimer_ValueChanged);
            numUnconfirmedFileXferDwellTimer.ValueChanged += new System.EventHandler(this.numUnconfirmedFileXferDwellTimer_ValueChanged);
            numFileTransferAttemptIntervalTimer.ValueChanged += new System.EventHandler(this.numFileTransferAttemptIntervalTimer_ValueChanged);
            numRssiPreferred.ValueChanged += new System.EventHandler(this.numRssiPreferred_ValueChanged);
            numRssiMinimum.ValueChanged += new System.EventHandler(this.numRssiMinimum_ValueChanged);
            numRssiDelayTime.ValueChanged += new System.EventHandler(this.numRssiDelayTime_ValueChanged);

        }

        /// <summary>
        /// Rebuilds the network combo and selects the entry whose text equals the zone's
        /// ZoneNetworkID; an id of 0, or one not found among the networks, selects the "0" entry
        /// and stores 0 in the zone. The combo handler is detached so this selection does not run
        /// the call id rewriting in cmbZoneNetId_SelectedIndexChanged. Exceptions are written to
        /// the console and not rethrown.
        /// </summary>
        private void UpdateZoneNetwork()
        {
            try
            {
                this.cmbZoneNetId.SelectedIndexChanged -= new System.EventHandler(this.cmbZoneNetId_SelectedIndexChanged);

                this.SetupNetworkIDList();

                bool selected = false;
                if (listZoneNid.Count > 0)
                {
                    for (int j = 0; j < listZoneNid.Count; j++)
                    {
                        // Ids of 0 never match here and fall through to the default entry below.
                        if (zoneCp.Zones[selectedZoneIndex].ZoneNetworkID > 0)
                        {
                            // Matches by text, so ZoneNetworkID 7 selects the entry showing "7";
                            // the loop does not break, so if two entries share an id the later one
                            // is selected.
                            if (listZoneNid[j].DisplayMember == zoneCp.Zones[selectedZoneIndex].ZoneNetworkID.ToString())
                            {
                                cmbZoneNetId.SelectedIndex = j;
                                selected = true;
                            }
                        }
                    }
                }
                    
                // Index 0 exists whenever SetupNetworkIDList has run, since it always adds the "0"
                // entry first.
                if(!selected)
                {
                    this.cmbZoneNetId.SelectedIndex = 0;
                    zoneCp.Zones[selectedZoneIndex].ZoneNetworkID = 0;
                }
                
                // Shows the multigroup id for the zone's network, which may have just been reset
                // to 0.
                this.SetupMultigroupId();

                this.cmbZoneNetId.SelectedIndexChanged += new System.EventHandler(this.cmbZoneNetId_SelectedIndexChanged);
            }
            catch (Exception ex)
            {
                Console.WriteLine("UpdateZoneNetwork - Exception : " + ex.ToString());
            }

        }

        /// <summary>
        /// Clears and refills the combo and listZoneNid in step: a "0" entry first, then one entry
        /// per network with a nonzero NetworkID, in Networks order. Networks sharing an id each get
        /// their own entry.
        /// </summary>
        private void SetupNetworkIDList()
        {
            this.cmbZoneNetId.Items.Clear();
            this.listZoneNid.Clear();

            ComboBoxItems nid_none = new ComboBoxItems();
            nid_none.DisplayMember = "0";
            nid_none.ValueMember = "0";
            this.cmbZoneNetId.Items.Add(nid_none);
            this.listZoneNid.Add(nid_none);

            foreach (CpNetwork nhNetwork in this.zoneCp.Networks)
            {
                if (nhNetwork.NetworkID != 0)
                {
                    ComboBoxItems nid_display = new ComboBoxItems();
                    nid_display.DisplayMember = nhNetwork.NetworkID.ToString();
                    nid_display.ValueMember = nhNetwork.NetworkID.ToString();
                    this.cmbZoneNetId.Items.Add(nid_display);
                    this.listZoneNid.Add(nid_display);
                }
            }

            this.cmbZoneNetId.DisplayMember = "displayMember";
            this.cmbZoneNetId.ValueMember = "valueMember";
        }

        /// <summary>
        /// Shows the multigroup id of the network whose id equals the zone's ZoneNetworkID, or 1000
        /// when none matches; if several networks match, the last one in the list wins.
        /// </summary>
        private void SetupMultigroupId()
        {
            String mgid = 1000.ToString();
            foreach (CpNetwork network in this.zoneCp.Networks)
            {
                if (network.NetworkID == zoneCp.Zones[selectedZoneIndex].ZoneNetworkID)
                {
                    mgid = network.MultiGroupId.ToString();
                }
            }

            txtZoneMultiGroupId.Text = mgid;
        }

        /// <summary>
        /// Subscribes the fail-soft handlers; pair every call with one
        /// UnhookZonePanelFsEventHandler call so each handler stays subscribed once.
        /// </summary>
        private void HookupZonePanelFsEventHandler()
        {
            // Failsoft
            this.chkFailsoftEnable.CheckedChanged += new System.EventHandler(this.chkFailsoftEnable_CheckedChanged);
            this.numFailsoftSearchTime.ValueChanged += new System.EventHandler(this.numFailsoftSearchTime_ValueChanged);
            this.numFailsoftDwellTime.ValueChanged += new System.EventHandler(this.numFailsoftDwellTime_ValueChanged);
        }

        /// <summary>
        /// Removes the fail-soft handlers so their controls can be set from data without writing
        /// back or adding undo entries.
        /// </summary>
        private void UnhookZonePanelFsEventHandler()
        {
            // Failsoft
            this.chkFailsoftEnable.CheckedChanged -= new System.EventHandler(this.chkFailsoftEnable_CheckedChanged);
            this.numFailsoftSearchTime.ValueChanged -= new System.EventHandler(this.numFailsoftSearchTime_ValueChanged);
            this.numFailsoftDwellTime.ValueChanged -= new System.EventHandler(this.numFailsoftDwellTime_ValueChanged);
        }

        /// <summary>
        /// The alias is committed only when the text differs from what it was on Enter and passes
        /// ValidateZoneName; the old and new aliases are passed to frm.UpdateZonesTreeNode so the
        /// tree node can be renamed, and the header label is rebuilt.
        /// </summary>
        private void txtZoneAlias_Leave(object sender, EventArgs e)
        {
            TextBox aliasTextBox = sender as TextBox;

            if (aliasTextBox.Text != preZoneAlias && ValidateZoneName(aliasTextBox))
            {
                frm.AddUndoList(true, false);

                String oldAlias = zoneCp.Zones[selectedZoneIndex].ZoneAlias;
                // The chained assignment stores the new alias in the zone and keeps it in newAlias
                // for the tree update.
                String newAlias = zoneCp.Zones[selectedZoneIndex].ZoneAlias = aliasTextBox.Text;

                frm.UpdateZonesTreeNode(oldAlias, newAlias);
                this.lblZoneAlias.Text = String.Format(Localization.ProjResourceMgrFact.GetString("@Zone_General_Zone_N"), zoneCp.Zones[this.selectedZoneIndex].ZoneAlias);
            }
        }

        /// <summary>
        /// Returns false and calls tb.Undo, reverting the box's last edit, when the text is blank
        /// or whitespace only, longer than 16 characters, or already used as another zone's alias;
        /// each failure also shows a localized message.
        /// </summary>
        private bool ValidateZoneName(TextBox tb)
        {
            bool afterValidateResult = true;
            String strInput = tb.Text;

            // Blank is tested on trimmed text but length on the raw text, so "abc " counts as 4
            // characters and 17 characters fail.
            if (tb.Text.Trim().Length == 0 || tb.Text.Length > 16)
            {
                tb.Undo();

                MessageBox.Show(this,Localization.ProjResourceMgrFact.GetString("@Form1_Text_Validate_Length_Error"));

                afterValidateResult = false;
            }
            else
            {
                foreach (CpZone zone in zoneCp.Zones)
                {
                    // Unchanged text stops the scan at once; otherwise any zone already holding
                    // this alias rejects it, and the zone being edited does not match because its
                    // stored alias still equals preZoneAlias.
                    if (strInput == preZoneAlias)
                    {
                        break;
                    }
                    else if (zone.ZoneAlias == strInput)
                    {
                        MessageBox.Show(String.Format(Localization.ProjResourceMgrFact.GetString("@Form1_Text_Validate_Exist_Already"), tb.Text));
                        tb.Undo();
                        afterValidateResult = false;

                        break;
                    }
                }
            }
            return afterValidateResult;
        }
        /**
         * To backup text zone alias.
         */
        private void txtZoneAlias_Enter(object sender, EventArgs e)
        {
            // Stored on Enter so txtZoneAlias_Leave can tell whether the user changed the text.
            TextBox aliasTextBox = sender as TextBox;

            preZoneAlias = aliasTextBox.Text;
        }

        /// <summary>
        /// Looks up the multigroup id of the chosen network (1000 for the "0" entry or an unmatched
        /// id), writes it into call type 2 entries of the zone's contacts and knob assignments,
        /// prunes scan lists, then stores the new network id. The zone still holds the previous id
        /// when RemoveScanList runs, which its network id check relies on.
        /// </summary>
        private void cmbZoneNetId_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            uint multigroupId = 1000;

            List<CpChannelSelection> prioritizedCsCp = new List<CpChannelSelection>();

            // The combo index doubles as an index into listZoneNid because both were filled in the
            // same order; "0" converts to network id 0.
            UInt16 networkId = Convert.ToUInt16(this.listZoneNid[this.cmbZoneNetId.SelectedIndex].ValueMember);
            // Read before ZoneNetworkID is overwritten at the end so scan entries tied to the
            // previous network can be found.
            UInt16 preNetworkId = this.zoneCp.Zones[selectedZoneIndex].ZoneNetworkID;

            byte zoneIndex = this.zoneCp.Zones[selectedZoneIndex].ZoneIndex;

            frm.AddUndoList(true, false);
            foreach (CpNetwork network in this.zoneCp.Networks)
            {
                if (network.NetworkID == networkId)
                {
                    multigroupId = network.MultiGroupId;
                }
            }

            foreach (CpContact contact in this.zoneCp.Zones[selectedZoneIndex].Contacts)
            {
                // Because of the break, only the first contact with call type 2 gets the new id.
                if (contact.CallType == 2)
                {
                    contact.CallId = multigroupId;
                    break;
                }
            }

            // Unlike contacts, every knob assignment is checked, and its contact and registration
            // group ids are updated separately.
            foreach (CpChannelSelection chSel in this.zoneCp.Zones[selectedZoneIndex].KnobAssignments)
            {
                if (chSel.ContactCallType == 2u)
                {
                    chSel.ContactCallId = multigroupId;
                }
                if (chSel.RegistrationGroupCallType == 2u)
                {
                    chSel.RegistrationGroupCallId = multigroupId;
                }
            }

            RemoveScanList(zoneIndex, preNetworkId);

            this.txtZoneMultiGroupId.Text = multigroupId.ToString();
            this.zoneCp.Zones[selectedZoneIndex].ZoneNetworkID = networkId;

        }

        /// <summary>
        /// Collects channel selections in any zone's scan list whose ZoneIndex is zidx and whose
        /// zone, looked up as Zones[chSel.ZoneIndex], has network id zNid, then removes each from
        /// every zone's scan list. Each entry's ZoneIndex must be a valid position in Zones for
        /// that lookup.
        /// </summary>
        private void RemoveScanList(byte zidx, ushort zNid)
        {
            List<CpChannelSelection> listInvalidCs = new List<CpChannelSelection>();

            foreach (CpZone zone in zoneCp.Zones)
            {
                foreach (CpChannelSelection chSel in zone.ScanList)
                {
                    if (chSel.ZoneIndex == zidx && zoneCp.Zones[chSel.ZoneIndex].ZoneNetworkID == zNid)
                    {
                        listInvalidCs.Add(chSel);
                    }
                }
            }
            // Removal runs in a second pass because changing a ScanList while enumerating it would
            // throw InvalidOperationException.
            foreach (CpChannelSelection chSel in listInvalidCs)
            {
                foreach (CpZone zone in zoneCp.Zones)
                {
                    if (zone.ScanList.Count > 0)
                    {
                        zone.ScanList.Remove(chSel);
                    }
                }
            }
        }

        #region Event Handler

        /// <summary>
        /// Checking for a blank entry is left to CommFunc.NoBlanksNumeric, which receives the
        /// sender and the cancel arguments.
        /// </summary>
        private void numZonePreferredSiteId_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CommFunc.NoBlanksNumeric(sender, e);
        }

        /// <summary>
        /// Clamps an out-of-range zone index the same way as the load does, then stores the site id
        /// as a byte.
        /// </summary>
        private void numZonePreferredSiteId_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);

            if (selectedZoneIndex >= zoneCp.Zones.Count)
            {
                selectedZoneIndex = 0;
            }
            this.zoneCp.Zones[this.selectedZoneIndex].PreferredSiteId = (byte)this.numZonePreferredSiteId.Value;
        }


        private void chkPowerLevel_CheckedChanged(object sender, EventArgs e)
        {
            // frm.AddUndoList is called before the zone field is written, as in the other handlers
            // here.
            frm.AddUndoList( true, false );
            zoneCp.Zones[ selectedZoneIndex ].HighPower = this.chkPowerLevel.Checked;
        }

        private void chkEnableETCA_CheckedChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            zoneCp.Zones[selectedZoneIndex].EnableEtca = this.chkEnableETCA.Checked;
        }

        private void chkEnableVoiceAnnounement_CheckedChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            zoneCp.Zones[selectedZoneIndex].EnableVoiceAnnouncement = this.chkEnableVoiceAnnouncement.Checked;
        }

        #endregion

        #region Timer Events

        /// <summary>
        /// The designer range is 15..495 in steps of 15, which fits the UInt16 field.
        /// </summary>
        private void numPttTimeOutTimer_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            zoneCp.Zones[selectedZoneIndex].PttTimeoutTime = (UInt16)numPttTimeOutTimer.Value;
        }

        /// <summary>
        /// The handler detaches itself so writing the rounded value back does not re-enter it. The
        /// value is rounded down to a multiple of Increment (5) and a warning is shown when
        /// rounding was needed; 23 gives nTimes 4, so 20 is stored and displayed. The range 10..120
        /// fits a byte.
        /// </summary>
        private void numRemoteMonitorDurationTime_ValueChanged(object sender, EventArgs e)
        {
            byte tempValue;
            this.numRemoteMonitorDurationTime.ValueChanged -= new System.EventHandler(this.numRemoteMonitorDurationTime_ValueChanged);
            NumericUpDown nudValue = sender as NumericUpDown;

            tempValue = (byte)nudValue.Value;

            // The int cast truncates toward zero, which gives the rounding down.
            int nTimes = (int)((nudValue.Value) / nudValue.Increment);

            if (nudValue.Increment * nTimes != nudValue.Value)
            {
                System.Windows.Forms.MessageBox.Show(Localization.ProjResourceMgrFact.GetString("@Form1_Invalid_Value"));
            }

            frm.AddUndoList(true, false);
            nudValue.Value = zoneCp.Zones[selectedZoneIndex].RemoteMonitorDurationTime = (byte)(nudValue.Increment * nTimes);

            this.numRemoteMonitorDurationTime.ValueChanged += new System.EventHandler(this.numRemoteMonitorDurationTime_ValueChanged);
        }

        /// <summary>
        /// Detaches itself because unchecking the box after a No answer would raise CheckedChanged
        /// again. Turning the option on asks for confirmation with No as the default button;
        /// declining leaves it unchecked and stores false. The dependent controls are then enabled
        /// to match the stored state.
        /// </summary>
        private void chkEnableOtaFileXfer_CheckedChanged(object sender, EventArgs e)
        {
            chkEnableOtaFileXfer.CheckedChanged -= new System.EventHandler(this.chkEnableOtaFileXfer_CheckedChanged);

            if (chkEnableOtaFileXfer.Checked == true)
            {
                DialogResult dlgRes = MessageBox.Show(Localization.ProjResourceMgrFact.GetString("@Form1_transferEnableText"),
                                                    Localization.ProjResourceMgrFact.GetString("@Form1_transferCaptionText"),
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.None,
                                                    MessageBoxDefaultButton.Button2);

                if (dlgRes == DialogResult.No)
                {
                    chkEnableOtaFileXfer.Checked = false;
                }
            }

            frm.AddUndoList(true, false);
            zoneCp.Zones[selectedZoneIndex].EnableOtaFileTransfer = this.chkEnableOtaFileXfer.Checked;
            this.chkOtaUpdateOnCompletion.Enabled = this.chkEnableOtaFileXfer.Checked;
            this.lblUpdateOTA.Enabled = this.chkEnableOtaFileXfer.Checked;

            this.lblUnconfirmedFileXferDwellTimer.Enabled = this.chkEnableOtaFileXfer.Checked;
            this.numUnconfirmedFileXferDwellTimer.Enabled = this.chkEnableOtaFileXfer.Checked;
            this.lblFileTransferAttemptIntervalTimer.Enabled = this.chkEnableOtaFileXfer.Checked;
            this.numFileTransferAttemptIntervalTimer.Enabled = this.chkEnableOtaFileXfer.Checked;

            this.chkEnableOtaFileXfer.CheckedChanged += new System.EventHandler(this.chkEnableOtaFileXfer_CheckedChanged);
        }

        /// <summary>
        /// The confirmation is asked only when OTA transfer is also enabled; a No answer unchecks
        /// the box and disables lblUpdateOTA, and the final state is stored either way.
        /// </summary>
        private void chkOtaUpdateOnCompletion_CheckedChanged(object sender, EventArgs e)
        {
            chkOtaUpdateOnCompletion.CheckedChanged -= new System.EventHandler(this.chkOtaUpdateOnCompletion_CheckedChanged);

            if (chkOtaUpdateOnCompletion.Checked == true && chkEnableOtaFileXfer.Checked == true)
            {
                DialogResult dlgRes = MessageBox.Show(Localization.ProjResourceMgrFact.GetString("@Form1_chkOtaUpdateOnCompletion"),
                    Localization.ProjResourceMgrFact.GetString("@Form1_completionCaptionText"),
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.None,
                                                    MessageBoxDefaultButton.Button2);

                if (dlgRes == DialogResult.No)
                {
                    chkOtaUpdateOnCompletion.Checked = false;
                    lblUpdateOTA.Enabled = false;
                }
            }
            frm.AddUndoList(true, false);
            zoneCp.Zones[selectedZoneIndex].OtaUpdateOnCompletion = this.chkOtaUpdateOnCompletion.Checked;

            this.chkOtaUpdateOnCompletion.CheckedChanged += new System.EventHandler(this.chkOtaUpdateOnCompletion_CheckedChanged);
        }

        private void numUnconfirmedFileXferDwellTimer_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            // The designer range 30..90 fits the byte field.
            zoneCp.Zones[selectedZoneIndex].UnconfirmedFileXferDwellTime = (byte)numUnconfirmedFileXferDwellTimer.Value;
        }

        private void numFileTransferAttemptIntervalTimer_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            // The designer range 1..255 fits the byte field exactly.
            zoneCp.Zones[selectedZoneIndex].FileTransferAttemptIntervalTime = (byte)numFileTransferAttemptIntervalTimer.Value;
        }

        private void chkDisableRoam_CheckedChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            this.zoneCp.Zones[this.selectedZoneIndex].DisableRoam = this.chkDisableRoam.Checked;
        }
        private void chkPreferLastRegistered_CheckedChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            this.zoneCp.Zones[this.selectedZoneIndex].PreferLastRegistered = this.chkPreferLastRegistered.Checked;
        }

        /// <summary>
        /// Rounds down to a multiple of 120 and writes it back: 1300 gives times 10, so 1200 is
        /// stored. Setting Value raises ValueChanged once more, that pass finds an exact multiple
        /// and sets the same Value, which raises no further event.
        /// </summary>
        private void numRoamDelayTime_ValueChanged(object sender, EventArgs e)
        {
            int multiples = 120;
            UInt16 times = (UInt16)(this.numRoamDelayTime.Value / multiples);

            frm.AddUndoList(true, false);
            this.zoneCp.Zones[this.selectedZoneIndex].CsbkRoamDelayTime = (ushort)(times * multiples);
            this.numRoamDelayTime.Value = (decimal)zoneCp.Zones[this.selectedZoneIndex].CsbkRoamDelayTime;
        }

        private void numRoamDwellTime_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            // The designer range 240..1200 in steps of 120 fits the UInt16 field.
            this.zoneCp.Zones[this.selectedZoneIndex].RoamDwellTime = (UInt16)this.numRoamDwellTime.Value;
        }

        /// <summary>
        /// The preferred RSSI must stay strictly above the stored minimum: with a minimum of -110,
        /// -115 or -110 is rejected, the control reverts to the stored preferred value and the
        /// message is shown on a new thread through frm.ShowMessageBoxOnThread. The revert raises
        /// ValueChanged again and that pass stores the same valid value.
        /// </summary>
        private void numRssiPreferred_ValueChanged(object sender, EventArgs e)
        {
            if ((sbyte)this.zoneCp.Zones[this.selectedZoneIndex].RssiMinimum >= this.numRssiPreferred.Value)
            {
                this.numRssiPreferred.Value = (decimal)(sbyte)this.zoneCp.Zones[this.selectedZoneIndex].RssiPreferred;
                Thread thrdMsgShow = new Thread(new ParameterizedThreadStart(frm.ShowMessageBoxOnThread));
                thrdMsgShow.Start(Localization.ProjResourceMgrFact.GetString("@Minimul_RSSI_Error"));
            }
            else
            {
                frm.AddUndoList(true, false);
                this.zoneCp.Zones[this.selectedZoneIndex].RssiPreferred = (int)this.numRssiPreferred.Value;
            }
        }

        /// <summary>
        /// Rounds down to a multiple of Increment (15): 40 leaves remaining 10 and timesInterval 2,
        /// so 30 is stored and shown, and the write-back re-enters once with an exact multiple. The
        /// range is 0..600.
        /// </summary>
        private void numReacquireTime_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);

            int remaining = (int)(this.numReacquireTime.Value % this.numReacquireTime.Increment);
            int timesInterval = (int)(this.numReacquireTime.Value / this.numReacquireTime.Increment);

            if (remaining != 0)
            {
                zoneCp.Zones[this.selectedZoneIndex].ReacquireTime = (ushort)(this.numReacquireTime.Increment * timesInterval);
                this.numReacquireTime.Value = (decimal)zoneCp.Zones[this.selectedZoneIndex].ReacquireTime;
            }
            else
            {
                this.zoneCp.Zones[this.selectedZoneIndex].ReacquireTime = (UInt16)this.numReacquireTime.Value;
            }
        }

        /// <summary>
        /// Mirrors the preferred check: the minimum must stay strictly below the stored preferred
        /// value, or it reverts to the stored minimum and the error message is shown on a new
        /// thread.
        /// </summary>
        private void numRssiMinimum_ValueChanged(object sender, EventArgs e)
        {
            if (this.numRssiMinimum.Value >= (sbyte)this.zoneCp.Zones[this.selectedZoneIndex].RssiPreferred)
            {
                this.numRssiMinimum.Value = (decimal)(sbyte)this.zoneCp.Zones[this.selectedZoneIndex].RssiMinimum;
                Thread thrdMsgShow = new Thread(new ParameterizedThreadStart(frm.ShowMessageBoxOnThread));
                thrdMsgShow.Start(Localization.ProjResourceMgrFact.GetString("@Minimul_RSSI_Error"));
            }
            else
            {
                frm.AddUndoList(true, false);
                this.zoneCp.Zones[this.selectedZoneIndex].RssiMinimum = (int)this.numRssiMinimum.Value;
            }
        }

        private void numBsiWaitTimer_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            // The designer range 10..90 in steps of 5 fits the byte field.
            this.zoneCp.Zones[this.selectedZoneIndex].BsiWaitTime = (byte)this.numBsiWaitTimer.Value;
        }

        private void numRssiDelayTime_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            // The designer range 10..255 in steps of 5 fits the UInt16 field.
            this.zoneCp.Zones[this.selectedZoneIndex].RssiRoamDelayTime = (UInt16)this.numRssiDelayTime.Value;
        }

        private void chkFailsoftEnable_CheckedChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            this.zoneCp.Zones[this.selectedZoneIndex].FailsoftSearchEnable = this.chkFailsoftEnable.Checked;
        }

        /// <summary>
        /// frm.ValidateFsTime judges the value against the control's own Minimum and Maximum; on
        /// success it is stored as a byte, otherwise the control is set back to the stored
        /// FsDelayTime, which raises ValueChanged again when the value differs.
        /// </summary>
        private void numFailsoftSearchTime_ValueChanged(object sender, EventArgs e)
        {
            if(frm.ValidateFsTime(this.numFailsoftSearchTime.Value, 
                this.numFailsoftSearchTime.Minimum, this.numFailsoftSearchTime.Maximum))
            {
                frm.AddUndoList(true, false);
                this.zoneCp.Zones[this.selectedZoneIndex].FsDelayTime = (byte)this.numFailsoftSearchTime.Value;
            }
            else
            {
                this.numFailsoftSearchTime.Value = (decimal)this.zoneCp.Zones[this.selectedZoneIndex].FsDelayTime;
            }        
        }

        /// <summary>
        /// Same pattern as the search time, using FsDwellTime and a designer range of 1..30.
        /// </summary>
        private void numFailsoftDwellTime_ValueChanged(object sender, EventArgs e)
        {
            if(frm.ValidateFsTime(this.numFailsoftDwellTime.Value,
                this.numFailsoftDwellTime.Minimum, this.numFailsoftDwellTime.Maximum))
	    {
                frm.AddUndoList(true, false);
                this.zoneCp.Zones[this.selectedZoneIndex].FsDwellTime = (byte)this.numFailsoftDwellTime.Value;
            }
            else
            {
                this.numFailsoftDwellTime.Value = (decimal)this.zoneCp.Zones[this.selectedZoneIndex].FsDwellTime;
            }
        }

        /// <summary>
        /// The interval control is usable only while packet data is enabled; its value stays stored
        /// either way.
        /// </summary>
        private void chkEnablePacketData_CheckedChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);

            numPDMinInterval.Enabled = chkEnablePacketData.Checked;
            zoneCp.Zones[selectedZoneIndex].PacketDataEnable = chkEnablePacketData.Checked;
        }

        private void numPDMinInterval_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            // The designer range 5..30 fits the byte field.
            zoneCp.Zones[selectedZoneIndex].PacketDataMinReqInterval = (byte)numPDMinInterval.Value;
        }

        private void chkDisableHotMic_CheckedChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            zoneCp.Zones[selectedZoneIndex].DisableHotMicPtt = chkDisableHotMic.Checked;
        }
        #endregion

        /// <summary>
        /// Left empty; all loading happens in the constructor through UpdateGeneralZoneParameters.
        /// </summary>
        private void ucGeneralZoneParameters_Load(object sender, EventArgs e)
        {
        }
    }
}
