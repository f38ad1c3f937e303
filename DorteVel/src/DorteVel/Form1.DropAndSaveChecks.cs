/*
 * Handles channel drag-and-drop in the frequency tree, plus the checks and save routines for
 * codeplug (.cno) and frequency (.tfn) files. DragOver and DragDrop accept a drop only where a
 * channel node lands on a node whose parent is the localized Repeaters node. On such a drop, the
 * channel recorded in prevSiteIndex/prevChanIndex is copied into the target, and on a Move the
 * source is reset. saveCodePlug runs zone, channel-selection, registration-group, network-ID and
 * network-list checks in that order before writing the encrypted codeplug XML;
 * ValidateRegistrationGroups in turn calls CheckRegGroupName and CheckEmergencyAlertRules. The
 * remaining checks read the selected tree node and selectedZoneIndex to test revert and
 * registration group assignments.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Deployment;
using System.Deployment.Application;
using System.Configuration;

using Trident;
using DorteVel.Localization;
using DorteVel.Util.Common.Config;

namespace DorteVel
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Completes a drop by copying Tx, Rx, color code and IsCc from the channel at
        /// prevSiteIndex/prevChanIndex into the target channel, then selecting the target. Those
        /// two indices are expected to already hold the dragged channel's site and channel
        /// position.
        /// </summary>
        private void treeViewFrequencies_DragDrop(object sender, DragEventArgs e)
        {
            // Cleared first, so the flag drops even when the drop is rejected below.
            DragDropInProgress = false;

            // Only TreeNode data is handled; any other dropped data is ignored.
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                // Retrieve the client coordinates of the drop location.
                Point targetPoint =
                    ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
                // GetNodeAt returns null over empty space, and the next test rejects that case.
                TreeNode targetNode = ((TreeView)sender).GetNodeAt(targetPoint);

                // This is the same acceptance test as DragOver, so a drop is applied only where
                // DragOver showed an effect.
                if (targetNode != null && targetNode.Parent != null && targetNode.Parent.Text.Equals(ProjResourceMgrFact.GetString("@Repeaters")) && dragNodeType == (int)eDragNodeType.CHANNEL) // Check if the target node is under Repeaters and if the drag_n_drop node is a channel
                {
                    // The tree is site, then Repeaters, then channel, so the grandparent's Index
                    // is the site index and the node's own Index is the channel index. For
                    // example, the third channel under the second site gives site 1, channel 2.
                    int targetRepeatSite = targetNode.Parent.Parent.Index;
                    int targetRepeatChan = targetNode.Index;

                    // Only these four fields are copied; the target's other channel fields stay as
                    // they were.
                    FreqFile.Sites[targetRepeatSite].Channels[targetRepeatChan].TxFreq = FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].TxFreq;
                    FreqFile.Sites[targetRepeatSite].Channels[targetRepeatChan].RxFreq = FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].RxFreq;
                    FreqFile.Sites[targetRepeatSite].Channels[targetRepeatChan].ColorCode = FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].ColorCode;
                    FreqFile.Sites[targetRepeatSite].Channels[targetRepeatChan].IsCc = FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].IsCc;
                    
                    // A Move onto a different channel also resets the source channel; a Copy leaves it as it was.
                    if(CurrentEffect == DragDropEffects.Move && !(targetRepeatSite == prevSiteIndex && targetRepeatChan == prevChanIndex))
                    {
                        // The fourth character of model picks the reset frequencies for the source
                        // channel, so model must have at least four characters. For O, P, S and
                        // any other character the frequencies are left unchanged, but color code
                        // and IsCc are still cleared below.
                        switch (model[3])
                        {
                            case 'R':
                                // Resets both directions to the value from GetMinFrequencyRange,
                                // cast to double.
                                FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].TxFreq = (double)GetMinFrequencyRange();
                                FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].RxFreq = (double)GetMinFrequencyRange();
                                break;
                            case 'Q':
                                FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].TxFreq = 403000000.0;
                                FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].RxFreq = 403000000.0;
                                break;
                            case 'T':
                                FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].TxFreq = 450000000.0;
                                FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].RxFreq = 450000000.0;
                                break;
                            case 'J':
                                FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].TxFreq = 136000000.0;
                                FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].RxFreq = 136000000.0;
                                break;
                            case 'U':
                                // For U the reset pair depends on the source site's bandwidth, and
                                // Tx and Rx get different values, unlike the other cases.
                                if (FreqFile.Sites[prevSiteIndex].BandWidth == CommEnum.Bandwidth.DUAL_BAND_800)
                                {
                                    FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].TxFreq = 806000000.0;
                                    FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].RxFreq = 851000000.0;
                                }
                                else
                                {
                                    FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].TxFreq = 896000000.0;
                                    FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].RxFreq = 935000000.0;
                                }
                                break;
                            case 'N':
                                FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].TxFreq = 350000000;
                                FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].RxFreq = 350000000;
                                break;
                            case 'O':
                            case 'P':
                            case 'S':
                                break;
                            default:
                                break;
                        }
                        // These two are cleared for every model whenever a Move resets the source.
                        FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].ColorCode = 0;
                        FreqFile.Sites[prevSiteIndex].Channels[prevChanIndex].IsCc = false;
                    }
                    // The receiving channel becomes the selected node for both Copy and Move.
                    treeViewFrequencies.SelectedNode = targetNode;
                }
            }
        }

        /// <summary>
        /// Shows CurrentEffect on entry; DragOver then narrows it for each node under the cursor.
        /// </summary>
        private void treeViewFrequencies_DragEnter(object sender, DragEventArgs e)
        {
            // CurrentEffect is shared with DragDrop, which checks it to decide whether the source
            // is reset.
            e.Effect = CurrentEffect;
        }

        /// <summary>
        /// Recomputes the effect as the cursor moves. It shows CurrentEffect over a valid repeater
        /// channel and None elsewhere; with None, Windows Forms does not raise DragDrop at that
        /// point.
        /// </summary>
        private void treeViewFrequencies_DragOver(object sender, DragEventArgs e)
        {
            //Show what action will take place on drop 

            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                // The event gives screen coordinates, and GetNodeAt needs the tree's client
                // coordinates.
                Point targetPoint =
                       ((TreeView)sender).PointToClient(new Point(e.X, e.Y));

                    TreeNode targetNode = ((TreeView)sender).GetNodeAt(targetPoint);
                    // The parent's text is compared with the localized Repeaters string, so this
                    // test follows the active UI language.
                    if (targetNode != null && targetNode.Parent != null && targetNode.Parent.Text.Equals(ProjResourceMgrFact.GetString("@Repeaters")) && dragNodeType == (int)eDragNodeType.CHANNEL)
                    {
                        e.Effect = CurrentEffect;
                    }
                    else
                    {
                        // None applies over empty space, over nodes not under Repeaters, and when
                        // the dragged node is not a channel.
                        e.Effect = DragDropEffects.None;
                    }
                
            }
        }

        // Company defined rules - This EA rule test should be done only when there is one network defined.
        private bool CheckEmergencyAlertRules()
        {
            // Starts true, and any failing rule sets it false. The three flags collect findings
            // from the zone pass so that each message is shown at most once, at the end.
            bool originalResult = true;
            bool emergencyRevertChannelExists = false;
            bool outboundChannelExists = false;
            bool defaultEmergencyRevertGroupOn = false;

            try {
                // If no matching contact is found, callId stays 0 and the knob-assignment scan
                // then looks for registration group call ID 0.
                uint callId = 0;
                string callName = "";
                // With more than one network, every rule is skipped and true is returned.
                if (Cp.Networks.Count <= 1) // We test only when at most one network is defined.
                {

                    foreach (CodeplugArea.CpZone currentZone in Cp.Zones)
                    {
                        // Zones whose EmergencyType is 0 take no part in these rules.
                        if (currentZone.EmergencyType != 0)
                        {
                            // CONFIGURATION ERROR #3:  Inbound and Outbound Emergency modes are configured in a multi-call Emergency Alarm configuration or Emergency Call Configuration, but Default EAK Revert Group is OFF and the selected NA Revert Group is not valid (no_rv and unassigned)
                            if ((currentZone.EmergencyMode == 1 || currentZone.EmergencyMode == 0) && currentZone.EmergencyRevertGroup == 1)
                            {
                                // Set for mode 0 or 1 with EmergencyRevertGroup 1; it only raises
                                // Error2 below if some zone also has mode 2.
                                defaultEmergencyRevertGroupOn = true;
                            }

                            // CONFIGURATION ERROR #2 : Inbound Only Emergency Mode is configured in an Emergency Alarm configuration or an Emergency Call configuration
                            //                          And Revert Group is not valid ("Revert Group Not Used" or "Unassigned")
                            if (currentZone.EmergencyMode == 2)  // Inbound-only mode
                            {
                                // Any zone in mode 2 sets this flag. The later callId match only
                                // counts when it is set, and Error2 also requires it.
                                outboundChannelExists = true;

                                // From CODEPLUG_VERSION_ONE_DOT_THREE on, the revert zone is held
                                // per network, so the zone's network is looked up; older codeplugs
                                // use the single codeplug-wide RevertZoneIndex.
                                if (Cp.CodeplugVersion >= ComConfig.CODEPLUG_VERSION_ONE_DOT_THREE)
                                {
                                    foreach (CodeplugArea.CpNetwork existingNetwork in Cp.Networks)
                                    {
                                        if (existingNetwork.NetworkID == currentZone.ZoneNetworkID)
                                        {
                                            // A mode-2 zone fails the rule when its network's
                                            // revert zone is NONE or MULTIGROUP.
                                            if ((existingNetwork.RevertZoneIndex == ComConfig.REVERT_ZONE_NONE || existingNetwork.RevertZoneIndex == ComConfig.REVERT_ZONE_MULTIGROUP))
                                            {
                                                emergencyRevertChannelExists = true;
                                                originalResult = false;
                                                // Stops at the first failing network for this zone;
                                                // the outer zone loop continues.
                                                break;
                                            }
                                        }                                        
                                    }
                                }
                                else
                                    if ((Cp.RevertZoneIndex == ComConfig.REVERT_ZONE_NONE) || (Cp.RevertZoneIndex == ComConfig.REVERT_ZONE_MULTIGROUP))
                                    {
                                        emergencyRevertChannelExists = true;
                                        originalResult = false;
                                    }
                            }
                        }
                    }

                    // CONFIGURATION ERROR #1:
                    // Revert Group is the same as the destination of an Emergency Alert Alarm Contact
                    if (Cp.CodeplugVersion >= ComConfig.CODEPLUG_VERSION_ONE_DOT_THREE)
                    {
                        // For each network with a real revert zone and contact, this checks
                        // whether the revert contact's call ID is a registration group in a zone
                        // on the same network.
                        foreach (CodeplugArea.CpNetwork existingNetwork in Cp.Networks)
                        {
                            // If existingNetwork.RevertZoneIndex == ComConfig.REVERT_ZONE_NONE, then it causes an index out of bounds exception.
                            if (existingNetwork.RevertZoneIndex != ComConfig.REVERT_ZONE_NONE && existingNetwork.RevertZoneIndex != ComConfig.REVERT_ZONE_MULTIGROUP)
                            {
                                // A RevertContactIndex of 255 is skipped; any other value indexes
                                // into the revert zone's Contacts.
                                if (existingNetwork.RevertContactIndex != 255)
                                {
                                    //Get Call Id of the zone that is assigned as the Revert Zone.
                                    callName = Cp.Zones[existingNetwork.RevertZoneIndex].Contacts[existingNetwork.RevertContactIndex].ContactName;
                                    // All contacts with that name are scanned, so with duplicate
                                    // names the last match's CallId is used. A contact named Site
                                    // All Call leaves callId unchanged.
                                    foreach (CodeplugArea.CpContact existingContact in Cp.Zones[existingNetwork.RevertZoneIndex].Contacts)
                                    {
                                        if (existingContact.ContactName == callName && existingContact.ContactName != ProjResourceMgrFact.GetString("@Site_All_Call"))
                                        {
                                            callId = existingContact.CallId;
                                        }
                                    }

                                    //If this callId is used as the emergency group in another zone, that other zone is tested for CONFIGURATION ERROR #3
                                    foreach (CodeplugArea.CpZone existingZone in Cp.Zones)
                                    {
                                        // Only zones on the same network as the revert group are
                                        // checked.
                                        if (existingZone.ZoneNetworkID == existingNetwork.NetworkID)
                                        {
                                            foreach (CodeplugArea.CpChannelSelection ka in existingZone.KnobAssignments)
                                            {
                                                if (ka.RegistrationGroupCallId == callId)
                                                {
                                                    if (outboundChannelExists)  // Since an outbount channel of NA that has this Revert Group exists, the revert group configuration error must be propagated.
                                                    {
                                                        emergencyRevertChannelExists = true;
                                                        originalResult = false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }// end of for multiple nets
                    }
                    else
                    {
                        //If emergency revert group is Zone All Calls or Not Assigned (never equals None)
                        if ((Cp.RevertZoneIndex != ComConfig.REVERT_ZONE_NONE) && (Cp.RevertZoneIndex != ComConfig.REVERT_ZONE_MULTIGROUP))
                        {
                            // A RevertContactIndex of 255 is skipped, the same as in the
                            // per-network branch.
                            if (Cp.RevertContactIndex != 255)
                            {
                                //Get Call Id of the zone that is assigned as the Revert Zone.
                                callName = Cp.Zones[Cp.RevertZoneIndex].Contacts[Cp.RevertContactIndex].ContactName;
                                // Same name scan as the per-network branch: the last matching name
                                // wins, and Site All Call is ignored.
                                foreach (CodeplugArea.CpContact existingContact in Cp.Zones[Cp.RevertZoneIndex].Contacts)
                                {
                                    if (existingContact.ContactName == callName && existingContact.ContactName != ProjResourceMgrFact.GetString("@Site_All_Call"))
                                    {
                                        callId = existingContact.CallId;
                                    }
                                }

                                //If this callId is used as the emergency group in another zone, that other zone is true for CONFIGURATION ERROR #3
                                foreach (CodeplugArea.CpZone existingZone in Cp.Zones)
                                {
                                    // Unlike the per-network branch, every zone is scanned,
                                    // because there is a single codeplug-wide revert setting.
                                    foreach (CodeplugArea.CpChannelSelection ka in existingZone.KnobAssignments)
                                    {
                                        if (ka.RegistrationGroupCallId == callId)
                                        {
                                            if (outboundChannelExists)  // Since an outbount channel of NA that has this Revert Group exists, the revert group configuration error must be propagated.
                                            {
                                                emergencyRevertChannelExists = true;
                                                originalResult = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Error1 covers both the mode-2 revert check and the revert call ID match
                    // found above.
                    if (emergencyRevertChannelExists)
                    {
                        MessageBox.Show(ProjResourceMgrFact.GetString("@Form1_Emergency_Alert_Rule_Error1"));
                        originalResult = false;
                    }

                    // Error2 needs a mode-2 zone plus a mode 0/1 zone with EmergencyRevertGroup 1.
                    // Both messages can appear in one call.
                    if (outboundChannelExists)
                    {
                        if (defaultEmergencyRevertGroupOn)
                        {
                            MessageBox.Show(ProjResourceMgrFact.GetString("@Form1_Emergency_Alert_Rule_Error2"));
                            originalResult = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is only written to the console, and the result gathered so far is
                // returned; that is true if no rule had failed yet.
                Console.WriteLine("CheckEmergencyAlertRules() - Exception Error : " + ex.ToString());
            }

            return originalResult;
        }

        #region Funtions to invoke user controls
        /// <summary>
        /// Returns the text after the last backslash, e.g. "C:\cp\a.cno" gives "a.cno". A string
        /// with no backslash is returned whole, and one ending in a backslash gives "".
        /// </summary>
        private string GetFileName(string str)
        {
            string[] split = str.Split(new string[] { @"\" }, StringSplitOptions.None);
            return split[split.Length - 1];
        }

        //Save CP
        private bool saveCodePlug()
        {
            // Asks for a path and writes only when every check passes; it returns true only when
            // the encrypted file was written.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = ProjResourceMgrFact.GetString("@File_Dialog_Codeplug_Files") + " (*.cno)|*.cno|" + ProjResourceMgrFact.GetString("@File_Dialog_All_Files") + " (*.*)|*.*";
            saveFileDialog.FilterIndex = 0;
            saveFileDialog.RestoreDirectory = true;
            // The dialog opens on the folder and name of the last opened codeplug.
            saveFileDialog.InitialDirectory = openedCp_path;
            saveFileDialog.FileName = openedCp_filename;
            string xml = "";
            bool bRetVal = false;

            // Cancelling the dialog returns false without running any check.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // If ValidateZoneGroups or ValidateZoneChannelSelections returns false,
                    // nothing is written and false is returned, with no message shown here.
                    if (ValidateZoneGroups())
                    {
                        if (ValidateZoneChannelSelections())
                        {
                            // ValidateRegistrationGroups shows its own messages, so this line just
                            // returns false.
                            if (!ValidateRegistrationGroups())
                                return false;

                            if (CheckZoneNetworkID())
                            {
                                if (CheckNetworkList())
                                {
                                    // The XML is encrypted with keyString through
                                    // Trident.Cryptography.EncryptString and written as text;
                                    // FileMode.Create replaces any existing file.
                                    xml = Cp.ComposeXml();
                                    String encryptedString = Trident.Cryptography.EncryptString(xml, keyString);

                                    using (StreamWriter stream = new StreamWriter(new FileStream(saveFileDialog.FileName, FileMode.Create)))
                                    {
                                        stream.Write(encryptedString);
                                        stream.Flush();
                                        bRetVal = true;
                                        // Clearing the change flag marks the codeplug as saved.
                                        undoEngine.bAnyChangeCpMade = false;
                                    }

                                    // With a debugger attached, the plain XML is also written.
                                    // Replace changes every "cno" in the full path, so "a.cno"
                                    // becomes "a.xml".
                                    if (Debugger.IsAttached)
                                    {
                                        using (StreamWriter xmlStream = new StreamWriter(new FileStream(saveFileDialog.FileName.Replace("cno", "xml"), FileMode.Create)))
                                        {
                                            xmlStream.Write(xml);
                                            xmlStream.Flush();
                                            bRetVal = true;
                                            undoEngine.bAnyChangeCpMade = false;
                                        }
                                    }
                                }
                                else
                                {
                                    // Each failed network check shows its own localized error,
                                    // owned by this form, and returns false.
                                    MessageBox.Show(this, ProjResourceMgrFact.GetString("@Codeplug_Networks_List_NetworkID_Zero"), ProjResourceMgrFact.GetString("@Error"));
                                    bRetVal = false;
                                }
                            }
                            else
                            {
                                MessageBox.Show(this, ProjResourceMgrFact.GetString("@Codeplug_Zone_NetworkID_Zero"), ProjResourceMgrFact.GetString("@Error"));
                                bRetVal = false;
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are written to ErrLg and the console, and false is returned.
                    ErrLg.Write("Exception while saving file: " + ex.ToString());
                    Console.WriteLine("Exception while saving file: " + ex.ToString());
                    bRetVal = false;
                }
            }

            return bRetVal;

        }

        //Save FF
        private bool saveFrequencyFile()
        {
            // Returns true only when the OTA-encoded frequency file was written.
            bool bRetVal = false;

            // A frequency file with no sites is refused before any dialog opens.
            if (FreqFile.Sites.Count == 0)
            {
                MessageBox.Show(this, ProjResourceMgrFact.GetString("@Frequency_Save_Site_Error"), ProjResourceMgrFact.GetString("@Error"));
            }
            else
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = ProjResourceMgrFact.GetString("@File_Dialog_Frequency_Files") + " (*.tfn)|*.tfn|" + ProjResourceMgrFact.GetString("@File_Dialog_All_Files") + " (*.*)|*.*";
                saveFileDialog.FilterIndex = 0;
                saveFileDialog.RestoreDirectory = true;
                // The default name is built from network ID and version, e.g. NetworkId 5 with
                // version 1, 2, 3 gives "5_ver1_2_3.tfn".
                saveFileDialog.FileName = string.Format("{0}_ver{1}_{2}_{3}.tfn", FreqFile.NetworkId, FreqFile.MajorVer, FreqFile.MinorVer, FreqFile.BuildVer);
                // A version of 0.0.0 is refused with its own error, unless NetworkId is 0, in
                // which case the network ID error is shown instead.
                if ((FreqFile.MajorVer != 0 || FreqFile.MinorVer != 0 || FreqFile.BuildVer != 0))
                {
                    // Because && short-circuits, no dialog is shown when NetworkId is 0. A
                    // cancelled dialog falls through with false and no message.
                    if ((FreqFile.NetworkId != 0x0) && (saveFileDialog.ShowDialog() == DialogResult.OK))
                    {
                        try
                        {
                            // Unless isVersionDirty is set, the user is warned that the version is
                            // unchanged; only Yes continues, while No and Cancel both return
                            // false.
                            if (FreqFile.isVersionDirty || (MessageBox.Show(ProjResourceMgrFact.GetString("@Unchanged_Frequency_File_Version_Warning"), ProjResourceMgrFact.GetString("@Warning"), MessageBoxButtons.YesNoCancel) == DialogResult.Yes))
                            {
                                // EncodeForOTA writes into the memory stream, whose bytes are then
                                // read back from position 0 and copied into the new file.
                                MemoryStream MS = new MemoryStream();
                                FreqFile.EncodeForOTA(MS);
                                FileStream freq_FS = new FileStream(saveFileDialog.FileName, FileMode.Create);
                                byte[] temp = new byte[MS.Length];
                                MS.Position = 0;
                                MS.Read(temp, 0, temp.Length);
                                freq_FS.Write(temp, 0, temp.Length);
                                freq_FS.Flush();
                                freq_FS.Close();
                                FFFILE_OPEN_STATUS = 1;// Normal frequency file was saved
                                bRetVal = true;
                                undoEngine.bAnyChangeFrMade = false;
                            }
                            else
                            {
                                bRetVal = false;
                            }

                            // Runs after both the saved and the declined paths, but not when the
                            // try block throws earlier.
                            FreqFile.ComposeXml(); // function to transfer the formatted binary data to the xml member of the FreqFile object
                        }
                        catch (Exception ex)
                        {
                            ErrLg.Write("Exception while saving file: " + ex.ToString());
                            Console.WriteLine("Exception while saving file: " + ex.ToString());
                            bRetVal = false;
                        }
                    }
                    else if (FreqFile.NetworkId == 0x0)
                    {
                        MessageBox.Show(this, ProjResourceMgrFact.GetString("@Frequency_NetworkID_Zero"), ProjResourceMgrFact.GetString("@Error"));
                        bRetVal = false;
                    }
                }
                else if (FreqFile.NetworkId == 0x0)
                {
                    MessageBox.Show(this, ProjResourceMgrFact.GetString("@Frequency_NetworkID_Zero"), ProjResourceMgrFact.GetString("@Error"));
                    bRetVal = false;
                }
                else
                {
                    MessageBox.Show(this, ProjResourceMgrFact.GetString("@Frequency_Version_Number_Error"), ProjResourceMgrFact.GetString("@Error"));
                    bRetVal = false;
                }

            }

            return bRetVal;
        }

        // Asignment conditions and Revert group conditions are separated.
        private bool CheckAssignRevertGroup()
        {
            // True when the selected contact is the revert target: for codeplugs before
            // CODEPLUG_VERSION_ONE_DOT_THREE, any group call when revert is MULTIGROUP, or the
            // individual call at RevertContactIndex in the revert zone. Later versions hand off to
            // the per-network check.
            bool result = false;

            if (Cp.CodeplugVersion >= ComConfig.CODEPLUG_VERSION_ONE_DOT_THREE)
            {
                result = CheckReverGroupForMultipleNet();
            }
            else
            {
                if (Cp.RevertZoneIndex != ComConfig.REVERT_ZONE_NONE)
                {
                    foreach (CodeplugArea.CpContact contact in Cp.Zones[selectedZoneIndex].Contacts)
                    {
                        // Only the first contact whose name matches the selected node is tested;
                        // the final break ends the loop either way.
                        if ((contact.ContactName == treeViewCodeplug.SelectedNode.Text))
                        {
                            if ((contact.CallType == (byte)CodeplugArea.CallTypes.GroupCall) && (Cp.RevertZoneIndex == ComConfig.REVERT_ZONE_MULTIGROUP))
                            {
                                result = true;
                                break;
                            }
                            else if ((contact.CallType == (byte)CodeplugArea.CallTypes.IndividualCall) && (Cp.RevertContactIndex == Cp.Zones[selectedZoneIndex].Contacts.IndexOf(contact)) && (Cp.RevertZoneIndex == selectedZoneIndex))
                            {
                                result = true;
                                break;
                            }
                            break;
                        }
                    }
                }
            }

            return result;
        }

        // Asignment conditions and Revert group conditions are separated.
        /// <summary>
        /// Checks a conditions for revert group for chanel contact assignment for multiple networks. 
        /// </summary>
        /// <returns> returns True, if the criteria falls for default and none emergency revert groups. Otherwise, returns false </returns>
        private bool CheckReverGroupForMultipleNet()
        {
            bool result = false;

            // A new empty CpNetwork is used when no network matches the zone's ZoneNetworkID; if
            // several match, the last one is used.
            CodeplugArea.CpNetwork currentZNet = new CodeplugArea.CpNetwork();
            foreach (CodeplugArea.CpNetwork cpNet in Cp.Networks)
            {
                if (cpNet.NetworkID == Cp.Zones[selectedZoneIndex].ZoneNetworkID)
                {
                    currentZNet = cpNet;
                }
            }

            if (currentZNet.RevertZoneIndex != ComConfig.REVERT_ZONE_NONE)
            {
                foreach (CodeplugArea.CpContact contact in Cp.Zones[selectedZoneIndex].Contacts)
                {
                    if ((contact.ContactName == treeViewCodeplug.SelectedNode.Text))
                    {
                        // A match here is further gated by the zone's default emergency settings
                        // through CheckDefaultErRevertGroup. A name match that fails both tests
                        // keeps scanning later contacts.
                        if ((contact.CallType == (byte)CodeplugArea.CallTypes.GroupCall) && (currentZNet.RevertZoneIndex == ComConfig.REVERT_ZONE_MULTIGROUP))
                        {
                            result = CheckDefaultErRevertGroup();
                            break;
                        }
                        else if ((contact.CallType == (byte)CodeplugArea.CallTypes.IndividualCall) && (currentZNet.RevertContactIndex == Cp.Zones[selectedZoneIndex].Contacts.IndexOf(contact)) && (currentZNet.RevertZoneIndex == selectedZoneIndex))
                        {
                            result = CheckDefaultErRevertGroup();
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Checks a conditon for default emergency revert group value in default emergency setting for selected zone.
        /// </summary>
        /// <returns> True, if the emergency revert group value is 1 and the emergency type is not off. Otherwise, returns false. </returns>
        private bool CheckDefaultErRevertGroup()
        {
            bool result = false;

            // Reads the zone at selectedZoneIndex, so that index must point at an existing zone.
            CodeplugArea.CpZone currentZone = Cp.Zones[selectedZoneIndex];
            if (currentZone.EmergencyRevertGroup == 1 && currentZone.EmergencyType != (byte)CodeplugArea.EmergencyTypes.Off)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Returns false when the zone whose alias matches the selected node is a revert zone: per
        /// its network from CODEPLUG_VERSION_ONE_DOT_THREE on, or codeplug-wide before that.
        /// Otherwise, including when no alias matches, it returns true.
        /// </summary>
        private bool CheckZoneAssignRevert()
        {
            bool result = true;

            if (Cp.CodeplugVersion >= ComConfig.CODEPLUG_VERSION_ONE_DOT_THREE)
            {
                foreach (CodeplugArea.CpZone zone in Cp.Zones)
                {
                    if (zone.ZoneAlias == treeViewCodeplug.SelectedNode.Text)
                    {
                        foreach (CodeplugArea.CpNetwork cpNet in Cp.Networks)
                        {
                            // IndexOf gives the zone's position for comparison with the network's
                            // RevertZoneIndex; the break leaves only the network loop.
                            if (cpNet.NetworkID == zone.ZoneNetworkID && cpNet.RevertZoneIndex == Cp.Zones.IndexOf(zone))
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                if (Cp.RevertZoneIndex != ComConfig.REVERT_ZONE_NONE)
                {
                    foreach (CodeplugArea.CpZone zone in Cp.Zones)
                    {
                        if (zone.ZoneAlias == treeViewCodeplug.SelectedNode.Text)
                        {
                            if (Cp.RevertZoneIndex == Cp.Zones.IndexOf(zone))
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// A function to validate Registratio Group. This function is very dependent on KnobAssignment data which means
        /// tabletoptouch only uses KnobAssignment. "0" element on KnobAssignments is a emergency group in point of
        /// CPS's internal process. That's why it validates "0" element on KnobAssignments only.
        /// </summary>
        /// <returns>Returns True if it passes the rule for emergency registratio group assignment</returns>
        private bool ValidateRegistrationGroups()
        {
            // Fails when a zone with emergency enabled and EmergencyRevertGroup 0 has a knob
            // registration group that is either a CallType 4 contact of that zone, or
            // SITE_ALL_CALL_VOICE_ID with ContactCallType 1.
            bool boResult = true;

            // An empty zone list passes this rule but still goes through the name and alert checks
            // below.
            if (Cp.Zones.Count > 0)
            {
                foreach (CodeplugArea.CpZone zone in Cp.Zones)
                {
                    foreach (CodeplugArea.CpChannelSelection knobAssignment in zone.KnobAssignments)
                    {
                        foreach (CodeplugArea.CpContact contact in zone.Contacts)
                        {
                            if ((knobAssignment.RegistrationGroupCallId == contact.CallId && zone.EmergencyRevertGroup == 0 &&
                                contact.CallType == 4 && zone.EmergencyType != 0)
                                || (zone.EmergencyType != 0 && zone.EmergencyRevertGroup == 0 &&
                                knobAssignment.RegistrationGroupCallId == ComConfig.SITE_ALL_CALL_VOICE_ID && knobAssignment.ContactCallType == (uint)1))
                            {
                                boResult = false;
                                // The break leaves only the contact loop; any later match can only
                                // set false again.
                                break;
                            }
                        }
                    }
                }
            }

            // SetupDeviceMenuEnable(true) is called on every failing path of this method.
            if (!boResult)
            {
                MessageBox.Show(this, ProjResourceMgrFact.GetString("@Form1_cbEmergencyType_Warning"));
                SetupDeviceMenuEnable(true);
            }

            // The later checks run only when the first rule passed, so at most one of this
            // method's own messages is shown, although CheckEmergencyAlertRules may add its own.
            if (boResult)
            {
                if (!CheckRegGroupName())
                {
                    MessageBox.Show(this, ProjResourceMgrFact.GetString("@Empty_Registraion_Group_Name"));
                    boResult = false;
                    SetupDeviceMenuEnable(true);
                }
                else if (!(boResult = CheckEmergencyAlertRules()))
                {
                    // The assignment in the else-if condition makes CheckEmergencyAlertRules's
                    // result the value this method returns.
                    SetupDeviceMenuEnable(true);
                }
            }

            return boResult;
        }

        // Bug fix : In case that the user just save the RR file, let him save the RR at preconditions.
        private bool CheckRegGroupName()
        {
            // Returns false when any knob assignment whose contact is neither the localized nor
            // the literal "Unassigned" has an empty registration group name.
            bool result = true;

            try
            {
                if (Cp.Zones.Count > 0)
                {
                    foreach (CodeplugArea.CpZone zone in Cp.Zones)
                    {
                        foreach (CodeplugArea.CpChannelSelection knobAssignment in zone.KnobAssignments)
                        {
                            // Both the localized text and the literal English text count as
                            // unassigned, so either form is skipped.
                            if ((knobAssignment.ContactName != ProjResourceMgrFact.GetString("@Unassigned")) && !knobAssignment.ContactName.Equals("Unassigned"))
                            {
                                if (knobAssignment.RegistrationGroupName.Equals(string.Empty) || knobAssignment.RegistrationGroupName == null)
                                {
                                    result = false;
                                    break;
                                }
                            }
                        }
                    }
                }
                
            }
            catch (Exception e)
            {
                // Any exception, for example from a null ContactName, makes the check fail.
                result = false;
                Console.WriteLine("Exception - CheckRegGroupName() : " + e.ToString());
            }
            
            return result;
        }

        private bool CheckAssignRegistrationGroup()
        {
            // True when the first contact in the selected zone whose name matches the selected
            // node has its CallId used as a registration group with RegistrationGroupCallType 1 on
            // a knob assignment of that zone.
            bool result = false;

            foreach (CodeplugArea.CpContact contact in Cp.Zones[selectedZoneIndex].Contacts)
            {
                if (contact.ContactName == treeViewCodeplug.SelectedNode.Text)
                {
                    foreach (CodeplugArea.CpChannelSelection knobAssignment in Cp.Zones[selectedZoneIndex].KnobAssignments)
                    {
                        if ((knobAssignment.RegistrationGroupCallType == 1) && (knobAssignment.RegistrationGroupCallId == contact.CallId))
                        {
                            result = true;
                            break;
                        }
                    }
                    // Stops after the first name match, whether or not a knob assignment matched.
                    break;
                }
            }

            return result;
        }
        #endregion
    }
}
