/*
 * Keeps the open codeplug (Cp) and the frequency file list (listFr) in step with the codeplug and
 * frequency tree views of the main form. Menu and context-menu handlers add or remove networks and
 * frequency files, recording an undo step first. They edit the static codeplug or listFr, then
 * rebuild or rename tree nodes so that each node's index under its parent matches the list
 * position it stands for. Other views call the public accessors to rename zone, contact, network
 * and site nodes and to read the selected node. Methods that may run off the UI thread marshal
 * onto it with Invoke before touching controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DorteVel.CodeplugArea;
using DorteVel.FrequencyFile_Area;
using DorteVel.Util.Common.Config;
using System.IO;
using System.Security.Cryptography;
using System.Data.OleDb;
using System.Resources;
using DorteVel.Util.Common.Control;
namespace DorteVel
{
	public partial class Form1 : Form
	{
        public static uint suId = 1;
		#region Class Data Members and Data Structures

		/// <summary>
		/// Static, so every Form1 instance and any code reaching it through the class share one
		/// frequency file and one codeplug. addNetFrequencytoolStripMenu_Click replaces FreqFile,
		/// and SetCodePlug replaces Cp.
		/// </summary>
		public static FrequencyFile FreqFile = new FrequencyFile();
		public static ComCodeplug  Cp    = new MCodeplug();

		/// <summary>
		/// GetMultiGroupID uses this as an index into Cp.Zones, so it must stay within the zone
		/// count whenever the codeplug version is 1.3 or later.
		/// </summary>
		public static int    selectedZoneIndex    =  0;
		public static int    selectedContactIndex =  0;
		public static byte   selectedSiteIndex    =  0;

		// Values to be used by Message Class
		public static List<int> FileBlockMessageSizeList = new List<int>();
		public static ProgressBar progress = null;
		public static string ConnectedRadioModelNumber = "";
		public static string ConnectedRadioSerialNumber = "";
		public static int ConnectedRadioModelIndex = 0;
		public static byte selectedDefaultRevertIndex = 0;

		// Form state used across the Form1 parts
		IDisplayDetail displayDetail;
		public char[] model;
		byte prevSiteIndex;
		byte prevChanIndex;
		byte prevZoneIndex;
		int dragNodeType;
		int selectedNetIndexCodeplug;
		bool DragDropInProgress;
		bool ignoreSaveAsCodeplug;
		public bool isCSARadio;
		bool messageShown;
		bool isErrorFr;
		bool ignoreContactNameUpdates;
		bool ignoreKnobWrnMsg;
		bool isUndoFrOn;
		CpContact contactEditObject;
		CpZone zoneEditObject;
		public ushort FirmwareVersion;
		public ushort BootcodeVersion;


		private enum eDragNodeType {
			CONTACT,
			CONTACTS,
			CHANNEL,
			ALL_REPEATERS,
			NONE
		}

		#endregion

		#region Cross Class Data Usage Methods

		private delegate void SetVoidDelegate();
		private delegate void ShowMessageHandler(object s);
		#endregion

		#region User Action Methods
		/// <summary>
		/// Writes the current codeplug as an over-the-air update file. A clone is encoded so
		/// version overrides never touch the open codeplug. upgradeVersion true stamps the newest
		/// supported codeplug version and a fixed firmware version; false keeps the open codeplug's
		/// version.
		/// </summary>
		private void saveOtaCodeplug(bool upgradeVersion)
		{
			byte[] tempArray;

			// The Paradise branch encodes its clone with no version override, so upgradeVersion
			// has no effect for that model.
			if (Cp.GetModelType() == Model.Paradise){
				PCodeplug mCp = (PCodeplug)Cp.Clone();
				tempArray = mCp.EncodeForOTA();

				// The name is built after encoding from the subscriber ID, the model index and the
				// CRC as eight uppercase hex digits. For example, ID 5, index 3 and CRC 0x1A2B
				// give "SU_5_3_00001A2B.efc".
				otaFilename = "SU_" + mCp.OtaSubscriberId.ToString() + "_" + mCp.RadioModelNumberIndex.ToString() + "_" + mCp.CodeplugCrc.ToString("X8") + ".efc";
			}
			else{
				MCodeplug mCp = (MCodeplug)Cp.Clone();

				if (upgradeVersion == true) { // Save with Newest Supported Version
					mCp.FirmwareVersion = ComConfig.FIRMWARE_VERSION_MATRIX_MINIMUM_1_4;
					mCp.CodeplugVersion = mCp.CodeplugVersionNewest;
				}
				else {
					// The open codeplug's version is copied onto the clone explicitly, so only the
					// upgrade path changes what gets encoded.
					mCp.CodeplugVersion = Cp.CodeplugVersion;
				}

				tempArray = mCp.EncodeForOTA();

				otaFilename = "SU_" + mCp.OtaSubscriberId.ToString() + "_" + mCp.RadioModelNumberIndex.ToString() + "_" + mCp.CodeplugCrc.ToString("X8") + ".efc";
			}

			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.Description = string.Format(Localization.ProjResourceMgrFact.GetString("@Folder_Dialog_Selection_Error"), otaFilename);
			dialog.SelectedPath = openedCp_path;
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				// FileMode.Create overwrites a file of the same name. Disposing the BinaryWriter
				// also closes fs1. If the dialog is cancelled, nothing is written and both stored
				// paths stay as they were.
				FileStream fs1 = File.Open(dialog.SelectedPath + @"\" + otaFilename, FileMode.Create);
				using (BinaryWriter bw1 = new BinaryWriter(fs1))
				{
					bw1.Write(tempArray);
					bw1.Flush();
				}

				// Both path fields take the chosen folder, so the next codeplug dialog opens
				// there.
				openedCp_path = fileOpenPathCodeplug = dialog.SelectedPath;
			}
		}

		private void NameCodeplugFile(bool openingCpFile)
		{
			// A name is given only while there is none yet. For example, untitle_count 2 gives the
			// localized untitled text followed by "2.cno", and the counter moves to 3 only when a
			// file is being opened.
			if (openedCp_filename.Equals(string.Empty))
			{
				openedCp_filename = Localization.ProjResourceMgrFact.GetString("@Untitled") + untitle_count.ToString() + ".cno";
				if (openingCpFile)
					untitle_count++;
			}
		}
		private void NameFreqFile()
		{
			// The name is always overwritten from the current FreqFile. For example, network 7
			// with version 1, 2, 3 gives "7_ver1_2_3.tfn".
			openedFr_filename = string.Format("{0}_ver{1}_{2}_{3}.tfn", FreqFile.NetworkId, FreqFile.MajorVer, FreqFile.MinorVer, FreqFile.BuildVer);
		}
		#endregion


		#region Custom Settings Methods

		private void contextMenuStripZones_Opening(object sender, CancelEventArgs e)
		{

		}
		/// <summary>
		/// This returns a flag, not a count: 1 as soon as any zone enables OTA file transfer, and 0
		/// otherwise, including when there are no zones.
		/// </summary>
		private int CountOTASettings()
		{
			int a = 0;

			for (int i = 0; i < Cp.Zones.Count; i++)
			{
				if (Cp.Zones[i].EnableOtaFileTransfer == true)
				{
					a = 1;
					break;
				}
			}

			return a;
		}

		/// <summary>
		/// Same pattern as CountOTASettings: 1 if any zone has OtaUpdateOnCompletion set, and 0
		/// otherwise.
		/// </summary>
		private int CountOTAUpdateonCompletionSettings()
		{
			int a = 0;

			for (int i = 0; i < Cp.Zones.Count; i++)
			{
				if (Cp.Zones[i].OtaUpdateOnCompletion == true)
				{
					a = 1;
					break;
				}
			}

			return a;
		}

		#endregion

		#region Phone Call

		/// <summary>
		/// The cast requires the phone list view to be the one currently shown in displayDetail.
		/// </summary>
		private void toolStripMenuItemPhoneCall_Click(object sender, EventArgs e)
		{
			((PhoneList.ucPhoneList)displayDetail).AddPhoneListItem();
		}

		#endregion

		#region Network

		private void addNetworkIDStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// The cap of 16 matches the 16 slots that SetRadioWideNetID fills in
				// Cp.NetworkIDs.
				if (Cp.Networks.Count < 16)
				{
					AddUndoList(true, false);
					CpNetwork network = new CpNetwork();
					Cp.Networks.Add(network);
					AddNetworkNode(network);

					// An open network list view gets the new row appended; any other view is
					// replaced by the network list.
					if (displayDetail is Networks.ucNetworksList)
						((Networks.ucNetworksList)displayDetail).AddNetworkListItem(network);
					else
						DisplayNetworksList();
				}
				else
				{
					MessageBox.Show(this, Localization.ProjResourceMgrFact.GetString("@Max_Networks"));
				}
			}
			catch (Exception ex)
			{
				// Exceptions are only written to the console, so a failure can leave the codeplug
				// changed without a matching tree node.
				Console.WriteLine("addNetworkIDStripMenuItem_Click - Exception : " + ex.ToString());
			}
		}

		private void AddNetworkNode(CpNetwork cn)
		{
			try
			{
				// The NodeNetworks node must exist, because the first match is used without a
				// length check.
				TreeNode[] tna = treeViewCodeplug.Nodes.Find("NodeNetworks", true);
				TreeNodeCollection tnc = tna[0].Nodes;

				TreeNode tn = new TreeNode(String.Format(Localization.ProjResourceMgrFact.GetString("@Network"), cn.NetworkID.ToString()));
				// The node name carries the network ID, and the failsoft child is named the same
				// way, so both can be found with Nodes.Find.
				tn.Name = "NodeNetwork" + cn.NetworkID.ToString();
				tn.Text = String.Format(Localization.ProjResourceMgrFact.GetString("@Network"), cn.NetworkID.ToString());
				tn.ContextMenu = new ContextMenu();
				tn.ContextMenu.MenuItems.Add(Localization.ProjResourceMgrFact.GetString("@Delete"), new EventHandler(networkDelete_OnClick));
				tnc.Add(tn);

				TreeNode tn2 = new TreeNode(Localization.ProjResourceMgrFact.GetString("@Failsoft"));
				tn2.Name = "NodeFailsoft" + cn.NetworkID.ToString();
				tn.Nodes.Add(tn2);
			}
			catch (Exception ex)
			{
				Console.WriteLine("UpdateNetworkNodes - Exception : " + ex.ToString());
			}

		}

		private void networkDelete_OnClick(object sender, EventArgs e)
		{
			// At least one network must always remain, so deleting the last one shows an error
			// instead.
			if (Cp.Networks.Count > 1)
			{
				DialogResult delete = MessageBox.Show(this, Localization.ProjResourceMgrFact.GetString("@Delete_Network_Question"),
					Localization.ProjResourceMgrFact.GetString("@Warning"), MessageBoxButtons.YesNo);
				if (delete == DialogResult.Yes)
					if (Cp.Networks[treeViewCodeplug.SelectedNode.Index] != null)
					{
						AddUndoList(true, false);
						// Zones and frequency files are reset before the removal, while the
						// network being deleted can still be read; its ID is replaced by 0 in
						// each of them. The radio-wide table is rebuilt from the remaining networks.
						SetZoneNetID(Cp.Networks[treeViewCodeplug.SelectedNode.Index]);
						SetFrNetID(Cp.Networks[treeViewCodeplug.SelectedNode.Index]);

						// The selected node's position among its siblings is used as the list
						// index. This works because AddNetworkNode appends nodes in the same order
						// as Cp.Networks.
						Cp.Networks.RemoveAt(treeViewCodeplug.SelectedNode.Index);
						SetRadioWideNetID();
						UpdateNetworksNodes();
						// The deleted network's node is gone with the rebuilt nodes, so the
						// selection moves to the Networks node, as DeleteZone does for zones.
						treeViewCodeplug.SelectedNode = treeViewCodeplug.Nodes.Find("NodeNetworks", true)[0];
						treeviewCodeplugSelect();
					}
			}
			else
			{
				MessageBox.Show(this, Localization.ProjResourceMgrFact.GetString("@Delete_Default_Network"),
					Localization.ProjResourceMgrFact.GetString("@Error"));
			}
		}
		private void SetRadioWideNetID()
		{
			// The remaining IDs fill the first slots in list order, and the rest up to 16 are
			// zeroed. For example, networks 10, 20, 30 give 10, 20, 30 followed by thirteen zeros.
			// Cp.NetworkIDs needs at least 16 entries and Cp.Networks at most 16.
			for (int i = 0; i < Cp.Networks.Count; i++)
			{
				Cp.NetworkIDs[i] = Cp.Networks[i].NetworkID;
			}

			if (Cp.Networks.Count < 16)
			{
				for (int i = Cp.Networks.Count; i < 16; i++)
				{
					Cp.NetworkIDs[i] = 0;
				}
			}
		}
		private void SetFrNetID(CpNetwork cpNetwork)
		{
			if (listFr.Count > 0)
				foreach (FrequencyFile ff in listFr)
				{
					// Every matching file is reset, not only the first one, so duplicate IDs are
					// all cleared.
					if (ff.NetworkId == cpNetwork.NetworkID)
						ff.NetworkId = 0;
				}
		}
		private void SetZoneNetID(CpNetwork cpNetwork)
		{
			foreach (CpZone cpzone in Cp.Zones)
			{
				// As in SetFrNetID, every zone on the deleted network falls back to ID 0.
				if (cpzone.ZoneNetworkID == cpNetwork.NetworkID)
					cpzone.ZoneNetworkID = 0;
			}
		}


		/// <summary>
		/// Returns the same field as the GetSelectedNetworkIndex property.
		/// </summary>
		public int GetSelectedNetIndex()
		{
			return selectedNetIndexCodeplug;
		}

		#endregion Network

		#region NET and FREQ

		private void saveNetFrFileStripMenuItem_Click(object sender, EventArgs e)
		{
			saveFrequencyFile();
		}

		private void deleteNetFrStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// At least one frequency file must remain. The removal index is the selected
				// node's position, which matches listFr order because RefreshFrequencyTreeview
				// adds nodes in list order.
				if (listFr.Count > 1)
				{
					DialogResult delete = MessageBox.Show(Localization.ProjResourceMgrFact.GetString("@Delete_Network_Fr_Confirm"),
					Localization.ProjResourceMgrFact.GetString("@Warning"), MessageBoxButtons.YesNo);

					if (delete == DialogResult.Yes)
					{
						AddUndoList(false, true);
						listFr.RemoveAt(treeViewFrequencies.SelectedNode.Index);
						treeViewFrequencies.SelectedNode = treeViewFrequencies.SelectedNode.Parent;
					}
				}
				else
				{
					MessageBox.Show(this, Localization.ProjResourceMgrFact.GetString("@Delete_Default_Frequency"), Localization.ProjResourceMgrFact.GetString("@Error"));
				}
			}
			catch (Exception eex)
			{
				Console.WriteLine("Exception - deleteNetFrStripMenuItem_Click : " + eex.ToString());
			}
			// This runs on every path, including a refused or failed delete, so the tree is always
			// rebuilt from listFr.
			RefreshFrequencyTreeview();
		}

		private void RefreshFrequencyTreeview()
		{
			// The expansion state is recorded before the nodes are cleared and played back after
			// they are re-added, so the rebuild keeps which branches were open.
			tvfrExpansions.RecordExpansionSettings(treeViewFrequencies, true);
			ClearFrequencyTreeNode();
			for (int i = 0; i < listFr.Count; i++) {
				AddNetworkFrequencyNode(listFr[i]);
				AddSiteFrequencyNode(listFr[i]);
			}
			tvfrExpansions.PlaybackExpansions(treeViewFrequencies);
			treeViewFrequenciesSelect();
		}

		private void addNetFrequencytoolStripMenu_Click(object sender, EventArgs e)
		{
			// Frequency files share the 16-entry cap used for networks.
			if (listFr.Count < 16)
			{
				AddUndoList(false, true);
				// The new file becomes the static FreqFile as well as a list entry, so later edits
				// through FreqFile reach the same object.
				FreqFile = new FrequencyFile();
				listFr.Add(FreqFile);
				DisplayFrNetwork(true);
				// The new file's node is the last child of the first root node, because nodes
				// follow listFr order. At the cap, the last existing entry is selected instead.
				treeViewFrequencies.SelectedNode = treeViewFrequencies.Nodes[0].Nodes[listFr.Count - 1];
				if (!writeFrequenciesToolStripMenuItem.Enabled)
					writeFrequenciesToolStripMenuItem.Enabled = true;

				treeViewFrequenciesSelect();
			}
			else
			{
				MessageBox.Show(this, Localization.ProjResourceMgrFact.GetString("@Max_Networks"));
				treeViewFrequencies.SelectedNode = treeViewFrequencies.Nodes[0].Nodes[listFr.Count - 1];
			}
		}

		private void ClearFrequencyTreeNode()
		{
			TreeNode[] tna = treeViewFrequencies.Nodes.Find("NodeNetworkFrequency", true);
			// If the node is absent, the call does nothing.
			if (tna.Length > 0)
			{
				TreeNodeCollection tnc = tna[0].Nodes;
				tnc.Clear();
			}
		}
		#endregion NET and FREQ

		public byte SetSelectedDefaultRevertInde {
			set {
				selectedDefaultRevertIndex = value;
			}
		}

		public int GetSelectedNetworkIndex {
			get {
				return selectedNetIndexCodeplug;
			}
		}

		public int GetParentNodeIndex {
			get {
				// A node with a parent must be selected; the same holds for the other Get…Node
				// properties below.
				return treeViewCodeplug.SelectedNode.Parent.Index;
			}
		}

		public string GetParentFrNodeText {
			get {
				return treeViewFrequencies.SelectedNode.Parent.Text;
			}
		}

		public string GetFrSeletedNodeText {
			get {
				return treeViewFrequencies.SelectedNode.Text;
			}
		}
		public void UpdateCpTreeNode(int newnid, int prenid, int index)
		{
			TreeNode[] tna = treeViewCodeplug.Nodes.Find("NodeNetworks", true);
			TreeNodeCollection tnc = tna[0].Nodes;

			if (tnc.Count > 0)
			{
				TreeNode node = tnc[index];
				// Only the text changes; the node keeps its Name.
				node.Text = "Network ID " + newnid.ToString();
			}
		}

		#region Scan Settings

		public bool ValidateFsTime(decimal val, decimal min, decimal max)
		{
			// The value passes only when min ≤ val ≤ max and it is above zero. For example, with
			// min 0 and max 10, a value of 0 fails on the last check while 5 passes.
			bool state = true;
			if (val < min)
				state = false;
			else if (val > max)
				state = false;
			else if (val <= decimal.Zero)
				state = false;
			
			return state;
		}

		#endregion Scan Settings

		#region Form Control

		private void Form1_Load( object sender, EventArgs e )
		{
		}


		#endregion Form Control

		private uint GetMultiGroupID()
		{
			uint multigrpID = 0;

			// From version 1.3 on, the group ID comes from the network whose ID matches the
			// selected zone's network. For example, a zone on network 20 with networks 10 (group
			// 5) and 20 (group 7) gives 7. If no network matches, the result is 0. Older codeplugs
			// use one codeplug-wide value.
			if (Cp.CodeplugVersion >= ComConfig.CODEPLUG_VERSION_ONE_DOT_THREE)
			{
				foreach (CpNetwork networkFound in Cp.Networks)
				{
					if (networkFound.NetworkID == (Cp.Zones[selectedZoneIndex].ZoneNetworkID))
					{
						multigrpID = networkFound.MultiGroupId;
						break;
					}
				}
			}
			else
				multigrpID = Cp.MultiGroupId;

			return multigrpID;
		}

		#region Codeplug Tab Menu

		private void tabTreeMenu_Click(object sender, EventArgs e)
		{
			if (tabTreeMenu.SelectedIndex == 0){
				tabCodeplugPage_Click(sender, e);
				// The site menu item is disabled here for the codeplug tab. Unlike
				// tabTreeMenu_SelectedIndexChanged, this handler does not re-enable it for the
				// frequency tab.
				siteToolStripMenuItem.Enabled = false;
			}
			else if (tabTreeMenu.SelectedIndex == 1) {
				tabFrequencyPage_Click(sender, e);
			}
		}

		private void tabCodeplugPage_Click(object sender, EventArgs e)
		{
			treeviewCodeplugSelect();
		}

		

		#endregion Codeplug Tab Menu

		#region FrequencyTab File

		private void tabFrequencyPage_Click(object sender, EventArgs e)
		{
			// The AfterSelect handler is removed so that selecting a node here does not raise it.
			// It is re-added once the tree is refreshed.
			treeViewFrequencies.AfterSelect -= new TreeViewEventHandler(treeViewFrequencies_AfterSelect);
			EnableCutCopyPaste(false);
			// With nothing selected, the top node is used so the refresh has a node to work from.
			if (treeViewFrequencies.SelectedNode == null)
				treeViewFrequencies.SelectedNode = treeViewFrequencies.TopNode;
			RefreshFrequencyTreeview();
			treeViewFrequencies.AfterSelect += new TreeViewEventHandler(treeViewFrequencies_AfterSelect);

		}
		private void EnableCutCopyPaste(bool prmBool)
		{
			cutToolStripMenuItem.Enabled	= prmBool;
			copyToolStripMenuItem.Enabled	= prmBool;
			pasteToolStripMenuItem.Enabled	= prmBool;
		}
		#endregion FrequencyTab File

		#region MultiDrop Guided
		private void UpdateMultiFrequencyFiles(List<FrequencyFile> mffs)
		{
			MethodInvoker invoker = null;

			try
			{
				// The same method is called again on the UI thread with the same list, and all
				// control changes happen there.
				if (this.InvokeRequired)
				{
					if (invoker == null)
						invoker = () =>
						{
							UpdateMultiFrequencyFiles(mffs);
						};
					this.Invoke(invoker);
				}
				else
				{
					tabTreeMenu.SelectedIndex = 1;
					ClearFrequencyTreeNode();

					listFr = new List<FrequencyFile>();
					// listFr now refers to the caller's list itself, so later edits to it also
					// change that list. SetFreqFile, by contrast, copies the list.
					listFr = mffs;
					if (listFr.Count > 0) {
						foreach (FrequencyFile ff in listFr) {
							AddNetworkFrequencyNode(ff);
							AddSiteFrequencyNode(ff);
						}
						treeViewFrequenciesSelect();
						writeFrequenciesToolStripMenuItem.Enabled = true;
						cloneFrequenciesToolStripMenuItem.Enabled = true;
					}
					else
						treeViewFrequenciesSelect();
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Exception - UpdateMultiFrequencyFiles : " + ex.ToString());
			}
		}

        #endregion MultiDrop Guided

        #region Event Assistance
		private void UpdateParadiseCodeplug()
		{
            // The undo engine is paused before the thread check, so it is already paused on the
            // calling thread before the Invoke.
            undoEngine.PauseEngine = true;
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(UpdateParadiseCodeplug));
                }
                else
                {
                    // The trees are cleared and regenerated first, so the zone and network updates
                    // below fill fresh nodes.
                    InitializeTreeview();
                    treeViewCodeplug.Enabled = true;
                    treeViewCodeplug.Visible = true;
                    CODEFILE_OPEN_STATUS = 1;
                    writeCodeplugToolStripMenuItem.Enabled = true;
                    saveAsCodeplugToolStripMenuItem1.Enabled = true;
                    oTACodeplugFileToolStripMenuItem.Enabled = true;
                    readFrequenciesToolStripMenuItem.Enabled = true;
                    cloneCodeplugToolStripMenuItem.Enabled = true;
                    SetupCsaRadio();
                    UpdateModelInfo();
                    UpdateParadiseRadioFamiliesAndIndex();
                    DisplayNOBDetail();
                    UpdateZonesNodes();
                    UpdateNetworksNodes();
                    FileOpenStatus(true);
                    treeViewCodeplug.SelectedNode = treeViewCodeplug.TopNode;
                    // Visible reads false while a parent is hidden, even after being set true
                    // above, so the Edit menu follows whether the tree is actually shown.
                    if (treeViewCodeplug.Visible)
                        editToolStripMenuItem.Enabled = true;
                    else
                        editToolStripMenuItem.Enabled = false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("UpdateParadiseCodeplug - Exception : " + e.ToString());
            }
		}

		private void InitializeTreeview()
		{
			treeViewCodeplug.Nodes.Clear();
			treeViewFrequencies.Nodes.Clear();
			GenerateTreeViewNodes();
		}

		#endregion
		
		#region Zones and Contacts

		public void UpdateZonesTreeNode(int index, string newAlias)
		{
			TreeNode[] tna = treeViewCodeplug.Nodes.Find("NodeZones", true);
			TreeNodeCollection tnc = tna[0].Nodes;

			if (tnc.Count > 0)
			{
				// Index must be within the zone nodes whenever there are any. With no zone nodes,
				// nothing changes.
				TreeNode node = tnc[index];
				node.Text = newAlias;
			}
		}

		public void UpdateZonesTreeNode(string oldAlias, string newAlias)
		{
			TreeNode[] tna = treeViewCodeplug.Nodes.Find("NodeZones", true);
			TreeNodeCollection tnc = tna[0].Nodes;

			foreach (TreeNode zoneNode in tnc)
			{
				// Only the first node with the old text is renamed, so duplicate aliases rename
				// only one node.
				if (zoneNode.Text == oldAlias)
				{
					zoneNode.Text = newAlias;
					break;
				}
			}
		}

		public void UpdateContactTreeNode(string prmNode, string newAlias, int prmIndex)
		{
			TreeNode[] tna2 = treeViewCodeplug.Nodes.Find(prmNode, true);
			// prmNode names the parent node holding the contacts. It must exist, because the first
			// match is used without a check.
			TreeNodeCollection tnc2 = tna2[0].Nodes;

			if (tnc2.Count > 0)
			{
				TreeNode node = tnc2[prmIndex];
				node.Text = newAlias;
			}
		}

		public void UpdateContactTreeNode(string prmNode, string newAlias, string oldAlias)
		{
			TreeNode[] tna = treeViewCodeplug.Nodes.Find(prmNode, true);
			TreeNodeCollection tnc = tna[0].Nodes;

			foreach (TreeNode contactNode in tnc)
			{
				if (contactNode.Text.Equals(oldAlias))
				{
					contactNode.Text = newAlias;
					break;
				}
			}
		}

		#endregion

		#region Frequency and Scan

		public int GetSelectedFrIndexNode()
		{
			return treeViewFrequencies.SelectedNode.Index;
		}

		public void UpdateSiteFrNode(string prmSiteId)
		{
			treeViewFrequencies.SelectedNode.Text = String.Format(Localization.ProjResourceMgrFact.GetString("@Frequency_Site"), prmSiteId);
			// Name is set to the new text, so a later Nodes.Find by that text locates this node.
			treeViewFrequencies.SelectedNode.Name = treeViewFrequencies.SelectedNode.Text;
		}

		public int GetFrSelectedNodeLevel{
			get
			{
				return treeViewFrequencies.SelectedNode.Level;
			}
		}

		public string GetParentParentFrNodeText
		{
			get
			{
				// The selected node must be at least two levels deep.
				return treeViewFrequencies.SelectedNode.Parent.Parent.Text;
			}
		}

		#endregion

		#region Form Helper Methods
		internal TreeView GetCpTree()
		{
			return treeViewCodeplug;
		}

		internal Panel GetPnlDisplay()
		{
			return pnlDisplay;
		}

		internal TreeView GetFfTree()
		{
			return treeViewFrequencies;
		}
		/// <summary>
		/// This replaces the static codeplug, which every Form1 instance shares.
		/// </summary>
		internal void SetCodePlug(ComCodeplug cmCp)
		{
			Cp = cmCp;
		}

		internal void SetFreqFile(List<FrequencyFile> prmListFr)
		{
			// The list is copied, but the FrequencyFile objects are shared with the caller.
			listFr = new List<FrequencyFile>(prmListFr);
		}

		internal void Rebuild()
		{
			// Both clears run before UpdateCodeplugControls, so the controls are filled from the
			// current Cp and listFr.
			ClearCodeplugTreeview();
			ClearFrequencyTreeNode();
			UpdateCodeplugControls();
		}

		private void ClearCodeplugTreeview()
		{
			TreeNode[] tna = treeViewFrequencies.Nodes.Find("NodeRoot", true);
			if (tna.Length > 0) {
				TreeNodeCollection tnc = tna[0].Nodes;
				tnc.Clear();
			}
		}

		#endregion Form Helper Methods

		internal int GetTabIndex()
		{
			return tabTreeMenu.SelectedIndex;
		}

		internal void SetTabIndex(int selectedTreeViewTab)
		{
			tabTreeMenu.SelectedIndex = selectedTreeViewTab;
			// Tab 0 refreshes the codeplug controls; any other index reloads the frequency tree
			// from the current listFr.
			if (tabTreeMenu.SelectedIndex == 0)
				UpdateCodeplugControls();
			else
				UpdateMultiFrequencyFiles(listFr);
		}

		private void tabTreeMenu_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (tabTreeMenu.SelectedIndex == 0){
				tabCodeplugPage_Click(sender, e);
				siteToolStripMenuItem.Enabled = false;
			}
			else if (tabTreeMenu.SelectedIndex == 1){
				tabFrequencyPage_Click(sender, e);
				siteToolStripMenuItem.Enabled = true;
			}
		}

		public double GetFrMinimum()
		{
			// model needs at least four characters, and the fourth selects the minimum. For
			// example, 'J' gives 136000000, 'R' defers to GetMinFrequencyRange, and any unlisted
			// letter gives 806000000.
			switch (model[3])
			{
				case 'Q':
                    return 403000000;
				case 'T':
					return 450000000;
				case 'X':
					return 450000000;
				case 'J':
					return 136000000;
				case 'R':
					return (double)GetMinFrequencyRange();
				case 'N':
					return 350000000;
				default:
					return 806000000;
			}
		}

		private void saveAsMaintainOtaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// ignoreSaveAsCodeplug is lowered only for the save. Afterwards IsSaveAsUpgrade is
			// cleared and the flag is raised again, which the upgrade variant below does not do
			// for IsSaveAsUpgrade.
			ignoreSaveAsCodeplug = false;
			saveOtaCodeplugToolStripMenuItem_Click(sender, e);
			Cp.IsSaveAsUpgrade = false;
			ignoreSaveAsCodeplug = true;
		}

		private void saveAsUpgradeOtaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ignoreSaveAsCodeplug = false;
			saveOtaCodeplugToolStripMenuItem_Click(sender, e);
			ignoreSaveAsCodeplug = true;
		}
	}		
}
