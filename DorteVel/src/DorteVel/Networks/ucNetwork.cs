/*
 * Shows and edits one network entry of the codeplug: its network ID, its multigroup ID and its
 * default emergency revert group. DisplayCodeplugDetail stores the codeplug and main form, picks
 * the network at frm.GetSelectedNetIndex(), and fills the controls through UpdateNetworkDetail.
 * The revert combo box and selectedCpNet.ErRevertGroupItem are built, grown and shrunk together,
 * so one index points at the same entry in both. A new multigroup ID is checked against group
 * contacts and then copied into the network's call-type-2 contacts and knob assignments. A new
 * network ID is checked for uniqueness and then carried over to the tree, zones and frequency
 * files that used the ID captured on Enter.
 */
using System;
using System.Windows.Forms;
using DorteVel.Util.Common.Config;

namespace DorteVel.Networks
{
    /// <summary>
    /// User control shown by the main form as the detail pane for one network.
    /// DisplayCodeplugDetail must run before any handler, since the handlers read netCp, frm and
    /// netIndex.
    /// </summary>
    public class ucNetwork : System.Windows.Forms.UserControl, IDisplayDetail
    {
        /// <summary>
        /// Whole codeplug passed in by the main form; zones, networks and NetworkIDs are read and
        /// changed through it.
        /// </summary>
        private DorteVel.CodeplugArea.ComCodeplug netCp;
        private Form1 frm;

        /// <summary>
        /// Starts as an empty CpNetwork so its members can be read before DisplayCodeplugDetail;
        /// that method replaces it with netCp.Networks[netIndex].
        /// </summary>
        private DorteVel.CodeplugArea.CpNetwork selectedCpNet = new DorteVel.CodeplugArea.CpNetwork();
        /// <summary>
        /// Set to the combo index of the matching contact entry when SetDefaultEmergencyRevertGroup
        /// finds one; the index is cast to byte.
        /// </summary>
        private byte selectedDefaultRevertIndex = 0x00;
        /// <summary>
        /// Screen name returned by DetailScreenName.
        /// </summary>
        private String nwNodeName = "NodeNetwork";

        /// <summary>
        /// pre_nid holds the ID text captured when the ID box gets focus, and is the old ID that
        /// zones and files are moved away from. firstContactItemIndex is the number of fixed
        /// leading revert entries (1 or 2), set by CreateComboBoxItem.
        /// </summary>
        private int netIndex, pre_nid, firstContactItemIndex;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblNetwork;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cbDfltEmerRvrtGrpId;
        private System.Windows.Forms.Label lblReverGroup;
        private System.Windows.Forms.Label label123;
        private System.Windows.Forms.NumericUpDown numMultiGroupId;
        private System.Windows.Forms.TextBox txtCodeplugNetworkId;
        private System.Windows.Forms.Label label124;

        /// <summary>
        /// Only builds the controls; no codeplug data is shown until DisplayCodeplugDetail is
        /// called.
        /// </summary>
        public ucNetwork() { InitializeComponent(); }

        /// <summary>
        /// Entry point from the main form. It stores both references, selects the network, sets the
        /// title and then fills the controls, in that order, because UpdateNetworkDetail reads
        /// selectedCpNet and netCp.
        /// </summary>
        public void DisplayCodeplugDetail(DorteVel.CodeplugArea.ComCodeplug cp, Form1 fm)
        {
            netCp = cp;
            frm = fm;
            this.Dock = DockStyle.Fill;
            // Index into netCp.Networks and netCp.NetworkIDs; VerfiCpNetId skips this index when
            // looking for duplicate IDs.
            netIndex = frm.GetSelectedNetIndex();
            Console.WriteLine("netIndex : " + netIndex);
            selectedCpNet = netCp.Networks[netIndex];
            Console.WriteLine("selectedCpNet.NetworkID : " + selectedCpNet.NetworkID);
            // The localized "@Network" text is a format string that receives the network ID as its
            // first argument.
            lblNetwork.Text = string.Format(DorteVel.Localization.ProjResourceMgrFact.GetString("@Network"), selectedCpNet.NetworkID.ToString());
            UpdateNetworkDetail();
        }

        public string DetailScreenName()
        {
            return nwNodeName;
        }

        /// <summary>
        /// Detaches the multigroup handler while the stored value is loaded, so filling the control
        /// does not run the checks, the undo entry and the zone update in
        /// numMultiGroupId_ValueChanged.
        /// </summary>
        void UpdateNetworkDetail()
        {
            numMultiGroupId.ValueChanged -= new System.EventHandler(this.numMultiGroupId_ValueChanged);
            txtCodeplugNetworkId.Text = selectedCpNet.NetworkID.ToString();
            numMultiGroupId.Value = selectedCpNet.MultiGroupId;

            // Must run before SetDefaultEmergencyRevertGroup, which selects by index into these
            // items and reads firstContactItemIndex.
            CreateComboBoxItem();
            // Runs right after the combo is rebuilt, because it selects by index into the new
            // items.
            SetDefaultEmergencyRevertGroup();
            // Reattached only after the combo and selection match the stored network.
            numMultiGroupId.ValueChanged += new System.EventHandler(this.numMultiGroupId_ValueChanged);
        }

        /// <summary>
        /// Turns the stored RevertZoneIndex and RevertContactIndex into a combo selection, with the
        /// selection handler detached so that setting SelectedIndex records no undo entry and
        /// changes nothing. It is also called from the selection handler to put back the stored
        /// choice after a refused change.
        /// </summary>
        private void SetDefaultEmergencyRevertGroup()
        {
            try
            {
                cbDfltEmerRvrtGrpId.SelectedIndexChanged -= new System.EventHandler(this.cbDfltEmerRvrtGrpId_SelectedIndexChanged);
                if (ComConfig.REVERT_ZONE_NONE == selectedCpNet.RevertZoneIndex)
                {
                    // Index 0 holds the None entry, which CreateComboBoxItem adds first.
                    cbDfltEmerRvrtGrpId.SelectedIndex = 0;
                }
                else if (ComConfig.REVERT_ZONE_MULTIGROUP == selectedCpNet.RevertZoneIndex)
                {
                    // Index 1 holds the Multigroup entry only while MultiGroupId is non-zero, as
                    // in CreateComboBoxItem.
                    if (0 != selectedCpNet.MultiGroupId)
                    {
                        cbDfltEmerRvrtGrpId.SelectedIndex = 1;
                    }
                    else
                    {
                        // With MultiGroupId at 0 there is no Multigroup entry, so the stored
                        // revert is reset to None to match what the combo shows.
                        cbDfltEmerRvrtGrpId.SelectedIndex = 0;
                        selectedCpNet.RevertZoneIndex = ComConfig.REVERT_ZONE_NONE;
                        selectedCpNet.RevertContactIndex = 0;
                    }
                }
                else
                {
                    // Starts past None and Multigroup: those entries hold a single value and yield
                    // one field, so valueArr[1] would not exist. The loop has no break, so if two
                    // entries match, the later index is selected; if none match, the selection is
                    // left unchanged.
                    for (int index = firstContactItemIndex; index < selectedCpNet.ErRevertGroupItem.Count; index++)
                    {
                        // Contact entries hold "zoneIndex|contactIndex|callId"; only the first two
                        // fields are compared below.
                        string[] valueArr = DorteVel.Util.Common.Control.CommFunc.GetStringArr(selectedCpNet.ErRevertGroupItem[index].ValueMember, "|", "");

                        // Example: RevertZoneIndex 3 and RevertContactIndex 2 match the entry
                        // "3|2|100", whatever its call ID.
                        if (int.Parse(valueArr[0]) == selectedCpNet.RevertZoneIndex && int.Parse(valueArr[1]) == selectedCpNet.RevertContactIndex)
                        {
                            cbDfltEmerRvrtGrpId.SelectedIndex = index;
                            selectedDefaultRevertIndex = (byte)index;
                        }
                    }
                }

                // Reached only when nothing above throws; the catch below reattaches the handler
                // itself.
                cbDfltEmerRvrtGrpId.SelectedIndexChanged += new System.EventHandler(this.cbDfltEmerRvrtGrpId_SelectedIndexChanged);
            }
            catch (Exception ex)
            {
                // On failure the error is written to the console and the handler is reattached, so
                // the combo keeps reacting to the user.
                Console.WriteLine("SetDefaultEmergencyReverGroup - Exception Error : " + ex.ToString());
                cbDfltEmerRvrtGrpId.SelectedIndexChanged += new System.EventHandler(this.cbDfltEmerRvrtGrpId_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Builds the combo items and ErRevertGroupItem together in the same order, so a combo
        /// index is also an ErRevertGroupItem index; the selection handler relies on this. The
        /// order is None, then Multigroup when selectedCpNet.MultiGroupId is non-zero, then each
        /// call-type-0 contact of this network's zones.
        /// </summary>
        private void CreateComboBoxItem()
        {
            try
            {
                // Both lists are cleared together so that their indexes stay aligned from the
                // first entry onward.
                cbDfltEmerRvrtGrpId.Items.Clear();
                selectedCpNet.ErRevertGroupItem.Clear();

                DorteVel.Util.Common.Control.ComboBoxItems noneItem = new DorteVel.Util.Common.Control.ComboBoxItems();
                noneItem.DisplayMember = DorteVel.Localization.ProjResourceMgrFact.GetString("@None");
                // 0xFF.ToString() gives "255"; the selection handler parses it back with
                // byte.Parse and stores it as RevertZoneIndex.
                noneItem.ValueMember = 0xFF.ToString();
                this.selectedCpNet.ErRevertGroupItem.Add(noneItem);
                this.cbDfltEmerRvrtGrpId.Items.Add(noneItem);

                if (0 != selectedCpNet.MultiGroupId)
                {
                    DorteVel.Util.Common.Control.ComboBoxItems multigroupItem = new DorteVel.Util.Common.Control.ComboBoxItems();
                    multigroupItem.DisplayMember = DorteVel.Localization.ProjResourceMgrFact.GetString("@Multigroup");
                    // Gives "254"; like None, it is a single field, without '|'.
                    multigroupItem.ValueMember = 0xFE.ToString();
                    this.selectedCpNet.ErRevertGroupItem.Add(multigroupItem);
                    this.cbDfltEmerRvrtGrpId.Items.Add(multigroupItem);
                }
                // Either 1 (None only) or 2 (None and Multigroup); SetDefaultEmergencyRevertGroup
                // starts its contact search here.
                firstContactItemIndex = cbDfltEmerRvrtGrpId.Items.Count;

                foreach (DorteVel.CodeplugArea.CpZone zone in netCp.Zones)
                {
                    // Only zones that belong to this network contribute contacts.
                    if (zone.ZoneNetworkID == selectedCpNet.NetworkID)
                    {
                        for (int i = 0; i < zone.Contacts.Count; i++)
                        {
                            DorteVel.CodeplugArea.CpContact contact = zone.Contacts[i];
                            // Only call-type-0 contacts are offered as revert groups.
                            if (contact.CallType == 0)
                            {
                                string labelInfo = zone.ZoneAlias + ", " + contact.ContactName;
                                // i is the contact's position in zone.Contacts, counting skipped
                                // contacts too. Example: zone index 3, fourth contact with call ID
                                // 100 gives "3|3|100".
                                string btnValue = zone.ZoneIndex + "|" + i + "|" + contact.CallId;
                                DorteVel.Util.Common.Control.ComboBoxItems cmbItem = new DorteVel.Util.Common.Control.ComboBoxItems();
                                cmbItem.DisplayMember = labelInfo;
                                cmbItem.ValueMember = btnValue;
                                selectedCpNet.ErRevertGroupItem.Add(cmbItem);
                                this.cbDfltEmerRvrtGrpId.Items.Add(cmbItem);
                            }
                        }
                    }
                }

                cbDfltEmerRvrtGrpId.DisplayMember = "displayMember";
                cbDfltEmerRvrtGrpId.ValueMember = "valueMember";
            }
            catch (Exception ex)
            {
                // Errors go to the error log and the console; the two lists may then be left
                // partly built.
                Trident.ErrLg.Write("Exception in CreateComboBoxItem: " + ex.ToString());
                Console.WriteLine("Exception in CreateComboBoxItem: " + ex.ToString());
            }
        }

        /// <summary>
        /// Finds the first zone of the given network and reports whether it has a call-type-2
        /// contact. Later zones of the same network are not checked; with no matching zone, the
        /// contacts of a newly constructed CpZone are searched.
        /// </summary>
        private bool CheckContactList(ushort prmNid)
        {
            bool bRel = false;
            DorteVel.CodeplugArea.CpZone curZone = new DorteVel.CodeplugArea.CpZone();
            foreach (DorteVel.CodeplugArea.CpZone zone in netCp.Zones)
            {
                if (zone.ZoneNetworkID == prmNid)
                {
                    curZone = zone;
                    break;
                }
            }

            foreach (DorteVel.CodeplugArea.CpContact cont in curZone.Contacts)
            {
                if (2 == cont.CallType)
                {
                    bRel = true;
                    break;
                }
            }

            return bRel;
        }

        /// <summary>
        /// Runs when the multigroup ID changes. Changing to 0 is refused with a message when
        /// CheckMultiGroupAssignment finds the multigroup in use; the control is then set back to
        /// the stored value. A value that passes is checked against group call IDs and then stored,
        /// with undo, and copied into the zones.
        /// </summary>
        private void numMultiGroupId_ValueChanged(object sender, System.EventArgs e)
        {
            // Detached for the whole method, so the combo edits below do not run the revert
            // selection logic.
            cbDfltEmerRvrtGrpId.SelectedIndexChanged -= new System.EventHandler(this.cbDfltEmerRvrtGrpId_SelectedIndexChanged);
            string chkAssignRlt = "";
            uint val = Convert.ToUInt32(numMultiGroupId.Value);
            // The network is identified by the ID text in the box, not by selectedCpNet.NetworkID.
            ushort nId = Convert.ToUInt16(txtCodeplugNetworkId.Text.Trim());

            if (0 == val)
            {
                chkAssignRlt = CheckMultiGroupAssignment(nId);
                switch (chkAssignRlt)
                {

                    case "conknob":
                        MessageBox.Show(this, DorteVel.Localization.ProjResourceMgrFact.GetString("@Multigroup_Assign_Conknob"), DorteVel.Localization.ProjResourceMgrFact.GetString("@Error"));
                        numMultiGroupId.Value = selectedCpNet.MultiGroupId;
                        break;

                    case "con":
                        MessageBox.Show(this, DorteVel.Localization.ProjResourceMgrFact.GetString("@Multigroup_Assign_Con"), DorteVel.Localization.ProjResourceMgrFact.GetString("@Error"));
                        numMultiGroupId.Value = selectedCpNet.MultiGroupId;
                        break;

                    case "knob":
                        MessageBox.Show(this, DorteVel.Localization.ProjResourceMgrFact.GetString("@Multigroup_Assign_Knob"), DorteVel.Localization.ProjResourceMgrFact.GetString("@Error"));
                        numMultiGroupId.Value = selectedCpNet.MultiGroupId;
                        break;

                    case "conrevert":
                        MessageBox.Show(this, DorteVel.Localization.ProjResourceMgrFact.GetString("@Multigroup_Assign_Conrevert"), DorteVel.Localization.ProjResourceMgrFact.GetString("@Error"));
                        numMultiGroupId.Value = selectedCpNet.MultiGroupId;
                        break;

                    case "conknobrevert":
                        MessageBox.Show(this, DorteVel.Localization.ProjResourceMgrFact.GetString("@Multigroup_Assign_Conknobrevert"), DorteVel.Localization.ProjResourceMgrFact.GetString("@Error"));
                        numMultiGroupId.Value = selectedCpNet.MultiGroupId;
                        break;

                    case "revert":
                        MessageBox.Show(this, DorteVel.Localization.ProjResourceMgrFact.GetString("@Multigroup_Assign_Revert"), DorteVel.Localization.ProjResourceMgrFact.GetString("@Error"));
                        numMultiGroupId.Value = selectedCpNet.MultiGroupId;
                        break;
                }
            }
            // Continues only when the zero-value check found nothing; a non-zero value always
            // reaches this point.
            if (chkAssignRlt.Equals(""))
            {
                if (0 == val)
                {
                    // A revert set to Multigroup cannot outlive the multigroup itself, so it is
                    // reset to None and the combo to its first entry.
                    if (ComConfig.REVERT_ZONE_MULTIGROUP == selectedCpNet.RevertZoneIndex)
                    {
                        selectedCpNet.RevertZoneIndex = ComConfig.REVERT_ZONE_NONE;
                        cbDfltEmerRvrtGrpId.SelectedIndex = 0;
                    }

                    // Index 1 is the Multigroup entry only while the stored ID is still non-zero;
                    // it is removed from both lists so the indexes stay aligned.
                    if (1 < cbDfltEmerRvrtGrpId.Items.Count)
                    {
                        if (0 != selectedCpNet.MultiGroupId)
                        {
                            cbDfltEmerRvrtGrpId.Items.RemoveAt(1);
                            selectedCpNet.ErRevertGroupItem.RemoveAt(1);
                            cbDfltEmerRvrtGrpId.Refresh();
                        }
                    }

                }
                // Refuses an ID that equals the call ID of any group contact in this network's
                // zones.
                if (CheckMultiGroupID((int)val))
                {
                    // The undo entry is added before anything changes.
                    frm.AddUndoList(true, false);

                    // Going from 0 to a non-zero value brings the Multigroup entry back at index 1
                    // in both lists. This is tested before MultiGroupId is updated on the next
                    // line, because the test needs the old value.
                    if (0 == selectedCpNet.MultiGroupId && 0 != val)
                    {
                        DorteVel.Util.Common.Control.ComboBoxItems multigroupItem = new DorteVel.Util.Common.Control.ComboBoxItems();
                        multigroupItem.DisplayMember = DorteVel.Localization.ProjResourceMgrFact.GetString("@Multigroup");
                        multigroupItem.ValueMember = 0xFE.ToString();
                        this.selectedCpNet.ErRevertGroupItem.Insert(1, multigroupItem);
                        this.cbDfltEmerRvrtGrpId.Items.Insert(1, multigroupItem);
                        this.cbDfltEmerRvrtGrpId.Refresh();
                    }

                    selectedCpNet.MultiGroupId = val;

                    // Pushes the new ID into the zones only after it is stored, because
                    // UpdateMultiGroupZone reads selectedCpNet.MultiGroupId.
                    UpdateMultiGroupZone();
                }
                else
                {
                    MessageBox.Show(this, DorteVel.Localization.ProjResourceMgrFact.GetString("@MultigroupID_Same_Group_CallID"), DorteVel.Localization.ProjResourceMgrFact.GetString("@Error"));
                    numMultiGroupId.Value = selectedCpNet.MultiGroupId;
                }
            }
            // Removing first leaves exactly one subscription; removing a handler that is not
            // attached does nothing.
            cbDfltEmerRvrtGrpId.SelectedIndexChanged -= new System.EventHandler(this.cbDfltEmerRvrtGrpId_SelectedIndexChanged);
            cbDfltEmerRvrtGrpId.SelectedIndexChanged += new System.EventHandler(this.cbDfltEmerRvrtGrpId_SelectedIndexChanged);
        }

        /// <summary>
        /// For every zone of this network, sets the call ID of call-type-2 contacts and knob
        /// assignments to MultiGroupId. A registration group of call type 2 also gets contactName,
        /// the name of the last call-type-2 contact seen in that zone or an earlier zone, or "" if
        /// none yet.
        /// </summary>
        void UpdateMultiGroupZone()
        {
            string contactName = "";
            for (int i = 0; i < netCp.Zones.Count; i++)
            {
                if (netCp.Zones[i].ZoneNetworkID == selectedCpNet.NetworkID)
                {
                    foreach (DorteVel.CodeplugArea.CpContact c in netCp.Zones[i].Contacts)
                        if (2 == c.CallType)
                        {
                            c.CallId = selectedCpNet.MultiGroupId;
                            contactName = c.ContactName;
                        }

                    foreach (DorteVel.CodeplugArea.CpChannelSelection cs in netCp.Zones[i].KnobAssignments)
                    {
                        if (cs.ContactCallType == 2u)
                        {
                            cs.ContactCallId = selectedCpNet.MultiGroupId;
                        }

                        if (cs.RegistrationGroupCallType == 2u)
                        {
                            cs.RegistrationGroupCallId = selectedCpNet.MultiGroupId;
                            cs.RegistrationGroupName = contactName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when any call-type-0 contact in this network's zones has CallId equal to
        /// val; for example, a contact with call ID 1000 blocks val 1000.
        /// </summary>
        bool CheckMultiGroupID(int val)
        {
            bool result = true;

            for (int i = 0; i < netCp.Zones.Count; i++)
            {
                if (netCp.Zones[i].ZoneNetworkID == selectedCpNet.NetworkID)
                {
                    foreach (DorteVel.CodeplugArea.CpContact c in netCp.Zones[i].Contacts)
                    {
                        if (c.CallType == 0)
                        {
                            if ((long)c.CallId == val)
                            {
                                result = false;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a code from the parts that use the multigroup in the given network's zones: "con"
        /// for a call-type-2 contact, "knob" for a call-type-2 knob contact, and "revert" when the
        /// network's revert is Multigroup. For example, a zone with both kinds of use and revert
        /// set to Multigroup gives "conknobrevert". The result is empty when no zone has that
        /// network ID.
        /// </summary>
        string CheckMultiGroupAssignment(ushort netID)
        {
            string result = "";

            for (int i = 0; i < netCp.Zones.Count; i++)
            {
                if (netCp.Zones[i].ZoneNetworkID == netID)
                {
                    foreach (DorteVel.CodeplugArea.CpContact c in netCp.Zones[i].Contacts)
                    {
                        if (2 == c.CallType)
                        {
                            // Sets rather than appends, so the value is "con" even if an earlier
                            // zone already added to it.
                            result = "con";
                            break;
                        }
                    }
                    foreach (DorteVel.CodeplugArea.CpChannelSelection cs in netCp.Zones[i].KnobAssignments)
                    {
                        if (cs.ContactCallType == 2u)
                        {
                            if (!result.Contains("knob"))
                            {
                                result += "knob";
                            }
                            break;
                        }
                    }
                    // The test depends only on selectedCpNet, so it adds "revert" at the first
                    // zone of the network and the break stops the zone loop.
                    if (ComConfig.REVERT_ZONE_MULTIGROUP == selectedCpNet.RevertZoneIndex)
                    {
                        result += "revert";
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Handles a user choice in the revert combo. The selected index is used directly in
        /// ErRevertGroupItem, which relies on the two lists being aligned. A single-field value is
        /// None (255) or Multigroup (254); otherwise the first two fields give the zone and contact
        /// index.
        /// </summary>
        private void cbDfltEmerRvrtGrpId_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int selItemIndex = this.cbDfltEmerRvrtGrpId.SelectedIndex;
            string[] valueArr = DorteVel.Util.Common.Control.CommFunc.GetStringArr(selectedCpNet.ErRevertGroupItem[selItemIndex].ValueMember, "|", "");

            if (1 == valueArr.Length)
            {
                if (0xFF == byte.Parse(selectedCpNet.ErRevertGroupItem[selItemIndex].ValueMember))
                {
                    // Switching to None is refused while a zone of this network is set up as an
                    // emergency revert group; SetDefaultEmergencyRevertGroup then shows the stored
                    // choice again.
                    if (CheckChangeValidate())
                    {
                        MessageBox.Show(this, DorteVel.Localization.ProjResourceMgrFact.GetString("@Unable_Change_DERT_Network1"), DorteVel.Localization.ProjResourceMgrFact.GetString("@Error"));
                        SetDefaultEmergencyRevertGroup();
                        return;
                    }
                    else
                    {
                        // Every accepted change adds an undo entry before the network is modified.
                        frm.AddUndoList(true, false);
                        selectedCpNet.RevertZoneIndex = byte.Parse(selectedCpNet.ErRevertGroupItem[selItemIndex].ValueMember);
                        selectedCpNet.RevertContactIndex = 0;
                    }
                }
                else
                {
                    frm.AddUndoList(true, false);
                    selectedCpNet.RevertZoneIndex = byte.Parse(selectedCpNet.ErRevertGroupItem[selItemIndex].ValueMember);
                    selectedCpNet.RevertContactIndex = 0;
                }
            }
            else
            {
                frm.AddUndoList(true, false);
                // Example: "3|2|100" stores zone 3 and contact 2; the call ID field is not stored.
                selectedCpNet.RevertZoneIndex = byte.Parse(valueArr[0]);
                selectedCpNet.RevertContactIndex = byte.Parse(valueArr[1]);
            }
        }

        /// <summary>
        /// True when some zone of this network has EmergencyRevertGroup 1 and a non-zero
        /// EmergencyType. Zones with network ID 0 never count, so network 0 never blocks a switch
        /// to None.
        /// </summary>
        private bool CheckChangeValidate()
        {
            bool result = false;
            foreach (DorteVel.CodeplugArea.CpZone zone in netCp.Zones)
            {
                if (zone.ZoneNetworkID == selectedCpNet.NetworkID)
                {
                    if (ushort.MinValue != zone.ZoneNetworkID)
                    {
                        if (1 == zone.EmergencyRevertGroup)
                        {
                            if (0 != zone.EmergencyType)
                            {
                                result = true;
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Moves frequency files from the old network ID to the new one. Files on network 0 are
        /// never moved, and equal IDs change nothing.
        /// </summary>
        private void UpdateFrNetwork(ushort nwId, ushort prenid)
        {
            if (0 < frm.listFr.Count)
            {
                foreach (DorteVel.FrequencyFile_Area.FrequencyFile fr in frm.listFr)
                {
                    if (fr.NetworkId == prenid)
                    {
                        if (nwId != prenid)
                        {
                            if (fr.NetworkId != 0)
                            {
                                fr.NetworkId = nwId;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves zones from the old network ID to the new one. Zones on network 0 are never moved,
        /// because prenid must be above 0.
        /// </summary>
        private void UpdateZoneNetwork(ushort nwId, ushort prenid)
        {
            if (0 < netCp.Zones.Count)
            {
                foreach (DorteVel.CodeplugArea.CpZone zone in netCp.Zones)
                {
                    if (zone.ZoneNetworkID == prenid)
                    {
                        if (prenid > 0)
                        {
                            zone.ZoneNetworkID = nwId;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True unless another network already has the same non-zero ID; 0 may repeat, and this
        /// network's own slot is skipped. Example: IDs [5, 7] with netIndex 0 give false for 7 and
        /// true for 5.
        /// </summary>
        private bool VerfiCpNetId(ushort nwId)
        {
            bool bRel = true;

            if (0 < netCp.Networks.Count)
            {
                for (int i = 0; i < netCp.Networks.Count; i++)
                {
                    if (netCp.Networks[i].NetworkID == nwId)
                    {
                        if (i == netIndex)
                        {
                            continue;
                        }
                        else
                        {
                            if (netCp.Networks[i].NetworkID > 0)
                            {
                                if (nwId > 0)
                                {
                                    bRel = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return bRel;
        }

        private void ucNetwork_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Commits an edited network ID when focus leaves the box. The ID must parse as 0 to 4095
        /// and be unique; it is then written, with undo, to the network, NetworkIDs, the tree,
        /// zones, frequency files and title, all moved from pre_nid. On failure, a message is shown
        /// and the stored ID is put back; empty text is undone.
        /// </summary>
        private void txtCodeplugNetworkId_Leave(object sender, System.EventArgs e)
        {
            ushort num = 0;

            if (this.txtCodeplugNetworkId.Text != string.Empty)
            {
                if (ushort.TryParse(this.txtCodeplugNetworkId.Text.Trim(), out num) && (num >= 0) && (num <= 4095))
                {
                    if (this.VerfiCpNetId(num))
                    {
                        frm.AddUndoList(true, false);
                        this.selectedCpNet.NetworkID = num;
                        this.netCp.NetworkIDs[netIndex] = num;
                        // The tree node is found by the old ID, pre_nid, so this runs before
                        // pre_nid could change.
                        frm.UpdateCpTreeNode(num, this.pre_nid, netIndex);
                        this.UpdateZoneNetwork(num, (ushort)this.pre_nid);
                        this.UpdateFrNetwork(num, (ushort)this.pre_nid);
                        lblNetwork.Text = string.Format(DorteVel.Localization.ProjResourceMgrFact.GetString("@Network"), num);
                    }
                    else
                    {
                        MessageBox.Show(this, DorteVel.Localization.ProjResourceMgrFact.GetString("@Form1_NetworkID_Exist_Already"), DorteVel.Localization.ProjResourceMgrFact.GetString("@Error"));
                        this.txtCodeplugNetworkId.Focus();
                        num = this.netCp.Networks[netIndex].NetworkID;
                        this.txtCodeplugNetworkId.Text = num.ToString();
                    }
                }
                else
                {
                    MessageBox.Show(this, DorteVel.Localization.ProjResourceMgrFact.GetString("@Form1_NetworkID_OutofRange"));
                    num = this.netCp.Networks[netIndex].NetworkID;
                    this.txtCodeplugNetworkId.Text = num.ToString();
                    this.txtCodeplugNetworkId.Focus();
                }
            }
            else
            {
                // TextBox.Undo brings back the text from before the last edit instead of leaving
                // the box empty.
                this.txtCodeplugNetworkId.Undo();
            }
        }

        private void txtCodeplugNetworkId_KeyDown(object sender, KeyEventArgs e)
        {
            // Key filtering is handled by the main form's shared numeric field handler.
            frm.txtNumericField_KeyDown(sender, e);
        }

        private void txtCodeplugNetworkId_Enter(object sender, System.EventArgs e)
        {
            System.Windows.Forms.TextBox tCodeplugNetworkId = sender as System.Windows.Forms.TextBox;
            // Taken on Enter, so after the edit it still holds the ID that zones, files and the
            // tree node are moved away from.
            this.pre_nid = Convert.ToInt32(tCodeplugNetworkId.Text);
        }

        /// <summary>
        /// WinForms raises Leave before Validating on focus loss, so this handler repeats the Leave
        /// checks with selectedCpNet.NetworkID already updated; it differs by setting e.Cancel and
        /// showing its messages without an owner window.
        /// </summary>
        private void txtCodeplugNetworkId_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ushort num = 0;

            if (this.txtCodeplugNetworkId.Text != string.Empty)
            {
                if (ushort.TryParse(this.txtCodeplugNetworkId.Text.Trim(), out num) && (num >= 0) && (num <= 4095))
                {
                    if (this.VerfiCpNetId(num))
                    {
                        frm.AddUndoList(true, false);
                        this.selectedCpNet.NetworkID = num;
                        this.netCp.NetworkIDs[netIndex] = num;
                        frm.UpdateCpTreeNode(num, this.pre_nid, netIndex);
                        this.UpdateZoneNetwork(num, (ushort)this.pre_nid);
                        this.UpdateFrNetwork(num, (ushort)this.pre_nid);
                        lblNetwork.Text = string.Format(DorteVel.Localization.ProjResourceMgrFact.GetString("@Network"), num);
                    }
                    else
                    {
                        e.Cancel = true;
                        MessageBox.Show(DorteVel.Localization.ProjResourceMgrFact.GetString("@Form1_NetworkID_Exist_Already"), DorteVel.Localization.ProjResourceMgrFact.GetString("@Error"));
                        num = this.netCp.Networks[netIndex].NetworkID;
                        this.txtCodeplugNetworkId.Text = num.ToString();
                    }
                }
                else
                {
                    e.Cancel = true;
                    MessageBox.Show(DorteVel.Localization.ProjResourceMgrFact.GetString("@Form1_NetworkID_OutofRange"));
                    num = this.netCp.Networks[netIndex].NetworkID;
                    this.txtCodeplugNetworkId.Text = num.ToString();
                }
            }
            else
            {
                e.Cancel = true;
                this.txtCodeplugNetworkId.Undo();
            }

            e.Cancel = false;
        }

        #region Generated code
        /// <summary>
        /// Disposes the designer component container, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The handlers are attached here, so they are live before
        /// DisplayCodeplugDetail; the starting Value of numMultiGroupId is set before its
        /// ValueChanged handler is attached.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucNetwork));
            this.lblNetwork = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbDfltEmerRvrtGrpId = new System.Windows.Forms.ComboBox();
            this.lblReverGroup = new System.Windows.Forms.Label();
            this.label123 = new System.Windows.Forms.Label();
            this.numMultiGroupId = new System.Windows.Forms.NumericUpDown();
            this.txtCodeplugNetworkId = new System.Windows.Forms.TextBox();
            this.label124 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMultiGroupId)).BeginInit();
            this.SuspendLayout();
            // 
            // lblNetwork
            // 
            this.lblNetwork.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.lblNetwork, "lblNetwork");
            this.lblNetwork.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblNetwork.Name = "lblNetwork";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.cbDfltEmerRvrtGrpId);
            this.panel1.Controls.Add(this.lblReverGroup);
            this.panel1.Controls.Add(this.label123);
            this.panel1.Controls.Add(this.numMultiGroupId);
            this.panel1.Controls.Add(this.txtCodeplugNetworkId);
            this.panel1.Controls.Add(this.label124);
            this.panel1.Name = "panel1";
            // 
            // cbDfltEmerRvrtGrpId
            // 
            resources.ApplyResources(this.cbDfltEmerRvrtGrpId, "cbDfltEmerRvrtGrpId");
            this.cbDfltEmerRvrtGrpId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDfltEmerRvrtGrpId.FormattingEnabled = true;
            this.cbDfltEmerRvrtGrpId.Items.AddRange(new object[] {
            resources.GetString("cbDfltEmerRvrtGrpId.Items")});
            this.cbDfltEmerRvrtGrpId.Name = "cbDfltEmerRvrtGrpId";
            this.cbDfltEmerRvrtGrpId.SelectedIndexChanged += new System.EventHandler(this.cbDfltEmerRvrtGrpId_SelectedIndexChanged);
            // 
            // lblReverGroup
            // 
            resources.ApplyResources(this.lblReverGroup, "lblReverGroup");
            this.lblReverGroup.Name = "lblReverGroup";
            // 
            // label123
            // 
            resources.ApplyResources(this.label123, "label123");
            this.label123.Name = "label123";
            // 
            // numMultiGroupId
            // 
            resources.ApplyResources(this.numMultiGroupId, "numMultiGroupId");
            this.numMultiGroupId.Maximum = new decimal(new int[] {
            16776351,
            0,
            0,
            0});
            this.numMultiGroupId.Name = "numMultiGroupId";
            this.numMultiGroupId.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numMultiGroupId.ValueChanged += new System.EventHandler(this.numMultiGroupId_ValueChanged);
            // 
            // txtCodeplugNetworkId
            // 
            resources.ApplyResources(this.txtCodeplugNetworkId, "txtCodeplugNetworkId");
            this.txtCodeplugNetworkId.Name = "txtCodeplugNetworkId";
            this.txtCodeplugNetworkId.Enter += new System.EventHandler(this.txtCodeplugNetworkId_Enter);
            this.txtCodeplugNetworkId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodeplugNetworkId_KeyDown);
            this.txtCodeplugNetworkId.Leave += new System.EventHandler(this.txtCodeplugNetworkId_Leave);
            this.txtCodeplugNetworkId.Validating += new System.ComponentModel.CancelEventHandler(this.txtCodeplugNetworkId_Validating);
            // 
            // label124
            // 
            resources.ApplyResources(this.label124, "label124");
            this.label124.Name = "label124";
            // 
            // ucNetwork
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblNetwork);
            this.Name = "ucNetwork";
            this.Load += new System.EventHandler(this.ucNetwork_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMultiGroupId)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
