/*
 * Replicates zones, moves or copies contacts between zones by drag-and-drop in the codeplug tree,
 * starts channel drags in the frequencies tree, and writes the open codeplug or the frequency
 * files to a connected radio. Both clone paths connect through xnlEngine, request the model
 * number, pump UI messages for two seconds, confirm model and serial with the user, then refuse
 * when the model family differs or the radio is the one the codeplug came from. The drag handlers
 * share form fields: ItemDrag sets dragNode, dragNodeType, CurrentEffect and the source zone, site
 * or channel index, which DragEnter, DragOver and DragDrop read later. A clone disables the device
 * menu at its start, and its failure paths call SetupDeviceMenuEnable(true) to enable it again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Deployment.Application;
using Trident;
using DorteVel.Localization;
using DorteVel.CodeplugArea;
using DorteVel.FrequencyFile_Area;

namespace DorteVel
{
    public partial class Form1 : Form
    {
        #region ReplicateZone

        /// <summary>
        /// Appends a clone of existingZone to Cp.Zones and builds its tree branch by hand: a zone
        /// node with Cut/Copy/Delete items, then Contacts, Channel_Selections, Emergency and Scan
        /// child nodes. Only the Contacts branch gets children; the other three start empty and the
        /// clone's scan list is cleared. When maxZonesPerNetwork is already reached, only a message
        /// is shown and nothing changes.
        /// </summary>
        private void ReplicateZone(CpZone existingZone)
        {
            if (Cp.Zones.Count < maxZonesPerNetwork)
            {
                // The new zone takes the position it will have once appended: with three zone
                // nodes in the tree, ZoneIndex becomes 3. That index is also the suffix of the
                // child node names below, e.g. "NodeContacts3", which Find-by-name lookups
                // elsewhere depend on.
                CpZone tempZone = (CpZone)existingZone.Clone();
                TreeNodeCollection zoneNodes = treeViewCodeplug.Nodes.Find("NodeZones", true)[0].Nodes;
                tempZone.ZoneIndex = (byte)zoneNodes.Count;
                tempZone.ScanList.Clear(); // Clear the replicated's ScanList data in CpZone
                // If some zone already carries the source alias, the clone gets a default name so
                // two zones never share an alias; alias lookups such as FindDestZoneIndex return
                // the first match only.
                if (ZoneNameInUse(existingZone.ZoneAlias))
                {
                    tempZone.ZoneAlias = GetDefaultZoneName();
                }
                else
                {
                    tempZone.ZoneAlias = existingZone.ZoneAlias;
                }

                // The undo entry is recorded before the zone is added, so it is taken from the
                // codeplug as it was before this change.
                AddUndoList(true, false);
                Cp.Zones.Add(tempZone);

                treeviewCodeplugSelect();
                TreeNode[] nNode = treeViewCodeplug.Nodes.Find("NodeZones", true);
                TreeNodeCollection nodes = nNode[0].Nodes;
                TreeNode nZone = new TreeNode(tempZone.ZoneAlias);
                nZone.ContextMenu = new ContextMenu();
                nZone.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Cut"), new EventHandler(zoneCut_OnClick));
                nZone.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Copy"), new EventHandler(zoneCopy_OnClick));
                nZone.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Delete"), new EventHandler(zoneDelete_OnClick));

                // The Contacts root is added first, so it is always the zone node's FirstNode;
                // DropAllContacts relies on that when it drops onto destinationNode.FirstNode.
                TreeNode nContactsRoot = new TreeNode();
                nContactsRoot.Text = ProjResourceMgrFact.GetString("@Contacts");
                nContactsRoot.Name = "NodeContacts" + tempZone.ZoneIndex.ToString();
                nContactsRoot.ContextMenuStrip = contextMenuStripContacts;
                nZone.Nodes.Add(nContactsRoot);

                TreeNode nContact;
                foreach (CpContact c in tempZone.Contacts)
                {
                    nContact = new TreeNode();
                    nContact.Text = c.ContactName;
                    nContact.ContextMenu = new ContextMenu();
                    nContact.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Cut"), new EventHandler(contactCut_OnClick));
                    nContact.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Copy"), new EventHandler(contactCopy_OnClick));
                    nContact.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Delete"), new EventHandler(contactDelete_OnClick));
                    nContactsRoot.Nodes.Add(nContact);
                }

                TreeNode nKnobPositionsRoot = new TreeNode();
                nKnobPositionsRoot.Text = ProjResourceMgrFact.GetString("@Channel_Selections");
                nKnobPositionsRoot.Name = "NodeKnobPositions" + tempZone.ZoneIndex.ToString();
                nZone.Nodes.Add(nKnobPositionsRoot);

                TreeNode nEmergencyRoot = new TreeNode();
                nEmergencyRoot.Text = ProjResourceMgrFact.GetString("@Emergency");
                nEmergencyRoot.Name = "NodeEmergency" + tempZone.ZoneIndex.ToString();
                nZone.Nodes.Add(nEmergencyRoot);

                TreeNode nScanRoot = new TreeNode();
                nScanRoot.Text = ProjResourceMgrFact.GetString("@Scan");
                nScanRoot.Name = "NodeScan" + tempZone.ZoneIndex.ToString();
                nZone.Nodes.Add(nScanRoot);

                // The zone node must be in the tree before UpdateContactsNodes runs, since that
                // call receives only the zone index.
                nodes.Add(nZone);
                UpdateContactsNodes(tempZone.ZoneIndex);

                MessageBox.Show(this, ProjResourceMgrFact.GetString("@Paste_Notice"), ProjResourceMgrFact.GetString("@Paste_Notice_Title"), MessageBoxButtons.OK);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(ProjResourceMgrFact.GetString("@Maximum_Zones"));
            }
        }

        /// <summary>
        /// Linear scan over Cp.Zones comparing aliases with ordinal string equality; it stops at
        /// the first match and returns false for an empty zone list.
        /// </summary>
        private bool ZoneNameInUse(string existingName)
        {
            bool nameInUse = false;
            foreach (CpZone z in Cp.Zones)
            {
                if (z.ZoneAlias == existingName)
                {
                    nameInUse = true;
                    break;
                }
            }
            return nameInUse;
        }
        #endregion

        #region treeViewCodeplug_ItemDrag

        /// <summary>
        /// Starts a drag in the codeplug tree. The right mouse button selects Copy and any other
        /// button selects Move; the chosen effect is kept in CurrentEffect because DragEnter,
        /// DragOver and DropContact read it later. Only a single contact or a whole Contacts group
        /// starts DoDragDrop; other nodes get type NONE and no drag.
        /// </summary>
        private void treeViewCodeplug_ItemDrag(object sender, ItemDragEventArgs e)
        {
            AddUndoList(true, false);
            DragDropInProgress = true;
            // Set the drag node and initiate a DoDragDrop
            dragNode = (TreeNode)e.Item;
            if (e.Button==MouseButtons.Right)
            {
                CurrentEffect = DragDropEffects.Copy;
            }
            else
                CurrentEffect = DragDropEffects.Move;

            // Level != 0 guarantees a parent exists before its text is read. A contact's
            // grandparent is its zone node, so prevZoneIndex is the zone's position in the tree,
            // later used directly as an index into Cp.Zones; this requires the tree's zone order
            // to match Cp.Zones.
            if (dragNode.Level != 0 && dragNode.Parent.Text.Equals(ProjResourceMgrFact.GetString("@Contacts")))
            {
                dragNodeType = (int)eDragNodeType.CONTACT;
                prevZoneIndex = (byte)dragNode.Parent.Parent.Index;
                DoDragDrop(e.Item, CurrentEffect);
            }
            else if (dragNode.Text.Equals(ProjResourceMgrFact.GetString("@Contacts")))
            {
                dragNodeType = (int)eDragNodeType.CONTACTS;
                prevZoneIndex = (byte)dragNode.Parent.Index;
                DoDragDrop(e.Item, CurrentEffect);
            }
            else
            {
                dragNodeType = (int)eDragNodeType.NONE;
            }
        }
        #endregion

        #region treeViewFrequencies_ItemDrag

        /// <summary>
        /// Starts a channel drag in the frequencies tree. Only nodes whose parent is the Repeaters
        /// node qualify; prevSiteIndex is the grandparent's (site's) position and prevChanIndex the
        /// channel's position under Repeaters. Right button copies, any other button moves.
        /// </summary>
        private void treeViewFrequencies_ItemDrag(object sender, ItemDragEventArgs e)
        {
            AddUndoList(false, true);
            DragDropInProgress = true;
            // Set the drag node and initiate a DoDragDrop
            dragNode = (TreeNode)e.Item;
            if (dragNode.Level != 0 && dragNode.Parent.Text.Equals(ProjResourceMgrFact.GetString("@Repeaters")))
            {
                dragNodeType = (int)eDragNodeType.CHANNEL;
                prevSiteIndex = (byte)dragNode.Parent.Parent.Index;
                prevChanIndex = (byte)dragNode.Index;
                if (e.Button == MouseButtons.Right)
                {
                    CurrentEffect = DragDropEffects.Copy;
                    DoDragDrop(e.Item, CurrentEffect);
                }
                else
                {
                    CurrentEffect = DragDropEffects.Move;
                    DoDragDrop(e.Item, DragDropEffects.Move);
                }
            }
            else
            {
                dragNodeType = (int)eDragNodeType.NONE;
            }
        }
        #endregion

        #region button on Clone Codeplug

        /// <summary>
        /// Writes the open codeplug to the connected radio. Steps in order: local zone and
        /// registration validation, a fresh connection, model/serial read and user confirmation,
        /// the clone checks in CheckEnableClone, optional warnings about OTA settings, and finally
        /// CompareCodeplugVersion, which decides on upgrade and calls WriteCodeplug.
        /// </summary>
        private void cloneCodeplugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The three validations short-circuit, so a failure in an earlier one skips the later
            // ones and the whole clone; the menu is not touched in that case.
            if (ValidateZoneGroups() && ValidateZoneChannelSelections() && ValidateRegistrationGroups() )
            {
                SetupDeviceMenuEnable(false);
                // The TCP link is dropped first, so the state test below normally forces
                // TryConnect and the clone runs on a new connection.
                xnlEngine.TcpDisconnect();
                if (xnlEngine.conMgmtState != XnlEngine.ConMgmtState.DONE || !xnlEngine.IsSockConnected)
                {
                    Console.WriteLine("Trying to connect...");
                    // On a failed connect the menu is re-enabled here; the DONE test that follows
                    // then skips everything else.
                    if (xnlEngine.TryConnect() != XnlEngine.ConMgmtState.DONE)
                    {
                        MessageBox.Show(ProjResourceMgrFact.GetString("@Unable_Connect_Radio"));
                        SetupDeviceMenuEnable(true);
                    }
                }
                if (xnlEngine.conMgmtState == XnlEngine.ConMgmtState.DONE)
                {
                    xnlEngine.ReadModelNumber();

                    // After the model number request, the loop keeps calling Application.DoEvents
                    // for 2000 ms so UI messages are still processed before
                    // ConnectedRadioModelNumber and ConnectedRadioSerialNumber are shown below.
                    DateTime timeout = new DateTime();
                    timeout = DateTime.Now;
                    while (DateTime.Now.Subtract(timeout).TotalMilliseconds <= 2000)
                    {
                        Application.DoEvents();
                    }

                    DialogResult dlgResult = DialogResult.None;
                    // When isParadiseRadio is set, the model index is derived from the model
                    // number and shown as well, and it takes part in the clone check.
                    if (isParadiseRadio)
                    {
                        ConnectedRadioModelIndex = GetRadioModelIndex();
                        dlgResult = MessageBox.Show(
                         String.Format(ProjResourceMgrFact.GetString("@Model_Serial_Index_Number"), ConnectedRadioModelNumber, ConnectedRadioSerialNumber, ConnectedRadioModelIndex), "GARLEVIK™ Connect Plus Option Board CPS",
                         MessageBoxButtons.OKCancel);
                    }
                    else
                    {
                        dlgResult = MessageBox.Show(
                        String.Format(ProjResourceMgrFact.GetString("@Model_Serial_Number"), ConnectedRadioModelNumber, ConnectedRadioSerialNumber), "GARLEVIK™ Connect Plus Option Board CPS",
                        MessageBoxButtons.OKCancel);
                    }

                    if (dlgResult == DialogResult.OK)
                    {

                        if (CheckEnableClone() == true)
                        {
                            // If any OTA settings exist, the user must confirm one warning, and if
                            // update-on-completion settings also exist, a second one. Both dialogs
                            // default to No (Button2); answering No at either re-enables the menu
                            // and stops. With no OTA settings the write goes ahead directly.
                            int num = CountOTASettings();
                            if (num > 0)
                            {
                                if (MessageBox.Show(
                                    ProjResourceMgrFact.GetString("@Clone_OTA_File_Warning"),
                                    ProjResourceMgrFact.GetString("@Warning"),
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.None, MessageBoxDefaultButton.Button2)
                                    == DialogResult.Yes)
                                {
                                    int num2 = CountOTAUpdateonCompletionSettings();
                                    if (num2 > 0)
                                    {
                                        if (MessageBox.Show(
                                            ProjResourceMgrFact.GetString("@Clone_Update_Completion_Warning"),
                                            ProjResourceMgrFact.GetString("@Warning"),
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.None, MessageBoxDefaultButton.Button2)
                                            == DialogResult.Yes)
                                        {
                                            CompareCodeplugVersion();
                                        }      
                                        else
                                        {
                                    
                                            SetupDeviceMenuEnable(true);
                                        }
                                    }
                                    else
                                    {
                                        CompareCodeplugVersion();
                                    }
                                }                                
                                else
                                {                                    
                                    SetupDeviceMenuEnable(true);
                                }
                            }
                            else
                            {
                                CompareCodeplugVersion();
                            }
                        }
                    }
                    else
                    {
                        SetupDeviceMenuEnable(true);
                    }

                }
            }

        }

        /// <summary>
        /// Dispatches the clone checks by radio type. Both variants show their own message and
        /// re-enable the menu when they refuse, so callers only need the boolean.
        /// </summary>
        private bool CheckEnableClone()
        {
            if (isParadiseRadio)
            {
                return ParadiseRadioEnableClone();
            }
            else
            {
                return MatrixRadioEnableClone();
            }
        }

        /// <summary>
        /// Refuses when family and serial both equal the codeplug's, meaning the radio is the one
        /// the codeplug came from, and when the families differ. Same family with another serial
        /// passes. UpdateRadioFamiliesAndIndex runs first so the connected family reflects the
        /// model just read.
        /// </summary>
        private bool MatrixRadioEnableClone()
        {
            bool CloneReady = true;
            UpdateRadioFamiliesAndIndex();
            if (ConnectedRadioModelFamily == CpRadioModelFamily && ConnectedRadioSerialNumber == Cp.RadioSerialNumber)
            {
                CloneReady = false;
                MessageBox.Show(this, ProjResourceMgrFact.GetString("@Codeplug_Unable_Clone_Read_From"));
                SetupDeviceMenuEnable(true);
            }
            else if (ConnectedRadioModelFamily != CpRadioModelFamily)
            {
                CloneReady = false;
                MessageBox.Show(this, ProjResourceMgrFact.GetString("@Unable_Clone_Sereal_Different"));
                SetupDeviceMenuEnable(true);
            }
                      

            return CloneReady;
        }

        /// <summary>
        /// Same rules as MatrixRadioEnableClone plus the model index. Matching family, serial and
        /// index means the radio is the source; then a family mismatch, then an index mismatch,
        /// each refuses. The family and index come from GetRadioModelIndex, which runs before this
        /// in the clone flow.
        /// </summary>
        private bool ParadiseRadioEnableClone()
        {
            bool CloneReady = true;
            if (ConnectedRadioModelFamily == CpRadioModelFamily && ConnectedRadioSerialNumber == Cp.RadioSerialNumber && ConnectedRadioModelIndex == Cp.RadioModelNumberIndex)
            {
                CloneReady = false;
                MessageBox.Show(this, ProjResourceMgrFact.GetString("@Codeplug_Unable_Clone_Read_From"));
                SetupDeviceMenuEnable(true);
            }            
            else if (ConnectedRadioModelFamily != CpRadioModelFamily)
            {
                CloneReady = false;
                MessageBox.Show(this, ProjResourceMgrFact.GetString("@Unable_Clone_Sereal_Different"));
                SetupDeviceMenuEnable(true);
            }
            else if (ConnectedRadioModelIndex != Cp.RadioModelNumberIndex)
            {
                CloneReady = false;
                MessageBox.Show(this, ProjResourceMgrFact.GetString("@Unable_Clone_Model_Index_Different"));
                SetupDeviceMenuEnable(true);
            }
            return CloneReady;
        }

 /// <summary>
 /// Maps the connected model number to a model index and, as a side effect, sets
 /// ConnectedRadioModelFamily. Returns 0 when no case matches or an exception is thrown; exceptions
 /// are logged and swallowed.
 /// </summary>
 private int GetRadioModelIndex()
        {             
            string ModelNumber = "";

            int ZModelNumberIndex = 0;
             
            try
            {
                if (ConnectedRadioModelNumber.Length >= 9)
                {
                    // Only the text before the first comma is used. Characters are removed at 9,
                    // 8, 7 and then 4, highest first so earlier removals do not shift later
                    // positions: a first field "ABCDEFGHIJKL" becomes "ABCDEFGHIKL", "ABCDEFGHKL",
                    // "ABCDEFGKL" and finally "ABCDFGKL", an eight-character key compared in the
                    // switch.
                    string[] modelNumber = ConnectedRadioModelNumber.Split(',');
                    ModelNumber = modelNumber[0].Remove(9, 1);
                    ModelNumber = ModelNumber.Remove(8, 1);
                    ModelNumber = ModelNumber.Remove(7, 1);
                    ModelNumber = ModelNumber.Remove(4, 1);


                    switch (ModelNumber)
                    {
                        case "M28QC9AN":

                            ZModelNumberIndex = 19;

                            break;

                        case "M28JC9AN":

                            ZModelNumberIndex = 20;

                            break;



                      
                        case "H56RC9AN":

                            ZModelNumberIndex = 21;


                            break;

                        case "H56JC9AN":

                            ZModelNumberIndex = 22;

                            break;

                        case "H56UN9AN":

                            ZModelNumberIndex = 23;
                            break;

                        case "H56QN9AN":

                            ZModelNumberIndex = 24;

                            break;

                        case "H56RN9AN":
                        case "H56RN9AN04":
                            // For this model the index also depends on xnlEngine.deviceEnum. A
                            // value of 0 leaves the index at 0. A nonzero value of 7 gives 25;
                            // otherwise execution continues to the checks below, where 8 gives 28,
                            // 9 gives 29 and any other value leaves 0.
                            if (xnlEngine.deviceEnum > 0)
                            {
                                if (xnlEngine.deviceEnum.Equals((byte)7))
                                {
                                    ZModelNumberIndex = 25;
                                    break;
                                }
                            }
                            else
                            {
                                break;
                            }

                            if (xnlEngine.deviceEnum.Equals((byte)8))
                            {
                                ZModelNumberIndex = 28;
                                break;
                            }
                            else if (xnlEngine.deviceEnum.Equals((byte)9))
                            {
                                ZModelNumberIndex = 29;
                                break;
                            }                            
                            else
                            {
                                break;
                            }

                        case "H56JN9AN":

                            ZModelNumberIndex = 26;

                            break;


                    }
                }     

                // The family is built from the whole model-number string with the same four
                // removals, not only from the part before the comma.
                if (ConnectedRadioModelNumber.Length >= 9)
                {
                    ConnectedRadioModelFamily = ConnectedRadioModelNumber.Remove(9, 1);
                    ConnectedRadioModelFamily = ConnectedRadioModelFamily.Remove(8, 1);
                    ConnectedRadioModelFamily = ConnectedRadioModelFamily.Remove(7, 1);
                    ConnectedRadioModelFamily = ConnectedRadioModelFamily.Remove(4, 1);
                }
            }
            catch (Exception ex)
            {
                ErrLg.Write("Exception in UpdateParadiseRadioFamiliesAndIndex: " + ex.ToString()); //<<--- Error Log
                Console.WriteLine("Exception in UpdateParadiseRadioFamiliesAndIndex: " + ex.ToString());

            }


            return ZModelNumberIndex;
        }

        /// <summary>
        /// Compares the codeplug's version with the newest the application supports. An older
        /// codeplug is written only after the user agrees to an upgrade, and declining re-enables
        /// the menu; a current codeplug is written without asking.
        /// </summary>
        private void CompareCodeplugVersion()
        {

             if (Cp.CodeplugVersion < Cp.CodeplugVersionNewest)
                {
                     DialogResult upgradeChoice = MessageBox.Show(ProjResourceMgrFact.GetString("@Warning_Codeplug_Version"),
                                ProjResourceMgrFact.GetString("@Warning"),
                                MessageBoxButtons.YesNo);
                            if (upgradeChoice == DialogResult.Yes)
                            {
                                WriteCodeplug(true);
                            }
                            else
                            {
                                SetupDeviceMenuEnable(true);
                            }
                }
                else
                {
                    WriteCodeplug(false);
                }


            
        }

         

        /// <summary>
        /// Runs the final checks on zone network IDs, the network list and the default emergency
        /// revert group, in that order, showing the matching error and re-enabling the menu at the
        /// first failure. The version is raised to the newest only after every check passes, so a
        /// refused write leaves the codeplug's version unchanged. On success the menu stays
        /// disabled in this method.
        /// </summary>
        private void WriteCodeplug(bool isUpgrade)
        {

            if (CheckZoneNetworkID() == true)
            {
                if (CheckNetworkList() == true)
                {
                    
                    if (CheckDefaultErReverGrp())
                    {
                        if (isUpgrade == true)
                        {
                            Cp.CodeplugVersion = Cp.CodeplugVersionNewest;
                        }
                       xnlEngine.WriteCodeplug(Cp, false);
                    }                    
                    else
                    {
                        MessageBox.Show(this, ProjResourceMgrFact.GetString("@Unable_Change_DERT_Network2"),
                                ProjResourceMgrFact.GetString("Error!"));
                        this.SetupDeviceMenuEnable(true);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(this, ProjResourceMgrFact.GetString("@Codeplug_Networks_List_NetworkID_Zero"), ProjResourceMgrFact.GetString("@Error"));
                    SetupDeviceMenuEnable(true);
                }
            }
            else
            {
                MessageBox.Show(this, ProjResourceMgrFact.GetString("@Codeplug_Zone_NetworkID_Zero"), ProjResourceMgrFact.GetString("@Error"));
                SetupDeviceMenuEnable(true);
            }
        }
        #endregion

        #region button on Clone Frequencies
        /// <summary>
        /// Writes the loaded frequency files to the radio. Unlike the codeplug clone there is no
        /// disconnect first: an existing connection in state DONE with a connected socket is
        /// reused, otherwise TryConnect is attempted.
        /// </summary>
        private void cloneFrequenciesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetupDeviceMenuEnable(false);

            if (xnlEngine.conMgmtState != XnlEngine.ConMgmtState.DONE || !xnlEngine.IsSockConnected)
            {
                Console.WriteLine("Trying to connect...");
                if (xnlEngine.TryConnect() != XnlEngine.ConMgmtState.DONE)
                {
                    MessageBox.Show(ProjResourceMgrFact.GetString("@Unable_Connect_Radio"));
                    SetupDeviceMenuEnable(true);
                }
            }
            // On a failed connect the menu was already re-enabled above, and this test skips the
            // clone.
            if (xnlEngine.conMgmtState == XnlEngine.ConMgmtState.DONE)
            {
                CloneMultiFrequencyFiles();
            }
 
        }
        #endregion

        #region button on Clone Frequency File

        /// <summary>
        /// Checks run in order: at least one frequency file is loaded, network IDs, version
        /// numbers; then the model number is read, UI messages are pumped for 2000 ms, and the user
        /// confirms model and serial. The same family/serial rules as the codeplug clone decide
        /// whether listFr is sent through WriteMultipleFrequencyFiles. Only the generic
        /// model/serial message is shown and no model index is derived here.
        /// </summary>
        private void CloneMultiFrequencyFiles()
        {
            if (listFr.Count > 0)
            {
                if (CheckFrNetworkId() == true)
                {
                    if (CheckFrVerNumber() == true)
                    {
                        xnlEngine.ReadModelNumber();

                        DateTime timeout = new DateTime();
                        timeout = DateTime.Now;
                        while (DateTime.Now.Subtract(timeout).TotalMilliseconds <= 2000)
                        {
                            Application.DoEvents();
                        }

                        DialogResult dlgResult = MessageBox.Show(String.Format(ProjResourceMgrFact.GetString("@Model_Serial_Number"), ConnectedRadioModelNumber, ConnectedRadioSerialNumber), ProjResourceMgrFact.GetString("@Connected_Device"), MessageBoxButtons.OKCancel);

                        if (dlgResult == DialogResult.OK)
                        {
                            // Refreshes the connected and codeplug families before they are
                            // compared; the serial is compared with the open codeplug's
                            // RadioSerialNumber.
                            UpdateRadioFamiliesAndIndex();
                            if (ConnectedRadioModelFamily == CpRadioModelFamily && ConnectedRadioSerialNumber == Cp.RadioSerialNumber)
                            {
                                MessageBox.Show(ProjResourceMgrFact.GetString("@Unable_Clone_Read_From"));
                                SetupDeviceMenuEnable(true);
                            }
                            else if (ConnectedRadioModelFamily != CpRadioModelFamily)
                            {
                                System.Windows.Forms.MessageBox.Show(ProjResourceMgrFact.GetString("@Unable_Clone_Sereal_Different"));
                                SetupDeviceMenuEnable(true);
                            }
                            else
                            {
                               
                                xnlEngine.WriteMultipleFrequencyFiles(listFr);


                            } 
                        }
                        else
                        {
                            SetupDeviceMenuEnable(true);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ProjResourceMgrFact.GetString("@Frequency_Version_Number_Error"), ProjResourceMgrFact.GetString("@Error"));
                        SetupDeviceMenuEnable(true);
                    }
                }
                else
                {
                    MessageBox.Show(this, ProjResourceMgrFact.GetString("@Frequency_NetworkID_Zero"), ProjResourceMgrFact.GetString("@Error"));
                    SetupDeviceMenuEnable(true);
                }
            }
            else
            {
                MessageBox.Show(this, ProjResourceMgrFact.GetString("@No_NetworkID_Frequency"), ProjResourceMgrFact.GetString("@Error"));
                SetupDeviceMenuEnable(true);
            }
        }
        #endregion

        #region treeViewCodeplug_DragDrop
        /// <summary>
        /// Completes a contact drag in the codeplug tree. A single contact dropped on a Contacts
        /// node goes through DropContact after capacity and call-type checks; a Contacts group
        /// dropped on a zone node goes through DropAllContacts after every contact's call type is
        /// checked. Other combinations do nothing.
        /// </summary>
        private void treeViewCodeplug_DragDrop(object sender, DragEventArgs e)
        {
            DragDropInProgress = false;
            // The per-zone contact limit is set here on every drop.
            MAX_CONTACTS = 100;
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                TreeNode sourceTemp = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                // Screen coordinates in the event are converted to the tree's client coordinates
                // before the node under the cursor is looked up.
                TreeNode destinationNode = ((TreeView)sender).GetNodeAt(((TreeView)sender).PointToClient(new Point(e.X, e.Y)));
                CpContact contact;

                // The destination zone must differ from the source zone and sit at the same tree
                // depth; this blocks drops back into the same zone. A contacts group sits one level
                // above a contact and is dropped on a zone, so both sides are compared one level up.
                // A drop on a root node or empty space would make Parent or destinationNode null
                // here.
                if ((dragNodeType == (int)eDragNodeType.CONTACTS ? destinationNode.Text != sourceTemp.Parent.Text : destinationNode.Parent.Text != sourceTemp.Parent.Parent.Text) && (destinationNode.Parent.Level == sourceTemp.Parent.Parent.Level))
                {

                    if (destinationNode.Text.Equals(ProjResourceMgrFact.GetString("@Contacts")) && (dragNodeType == (int)eDragNodeType.CONTACT))
                    {
                        // Determine the zone that the contact dragged.
                        int destZoneIndex = FindDestZoneIndex(destinationNode);
                        Console.WriteLine("destZoneIndex : " + destZoneIndex);
                        Console.WriteLine("destinationNode.Parent.Text : " + destinationNode.Parent.Text);

                        // Capacity is tested on the zone found by alias. A zone with 99 contacts
                        // accepts the drop; one with 100 shows the maximum message. A destination
                        // alias not found in Cp.Zones gives -1 and the same message.
                        if ((destZoneIndex != -1) && (Cp.Zones[destZoneIndex].Contacts.Count < MAX_CONTACTS))
                        {
                            contact = Cp.Zones[prevZoneIndex].GetContact(sourceTemp.Text);
                            // Group_Call, All_Call and Broadcast contacts may appear at most once
                            // of each type per zone; if the destination zone already holds one of
                            // the same type, the drop is refused with a type-specific message and
                            // nothing changes. Other call types skip this check.
                            if (contact.CallType == (ushort)CpContact.CallTypeEnum.Group_Call && !ValidateCallTypeUnique(contact.CallType, destinationNode.Parent.Index))
                            {
                                System.Windows.Forms.MessageBox.Show(this, ProjResourceMgrFact.GetString("@Form1_Unable_Copy_Move_Multigroup"));
                                return;
                            }
                            else if (contact.CallType == (ushort)CpContact.CallTypeEnum.All_Call && !ValidateCallTypeUnique(contact.CallType, destinationNode.Parent.Index))
                            {
                                System.Windows.Forms.MessageBox.Show(this, ProjResourceMgrFact.GetString("@Form1_Unable_Copy_Move_Sacv"));
                                return;
                            }
                            else if (contact.CallType == (ushort)CpContact.CallTypeEnum.Broadcast && !ValidateCallTypeUnique(contact.CallType, destinationNode.Parent.Index))
                            {
                                System.Windows.Forms.MessageBox.Show(ProjResourceMgrFact.GetString("@Form1_Unable_Copy_Move_Sact"));
                                return;
                            }
                            else
                            {
                                DropContact(sourceTemp, destinationNode);
                                treeViewCodeplug.SelectedNode = destinationNode;
                            }
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(ProjResourceMgrFact.GetString("@Form1_Maximum_Contact"));
                        }
                    }
                    else if (destinationNode.Parent.Text.Equals(ProjResourceMgrFact.GetString("@Zones")) && (dragNodeType == (int)eDragNodeType.CONTACTS))
                    {
                        // Every contact in the source zone is checked against the destination
                        // before any is moved, so the group is dropped completely or not at all;
                        // the first conflict shows its message and stops the loop. The zone node
                        // is selected in both outcomes.
                        bool validated = true;
                        //Check before dropping to prevent certain contact types being added more than once to the same destination zone.
                        foreach (CpContact c in Cp.Zones[(int)prevZoneIndex].Contacts)
                        {
                            contact = Cp.Zones[prevZoneIndex].GetContact(c.ContactName);
                            if (contact.CallType == (ushort)CpContact.CallTypeEnum.Group_Call && !ValidateCallTypeUnique(contact.CallType, destinationNode.Index))
                            {
                                System.Windows.Forms.MessageBox.Show(ProjResourceMgrFact.GetString("@Form1_Unable_Copy_Move_Multigroup"));
                                validated = false;
                                break;
                            }
                            else if (contact.CallType == (ushort)CpContact.CallTypeEnum.All_Call && !ValidateCallTypeUnique(contact.CallType, destinationNode.Index))
                            {
                                System.Windows.Forms.MessageBox.Show(this, ProjResourceMgrFact.GetString("@Form1_Unable_Copy_Move_Sacv"));
                                validated = false;
                                break;
                            }
                            else if (contact.CallType == (ushort)CpContact.CallTypeEnum.Broadcast && !ValidateCallTypeUnique(contact.CallType, destinationNode.Index))
                            {
                                System.Windows.Forms.MessageBox.Show(ProjResourceMgrFact.GetString("@Form1_Unable_Copy_Move_Sact"));
                                validated = false;
                                break;
                            }
                        }
                        if (validated)
                        {
                            DropAllContacts(sourceTemp, destinationNode);
                        }
                        treeViewCodeplug.SelectedNode = destinationNode;
                    }
                }
            
            }
        }

        /// <summary>
        /// Looks up the zone whose alias equals the destination Contacts node's parent text and
        /// returns that zone's ZoneIndex field, not its list position. With duplicate aliases the
        /// first zone in Cp.Zones wins; no match returns -1.
        /// </summary>
        private int FindDestZoneIndex(TreeNode destinationNode)
        {
            string destZoneAlias = destinationNode.Parent.Text;
            foreach (CpZone zone in Cp.Zones)
            {
                if (zone.ZoneAlias.Equals(destZoneAlias))
                {
                    return zone.ZoneIndex;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns false as soon as the zone holds a contact with the given call type. With no
        /// zones it returns true without indexing; otherwise zone must be a valid position in
        /// Cp.Zones.
        /// </summary>
        private bool ValidateCallTypeUnique(ushort callType, int zone)
        {
            bool isUnique = true;
            if (Cp.Zones.Count > 0)
            {
                foreach (CpContact c in Cp.Zones[zone].Contacts)
                {
                    if (c.CallType == callType)
                    {
                        isUnique = false;
                        break;
                    }
                }
            }
            return isUnique;
        }

        /// <summary>
        /// Moves or copies one contact into the zone owning destinationNode, a Contacts root whose
        /// parent is the zone node. The source contact is looked up by the node's text in
        /// Cp.Zones[prevZoneIndex]. A move removes it from the source list; a copy works on a
        /// clone. The contact is then appended to the destination list and tree, and on a
        /// single-contact move the source tree node is removed and references to the contact are
        /// updated.
        /// </summary>
        private void DropContact(TreeNode sourceNode, TreeNode destinationNode)
        {
            // The destination zone is taken from the tree position of the zone node, so the tree
            // order must match Cp.Zones.
            int destZoneIndex = destinationNode.Parent.Index;
            selectedZoneIndex = (byte)destZoneIndex;
            CpContact tempContact = Cp.Zones[prevZoneIndex].GetContact(sourceNode.Text);
            // The contact's original index is saved before anything changes it, because the
            // one-touch call update below matches on it.
            int sourceContactIndex = tempContact.ContactIndex;
            if ((CurrentEffect == DragDropEffects.Move))
            {
                Cp.Zones[prevZoneIndex].Contacts.Remove(tempContact);
            }
            else
            {
                // A copy gets its own contact, so the source keeps its index and name.
                tempContact = (CpContact)tempContact.Clone();
            }
            // The destination is searched for a contact of the same name; a non-null ContactName
            // in the result counts as a clash and the incoming contact receives a default name
            // instead.
            CpContact contact = Cp.Zones[destZoneIndex].GetContact(sourceNode.Text);
            if (contact.ContactName != null)
            {
                tempContact.ContactName = GetDefaultContactName();
            }
            // The new contact's index equals the destination's count before the add: a zone with
            // four contacts gives the new one index 4.
            tempContact.ContactIndex = (byte)Cp.Zones[destZoneIndex].Contacts.Count;
            Cp.Zones[destZoneIndex].Contacts.Add(tempContact);
            TreeNode nContact = new TreeNode(tempContact.ContactName);
            nContact.ContextMenu = new ContextMenu();
            nContact.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Cut"), new EventHandler(contactCut_OnClick));
            nContact.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Copy"), new EventHandler(contactCopy_OnClick));
            nContact.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Delete"), new EventHandler(contactDelete_OnClick));
            destinationNode.Nodes.Add(nContact);
            DisplayContactListTabpage();
            destinationNode.Expand();
            // Only single-contact moves do this cleanup. A group move arrives with dragNodeType
            // CONTACTS, so the source tree nodes stay for DropAllContacts to rebuild and knob
            // assignments and one-touch calls are left as they are.
            if ((CurrentEffect == DragDropEffects.Move) && (dragNodeType == (int)eDragNodeType.CONTACT))
            {
                sourceNode.Remove();

                // Update all knob assignments referring to this contact.
                foreach (CpChannelSelection c in Cp.Zones[prevZoneIndex].KnobAssignments)
                {
                    // Knob assignments are matched by the source node's name, which is the
                    // contact's name before a possible rename.
                    if (c.ContactName == sourceNode.Text)
                    {
                        // A matching knob assignment is fully cleared: name set to the localized
                        // Unassigned text, call ID 0, call type 255, registration group emptied
                        // and RxOnly off, so no partial link to the moved contact remains.
                        c.ContactName = ProjResourceMgrFact.GetString("@Unassigned");
                        c.ContactCallId = 0;
                        c.ContactCallType = 255;
                        c.RegistrationGroupName = "";
                        c.RegistrationGroupCallId = 0;
                        c.RxOnly = false;
                    }
                }
                // Update all onetouch calls referring to this contact.
                foreach (CpOneTouchCall t in Cp.OneTouchCalls)
                {
                    // This compares against the contact index the contact had in the source zone.
                    if ((t.OneTouchCallZoneIndex == prevZoneIndex) && (t.OneTouchCallContactIndex == sourceContactIndex))
                    {
                        t.OneTouchCallZoneIndex = (byte)destZoneIndex;
                        // The contact was just appended, so it is the last child of the
                        // destination node: with three children after the add, the one-touch call
                        // points to contact index 2 in the new zone.
                        t.OneTouchCallContactIndex = (byte)(destinationNode.Nodes.Count - 1);
                    }
                }
            }
        }

        /// <summary>
        /// Drops every contact of the dragged Contacts group into the target zone. Each child is
        /// passed to DropContact with the zone's first child, the Contacts root built first in
        /// ReplicateZone. The source zone's contact nodes are rebuilt afterwards, because
        /// DropContact leaves source nodes in place for group drags.
        /// </summary>
        private void DropAllContacts(TreeNode sourceNode, TreeNode destinationNode)
        {
            // destinationNode here is the zone node itself, so its own tree position is the zone
            // index.
            int destZoneIndex = destinationNode.Index;
            selectedZoneIndex = (byte)destZoneIndex;
            TreeNodeCollection nodes = sourceNode.Nodes;
            foreach (TreeNode n in nodes)
            {
                DropContact(n, destinationNode.FirstNode);
            }
            UpdateContactsNodes(prevZoneIndex);
            destinationNode.Expand();
        }
        #endregion

        #region treeViewCodeplug_DragEnter
        /// <summary>
        /// Applies the effect chosen when the drag started (Copy for right button, Move otherwise)
        /// as soon as the cursor enters the tree.
        /// </summary>
        private void treeViewCodeplug_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = CurrentEffect;
        }
        #endregion
        
        #region treeViewCodeplug_DragOver
        /// <summary>
        /// Decides while dragging whether the node under the cursor accepts the drop, so the cursor
        /// shows the effect or a refusal. A single contact is accepted only on a Contacts node, and
        /// a Contacts group only on a zone node, one whose parent is the Zones root. Empty space
        /// and any other node show None.
        /// </summary>
        private void treeViewCodeplug_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                Point targetPoint = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
                TreeNode destinationNode = ((TreeView)sender).GetNodeAt(targetPoint);

                    // A root node has no parent, so it is refused before its Parent is read.
                    if ((destinationNode != null) && (((destinationNode.Text.Equals(ProjResourceMgrFact.GetString("@Contacts")) && (dragNodeType == (int)eDragNodeType.CONTACT)) ||
                        (destinationNode.Parent != null && destinationNode.Parent.Text.Equals(ProjResourceMgrFact.GetString("@Zones")) && (dragNodeType == (int)eDragNodeType.CONTACTS)))))
                    {
                        e.Effect = CurrentEffect;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                
            }
        }
        #endregion

    }
}
