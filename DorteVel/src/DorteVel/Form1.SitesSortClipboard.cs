/*
 * Handles the main window's menu and tree actions for the codeplug and frequency-file editors. It
 * adds zones, contacts and sites, limiting some contact types to one per zone. New sites get
 * default channel frequencies picked from the fourth character of `model`. It also drives the
 * progress bar from worker threads, computes a CRC-32 over byte pairs, re-sorts contact and zone
 * tree nodes, copies, cuts and pastes contacts and zones, and asks to save on close. The methods
 * share form state: `Cp` and `selectedZoneIndex` for the codeplug, `listFr` and `FreqFile` for
 * frequency files, `contactEditObject`, `zoneEditObject` and `pre_do` for the clipboard, and both
 * tree views, whose node order is assumed to match the list order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Reflection;
using DorteVel.Util.Common.Config;
using DorteVel.Util.Common;
using DorteVel.Localization;
using System.Deployment;
using System.Deployment.Application;
using System.Threading;
using Timer = System.Threading.Timer;
using DorteVel.CodeplugArea;
using DorteVel.FrequencyFile_Area;
using System.Data.SqlTypes;
using System.Drawing.Drawing2D;



namespace DorteVel
{
    #region REGION EVENTS
    public partial class Form1 : Form
    {
        /// <summary>
        /// Lets a zone hold at most one site all-call voice contact. It scans the selected zone's
        /// contacts, and on finding one of that type it shows the limit message and adds nothing.
        /// </summary>
        private void siteAllCallVoiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool maxAlreadySet = false;
            // With no zones, indexing `Cp.Zones[selectedZoneIndex]` would throw, so the click does
            // nothing.
            if (Cp.Zones.Count > 0)
            {
                foreach (CpContact c in Cp.Zones[selectedZoneIndex].Contacts)
                {
                    if (c.CallType == (byte)CpContact.CallTypeEnum.SITE_ALLCALLVOICE)
                    {
                        MessageBox.Show(ProjResourceMgrFact.GetString("@Max_SACV_Zone"));
                        maxAlreadySet = true;
                        break;
                    }
                }
                // The flag lets the scan stop at the first match while still keeping
                // `AddNewContact` out of the loop.
                if (!maxAlreadySet)
                    AddNewContact((byte)CpContact.CallTypeEnum.SITE_ALLCALLVOICE, true);
            }
        }

        /// <summary>
        /// The same one-per-zone rule as the voice item above, applied to site all-call text
        /// contacts, with its own limit message.
        /// </summary>
        private void siteAllCallTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool maxAlreadySet = false;
            if (Cp.Zones.Count > 0)
            {
                foreach (CpContact c in Cp.Zones[selectedZoneIndex].Contacts)
                {
                    if (c.CallType == (byte)CpContact.CallTypeEnum.SITE_ALLCALLTEXT)
                    {
                        MessageBox.Show(ProjResourceMgrFact.GetString("@Max_SACT_Zone"));
                        maxAlreadySet = true;
                        break;
                    }
                }
                if (!maxAlreadySet)
                    AddNewContact((byte)CpContact.CallTypeEnum.SITE_ALLCALLTEXT, false);
            }
        }

        /// <summary>
        /// Unlike the all-call items, this makes no per-zone count check and no zone-count check
        /// before calling `AddNewContact`.
        /// </summary>
        private void dispatchCallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewContact((byte)CpContact.CallTypeEnum.DISPATCH_CALL, false);
        }



        #endregion



        public void ShowMultiGroupIdWarning()
        {

        }

        #region REGION PROGRESS BAR

        //  START PROGRESS
        public void StartProgress()
        {
            // When called from a worker thread, this posts itself to the UI thread with
            // `BeginInvoke` and returns at once, so the bar may not be set up yet when the caller
            // goes on. Exceptions are only written to the console.
            try
            {
                if (progress.InvokeRequired)
                {
                    progress.BeginInvoke(new MethodInvoker(StartProgress));
                }
                else
                {
                    progress.Location = new System.Drawing.Point(188, 252);
                    // The maximum is the engine's block count, so callers are expected to call
                    // `UpdateProgress` once per block.
                    progress.Maximum = (int)xnlEngine.blockCount;
                    progress.Visible = true;
                    // `Maximum` is set before `Minimum`. If `blockCount` is 0, setting `Minimum`
                    // to 1 raises `Maximum` to 1, because WinForms keeps `Maximum` at or above
                    // `Minimum`.
                    progress.Minimum = 1;
                    progress.Value = 1;
                    progress.BringToFront();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("StartProgress exception: " + ex.ToString());
            }
        }

        //  UPDATE PROGRESS
        public void UpdateProgress()
        {
            // Each call advances the bar by one until it reaches `Maximum`. The next call hides
            // the bar instead. For example, with `blockCount` 3 the bar starts at 1, the first two
            // calls take it to 2 and 3, and the third call hides it.
            try
            {
                if (progress.InvokeRequired)
                {
                    progress.BeginInvoke(new MethodInvoker(UpdateProgress));
                }
                else
                {
                    if (progress.Value < progress.Maximum)
                    {
                        progress.Value += 1;
                    }
                    else
                    {
                        // Once hidden here, the bar stays hidden until `StartProgress` sets
                        // `Visible` again.
                        progress.Enabled = false;
                        progress.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("UpdateProgress exception: " + ex.ToString());
            }
        }

        //  REMOVE PROGRESS
        public void RemoveProgress()
        {
            // Hides the bar whatever its current value, so it can end a transfer that stops early.
            // Like the other two methods, it re-posts itself to the UI thread when needed.
            try
            {
                if (progress.InvokeRequired)
                {
                    progress.BeginInvoke(new MethodInvoker(RemoveProgress));
                }
                else
                {
                    progress.Enabled = false;
                    progress.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("RemoveProgress exception: " + ex.ToString());
            }
        }

        #endregion



        #region REGION PROJECT EVENTS

        //  ADD SITE EVENT
        private void addSiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The undo snapshot is taken before the site is added. In this file the `(false,
            // true)` pair goes with frequency-file edits and `(true, false)` with zone edits.
            AddUndoList(false, true);
            AddMultiNetFrNewSite();     // call site insert function.
            cloneFrequenciesToolStripMenuItem.Enabled = true;
            writeFrequenciesToolStripMenuItem.Enabled = true;
        }


        /// <summary>
        /// Adds a site to the network whose top-level tree node is selected. The node's index is
        /// used as the index into `listFr`, so the tree's network nodes must be in the same order
        /// as `listFr`.
        /// </summary>
        public void AddMultiNetFrNewSite()
        {
            int selectedSiteNetIndex = treeViewFrequencies.SelectedNode.Index;  // the network tree node index.
            // `FreqFile` is pointed at the target network first because `GetUnusedSiteID` and
            // `SetBandwidth` both read `FreqFile`.
            FreqFile = listFr[selectedSiteNetIndex];
            if (listFr[selectedSiteNetIndex].Sites.Count < ComConfig.MAX_SITE_NUMBER)
            {
                FrSite ns = new FrSite();
                // `SiteIndex` is the count before the add, so the first site gets 0 and the new
                // site is always last in the list.
                ns.SiteIndex = (byte)listFr[selectedSiteNetIndex].Sites.Count;
                GetUnusedSiteID(ns);
                listFr[selectedSiteNetIndex].Sites.Add(ns);
                // The tree node is appended last under the network node, so its index matches the
                // new site's position in `Sites`. `SetBandwidth` relies on that.
                int newNodeIndex = AddNewNodeSiteInNetworkFr(ns);
                SetBandwidth(newNodeIndex, selectedSiteNetIndex, ns);
            }
            else
            {
                MessageBox.Show(this, ProjResourceMgrFact.GetString("@Max_Sites"));
            }
        }

        /// <summary>
        /// Sets the bandwidth only for model character `U`, then builds `MAX_CHANNELS_PER_SITE`
        /// default channels for the new site. Each channel's TX and RX frequencies are chosen by
        /// `model[3]`. For characters O, P, S, V and W, or any character not listed, the channel
        /// keeps whatever `FrChannel` sets by default.
        /// </summary>
        private void SetBandwidth(int newNodeIndex, int selectedSiteNetIndex, FrSite ns)
        {
            // This reads `model[3]` before the length check inside the loop, so `model` must have
            // at least four characters here.
            if (model[3] == 'U')
            {
                listFr[selectedSiteNetIndex].Sites[newNodeIndex].BandWidth = CommEnum.Bandwidth.DUAL_BAND_800;
            }
            // The loop runs from 1, and `ChannelIndex` is zero-based: `xx` = 1 gives channel 0.
            for (int xx = 1; xx <= ComConfig.MAX_CHANNELS_PER_SITE; xx++)
            {
                FrChannel fc = new FrChannel();
                fc.ChannelIndex = (byte)(xx - 1);
                // Defaulting RX freq to lowest RX Freq
                if (model.Length > 3)
                {
                    switch (model[3])
                    {
                        case 'O':
                        case 'P':
                        case 'S':
                        case 'V':
                        case 'W':
                            break;
                        case 'Q':
                            fc.TxFreq = 403000000.0;
                            fc.RxFreq = 403000000.0;
                            break;
                        case 'R':
                            // For `R`, both frequencies take the lowest value of the current
                            // frequency range. It is fetched twice per channel and cast to
                            // `double`.
                            fc.TxFreq = (double)GetMinFrequencyRange();
                            fc.RxFreq = (double)GetMinFrequencyRange();
                            break;
                        case 'T':
                            fc.TxFreq = 450000000.0;
                            fc.RxFreq = 450000000.0;
                            break;
                        case 'N':
                            fc.TxFreq = 350000000.0;
                            fc.RxFreq = 350000000.0;
                            break;
                        case 'J':
                            fc.TxFreq = 136000000.0;
                            fc.RxFreq = 136000000.0;
                            break;
                        case 'X':
                            fc.TxFreq = 450000000.0;
                            fc.RxFreq = 450000000.0;
                            break;
                        case 'U':
                            // `ns.SiteIndex` is the new site's position in `FreqFile.Sites`, so
                            // this reads the bandwidth set above. Dual band 800 gives 806 MHz TX
                            // and 851 MHz RX, a 45 MHz split. Otherwise it gives 896 and 935 MHz,
                            // a 39 MHz split.
                            if (FreqFile.Sites[ns.SiteIndex].BandWidth == CommEnum.Bandwidth.DUAL_BAND_800)
                            {
                                fc.TxFreq = 806000000.0;
                                fc.RxFreq = 851000000.0;
                            }
                            else
                            {
                                fc.TxFreq = 896000000.0;
                                fc.RxFreq = 935000000.0;}
                            break;
                    }
                }
                ns.Channels.Add(fc);
            }
        }

        /// <summary>
        /// Builds the tree branch for a new site: a site node with a Delete menu, a Repeaters
        /// child, and one Radio ID node per channel, numbered from 1. The branch goes under the
        /// currently selected node. The return value is the site node's index among that node's
        /// children.
        /// </summary>
        private int AddNewNodeSiteInNetworkFr(FrSite ns)
        {
            TreeNode NodeFr;
            NodeFr = new TreeNode(ns.SiteName);
            NodeFr.Name = ns.SiteName;
            TreeNode[] networkNodes = treeViewFrequencies.Nodes.Find(treeViewFrequencies.SelectedNode.Name, true);
            NodeFr.ContextMenu = new ContextMenu();
            NodeFr.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Delete"), new EventHandler(siteDelete_OnClick));

            TreeNode nRepeaters = new TreeNode();
            nRepeaters.Text = ProjResourceMgrFact.GetString("@Repeaters");
            // Repeaters node names are built from the site name plus the localized text, which
            // keeps them distinct across sites in `Nodes.Find` searches.
            nRepeaters.Name = NodeFr.Name + nRepeaters.Text;
            NodeFr.Nodes.Add(nRepeaters);
            for (int a = 1; a <= ComConfig.MAX_CHANNELS_PER_SITE; a++)
            {

                TreeNode NodeRadioID1 = new TreeNode();
                NodeRadioID1.Text = string.Format(ProjResourceMgrFact.GetString("@Radio_ID_N"), a);
                // Radio ID node names here are built from the selected network node's name, not
                // from the Repeaters node name as `AddNewSite` does.
                NodeRadioID1.Name = treeViewFrequencies.SelectedNode.Name + NodeRadioID1.Text;
                nRepeaters.Nodes.Add(NodeRadioID1);
            }
            treeViewFrequencies.SelectedNode.Nodes.Add(NodeFr);
            return NodeFr.Index;
        }

        /// <summary>
        /// The single-frequency-file version of adding a site. It works on `FreqFile` directly and
        /// builds the site model, its channels and its tree nodes in one loop. It sets
        /// `FFFILE_OPEN_STATUS` to 1, and the undo snapshot is taken only when the site limit has
        /// not been reached.
        /// </summary>
        private void AddNewSite()
        {
            if (FreqFile.Sites.Count < ComConfig.MAX_SITE_NUMBER)
            {
                FFFILE_OPEN_STATUS = 1;
                AddUndoList(false, true);
                FrSite ns = new FrSite();
                ns.SiteIndex = (byte)FreqFile.Sites.Count;
                GetUnusedSiteID(ns);
                FreqFile.Sites.Add(ns);
                TreeNode NodeFr;
                NodeFr = new TreeNode(ns.SiteName);
                NodeFr.Name = ns.SiteName;
                // `Nodes.Find` searches the whole tree by name, and the first match is used as the
                // parent. The selected node's name must therefore be unique in the tree.
                TreeNode[] networkNodes = treeViewFrequencies.Nodes.Find(treeViewFrequencies.SelectedNode.Name, true);
                networkNodes[0].Nodes.Add(NodeFr);

                if (model[3] == 'U')
                {
                    // `NodeFr.Index` is used as the site index. This holds only while the parent's
                    // children and `FreqFile.Sites` are in the same order, with the new entry last
                    // in both.
                    FreqFile.Sites[NodeFr.Index].BandWidth = CommEnum.Bandwidth.DUAL_BAND_800;
                }
                actOnBandWidthChange = false;   // for multithreaded timer calls & setting band width when selecting in FR editor
                // Setting `SelectedNode` raises the tree's selection events synchronously, so the
                // flag is false only while those handlers run.
                treeViewFrequencies.SelectedNode = NodeFr;
                actOnBandWidthChange = true;
                NodeFr.ContextMenu = new ContextMenu();
                NodeFr.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Delete"), new EventHandler(siteDelete_OnClick));

                TreeNode nRepeaters = new TreeNode();
                nRepeaters.Text = ProjResourceMgrFact.GetString("@Repeaters");
                nRepeaters.Name = NodeFr.Name + nRepeaters.Text;
                NodeFr.Nodes.Add(nRepeaters);
                // Unlike `SetBandwidth`, this loop also adds each channel's Radio ID tree node, so
                // channel `xx` and its node "Radio ID xx" are created together.
                for (int xx = 1; xx <= ComConfig.MAX_CHANNELS_PER_SITE; xx++)
                {
                    FrChannel fc = new FrChannel();
                    fc.ChannelIndex = (byte)(xx - 1);
                    // Defaulting RX freq to lowest RX Freq
                    if (model.Length > 3)
                    {
                        switch (model[3])
                        {
                            case 'O':
                            case 'P':
                            case 'S':
                            case 'V':
                            case 'W':
                                break;
                            case 'Q':
                                fc.TxFreq = 403000000.0;
                                fc.RxFreq = 403000000.0;
                                break;
                            case 'T':
                                fc.TxFreq = 450000000.0;
                                fc.RxFreq = 450000000.0;
                                break;
                            case 'J':
                                fc.TxFreq = 136000000.0;
                                fc.RxFreq = 136000000.0;
                                break;
                            case 'U':
                                // `FreqFile.Sites[ns.SiteIndex]` is the site just added, so this
                                // sees the dual band 800 setting applied above for `U` models.
                                if (FreqFile.Sites[ns.SiteIndex].BandWidth == CommEnum.Bandwidth.DUAL_BAND_800)
                                {
                                    fc.TxFreq = 806000000.0;
                                    fc.RxFreq = 851000000.0;
                                }
                                else
                                {
                                    fc.TxFreq = 896000000.0;
                                    fc.RxFreq = 935000000.0;
                                }
                                break;
                            case 'R':
                                fc.TxFreq = (double)GetMinFrequencyRange();
                                fc.RxFreq = (double)GetMinFrequencyRange();
                                break;
                            case 'X':
                                fc.TxFreq = 450000000.0;
                                fc.RxFreq = 450000000.0;
                                break;
                            case 'N':
                                fc.TxFreq = 350000000.0;
                                fc.RxFreq = 350000000.0;
                                break;
                        }
                    }
                    ns.Channels.Add(fc);
                    TreeNode NodeRadioID1 = new TreeNode();
                    NodeRadioID1.Text = String.Format(ProjResourceMgrFact.GetString("@Radio_ID_N"), xx);
                    // Radio ID node names start with the Repeaters node name, so each site's
                    // channel nodes get names distinct from other sites'.
                    NodeRadioID1.Name = nRepeaters.Name + NodeRadioID1.Text;
                    nRepeaters.Nodes.Add(NodeRadioID1);
                }
            // The site is selected again after its channels and child nodes exist, so selection
            // handling sees the complete site.
            treeViewFrequencies.SelectedNode = NodeFr;
            }
            else
            {
                MessageBox.Show(this, ProjResourceMgrFact.GetString("@Max_Sites"));
            }
        }



        //  DELETE SITE EVENT
        private void siteDelete_OnClick(object sender, EventArgs e)
        {
            // Deletion only goes ahead after the user answers Yes.
            if (MessageBox.Show(ProjResourceMgrFact.GetString("@Delete_Site_Question"), ProjResourceMgrFact.GetString("@Warning")
                , MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                DeleteSite();
            }
        }
        /// <summary>
        /// Finds the site whose `SiteName` equals the selected node's text, takes an undo snapshot,
        /// removes the site and resets `selectedSiteIndex` to 0. The tree node is removed even if
        /// no site matched, and in that case no snapshot is taken.
        /// </summary>
        private void DeleteSite()
        {
            foreach (FrSite site in FreqFile.Sites)
            {
                if (site.SiteName == treeViewFrequencies.SelectedNode.Text)
                {
                    AddUndoList(false, true);
                    FreqFile.Sites.Remove(site);
                    selectedSiteIndex = 0;
                    // The `break` is required: continuing a `foreach` after removing from the list
                    // it is enumerating throws `InvalidOperationException`.
                    break;
                }
            }
            treeViewFrequencies.SelectedNode.Remove();
        }


        //  RENAME SITE EVENT
        private void siteRename_OnClick(object sender, EventArgs e)
        {
            //start the label editing mode  
            treeViewFrequencies.LabelEdit = true;
            // `BeginEdit` only works while `LabelEdit` is true, which is why the flag is set
            // first.
            treeViewFrequencies.SelectedNode.BeginEdit();
        }

        //  AFTER LABEL EDIT
        private void treeViewFrequencies_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            string oldName = e.Node.Text;
            string newName = e.Label;
            TreeView t = sender as TreeView;
            TreeNode tNode = t.SelectedNode;
        }

        /// <summary>
        /// Gives the site the lowest ID, starting at 1, that no site in `FreqFile` uses. For
        /// example, with IDs {1, 2, 4} in use, the new ID is 3. If every ID from 1 to
        /// `MAX_SITE_NUMBER`−1 is taken, the loop ends and the new ID is `MAX_SITE_NUMBER`,
        /// assigned without checking whether it is in use.
        /// </summary>
        private void GetUnusedSiteID(FrSite site)
        {
            byte newId = 1;
            List<byte> usedID = new List<byte>();
            for (int x = 0; x < FreqFile.Sites.Count; x++)
            {
                // Only the current `FreqFile` is scanned, so IDs are unique per network, not
                // across `listFr`.
                usedID.Add(FreqFile.Sites[x].SiteId);
            }
            while (newId < ComConfig.MAX_SITE_NUMBER)
            {
                if (!usedID.Contains(newId)) break;
                newId++;
            }
            site.SiteId = newId;
            // The name is built from the ID. `DeleteSite` finds sites by this name, so the names
            // need to stay distinct.
            site.SiteName = string.Format(ProjResourceMgrFact.GetString("@Site_Name_N"), newId);
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Moves keyboard focus to the menu strip whenever one of its items is clicked.
            menuStrip1.Focus();
        }

        #endregion



        //  BLANK ZONE ADD
        private void addZoneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Adds a blank zone while the count is below `maxZonesPerNetwork`. Its `ZoneIndex` is
            // the count before the add, so it is the last zone. `displayDetail` must currently be
            // the zones list control, or the cast below throws.
            if (Cp.Zones.Count < maxZonesPerNetwork)
            {
                AddUndoList(true, false);
                CpZone newZone = new CpZone();
                newZone.ZoneIndex = (byte)Cp.Zones.Count;
                newZone.ZoneAlias = GetDefaultZoneName();
                Cp.Zones.Add(newZone);
                // The tree is refreshed from `Cp.Zones` before the detail list gets the new zone,
                // so both show the same set.
                UpdateZonesNodes();
                ((Zones.ucZonesList)(displayDetail)).AddZoneListItem(newZone, maxZonesPerNetwork);
            }
            else
                MessageBox.Show(ProjResourceMgrFact.GetString("@Maximum_Zones"));

        }


        //  TIMER DELEGATE
        //  Shows a message box on the UI thread, one at a time
        public void ShowMessageBoxOnThread(object s)
        {
            //  check requirement
            if (this.InvokeRequired)
            {
                // handling multithreading object, STATE change
                this.BeginInvoke(new ShowMessageHandler(ShowMessageBoxOnThread), new object[] { s });  // target, state
            }
            else if (!this.messageShown)
            {
                // `MessageBox.Show` is modal but keeps pumping messages, so calls posted with
                // `BeginInvoke` can run while a box is open. The flag makes those calls return
                // without showing anything, so they are dropped rather than queued.
                this.messageShown = true;
                MessageBox.Show(this, (string)s);
                this.messageShown = false;
            }
        }



        #region REGION CRC FUNCTIONS
        // CALCULATES CRC32 - called from outside Form1 reference
        public static uint GetCrc32(Byte[] bytes)
        {
            //  crc is four bytes wide
            long _val = 0L;

            // The generator polynomial, written in decimal. It is applied most-significant-bit
            // first, with no bit reflection. The register starts at 0 and gets no final XOR.
            long poly = 79764919L;

            long dataBit, crcTopBit;
            bool oddByte = false;
            long previousByte = 0L;
            long currentByte = 0L;

            // The CRC runs over this copy. An empty array skips both loops and returns 0.
            byte[] _bytes = new byte[bytes.Length];
            Buffer.BlockCopy(bytes, 0, _bytes, 0, bytes.Length);

            foreach (byte b in _bytes)
            {
                // Bytes are taken in pairs and the second byte of each pair is fed first. For
                // example, {0x12, 0x34, 0x56} is processed as 0x34, then 0x12, then the unpaired
                // 0x56.
                if (!oddByte)
                {
                    previousByte = b;
                    oddByte = true;
                }
                else
                {
                    currentByte = b;
                    oddByte = false;
                    for (int cBit = 0; cBit < 8; cBit++)
                    {
                        // Data bits are taken from bit 7 down to bit 0.
                        dataBit = (currentByte >> (7 - cBit) & 1);
                        crcTopBit = (_val >> 31 & 1);

                        _val <<= 1;
                        // The polynomial is XORed in exactly when the register's top bit and the
                        // incoming data bit differ, which is the usual bitwise CRC step.
                        if (((crcTopBit == 1) && (dataBit == 0)) || ((crcTopBit == 0) && (dataBit == 1)))
                        {
                            _val = _val ^ poly;
                        }
                        // The register is a `long`, so the shift can carry past bit 31. The mask
                        // keeps it at 32 bits for the next top-bit test.
                        _val &= 0xffffffff;
                    }

                    for (int pBit = 0; pBit < 8; pBit++)
                    {
                        dataBit = (previousByte >> (7 - pBit) & 1);
                        crcTopBit = (_val >> 31 & 1);

                        _val <<= 1;
                        if (((crcTopBit == 1) && (dataBit == 0)) || ((crcTopBit == 0) && (dataBit == 1)))
                        {
                            _val = _val ^ poly;
                        }
                        _val &= 0xffffffff;
                    }
                }
            }

            //get the last unpaired byte - AND COMPLETE CRC
            if (oddByte)
            {
                // With an odd length, the last byte has no partner and is fed alone, after all the
                // pairs.
                for (int pBit = 0; pBit < 8; pBit++)
                {
                    dataBit = (previousByte >> (7 - pBit) & 1);
                    crcTopBit = (_val >> 31 & 1);

                    _val <<= 1;
                    if (((crcTopBit == 1) && (dataBit == 0)) || ((crcTopBit == 0) && (dataBit == 1)))
                    {
                        _val = _val ^ poly;
                    }
                    _val &= 0xffffffff;
                }
            }
            return (uint)(_val & 0xffffffff);
        }
        public static uint GetCrc32(MemoryStream ms)
        {
            // `ToArray` copies the stream's whole contents whatever its `Position`, so the CRC
            // covers every byte written to it.
            return GetCrc32(ms.ToArray());
        }
        #endregion


        #region REGION REORDER CONTACT NODE OPTIONS

        /// <summary>
        /// Re-sorts only the selected contacts node in the tree. It groups the selected zone's
        /// contact names by call type and rebuilds the children from those names. The order of
        /// `Cp.Zones[...].Contacts` is not changed. The selected node must be the selected zone's
        /// contacts node.
        /// </summary>
        private void contactNodesSortByTypeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<String> contactNamesDispatch = new List<string>();
            List<string> contactNamesExternalPrivate = new List<string>();
            List<string> contactNamesMultiGroup = new List<string>();
            List<string> contactNamesIndividual = new List<string>();
            List<string> contactNamesAllText = new List<string>();
            List<string> contactNamesAllVoice = new List<string>();
            foreach (CpContact c in Cp.Zones[selectedZoneIndex].Contacts)
            {

                int type = c.CallType;
                switch (type)
                {
                    // What matters is the order in which the lists are put back below: External
                    // Private, Individual, Multi Group, Dispatch, All Call Voice, All Call Text.
                    // Contacts of any other type are left out of the rebuilt tree.
                    case (byte)CpContact.CallTypeEnum.DISPATCH_CALL:
                        contactNamesDispatch.Add(c.ContactName);
                        break;
                    case (byte)CpContact.CallTypeEnum.EXTERNAL_PRIVATE:
                        contactNamesExternalPrivate.Add(c.ContactName);
                        break;
                    case (byte)CpContact.CallTypeEnum.MULTI_GROUP_CALL:
                        contactNamesMultiGroup.Add(c.ContactName);
                        break;
                    case (byte)CpContact.CallTypeEnum.INDIVIDUAL:
                        contactNamesIndividual.Add(c.ContactName);
                        break;
                    case (byte)CpContact.CallTypeEnum.SITE_ALLCALLTEXT:
                        contactNamesAllText.Add(c.ContactName);
                        break;
                    case (byte)CpContact.CallTypeEnum.SITE_ALLCALLVOICE:
                        contactNamesAllVoice.Add(c.ContactName);
                        break;
                }
            }
            TreeNode[] tva = new TreeNode[1];
            // The array allocated on the line above is replaced. The first node anywhere in the
            // tree whose name matches the selected node's name is used.
            tva = treeViewCodeplug.Nodes.Find(treeViewCodeplug.SelectedNode.Name, true);
            TreeNodeCollection conNodeColl = tva[0].Nodes;
            // The old nodes are discarded. The rebuilt nodes carry only text, name and the
            // Cut/Copy/Delete menu from `addContactNode`, and their names are the plain contact
            // names.
            conNodeColl.Clear();



            foreach (String s in contactNamesExternalPrivate)
            {
                addContactNode(s, conNodeColl);
            }
            foreach (String s in contactNamesIndividual)
            {
                addContactNode(s, conNodeColl);
            }
            foreach (String s in contactNamesMultiGroup)
            {
                addContactNode(s, conNodeColl);
            }
            foreach (String s in contactNamesDispatch)
            {
                addContactNode(s, conNodeColl);
            }
            foreach (String s in contactNamesAllVoice)
            {
                addContactNode(s, conNodeColl);
            }
            foreach (String s in contactNamesAllText)
            {
                addContactNode(s, conNodeColl);
            }
        }

        /// <summary>
        /// Sorts the selected node's children by their displayed text. It works only from the tree,
        /// with no lookup in `Cp`. Any child nodes or other state on the old nodes is lost when
        /// they are rebuilt.
        /// </summary>
        private void contactNodesSortByNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode[] tva = new TreeNode[1];
            tva = treeViewCodeplug.Nodes.Find(treeViewCodeplug.SelectedNode.Name, true);
            TreeNodeCollection conNodeColl = tva[0].Nodes;
            List<string> contactNames = new List<string>(conNodeColl.Count);

            foreach (TreeNode contactNode in conNodeColl)
            {
                contactNames.Add(contactNode.Text);
            }
            // `List<string>.Sort()` uses the default comparer, which compares with the current
            // culture rather than by ordinal value.
            contactNames.Sort();
            conNodeColl.Clear();
            foreach (string s in contactNames)
            {
                addContactNode(s, conNodeColl);
            }
        }

        private void zonesSortByNameMenuItem_Click(object sender, EventArgs e)
        {
            SortZoneNodes();
        }

        /// <summary>
        /// Sorts the children of the first node named "NodeZones" using `SortComparerTreeNode`. The
        /// zone order in `Cp.Zones` is not changed. If no such node exists, `zonesNodes[0]` throws.
        /// </summary>
        private void SortZoneNodes()
        {
            TreeNode[] zonesNodes = treeViewCodeplug.Nodes.Find("NodeZones", true);
            TreeNodeCollection zoneNodes = zonesNodes[0].Nodes;
            ArrayList zoneArray = new ArrayList();

            foreach (TreeNode tn in zoneNodes)
            {
                // The nodes are cloned so that each keeps its child nodes and can be re-added
                // after `Clear` removes the originals.
                zoneArray.Add(tn.Clone());
            }
            zoneArray.Sort(new SortComparerTreeNode());

            // remove zones from codeplug treenode
            zoneNodes.Clear();

            // re-add nodes in sorted order
            foreach (TreeNode tn in zoneArray)
            {
                zoneNodes.Add(tn);
            }
        }

        // ADD CONTACT NODE
        private void addContactNode(string name, TreeNodeCollection conNodeColl)
        {
            // Builds a contact node whose `Text` and `Name` are both the contact name, with the
            // Cut, Copy and Delete context menu.
            TreeNode contactNode = new TreeNode();
            contactNode.Text = name;
            contactNode.ContextMenu = new ContextMenu();
            contactNode.Name = name;
            contactNode.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Cut"), new EventHandler(contactCut_OnClick));
            contactNode.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Copy"), new EventHandler(contactCopy_OnClick));
            contactNode.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Delete"), new EventHandler(contactDelete_OnClick));
            conNodeColl.Add(contactNode);

        }

        #endregion OPTION OPTIONS



        #region REGION FORM EVENTS
        //  SAVE ON EXIT
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // confirmation done as against "clicked on Save" as this operation will be called when CPS closes
            NameFreqFile();
            // Both file names are worked out before the prompts, which show `openedCp_filename`
            // and `openedFr_filename`.
            NameCodeplugFile(false);
            DialogResult saveFileMessageBoxResult;

            // Three cases, depending on which change flags are set. Yes saves the changed files
            // and keeps the form open if any save fails. No closes without saving. Cancel keeps
            // the form open. If neither flag is set, the form closes without a prompt.
            if (undoEngine.bAnyChangeCpMade && undoEngine.bAnyChangeFrMade)
            {
                saveFileMessageBoxResult = MessageBox.Show(String.Format(ProjResourceMgrFact.GetString("@Form1_Saving_Codeplug_Frequency"), openedCp_filename, openedFr_filename), "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);
                if (saveFileMessageBoxResult.Equals(System.Windows.Forms.DialogResult.Yes))
                {
                    // The codeplug is saved first. If that save fails, the frequency-file save is
                    // not attempted and closing is cancelled.
                    if (!saveCodePlug())
                    {
                        e.Cancel = true;
                        return;
                    };
                    if (!saveFrequencyFile())
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else if (saveFileMessageBoxResult.Equals(System.Windows.Forms.DialogResult.Cancel))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (undoEngine.bAnyChangeCpMade && !undoEngine.bAnyChangeFrMade)
            {

                saveFileMessageBoxResult = MessageBox.Show(String.Format(ProjResourceMgrFact.GetString("@Form1_Saving_File"), openedCp_filename), "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);
                if (saveFileMessageBoxResult.Equals(System.Windows.Forms.DialogResult.Yes))
                {
                    if (!saveCodePlug())
                    {
                        e.Cancel = true;
                        return;
                    };

                }
                else if (saveFileMessageBoxResult.Equals(System.Windows.Forms.DialogResult.Cancel))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (!undoEngine.bAnyChangeCpMade && undoEngine.bAnyChangeFrMade)
            {
                saveFileMessageBoxResult = MessageBox.Show(String.Format(ProjResourceMgrFact.GetString("@Form1_Saving_File"), openedFr_filename), "GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);
                if (saveFileMessageBoxResult.Equals(System.Windows.Forms.DialogResult.Yes))
                {
                    if (!saveFrequencyFile())
                    {
                        e.Cancel = true;
                        return;
                    }

                }
                else if (saveFileMessageBoxResult.Equals(System.Windows.Forms.DialogResult.Cancel))
                {
                    // There is no `return` here because this is the last step of the handler
                    // anyway.
                    e.Cancel = true;
                }
            }
        }

        public void UpdateStatusBar(String s)
        {
            // There is no `InvokeRequired` check, so this must be called on the UI thread.
            this.tssLblStatus.Text = s;
        }

        // send the frequency file for updating the frequency list on the treeview once writing is done.
        public void UpdateFrequencyList(FrequencyFile prmFr, ushort prmNid)
        {
            // Replaces the `listFr` entry only when its network ID matches `prmNid` and its index
            // equals the selected frequency tree node's index. Otherwise nothing changes. On a
            // match, `FreqFile` is also pointed at the new object.
            for (int x = 0; x < listFr.Count; x++)
            {
                if (listFr[x].NetworkId == prmNid && x==this.treeViewFrequencies.SelectedNode.Index)
                {
                    listFr[x] = prmFr;
                    FreqFile = listFr[x];
                    break;
                }
            }
        }


        #endregion


        #region REGION CONTACT OPTIONS
        // CUT
        private void contactCut_OnClick(object sender, EventArgs e)
        {
            // The copy must run before the delete: the copy finds the contact through the selected
            // node, and the delete removes that node.
            pasteToolStripMenuItem.Enabled = true;
            pre_do = "contact";
            contactCopy_OnClick(sender, e);
            contactDelete_OnClickNoWarning(sender, e);
        }
        // COPY
        private void contactCopy_OnClick(object sender, EventArgs e)
        {
            // Finds the selected zone's contact whose name equals the selected node's text and
            // keeps a clone as the clipboard object. If no contact matches, `contactEditObject`
            // keeps whatever it held before, but the paste items are still enabled.
            pasteToolStripMenuItem.Enabled = true;
            pre_do = "contact";
            foreach (CpContact cl in Cp.Zones[selectedZoneIndex].Contacts)
            {
                if (cl.ContactName == treeViewCodeplug.SelectedNode.Text)
                {
                    contactEditObject = (CpContact)cl.Clone();
                    break;
                }
            }
            contactPasteToolStripMenuItem.Enabled = true;
        }

        // REPLICATE CONTACT
        private void contactPaste_OnClick(object sender, EventArgs e)
        {
            try
            {
                // Multi-group, site all-call voice and site all-call text contacts may not be
                // pasted when `ValidateCallTypeUnique` reports that the target zone already has
                // that type. If nothing has been copied yet, the null `contactEditObject` throws
                // here, and the exception is only logged.
                if (contactEditObject.CallType == (byte)CpContact.CallTypeEnum.MULTI_GROUP_CALL && !ValidateCallTypeUnique((byte)CpContact.CallTypeEnum.MULTI_GROUP_CALL, selectedZoneIndex))
                {
                    MessageBox.Show(ProjResourceMgrFact.GetString("@Form1_Maximum_Multigroup_Call"));
                }
                else if (contactEditObject.CallType == (byte)CpContact.CallTypeEnum.SITE_ALLCALLVOICE && !ValidateCallTypeUnique((byte)CpContact.CallTypeEnum.SITE_ALLCALLVOICE, selectedZoneIndex))
                {
                    MessageBox.Show(ProjResourceMgrFact.GetString("@Form1_Maximum_Site_All_Call_Voice"));
                }
                else if (contactEditObject.CallType == (byte)CpContact.CallTypeEnum.SITE_ALLCALLTEXT && !ValidateCallTypeUnique((byte)CpContact.CallTypeEnum.SITE_ALLCALLTEXT, selectedZoneIndex))
                {
                    MessageBox.Show(ProjResourceMgrFact.GetString("@Form1_Maximum_Site_All_Call_Text"));
                }
                else
                {
                    ReplicateContact(contactEditObject);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ex : " + ex.ToString());
            }

        }

        /// <summary>
        /// Sets `MAX_CONTACTS` to 100 on every call before checking the selected zone's
        /// `ContactCount` against it. Under the limit, it adds a clone of the copied contact to the
        /// zone and a matching tree node under the selected node, then calls
        /// `treeviewCodeplugSelect`.
        /// </summary>
        private void ReplicateContact(CpContact existingContact)
        {
            try
            {
                // Support 100 contacts.
                MAX_CONTACTS = 100;

                if (Cp.Zones[selectedZoneIndex].ContactCount < MAX_CONTACTS)
                {
                    // The clipboard object is cloned again, so each paste adds a separate contact
                    // and the clipboard object can be pasted repeatedly.
                    CpContact newContact = (CpContact)existingContact.Clone();
                    // The clone still has the original's name at this point. If that name already
                    // exists in the zone, the clone is given a default name instead.
                    if (ContactNameInUse(existingContact.ContactName))
                    {
                        newContact.ContactName = GetDefaultContactName();
                    }

                    Cp.Zones[selectedZoneIndex].Contacts.Add(newContact);
                    TreeNode[] tva = new TreeNode[1];
                    tva = treeViewCodeplug.Nodes.Find(treeViewCodeplug.SelectedNode.Name, true);
                    TreeNodeCollection conNodeColl = tva[0].Nodes;
                    TreeNode node = new TreeNode(newContact.ContactName);

                    node.ContextMenu = new ContextMenu();
                    node.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Cut"), new EventHandler(contactCut_OnClick));
                    node.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Copy"), new EventHandler(contactCopy_OnClick));
                    node.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Delete"), new EventHandler(contactDelete_OnClick));

                    // These nodes are named "Node" plus the contact name, while nodes rebuilt by
                    // `addContactNode` use the plain name.
                    node.Name = "Node" + newContact.ContactName;
                    conNodeColl.Add(node);
                    treeviewCodeplugSelect();
                }
                else
                {
                    MessageBox.Show(ProjResourceMgrFact.GetString("@Form1_Maximum_Contact"));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ex : " + ex.ToString());
            }

        }

        /// <summary>
        /// Checks only the selected zone, with an exact, case-sensitive string comparison.
        /// </summary>
        private bool ContactNameInUse(string existingName)
        {
            bool retVal = false;
            foreach (CpContact cont in Cp.Zones[selectedZoneIndex].Contacts)
            {
                if (cont.ContactName == existingName)
                {
                    retVal = true; break;
                }
            }
            return retVal;
        }
        #endregion



        #region REGION ZONE OPTIONS

        // CUT
        private void zoneCut_OnClick(object sender, EventArgs e)
        {
            // For codeplug versions from 1.3 up, cutting the only remaining zone is refused,
            // because the cut would delete it.
            if (Cp.CodeplugVersion >= ComConfig.CODEPLUG_VERSION_ONE_DOT_THREE && Cp.Zones.Count == 1)
            {
                MessageBox.Show(this, ProjResourceMgrFact.GetString("@Form1_Minimum_Required"), ProjResourceMgrFact.GetString("@Error"));
                return;
            }
            else
            {
                pasteToolStripMenuItem.Enabled = true;
                pre_do = "zone";
                // As with contacts, the copy runs first so it can find the zone through the
                // selected node before the delete removes that node.
                zoneCopy_OnClick(sender, e);
                zoneDelete_OnClickNoWarning(sender, e);
            }
        }
        // COPY
        private void zoneCopy_OnClick(object sender, EventArgs e)
        {
            // Zones are matched by alias against the selected node's text, and the first match is
            // cloned. If none matches, `zoneEditObject` is left unchanged, but the paste items are
            // still enabled.
            foreach (CpZone cl in Cp.Zones)
            {
                if (cl.ZoneAlias == treeViewCodeplug.SelectedNode.Text)
                {
                    zoneEditObject = (CpZone)cl.Clone();
                    break;
                }
            }
            pasteToolStripMenuItem.Enabled = true;
            pre_do = "zone";
            zonePasteToolStripMenuItem.Enabled = true;
        }

        // REPLICATE ZONE
        private void zonePaste_OnClick(object sender, EventArgs e)
        {
            // Whatever is in `zoneEditObject` is passed on without any check here.
            ReplicateZone(zoneEditObject);
        }

        #endregion // ZONE OPTIONS

    }
}
