/*
 * Handles the main form's device and codeplug menu actions: writing frequency files to a connected
 * radio, adding and deleting contacts and zones, renaming contacts in the tree, and swapping the
 * radio connection engine. Each frequency-file write runs a fixed sequence: disable the device
 * menu, make sure the engine is connected, validate the loaded files, read the radio's model and
 * serial number, then hand the data to the engine, re-enabling the menu on any failure. Codeplug
 * edits change the shared Cp object in place, after taking an undo snapshot through AddUndoList.
 * Related zone, contact, scan-list, one-touch-call and revert indexes are then renumbered or reset
 * so they keep pointing at the right entries. Most handlers finish by refreshing the tree through
 * treeviewCodeplugSelect or UpdateZonesNodes.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DorteVel.Localization;
using DorteVel.Util.Common;
using DorteVel.Util.Common.Control;

using System.Text;
using DorteVel.FrequencyFile_Area;
using DorteVel.CodeplugArea;
using DorteVel.Util.Common.Config;
using System.Security.Principal;

#endregion

namespace DorteVel
{
    /// <summary>
    /// The main form of Application
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Value stored in a revert zone index when the revert contact it pointed to is deleted, so
        /// the revert no longer refers to any zone.
        /// </summary>
        private const int NoBankSelected = 255;

        #region Context Menu Event Handlers
        /// <summary>
        /// Writes the loaded frequency data to the radio. The device menu is disabled first and
        /// re-enabled on every early exit. On the success path it stays disabled here;
        /// switchRadiosToolStripMenuItem_Click subscribes SetupDeviceMenuEnable to the engine's
        /// ObOperationCompleteEvent.
        /// </summary>
        private void writeFrequenciesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetupDeviceMenuEnable(false);

            // A reconnect is attempted when the connection handshake has not finished or the
            // socket has dropped, even if the state still reads DONE.
            if (xnlEngine.conMgmtState !=
                XnlEngine.ConMgmtState.DONE ||
                !xnlEngine.IsSockConnected)
            {
                Console.WriteLine("Trying to connect...");

                // If method TryConnect fails, a message appears
                if ((xnlEngine.TryConnect() != XnlEngine.ConMgmtState.DONE))
                {
                    MessageBox.Show(
                        Localization.ProjResourceMgrFact.GetString("@Unable_Connect_Radio")
                        );

                    // Restablish the Menu Strip Device Options.
                    SetupDeviceMenuEnable(true);
                }
            }

            // This is checked again after the reconnect attempt, so nothing is sent when
            // TryConnect did not reach DONE.
            if (xnlEngine.conMgmtState == XnlEngine.ConMgmtState.DONE)
            {
                // The multi-file path below is chosen whenever the codeplug version is 8204 or
                // later.
                if (Cp.CodeplugVersion >= ComConfig.CODEPLUG_VERSION_ONE_DOT_THREE)
                {
                    WriteMultiFrequencyFiles();
                }
                else
                {
                    // A frequency file whose major, minor and build versions are all zero is
                    // treated as not loaded, and the write is refused.
                    if (FreqFile.MajorVer == 0 && FreqFile.MinorVer == 0 && FreqFile.BuildVer == 0)
                    {
                        MessageBox.Show(this, Localization.ProjResourceMgrFact.GetString("Frequency_Version_Number_Error"),
                            Localization.ProjResourceMgrFact.GetString("@Error"));

                        // Restablish the Menu Strip Device Options.
                        SetupDeviceMenuEnable(true);
                        return;
                    }
                    // After asking the radio for its model number, the message loop is pumped for
                    // about 2000 ms so the UI stays responsive. Only then are the connected
                    // radio's family and serial number compared with the codeplug.
                    xnlEngine.ReadModelNumber();
                    DateTime ExitTime;
                    ExitTime = DateTime.Now;

                    // This is a busy wait: it keeps calling DoEvents until two seconds have
                    // passed, rather than waiting on a completion signal.
                    while (DateTime.Now.Subtract(ExitTime).TotalMilliseconds <= 2000)
                    {
                        Application.DoEvents();
                    }
                    UpdateRadioFamiliesAndIndex();
                    // The file is only written when the connected radio has the same model family
                    // and the same serial number as the loaded codeplug.
                    if (ConnectedRadioModelFamily != CpRadioModelFamily)
                    {
                        MessageBox.Show(this, Localization.ProjResourceMgrFact.GetString("@Form1_Different_Model_Family"));

                        // Restablish the Menu Strip Device Options.
                        SetupDeviceMenuEnable(true);
                        return;
                    }

                    if (ConnectedRadioSerialNumber != Cp.RadioSerialNumber)
                    {
                        MessageBox.Show(Localization.ProjResourceMgrFact.GetString("@Form1_Different_Serial_NoMatch"));

                        // Restablish the Menu Strip Device Options.
                        SetupDeviceMenuEnable(true);
                        return;
                    }
                    xnlEngine.WriteFrequencyFile(FreqFile);
                }
            }
        }

        /// <summary>
        /// Multi-file variant of the write. The checks run in a fixed order: at least one file is
        /// loaded, every file has a positive network ID, and every file has a non-zero version.
        /// Only then are the radio's model family and serial number compared with the codeplug.
        /// Each failure shows its own message, re-enables the device menu and stops.
        /// </summary>
        private void WriteMultiFrequencyFiles()
        {
            if (listFr.Count > 0)
            {
                if (CheckFrNetworkId())
                {
                    if (CheckFrVerNumber())
                    {
                        xnlEngine.ReadModelNumber();
                        DateTime ExitTime;
                        ExitTime = DateTime.Now;

                        while (DateTime.Now.Subtract(ExitTime).TotalMilliseconds <= 2000)
                        {
                            Application.DoEvents();
                        }
                        // Model numbers starting with "M28", or a model family starting with
                        // "H56", use the separate family-update routine. All other radios use
                        // UpdateRadioFamiliesAndIndex.
                        if (ConnectedRadioModelNumber.StartsWith("M28") || ConnectedRadioModelFamily.StartsWith("H56"))
                        {
                            UpdateParadiseRadioFamiliesAndIndex();
                        }
                        else
                        {
                            UpdateRadioFamiliesAndIndex();
                        }
                        if (ConnectedRadioModelFamily != CpRadioModelFamily)
                        {
                            MessageBox.Show(this, Localization.ProjResourceMgrFact.GetString("@Form1_Different_Model_Family"));

                            // Restablish the Menu Strip Device Options.
                            SetupDeviceMenuEnable(true);
                            return;
                        }

                        if (ConnectedRadioSerialNumber != Cp.RadioSerialNumber)
                        {
                            MessageBox.Show(Localization.ProjResourceMgrFact.GetString("@Form1_Different_Serial_NoMatch"));

                            // Restablish the Menu Strip Device Options.
                            SetupDeviceMenuEnable(true);
                            return;
                        }
                        // All files in listFr are passed to the engine together, in list order.
                        xnlEngine.WriteMultipleFrequencyFiles(listFr);
                    }
                    else
                    {
                        MessageBox.Show(this, Localization.ProjResourceMgrFact.GetString("@Frequency_Version_Number_Error"),
                        Localization.ProjResourceMgrFact.GetString("@Error"));

                        SetupDeviceMenuEnable(true);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(this, Localization.ProjResourceMgrFact.GetString("@Frequency_NetworkID_Zero"),
                    Localization.ProjResourceMgrFact.GetString("@Error"));

                    SetupDeviceMenuEnable(true);
                    return;
                }
            }
            else
            {
                MessageBox.Show(this, Localization.ProjResourceMgrFact.GetString("@No_NetworkID_Frequency"),
                Localization.ProjResourceMgrFact.GetString("@Error"));

                SetupDeviceMenuEnable(true);
                return;
            }
        }
        /// <summary>
        /// Returns false as soon as any file in listFr has a version of 0.0.0. For example, 0.0.1
        /// passes and 0.0.0 fails. An empty list returns true.
        /// </summary>
        private bool CheckFrVerNumber()
        {
            bool result = true;
            foreach (FrequencyFile ff in listFr)
            {
                if (ff.BuildVer == 0 && ff.MinorVer == 0 && ff.MajorVer == 0)
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns false if any file in listFr has a network ID of zero or less. The loop does not
        /// stop at the first failure, but the result is the same. An empty list returns true.
        /// </summary>
        private bool CheckFrNetworkId()
        {
            bool result = true;
            foreach (FrequencyFile ff in listFr)
            {
                if (ff.NetworkId <= 0)
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Shows the debug text box and appends three fixed lines to it.
        /// </summary>
        private void debugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            textDebug.Enabled = true;
            textDebug.Show();
            textDebug.AppendText("Some text 1" + Environment.NewLine);
            textDebug.AppendText("Some text 2" + Environment.NewLine);
            textDebug.AppendText("01234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567" + Environment.NewLine);
        }

        #endregion Context Menu Event Handlers
        /// <summary>
        /// This function is utilized in Contact Name and alias validation
        /// </summary>
        /// <param name="k"> The entered key in numeric form</param>
        /// <returns>TRUE when the key is an acceptable input, FALSE if otherwise</returns>
        public bool IsNumericInput(Keys k)
        {
            // Accepts only the digit keys on the main row and on the numpad, plus Backspace, Left
            // and Right. Every other key, including Delete and Tab, returns false.
            bool result = false;

            if ((k >= Keys.D0 && k <= Keys.D9) ||   /* 0 - 9 keyboard */
                (k >= Keys.NumPad0 && k <= Keys.NumPad9) || /* 0 - 9 Numpad */

                (k == Keys.Back ||  /* Back Space */
                    k == Keys.Left ||  /* Left Pointer */
                    k == Keys.Right) /* Right Pointer */)/* Right key */
            {
                result = true;
            }

            return result;
        }

        public void UpdateTreeNodeName(ushort val)
        {
            TreeNode[] networkNode = treeViewFrequencies.Nodes.Find("NodeNetworkFrequency", true);

            TreeNodeCollection treeNodeCollection = networkNode[0].Nodes;

            if (treeNodeCollection.Count > 0)
            {
                TreeNode node = treeNodeCollection[treeViewFrequencies.SelectedNode.Index];
                node.Text = string.Format(Localization.ProjResourceMgrFact.GetString("@Network"), val.ToString());
            }
        }

        public void txtNumericField_KeyDown(object sender, KeyEventArgs e)
        {
            // Suppressing the key press keeps rejected keys from reaching the text box at all, so
            // only the characters accepted by IsNumericInput can be typed.
            e.SuppressKeyPress = !IsNumericInput(e.KeyCode);
        }

        /// <summary>
        /// Drops the current TCP connection and replaces the engine with a new instance. Every
        /// completion event must be subscribed again on the new instance. Otherwise codeplug and
        /// frequency uploads would finish without updating the form, and the device menu would not
        /// be re-enabled.
        /// </summary>
        private void switchRadiosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            xnlEngine.TcpDisconnect();
            this.xnlEngine = new XnlEngine(this);
            xnlEngine.CpUploadCompleteEvent += UpdateCodeplugControls;
            xnlEngine.FfUploadCompleteEvent += UpdateFrequencyFileControls;
            xnlEngine.MultiFfUploadCompleteEvent += UpdateMultiFrequencyFiles;
            xnlEngine.ObOperationCompleteEvent += SetupDeviceMenuEnable;
            xnlEngine.PcpUploadCompleteEvent += UpdateParadiseCodeplug;
        }
        /// <summary>
        /// Generates the default contact string.
        /// </summary>
        /// <remarks>Verifies the string is unique.</remarks>
        /// <returns>Default contact string.</returns>
        private string GetDefaultContactName()
        {
            // Tries idx = 1, 2, 3… in the "@Add_New_Call" format until no contact in the selected
            // zone has that name. For example, if the names for 1 and 2 already exist, the name
            // for 3 is returned. Returns null when the codeplug has no zones.
            bool resultAcceptable = true;
            string name = null;

            int idx = 1;

            if (Cp.Zones.Count > 0)
            {
                do
                {
                    resultAcceptable = true;
                    name = string.Format(Localization.ProjResourceMgrFact.GetString("@Add_New_Call"), idx.ToString());
                    foreach (CpContact item in Cp.Zones[selectedZoneIndex].Contacts)
                    {
                        if (item.ContactName == name)
                        {
                            resultAcceptable = false;
                            break;
                        }
                    }

                    // The break and the loop condition both end the search on the first unused
                    // name.
                    if (resultAcceptable)
                    {
                        break;
                    }

                    idx++;
                }
                while (!resultAcceptable);
            }
            return name;
        }
        /// <summary>
        /// Generates the default zone string.
        /// </summary>
        /// <remarks>Verifies the string is unique.</remarks>
        /// <returns>Default zone string.</returns>
        private string GetDefaultZoneName()
        {
            // When there are no zones, the plain default zone alias is returned. Otherwise
            // "@Zone_Upper" plus idx is tried from 1 upward until no zone in the whole codeplug
            // uses that alias.
            bool resultAcceptable = true;
            string name = Localization.ProjResourceMgrFact.GetString("@Zone_Default_Zone_Alias");

            int idx = 1;

            if (Cp.Zones.Count > 0)
            {
                do
                {
                    resultAcceptable = true;
                    name = Localization.ProjResourceMgrFact.GetString("@Zone_Upper") + idx.ToString();
                    foreach (CpZone item in Cp.Zones)
                    {
                        if (item.ZoneAlias == name)
                        {
                            resultAcceptable = false;
                            break;
                        }
                    }

                    if (resultAcceptable)
                    {
                        break;
                    }

                    idx++;
                }
                while (!resultAcceptable);
            }
            return name;
        }

        private void AddNewContact(ushort callType, bool rcvTone)
        {
            // The contact limit per zone is set to 100 here, each time a contact is added.
            MAX_CONTACTS = 100;
            if (Cp.Zones[selectedZoneIndex].Contacts.Count < MAX_CONTACTS)
            {
                // An undo snapshot is taken before any change, including the multigroup path that
                // can still return below without adding a contact.
                AddUndoList(true, false);
                CpContact newContact = new CpContact(GetDefaultContactName(), callType, rcvTone);
                // SetContactIndex gives the new contact the current contact count as its index, or
                // count + 1 when an existing index already reaches the count.
                newContact.ContactIndex = SetContactIndex();

                // The call ID depends on the type. All Call gets the site-wide ID, multigroup gets
                // the zone's multigroup ID, and RxOnly gets a fixed value. Other types keep
                // whatever the CpContact constructor set.
                if (callType == (ushort)ContactType.AllCall)
                {
                    newContact.CallId = ComConfig.SITE_ALL_CALL_VOICE_ID;
                    //Populate the registration group name with All Call if the contact name is All call and has yet to be populated
                    foreach (var item in Cp.Zones[selectedZoneIndex].KnobAssignments)
                    {
                        // Knob assignments whose registration group already uses the site All Call
                        // ID take the new contact's name as their registration group name.
                        if (item.RegistrationGroupCallId == ComConfig.SITE_ALL_CALL_VOICE_ID)
                        {
                            item.RegistrationGroupName = newContact.ContactName;
                        }
                    }
                }
                else if (callType == (ushort)ContactType.MultiGroup)
                {
                    // A multigroup ID of zero means none is available, so the contact is not added
                    // and an error is shown.
                    if (GetMultiGroupID() == 0)
                    {
                        System.Windows.Forms.MessageBox.Show(this, Localization.ProjResourceMgrFact.GetString("@Multigroup_ID_Change_Error"),
                                Localization.ProjResourceMgrFact.GetString("@Error"));
                        return;
                    }
                    else
                    {
                        newContact.CallId = GetMultiGroupID();
                    }
                }
                else if (callType == (ushort)ContactType.RxOnly)
                {
                    newContact.CallId = 16776415;
                }


                Cp.Zones[selectedZoneIndex].Contacts.Add(newContact);
                // The new node is added under the first node whose name equals the selected node's
                // name. It is named by joining that name with the contact text, and gets its own
                // Cut, Copy and Delete menu.
                TreeNode[] rootNode = treeViewCodeplug.Nodes.Find(treeViewCodeplug.SelectedNode.Name, true);
                TreeNodeCollection currentNodes = rootNode[0].Nodes;
                TreeNode n = new TreeNode(newContact.ContactName);
                n.Name = treeViewCodeplug.SelectedNode.Name + n.Text;
                n.ContextMenu = new ContextMenu();
                n.ContextMenu.MenuItems.Add(Localization.ProjResourceMgrFact.GetString("@Cut"), new System.EventHandler(contactCut_OnClick));
                n.ContextMenu.MenuItems.Add(Localization.ProjResourceMgrFact.GetString("@Copy"), new System.EventHandler(contactCopy_OnClick));
                n.ContextMenu.MenuItems.Add(Localization.ProjResourceMgrFact.GetString("@Delete"), new System.EventHandler(contactDelete_OnClick));
                currentNodes.Add(n);

                treeviewCodeplugSelect();
            }
            else
            {
                MessageBox.Show(Localization.ProjResourceMgrFact.GetString("@Form1_Maximum_Contact"));
            }
        }
        /// <summary>
        /// Chooses an index for a contact about to be added. If any existing contact in the
        /// selected zone has an index at or above the current count (compared as a byte), it
        /// returns count + 1; otherwise it returns count. Example: three contacts with indexes 0,
        /// 1, 2 give 3, and three contacts with indexes 0, 1, 3 give 4.
        /// </summary>
        private int SetContactIndex()
        {
            bool flag = false;
            foreach (CpContact con in Cp.Zones[selectedZoneIndex].Contacts)
            {
                if (con.ContactIndex >= (byte)Cp.Zones[selectedZoneIndex].Contacts.Count)
                {
                    flag = true;
                }
            }
            if (flag)
            {
                return Cp.Zones[selectedZoneIndex].Contacts.Count + 1;
            }
            else
            {
                return Cp.Zones[selectedZoneIndex].Contacts.Count;
            }
        }
        /// <summary>
        /// From codeplug Release2dot10 onward the last remaining zone cannot be deleted. Otherwise
        /// the user must confirm the deletion.
        /// </summary>
        private void zoneDelete_OnClick(object sender, EventArgs e)
        {
            if (Cp.CodeplugVersion >= (ushort)ComCodeplug.CpVersion.Release2dot10 && Cp.Zones.Count == 1)
            {
                MessageBox.Show(this, Localization.ProjResourceMgrFact.GetString("@Form1_Minimum_Required"), Localization.ProjResourceMgrFact.GetString("@Error"));
                return;
            }

            if (MessageBox.Show(Localization.ProjResourceMgrFact.GetString("@Delete_Zone_Question"), Localization.ProjResourceMgrFact.GetString("@Warning"),
                        MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // From Release2dot9_8 onward, CheckZoneAssignRevert must pass before the zone is
                // removed. Older codeplugs delete it without that check.
                if (Cp.CodeplugVersion >= (ushort)ComCodeplug.CpVersion.Release2dot9_8)
                {
                    if (CheckZoneAssignRevert())
                    {
                        DeleteZone();
                    }
                    else
                    {
                        MessageBox.Show(this, Localization.ProjResourceMgrFact.GetString("@Unable_Delete_Zone"), 
                            Localization.ProjResourceMgrFact.GetString("@Error"));
                        return;
                    }
                }
                else
                {
                    DeleteZone();
                }
            }
        }
        /// <summary>
        /// Same deletion rules as zoneDelete_OnClick, but with no confirmation prompt and no check
        /// that another zone remains.
        /// </summary>
        private void zoneDelete_OnClickNoWarning(object sender, EventArgs e)
        {
            if (Cp.CodeplugVersion >= (ushort)ComCodeplug.CpVersion.Release2dot9_8)
            {
                if (CheckZoneAssignRevert())
                {
                    DeleteZone();
                }
                else
                {
                    MessageBox.Show(this, Localization.ProjResourceMgrFact.GetString("@Unable_Delete_Zone"),
                        Localization.ProjResourceMgrFact.GetString("@Error"));
                    return;
                }
            }
            else
            {
                DeleteZone();
            }
        }
        /// <summary>
        /// Removes the zone selected in the tree and repairs every index that refers to zones by
        /// position. The tree's expansion state is recorded first and played back at the end, so
        /// rebuilding the zone nodes does not collapse the view.
        /// </summary>
        private void DeleteZone()
        {
            TreeViewExpansionCollection treeviewCodeplugRecordedExpansionSettings = new TreeViewExpansionCollection();
            treeviewCodeplugRecordedExpansionSettings.RecordExpansionSettings(this.treeViewCodeplug, false);
            CpChannelSelection tmpScanChannel = new CpChannelSelection();
            AddUndoList(true, false);
            // The zone is found by matching its alias to the selected node's text. That sets
            // selectedZoneIndex, which every later step uses.
            foreach (CpZone item in Cp.Zones)
            {
                if (item.ZoneAlias == treeViewCodeplug.SelectedNode.Text)
                {
                    selectedZoneIndex = (byte)Cp.Zones.IndexOf(item);
                    break;
                }
            }
            foreach (CpZone item in Cp.Zones)
            {
                // Scan-list entries in any zone that point at the deleted zone are removed. The
                // step back with i-- is needed because Remove shifts the next entry into the
                // current slot. The owning zone is looked up again through item.ZoneIndex, which
                // relies on ZoneIndex matching the zone's list position.
                for (int i = 0; i < item.ScanList.Count; i++)
                {
                    tmpScanChannel = item.ScanList[i];
                    if (item.ScanList[i].ZoneIndex == selectedZoneIndex)
                    {
                        Cp.Zones[item.ZoneIndex].ScanList.Remove(tmpScanChannel);
                        i--;
                    }
                }
            }

            // Revert zone indexes above the deleted zone move down by one. This happens per
            // network from Release2dot10 onward, and on the codeplug itself for Release2dot9_8.
            // The NONE and MULTIGROUP markers are never shifted, and an index equal to the deleted
            // zone is not changed here.
            if (Cp.CodeplugVersion >= (ushort)ComCodeplug.CpVersion.Release2dot9_8)
            {
                if (Cp.CodeplugVersion >= (ushort)ComCodeplug.CpVersion.Release2dot10)
                {
                    foreach (CpNetwork network in Cp.Networks)
                    {
                        if (network.RevertZoneIndex != ComConfig.REVERT_ZONE_NONE && network.RevertZoneIndex != ComConfig.REVERT_ZONE_MULTIGROUP &&
                            network.RevertZoneIndex > selectedZoneIndex)
                        {
                            network.RevertZoneIndex -= 1;
                        }
                    }
                }
                else
                {
                    if (Cp.RevertZoneIndex != ComConfig.REVERT_ZONE_NONE && Cp.RevertZoneIndex != ComConfig.REVERT_ZONE_MULTIGROUP && Cp.RevertZoneIndex > selectedZoneIndex)
                    {
                        Cp.RevertZoneIndex -= 1;
                    }
                }
            }
            Cp.Zones.RemoveAt(selectedZoneIndex);

            // One-touch calls on the deleted zone are reset to the 255 "unassigned" markers with
            // call ID 0. Calls on later zones move down one index; 255 is excluded so reset
            // entries stay reset.
            foreach (CpOneTouchCall otCall in Cp.OneTouchCalls)
            {
                if (otCall.OneTouchCallZoneIndex == selectedZoneIndex)
                {
                    otCall.OneTouchCallZoneIndex = 255;
                    otCall.OneTouchCallContactIndex = 255;
                    otCall.OneTouchCallType = 255;
                    otCall.OneTouchCallTextMessageIndex = 255;
                    otCall.OneTouchCallContactType = 255;
                    otCall.OneTouchCallContactCallId = 0;
                }
                else if ((otCall.OneTouchCallZoneIndex > selectedZoneIndex) && otCall.OneTouchCallZoneIndex != 255)
                {
                    otCall.OneTouchCallZoneIndex -= 1;
                }
            }
            byte zoneIndex;
            // Zone numbers are rewritten to match list positions. Example: deleting zone 1 of
            // zones 0, 1, 2 leaves zones numbered 0 and 1.
            for (zoneIndex = 0; zoneIndex < Cp.Zones.Count; zoneIndex++)
            {
                Cp.Zones[zoneIndex].ZoneIndex = zoneIndex;
            }
            UpdateZonesNodes();
            // Selection moves to the parent node because the deleted zone's node no longer exists
            // after UpdateZonesNodes.
            treeViewCodeplug.SelectedNode = treeViewCodeplug.SelectedNode.Parent;
            treeviewCodeplugRecordedExpansionSettings.PlaybackExpansions(this.treeViewCodeplug);
            this.treeviewCodeplugSelect();
        }

        private void contactDelete_OnClick(object sender, EventArgs e)
        {
            // A knob assignment that names a contact other than the selected one (and is not
            // "@Unassigned") sets this flag. It decides whether the registration-group check runs
            // as well as the revert-group check.
            bool checkAssignedContact = false;

            if (MessageBox.Show(Localization.ProjResourceMgrFact.GetString("@Delete_Contact_Question"), Localization.ProjResourceMgrFact.GetString("@Warning"),
                MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                foreach (var v in Cp.Zones[selectedZoneIndex].KnobAssignments)
                {
                    // if contact has assigned group
                    if (v.ContactName != treeViewCodeplug.SelectedNode.Text && v.ContactName != Localization.ProjResourceMgrFact.GetString("@Unassigned"))
                    {
                        checkAssignedContact = true;
                    }
                }

                if (checkAssignedContact == true)
                {
                    // Deletion needs both the revert-group and registration-group checks to return
                    // false. When either is true, its own error is shown (possibly both), and
                    // nothing is deleted.
                    if (CheckAssignRevertGroup() == false && CheckAssignRegistrationGroup() == false)
                    {
                        DeleteContact();
                    }
                    else
                    {
                        if (CheckAssignRevertGroup() == true)
                        {
                             MessageBox.Show(this, Localization.ProjResourceMgrFact.GetString("@Unable_Delete_Contact1"),
                            Localization.ProjResourceMgrFact.GetString("@Error"));
                        }
                        if (CheckAssignRegistrationGroup() == true)
                        {
                            System.Windows.Forms.MessageBox.Show(this, Localization.ProjResourceMgrFact.GetString("@Unable_Delete_Contact2"),
                                    Localization.ProjResourceMgrFact.GetString("@Error"));
                        }
                        return;
                    }
                }
                else
                {
                    // Without other assigned contacts, only the revert-group check can block the
                    // deletion.
                    if (CheckAssignRevertGroup() == true)
                    {
                        MessageBox.Show(this, Localization.ProjResourceMgrFact.GetString("@Unable_Delete_Contact1"),
                           Localization.ProjResourceMgrFact.GetString("@Error"));
                        return;
                    }
                    DeleteContact();
                }
            }
        }
        /// <summary>
        /// Since displaying a warning prompt depends on whether the user has selected "All Calls" as the Radio Contact (Call),
        /// a copy of this method has been added for the said reason. This method will be called when the user chooses "All Calls"
        /// as the Radio Contact
        /// </summary>
        /// <param name="sender">Parameter is unused.</param>
        /// <param name="e">Parameter is unused.</param>
        /// 
        private void contactDelete_OnClickNoWarning(object sender, EventArgs e)
        {
            // Runs the same assignment, revert-group and registration-group checks as
            // contactDelete_OnClick, skipping only the confirmation prompt.
            bool checkAssignedContact = false;
            foreach (var v in Cp.Zones[selectedZoneIndex].KnobAssignments)
            {
                // if contact has assigned group
                if (v.ContactName != treeViewCodeplug.SelectedNode.Text && v.ContactName != Localization.ProjResourceMgrFact.GetString("@Unassigned"))
                {
                    checkAssignedContact = true;
                }
            }
            if (checkAssignedContact == true)
            {
                if (CheckAssignRevertGroup() == false && CheckAssignRegistrationGroup() == false)
                {
                    DeleteContact();
                }
                else
                {
                    if (CheckAssignRevertGroup() == true)
                    {
                        MessageBox.Show(this, Localization.ProjResourceMgrFact.GetString("@Unable_Delete_Contact1"),
                       Localization.ProjResourceMgrFact.GetString("@Error"));
                    }
                    if (CheckAssignRegistrationGroup() == true)
                    {
                        System.Windows.Forms.MessageBox.Show(this, Localization.ProjResourceMgrFact.GetString("@Unable_Delete_Contact2"),
                                Localization.ProjResourceMgrFact.GetString("@Error"));
                    }
                    return;
                }
            }
            else
            {
                if (CheckAssignRevertGroup() == true)
                {
                    MessageBox.Show(this, Localization.ProjResourceMgrFact.GetString("@Unable_Delete_Contact1"),
                        Localization.ProjResourceMgrFact.GetString("@Error"));
                    return;
                }
                DeleteContact();
            }
        }
        /// <summary>
        /// Removes the contact selected in the tree from the selected zone and repairs everything
        /// that refers to it. That includes one-touch calls, knob assignments, the revert contact
        /// and scan lists. Contact indexes are renumbered to list positions, so index-based
        /// references are realigned after the removal.
        /// </summary>
        private void DeleteContact()
        {
            AddUndoList(true, false);

            string delConName = "";
            uint delCallId = 0;
            uint delCallType = 0xFF; //assume none assigned
            string revName = "";
            int revertNetworkIndex = 0;
            CpContact delContact = new CpContact();
            CpChannelSelection tmpScanChannel = new CpChannelSelection();
            CpContact revConTact = new CpContact(); 

            // The revert contact is read from the network level from Release2dot10 onward, using
            // the first network whose ID matches the zone's and whose revert zone is this zone.
            // Older codeplugs read it from the codeplug level. Its name is saved now so its new
            // position can be found after the removal.
            if (Cp.CodeplugVersion >= (ushort)ComCodeplug.CpVersion.Release2dot10)
            {
                //find revert from network level
                foreach (CpNetwork network in Cp.Networks)
                {
                    if (network.NetworkID == Cp.Zones[selectedZoneIndex].ZoneNetworkID && network.RevertZoneIndex == selectedZoneIndex)
                    {
                        revName = Cp.Zones[selectedZoneIndex].Contacts[network.RevertContactIndex].ContactName;
                        revertNetworkIndex = Cp.Networks.IndexOf(network);                       
                        break;
                    }
                }                
            }
            else 
            {
                if (Cp.RevertZoneIndex == selectedZoneIndex)
                {
                    revName = Cp.Zones[selectedZoneIndex].Contacts[Cp.RevertContactIndex].ContactName;
                }
            }
            if (revName != "")
            {
                revConTact = Cp.Zones[selectedZoneIndex].GetContact(revName);
            }
            // Only the first contact whose name equals the selected node's text is removed. Its
            // name, call ID and type are kept so references to it can be cleared later.
            foreach (CpContact item in Cp.Zones[selectedZoneIndex].Contacts)
            {
                if (item.ContactName == treeViewCodeplug.SelectedNode.Text)
                {
                    delConName = item.ContactName;
                    delCallId = item.CallId;
                    delCallType = item.CallType;
                    delContact = new CpContact(item.ContactName, item.CallType, item.CallReceiveTone);
                    // The first six one-touch calls are checked. Any that point at this zone, call
                    // ID, type and contact index are reset to the 255 "unassigned" markers.
                    for (int i = 0; i < 6; i++)
                    {
                        if (Cp.OneTouchCalls[i].OneTouchCallZoneIndex == selectedZoneIndex &&
                            Cp.OneTouchCalls[i].OneTouchCallContactCallId == item.CallId &&
                            Cp.OneTouchCalls[i].OneTouchCallContactType == item.CallType &&
                            Cp.OneTouchCalls[i].OneTouchCallContactIndex == item.ContactIndex)
                        {
                            Cp.OneTouchCalls[i].OneTouchCallZoneIndex = 255;
                            Cp.OneTouchCalls[i].OneTouchCallContactIndex = 255;
                            Cp.OneTouchCalls[i].OneTouchCallType = 255;
                            Cp.OneTouchCalls[i].OneTouchCallTextMessageIndex = 255;
                            Cp.OneTouchCalls[i].OneTouchCallContactType = 255;
                            Cp.OneTouchCalls[i].OneTouchCallContactCallId = 0;
                        }
                    }
                    Cp.Zones[selectedZoneIndex].Contacts.Remove(item);
                    break;
                }
            }

            treeViewCodeplug.SelectedNode.Remove();

            // Contact indexes are renumbered to list positions. Example: deleting the contact at
            // index 2 of five changes indexes 3 and 4 to 2 and 3.
            foreach (CpContact item in Cp.Zones[selectedZoneIndex].Contacts)
            {
                item.ContactIndex = (byte)Cp.Zones[selectedZoneIndex].Contacts.IndexOf(item);
            }

            foreach (CpChannelSelection chSel in Cp.Zones[selectedZoneIndex].KnobAssignments)
            {
                // Channels using the deleted contact become "@Unassigned" with no registration
                // group. For a channel that only uses it as a registration group, a deleted All
                // Call on a Private channel falls back to the site All Call. Other cases clear the
                // group.
                if (chSel.ContactName == delConName)
                {
                    chSel.ContactName = Localization.ProjResourceMgrFact.GetString("@Unassigned");
                    chSel.ContactCallId = 0;
                    chSel.ContactCallType = 255;
                    chSel.RegistrationGroupName = "";
                    chSel.RegistrationGroupCallId = 0;
                    chSel.RxOnly = false;
                }
                else if (chSel.RegistrationGroupCallId == delCallId && chSel.RegistrationGroupCallId != chSel.ContactCallId && chSel.RegistrationGroupCallType == delCallType)
                {
                    if (chSel.ContactCallType == (ushort)ContactType.Private && delCallType == (ushort)ContactType.AllCall)
                    {
                        chSel.RegistrationGroupName = Localization.ProjResourceMgrFact.GetString("@Site_All_Call_Voice");
                        chSel.RegistrationGroupCallId = ComConfig.SITE_ALL_CALL_VOICE_ID;
                    }
                    else
                    {
                        chSel.RegistrationGroupName = "";
                        chSel.RegistrationGroupCallId = 0;
                    }
                }
            }
            if (Cp.CodeplugVersion >= (ushort)ComCodeplug.CpVersion.Release2dot10)
            {
                // When the revert contact is the deleted one (same name and call type), the revert
                // zone is set to NoBankSelected. Otherwise the revert contact index is looked up
                // again, because removal may have shifted it; for example, index 4 becomes 3 after
                // index 2 is deleted.
                if (revConTact.ContactName == delContact.ContactName && revConTact.CallType == delContact.CallType)
                {
                    Cp.Networks[revertNetworkIndex].RevertZoneIndex = NoBankSelected;
                    Cp.Networks[revertNetworkIndex].RevertContactIndex = 0;                    
                }
                else if (revName != "")
                {
                    Cp.Networks[revertNetworkIndex].RevertContactIndex = (byte)Cp.Zones[selectedZoneIndex].Contacts.IndexOf(revConTact);
                } 
            }
            else
            {
                if (revConTact.ContactName == delContact.ContactName && revConTact.CallType == delContact.CallType)
                {
                    Cp.RevertZoneIndex = NoBankSelected;                  
                }
                else if (revName != "")
                {
                    Cp.RevertContactIndex = (byte)Cp.Zones[selectedZoneIndex].Contacts.IndexOf(revConTact);
                }              
            }
            // One-touch calls in this zone are matched to the remaining contacts by call type and
            // call ID, and take the renumbered contact index.
            foreach (CpContact tmpCpContact in Cp.Zones[selectedZoneIndex].Contacts)
            {
                for (int i = 0; i < 6; i++)
                {
                    if (Cp.OneTouchCalls[i].OneTouchCallZoneIndex != 255 && Cp.OneTouchCalls[i].OneTouchCallZoneIndex == selectedZoneIndex && Cp.OneTouchCalls[i].OneTouchCallContactType == tmpCpContact.CallType && Cp.OneTouchCalls[i].OneTouchCallContactCallId == tmpCpContact.CallId)
                    {
                            Cp.OneTouchCalls[i].OneTouchCallContactIndex = (byte)tmpCpContact.ContactIndex;
                    }
                }
            }

           

            // In each zone, at most one scan-list entry is removed: the first one that points at
            // this zone and the deleted contact's name.
            foreach (var v in Cp.Zones)
            {
                for (int i = 0; i < v.ScanList.Count; i++)
                {
                    tmpScanChannel = v.ScanList[i];
                    if (v.ScanList[i].ZoneIndex == selectedZoneIndex && v.ScanList[i].ContactName == delConName)
                    {

                        Cp.Zones[v.ZoneIndex].ScanList.Remove(tmpScanChannel);
                        break;
                    }
                }
            }
            treeviewCodeplugSelect();            
        }

        private void treeViewCodeplug_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (!ignoreContactNameUpdates)
            {
                string originalText = e.Node.Text;
                string newText = e.Label;
                bool getOut = false;

                if (e.Label != null && treeViewCodeplug.SelectedNode.Parent.Text.Equals(Localization.ProjResourceMgrFact.GetString("@Contacts")))
                {

                    var nodes = treeViewCodeplug.SelectedNode.Parent.Nodes;

                    // Renaming to a name that another sibling node already has cancels the edit
                    // and shows a message. The node being edited is excluded by comparing indexes.
                    foreach (TreeNode node in nodes)
                    {
                        if (node.Text == newText && node.Index != e.Node.Index)
                        {
                            e.CancelEdit = true;
                            MessageBox.Show(string.Format(Localization.ProjResourceMgrFact.GetString("@Form1_Text_Validate_Exist_Already"), newText));
                            getOut = true;
                            break;
                        }
                    }
                    if (!getOut)
                    {
                        AddUndoList(true, false);

                        //Walk the Contacts, changing the appropriate Contact name.
                        foreach (CpContact item in Cp.Zones[selectedZoneIndex].Contacts)
                        {
                            if (item.ContactName == originalText)
                            {
                                item.ContactName = newText;
                                break;
                            }
                        }
                        //Walk the Channels, changin any references to the renamed Contact.
                        foreach (CpChannelSelection item in Cp.Zones[selectedZoneIndex].KnobAssignments)
                        {
                            if (item.ContactName == originalText)
                            {
                                item.ContactName = newText;
                            }
                        }
                    }
                }

                // The edit is ended even when nothing was renamed, so the tree leaves label-edit
                // mode.
                treeViewCodeplug.SelectedNode.EndEdit(false);
            }
        }
        #region Tree View Event Handlers

        /// <summary>
        /// Group contacts are added without a receive tone.
        /// </summary>
        private void groupCallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewContact((ushort)ContactType.Regular, false);
        }

        /// <summary>
        /// Private contacts are added with the receive tone enabled.
        /// </summary>
        private void privateCallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewContact((ushort)ContactType.Private, true);
        }

        /// <summary>
        /// A multigroup contact is only added when a multigroup ID is available and the selected
        /// zone does not already contain one. This allows at most one multigroup contact per zone.
        /// </summary>
        private void multiGroupCallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool flag = false;
            if (GetMultiGroupID() == 0)
            {
                System.Windows.Forms.MessageBox.Show(this, Localization.ProjResourceMgrFact.GetString("@NO_NID_Assigned_Zone"),
                        Localization.ProjResourceMgrFact.GetString("@Error"));
                return;
            }
            if (Cp.Zones.Count > 0)
            {
                foreach (var v in Cp.Zones[selectedZoneIndex].Contacts)
                {
                    if (v.CallType == (ushort)ContactType.MultiGroup)
                    {
                        MessageBox.Show(this, Localization.ProjResourceMgrFact.GetString("@Max_Multigroup_Zone"));
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    AddNewContact((ushort)ContactType.MultiGroup, true);
                }
            }
        }
    }
    #endregion Tree View Event Handlers

}
