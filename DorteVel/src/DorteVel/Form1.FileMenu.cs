 /*
  * Handles the editor's file and edit menu actions, and rebuilds the codeplug and frequency tree
  * views from the in-memory models `Cp`, `FreqFile` and `listFr`. Tree nodes are found again later
  * by the `Name` keys built here, so node naming and lookups must agree. A frequency file that has
  * just been loaded is merged into `listFr`, either replacing the entry with the same network ID
  * or adding a new network node with its sites. Saving writes the codeplug as encrypted XML and
  * the frequency file as `EncodeForOTA` bytes, and also writes plain XML copies when a debugger is
  * attached. Closing asks about unsaved changes based on the undo engine's dirty flags, then
  * `CloseCodeplugAndFreqFiles` resets all file state and the undo and redo history.
  */
 using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Trident;
using DorteVel.FrequencyFile_Area;
using DorteVel.Localization;
using DorteVel.Util.Common.Config;

namespace DorteVel
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Clears and rebuilds the children of the first node named "NodeNetworks" from
		/// `Cp.Networks`, and does nothing if no such node exists. Each network gets a node named
		/// "NodeNetwork"+ID and one Failsoft child named "NodeFailsoft"+ID, so two networks with
		/// the same ID produce nodes with the same name.
		/// </summary>
		private void UpdateNetworksNodes()
		{
			TreeNode[] networksNodes = treeViewCodeplug.Nodes.Find("NodeNetworks", true);
			if (networksNodes.Length > 0)
			{
				TreeNodeCollection treeNodes = networksNodes[0].Nodes;
				treeNodes.Clear();
				
				foreach (DorteVel.CodeplugArea.CpNetwork net in Cp.Networks)
				{
					// The clamp writes back into the model, not only into the caption. For
					// example, an ID of 5000 becomes 0 in `Cp` and stays 0 after this call.
					if ( (net.NetworkID<0) || (net.NetworkID>4095) )
					{
						net.NetworkID=0;
					}
					string caption=String.Format(ProjResourceMgrFact.GetString("@Network"), net.NetworkID.ToString());
					TreeNode NetNode = new TreeNode(caption);
					NetNode.Name = "NodeNetwork" + net.NetworkID.ToString();
					NetNode.Text = caption;
					NetNode.ContextMenu =new ContextMenu();
					NetNode.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Delete"), new EventHandler(networkDelete_OnClick));
					treeNodes.Add(NetNode);
					TreeNode newNetworkFailsoftSettings = new TreeNode(ProjResourceMgrFact.GetString("@Failsoft"));
					newNetworkFailsoftSettings.Name = "NodeFailsoft" + net.NetworkID.ToString();
					NetNode.Nodes.Add(newNetworkFailsoftSettings);
				}
			}
		}
		
		/// <summary>
		/// Rebuilds every zone node from `Cp.Zones`. Each zone gets four children (Contacts,
		/// Channel Selections, Emergency and Scan), all named with a `ZoneIndex` suffix. Any
		/// exception is logged and swallowed, so a failure partway through leaves the tree partly
		/// rebuilt.
		/// </summary>
		private void UpdateZonesNodes()
		{
			try {
				TreeNode[] Zns=treeViewCodeplug.Nodes.Find("NodeZones", true);
				if (Zns.Length>0) {
					TreeNodeCollection treeNodes=Zns[0].Nodes;
					treeNodes.Clear();
					foreach (DorteVel.CodeplugArea.CpZone zone in Cp.Zones) {
						TreeNode zn=new TreeNode(zone.ZoneAlias);
						zn.Name="NodeZone" + zone.ZoneIndex.ToString();
						zn.ContextMenu=new ContextMenu();
						zn.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Cut"), new EventHandler(zoneCut_OnClick));
						zn.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Copy"), new EventHandler(zoneCopy_OnClick));
						zn.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Delete"), new EventHandler(zoneDelete_OnClick));
						treeNodes.Add(zn);
						
						TreeNode Contact=new TreeNode(ProjResourceMgrFact.GetString("@Contacts"));
						Contact.Name="NodeContacts" + zone.ZoneIndex.ToString();
						// Contacts nodes share the form's single `ContextMenuStrip`, while zone
						// and contact nodes each get their own new `ContextMenu`.
						Contact.ContextMenuStrip=contextMenuStripContacts;
						zn.Nodes.Add(Contact);
						
						
						
						TreeNode KnobPosition=new TreeNode(ProjResourceMgrFact.GetString("@Channel_Selections"));
						KnobPosition.Name="NodeKnobPositions" + zone.ZoneIndex.ToString();
						zn.Nodes.Add(KnobPosition);
						
						TreeNode Emergency=new TreeNode(ProjResourceMgrFact.GetString("@Emergency"));
						Emergency.Name="NodeEmergency" + zone.ZoneIndex.ToString();
						zn.Nodes.Add(Emergency);
						
						TreeNode Scan=new TreeNode(ProjResourceMgrFact.GetString("@Scan"));
						Scan.Name="NodeScan" + zone.ZoneIndex.ToString();
						zn.Nodes.Add(Scan);
						
						
						// This must run after the Contacts node has been added under a node that
						// is already in `treeViewCodeplug`, because `UpdateContactsNodes` finds
						// that node by name in the tree.
						UpdateContactsNodes(zone.ZoneIndex);
					}
				}
			}
			catch (Exception e) {
				ErrLg.Write("Exception in UpdateZonesNodes: " + e.ToString());
				Console.WriteLine("Exception in UpdateZonesNodes: " + e.ToString());
			}
		}
		/// <summary>
		/// Refills the contact list under "NodeContacts"+zoneIndex. `zoneIndex` is also used as a
		/// position in `Cp.Zones`, so it must be a valid list index; adding a zone keeps this true
		/// by setting `ZoneIndex` to the list count.
		/// </summary>
		public void UpdateContactsNodes(byte zoneIndex)
		{
			TreeNode[] Contacts = treeViewCodeplug.Nodes.Find("NodeContacts" + zoneIndex.ToString(), true);
			if (Contacts.Length > 0) {
				TreeNodeCollection treeNodes = Contacts[0].Nodes;
				treeNodes.Clear();
				foreach (DorteVel.CodeplugArea.CpContact contact in Cp.Zones[zoneIndex].Contacts) {
					TreeNode coNode=new TreeNode(contact.ContactName);
					coNode.ContextMenu=new ContextMenu();
					
					// The contact handlers read `ContactIndex` from `Tag`, not from the node's
					// position or text.
					coNode.Tag=contact.ContactIndex;
					coNode.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Cut"), new EventHandler(contactCut_OnClick));
					coNode.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Copy"), new EventHandler(contactCopy_OnClick));
					coNode.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Delete"), new EventHandler(contactDelete_OnClick));
					treeNodes.Add(coNode);
				}

			}
		}
		

		/// <summary>
		/// Merges `FreqFile` into `listFr` and updates the UI, with undo recording paused so these
		/// changes are not recorded. If called off the UI thread, it re-invokes itself on the UI
		/// thread, and that call does the work. A matching `NetworkId` replaces the existing entry;
		/// otherwise the file is appended unless `isUndoFrOn` is set. If `listFr` holds networks 3
		/// and 7 and `FreqFile.NetworkId` is 7, entry 1 is replaced and `DisplayFrNetwork(false)`
		/// runs. If `listFr` is empty, the file is always added.
		/// </summary>
		public void UpdateFrequencyFileControls()
		{
			undoEngine.PauseEngine=true;
			
			bool addFrequency=true;
			bool updateFr=false;
			int index=0;
			
			try {
				if (this.InvokeRequired) {
					this.Invoke(new SetVoidDelegate(UpdateFrequencyFileControls), null);
				}
				else {
					// Runs before the lookup, so an ID unknown to the codeplug has already become
					// 0 when it is compared against `listFr`.
					IsAssignNetList();
					
					tabTreeMenu.SelectedIndex=1;
					writeFrequenciesToolStripMenuItem.Enabled=true;
					cloneFrequenciesToolStripMenuItem.Enabled=true;

					//Check if any network file already loaded
					if (listFr.Count>0) {
						
						foreach (FrequencyFile fr in listFr) {
							if (fr.NetworkId ==FreqFile.NetworkId) {
								updateFr=true;
								index=listFr.IndexOf(fr);
								break;
							}
						}
						
						//if yes update it - i.e. just change the site information.
						if (updateFr) {
							listFr[index]=FreqFile;
							addFrequency=false;
							RefreshFrequencyTreeview();
						}
						else {
							//if no add the file to list of networks and do all operation involved in
							//adding a network.
							if (isUndoFrOn==false) {
								// When `isUndoFrOn` is set, nothing is appended and the file is
								// shown as an existing network, without new site nodes.
								listFr.Add(FreqFile);
							}
							else
							{
								addFrequency=false;
							}
						}
					}
					else {
						listFr.Add(FreqFile);
					}
					
					if (addFrequency) {
						DisplayFrNetwork(true);
						if (FreqFile.Sites.Count>0)
						{
						AddSiteFrequencyNode(FreqFile);

						}
					}
	                else {
					DisplayFrNetwork(false);
					}
				}
			}
			catch (Exception e) {
				ErrLg.Write("Exception in UpdateFrequencyFileControls: " + e.ToString());
				Console.WriteLine("Exception in UpdateFrequencyFileControls: " + e.ToString());
			}
			// Placed outside the try block so recording resumes even after a caught exception.
			// Exceptions are only logged and never rethrown.
			undoEngine.PauseEngine=false;
			
		}

		/// <summary>
		/// Resets `FreqFile.NetworkId` to 0 when no entry in `Cp.Networks` has that ID. With an
		/// empty network list, it always becomes 0.
		/// </summary>
		private void IsAssignNetList()
		{
			bool b = false;
			foreach ( DorteVel.CodeplugArea.CpNetwork cnetwork in Cp.Networks )
			{
				if ( cnetwork.NetworkID == FreqFile.NetworkId )
				{
					b = true;
					break;
				}
			}
			if (!b )
			{
				FreqFile.NetworkId = 0;
			}
		}


		/// <summary>
		/// Adds site nodes under the most recently added network node. It looks up
		/// "NodeNetworkId"+(count−1), which works because `AddNetworkFrequencyNode` names nodes by
		/// position; with three network roots it finds "NodeNetworkId2". If a lookup finds nothing,
		/// indexing `[0]` throws, and the exception is only written to the console.
		/// </summary>
		private void AddSiteFrequencyNode(FrequencyFile fr)
		{
			try {
				TreeNode[] freqNodes=treeViewFrequencies.Nodes.Find("NodeNetworkFrequency", true);
				TreeNodeCollection roots=freqNodes[0].Nodes;
				TreeNode[] networkNodes=treeViewFrequencies.Nodes.Find("NodeNetworkId" + (roots.Count-1).ToString(), true);
				TreeNodeCollection networkParent=networkNodes[0].Nodes;
				foreach (FrSite site in fr.Sites) {
					TreeNode newNode=new TreeNode(site.SiteName);
					newNode.Name = site.SiteName;
					newNode.Text = site.SiteName;
					newNode.ContextMenu=new ContextMenu();
					newNode.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Delete"), new EventHandler(siteDelete_OnClick));
					
					TreeNode repeaterNode=new TreeNode();
					repeaterNode.Text=ProjResourceMgrFact.GetString("@Repeaters");
					repeaterNode.Name=newNode.Name + "RepeatersNode";
					// Builds one repeater child per channel slot. The loop counts from 1 for the
					// labels and stores each node at i−1, then adds them all with one `AddRange`
					// call.
					TreeNode[] arryTreeNode=new TreeNode[ComConfig.MAX_CHANNELS_PER_SITE];
					for(int i=1;i<=ComConfig.MAX_CHANNELS_PER_SITE;i++)
					{
						TreeNode single=new TreeNode();
						single.Text=String.Format(ProjResourceMgrFact.GetString("@Radio_ID_N"),i);
						// The child name includes the localized label, so these names depend on
						// the current UI language.
						single.Name=newNode.Name + " " + single.Text;
						arryTreeNode[i-1]=single;
					}
					repeaterNode.Nodes.AddRange(arryTreeNode);
					newNode.Nodes.Add(repeaterNode);
					networkParent.Add(newNode);
				}
			} 
			catch (Exception e) {
				Console.WriteLine("Exception - AddSiteFrequencyNode : " + e.ToString());
			}
		}
		
		
		/// <summary>
		/// Appends a network root whose `Name` uses its position (`roots.Count` before adding) but
		/// whose `Text` shows `fr.NetworkId`, and stores `fr` in `Tag`. `AfterSelect` is unhooked
		/// while `SelectedNode` is set, so selecting the new node does not run the selection
		/// handler.
		/// </summary>
		public void AddNetworkFrequencyNode(FrequencyFile fr)
		{
			try {
				treeViewFrequencies.AfterSelect -= new System.Windows.Forms.TreeViewEventHandler(this.treeViewFrequencies_AfterSelect);
				TreeNode[] freqNodes=treeViewFrequencies.Nodes.Find("NodeNetworkFrequency", true);
				TreeNodeCollection roots=freqNodes[0].Nodes;
				TreeNode tNode=new TreeNode(String.Format(ProjResourceMgrFact.GetString("@Network"), roots.Count.ToString()));
				tNode.Name="NodeNetworkId" + roots.Count.ToString();
				tNode.Tag=fr;
				tNode.Text = String.Format(ProjResourceMgrFact.GetString("@Network"), fr.NetworkId.ToString());
				/*Adding option to manually save freq deck*/
				tNode.ContextMenu=new ContextMenu();
				tNode.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Network_ContextMenu_Add_Site"), new EventHandler(addSiteToolStripMenuItem_Click));
				tNode.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Network_ContextMenu_Save_Network_to_File"), new EventHandler(saveNetFrFileStripMenuItem_Click));
				//Add delete option for freq network 
				tNode.ContextMenu.MenuItems.Add(ProjResourceMgrFact.GetString("@Network_Delete_Network"), new EventHandler(deleteNetFrStripMenuItem_Click));
				roots.Add(tNode);
				treeViewFrequencies.SelectedNode=tNode;
			}
			catch (Exception e) {
				Console.WriteLine("Exception - AddNetworkFrequencyNode : " + e.ToString());
			}
			// Re-hooked after the try/catch, so the handler is restored even when an exception was
			// caught.
			treeViewFrequencies.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFrequencies_AfterSelect);
		}

		void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}
		
		void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// Disables the file menus first, then chooses a Yes/No/Cancel prompt by which of the
		/// codeplug and frequency dirty flags are set. Cancel closes nothing, but the menu items
		/// disabled above stay disabled. In the both-dirty case, the frequency save is skipped if
		/// the codeplug save fails because of `&amp;&amp;`. A failed save also clears
		/// `allow_open_newCpfile` and `allow_open_newFrfile`. The tab is reset to 0 on every path.
		/// </summary>
		void closeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			NameFreqFile();
			NameCodeplugFile(false);
			
			editToolStripMenuItem.Enabled = false;

			writeCodeplugToolStripMenuItem.Enabled=false;
			writeFrequenciesToolStripMenuItem.Enabled=false;
			cloneCodeplugToolStripMenuItem.Enabled=false;
			cloneFrequenciesToolStripMenuItem.Enabled=false;
			pasteToolStripMenuItem.Enabled=false;
			readFrequenciesToolStripMenuItem.Enabled=false;

			if(undoEngine.bAnyChangeCpMade && undoEngine.bAnyChangeFrMade)
			{
				DialogResult result1=MessageBox.Show(String.Format(ProjResourceMgrFact.GetString("@Form1_Saving_Codeplug_Frequency"),openedCp_filename,openedFr_filename),"GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);
				if (result1.Equals(DialogResult.Yes))
				{

					if((saveCodePlug()) && (saveFrequencyFile()))
					{
						CloseCodeplugAndFreqFiles();
						txtCodeplugFilename.Text="";
						undoEngine.bAnyChangeCpMade=false;
						undoEngine.bAnyChangeFrMade=false;
					}
					else{
						allow_open_newCpfile=false;
						allow_open_newFrfile=false;
					}

				}
				else if (result1.Equals(DialogResult.No))
				{
					CloseCodeplugAndFreqFiles();
					txtCodeplugFilename.Text="";
					undoEngine.bAnyChangeCpMade=false;
				}
			}
			else if(undoEngine.bAnyChangeCpMade && !undoEngine.bAnyChangeFrMade)
			{
				DialogResult result1=MessageBox.Show(String.Format(ProjResourceMgrFact.GetString("@Form1_Saving_File"),openedCp_filename),"GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);
				if (result1.Equals(DialogResult.Yes))
				{

					if(saveCodePlug())
					{

						CloseCodeplugAndFreqFiles();
						txtCodeplugFilename.Text="";
						undoEngine.bAnyChangeCpMade=false;
					}

				}
				else if (result1.Equals(DialogResult.No))
				{
					CloseCodeplugAndFreqFiles();
					txtCodeplugFilename.Text="";
					undoEngine.bAnyChangeCpMade=false;
				}
			}
			else if(!undoEngine.bAnyChangeCpMade && undoEngine.bAnyChangeFrMade)
			{
				DialogResult result1=MessageBox.Show(String.Format(ProjResourceMgrFact.GetString("@Form1_Saving_File"),openedFr_filename),"GARLEVIK™ Connect Plus Option Board CPS", MessageBoxButtons.YesNoCancel);
				if (result1.Equals(DialogResult.Yes))
				{

					if(saveFrequencyFile())
					{
						CloseCodeplugAndFreqFiles();
					}
				}
				else if (result1.Equals(DialogResult.No))
				{
					CloseCodeplugAndFreqFiles();
				}
			}
			else
			{
				CloseCodeplugAndFreqFiles();
			}
			

			editToolStripMenuItem.Enabled = false;
			
			
			tabTreeMenu.SelectedIndex=0;
		}

		//This method is added to close only Frequencies file
		private void CloseFrequenciesFile()
		{
			FFFILE_OPEN_STATUS = 0;
			fileOpenPathFrequency = "";
			openedFr_filename = "";
			ClearFrequencyTreeNode();
			FreqFile.Sites.Clear();
			undoEngine.bAnyChangeFrMade=false;
		
		}

		/// <summary>
		/// Resets both files' paths, names, open-status codes and dirty flags, and clears the
		/// frequency tree. It replaces `listFr`, `undoList` and `redoList` with new empty lists, so
		/// the next file starts with empty undo and redo history.
		/// </summary>
		private void CloseCodeplugAndFreqFiles()
		{


			saveCodeplugToolStripMenuItem.Enabled=false;
			saveAsCodeplugToolStripMenuItem1.Enabled = false;
			oTACodeplugFileToolStripMenuItem.Enabled = false;
			selectedZoneIndex = 0;
			readFrequenciesToolStripMenuItem.Enabled=false;
			fileOpenPathCodeplug = "";
			fileOpenPathFrequency = "";
			CODEFILE_OPEN_STATUS = 0;
			FFFILE_OPEN_STATUS = 0;
			ClearFrequencyTreeNode();
			selectedSiteIndex = 0;
			openedCp_filename = "";
			openedFr_filename = "";
			undoEngine.bAnyChangeCpMade = false;
			undoEngine.bAnyChangeFrMade = false;
			FreqFile.Sites.Clear();
			pnlBlank.BringToFront();
			FileOpenStatus(false);
			listFr=new List<FrequencyFile>();
			undoList=new List<CpsMemento>();
			redoList=new List<CpsMemento>();
		}
		void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{

		}
		

		/// <summary>
		/// Saves to the current path only when the validators and the three checks pass, in this
		/// order, and each check shows its own message. The XML from `Cp.ComposeXml` is encrypted
		/// with `keyString` and overwrites the file. The dirty flag is cleared only after the
		/// writes complete; an exception leaves it set and shows the error.
		/// </summary>
		void saveCodeplugToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string clearText="";
			try {
				if ( ValidateZoneGroups() && ValidateZoneChannelSelections() && ValidateRegistrationGroups() )
				{
					if ( CheckZoneNetworkID() )
					{
						if ( CheckNetworkList() )
						{
							if ( CheckDefaultErReverGrp())
							{
								clearText = Cp.ComposeXml();
								string encrText=Cryptography.EncryptString(clearText, keyString);

								StreamWriter sw=new StreamWriter(new FileStream(fileOpenPathCodeplug, FileMode.Create));
								sw.Write(encrText);
								sw.Flush();
								sw.Close();

								if (Debugger.IsAttached)
								{
									// `Replace` changes every "cno" in the whole path, not just
									// the extension, so "d:\cno\a.cno" becomes "d:\xml\a.xml".
									sw=new StreamWriter(new FileStream(fileOpenPathCodeplug.Replace("cno","xml"), FileMode.Create));
									sw.Write(clearText);
									sw.Flush();
									sw.Close();
								}
								undoEngine.bAnyChangeCpMade=false;
							}
							else
							{
								MessageBox.Show(this, ProjResourceMgrFact.GetString("@Unable_Change_DERT_Network2"), ProjResourceMgrFact.GetString("Error!"));
							}
						}
						else
						{
							MessageBox.Show(this, ProjResourceMgrFact.GetString("@Codeplug_Networks_List_NetworkID_Zero"), ProjResourceMgrFact.GetString("@Error"));
						}
					}
					else
					{
						MessageBox.Show(this, ProjResourceMgrFact.GetString("@Codeplug_Zone_NetworkID_Zero"), ProjResourceMgrFact.GetString("@Error"));
					}
				}
							
			}
			catch (Exception ex) {
				ErrLg.Write("Exception while saving file: " + ex.ToString());
				Console.WriteLine("Exception while saving file: " + ex.ToString());
				MessageBox.Show(this, "Error: Unable to save file. " + ex.Message, "Error!");
			}
		}
		
		
			
		
		/// <summary>
		/// Rejects version 0.0.0. When the version has not changed (`isVersionDirty` false), it
		/// asks first, and only Yes saves. The bytes from `EncodeForOTA` are copied out of the
		/// `MemoryStream` and overwrite `fileOpenPathFrequency`.
		/// </summary>
		void saveFrequencyFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try {

			if (FreqFile.MajorVer != 0 || FreqFile.MinorVer != 0 || FreqFile.BuildVer != 0){
				if (FreqFile.isVersionDirty || MessageBox.Show("Warning! Frequency File version has not changed. Continue with save?", "Warning!", MessageBoxButtons.YesNoCancel) == DialogResult.Yes){
					MemoryStream ms = new MemoryStream();
					FreqFile.EncodeForOTA(ms);

					FileStream fs = new FileStream(fileOpenPathFrequency, FileMode.Create);
					byte[] bytearray = new byte[ms.Length];
					// Rewinds the stream so that `Read` starts at the first encoded byte, wherever
					// `EncodeForOTA` left the position.
					ms.Position = 0L;
					ms.Read(bytearray, 0, bytearray.Length);
					fs.Write(bytearray, 0, bytearray.Length);
					fs.Flush();
					fs.Close();
					undoEngine.bAnyChangeFrMade=false;
				}
			} else {
				MessageBox.Show("Error: Frequency File version must not be 0.0.0! Please modify the version number and try again.", "Error!");
			}

			// Runs after the version checks whichever way they went, so with a debugger attached
			// the XML copy is written even when the binary save was declined or rejected.
			string clearText = FreqFile.ComposeXml();

			if (Debugger.IsAttached)
			{
				StreamWriter sw=new StreamWriter(new FileStream(fileOpenPathFrequency.Replace(".tfn",".xml"), FileMode.Create));
				sw.Write(clearText);
				sw.Flush();
				sw.Close();
			}
			}
			catch (Exception ex) {
				Trident.ErrLg.Write("Exception while saving file: " + ex.ToString());
				Console.WriteLine("Exception while saving file: " + ex.ToString());
				MessageBox.Show(this, "Error: Unable to save file. " + ex.Message, "Error!");
			}
		}
		
		/// <summary>
		/// Does nothing while `ignoreSaveAsCodeplug` is set. It runs the same validation and
		/// encryption as Save, then makes the chosen file the current one, so later Saves go there.
		/// </summary>
		void saveAsCodeplugToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			
			if (!ignoreSaveAsCodeplug)
			{
				SaveFileDialog fd=new SaveFileDialog();
				string clearText="";
				fd.Filter=string.Format("{0} (*.cno)|*.cno|{1} (*.*)|*.*", ProjResourceMgrFact.GetString("@File_Dialog_Codeplug_Files"), ProjResourceMgrFact.GetString("@File_Dialog_All_Files"));
				fd.FilterIndex=0;
				fd.RestoreDirectory=true;
				fd.InitialDirectory = openedCp_path;
			if (fd.ShowDialog()==DialogResult.OK) {
				try {
					if ( ValidateZoneGroups() && ValidateZoneChannelSelections() && ValidateRegistrationGroups() )
					{
						if ( CheckZoneNetworkID())
						{
							if ( CheckNetworkList())
							{
								if ( CheckDefaultErReverGrp())
								{
								clearText = Cp.ComposeXml();
								string encrText=Cryptography.EncryptString(clearText, keyString);
								
								
								StreamWriter sw=new StreamWriter(new FileStream(fd.FileName, FileMode.Create));
								sw.Write(encrText);
								sw.Flush();			
								sw.Close();
							

								openedCp_filename=fd.FileName;
								fileOpenPathCodeplug=openedCp_filename;
								txtCodeplugFilename.Text=Path.GetFileName(fileOpenPathCodeplug);
								if (Debugger.IsAttached)
								{
									sw=new StreamWriter(new FileStream(fd.FileName.Replace(".cno",".xml"), FileMode.Create));
									sw.Write(clearText);
									sw.Flush();	
									sw.Close();
								}
									undoEngine.bAnyChangeCpMade=false;
									
									// A name ending in ".efc" keeps plain Save disabled, so such a
									// file can only be written through Save As.
									if(fd.FileName.EndsWith(".efc"))
									{
										saveCodeplugToolStripMenuItem.Enabled=false;
									}
									else
									{
										saveCodeplugToolStripMenuItem.Enabled=true;
									}

									// Stores the full file path. The next Save As dialog uses it
									// as `InitialDirectory`.
									openedCp_path = fileOpenPathCodeplug;
								}
								else
								{
									MessageBox.Show(this, ProjResourceMgrFact .GetString ("@Unable_Change_DERT_Network2"), ProjResourceMgrFact .GetString ("Error!" ));
								}
							}
							else
							{
								MessageBox.Show(this, ProjResourceMgrFact .GetString ("@Codeplug_Networks_List_NetworkID_Zero"), ProjResourceMgrFact .GetString ("@Error"));
							}
						}
						else
						{
							MessageBox.Show(this, ProjResourceMgrFact .GetString ("@Codeplug_Zone_NetworkID_Zero"), ProjResourceMgrFact .GetString ("@Error"));
						}
					}

				}
				catch (Exception ex) {
					ErrLg.Write("Exception while saving file: " + ex.ToString());
					Console.WriteLine("Exception while saving file: " + ex.ToString());
					MessageBox.Show(this, "Error: Unable to save file. " + ex.Message, "Error!");
				}
			}
			}
		}
		
		/// <summary>
		/// Suggests a name built from the network ID and version: network 12 at version 1.2.3 gives
		/// "12_ver1_2_3.tfn". Version 0.0.0 is refused before the dialog opens. Unlike Save, the
		/// XML copy is written only after the binary file has been saved.
		/// </summary>
		void saveAsFrequencyFileToolStripMenuItem1_Click(object sender, EventArgs e)
		{	
			
			SaveFileDialog fd=new SaveFileDialog();
			string clearText="";
			
			fd.Filter="Frequency files (*.tfn)|*.tfn|All Files (*.*)|*.*";
			fd.FilterIndex=0;
			fd.RestoreDirectory=true;
			fd.FileName = FreqFile.NetworkId + "_ver" + FreqFile.MajorVer + "_" +FreqFile.MinorVer + "_" + FreqFile.BuildVer + ".tfn";

			if (FreqFile.MajorVer != 0 || FreqFile.MinorVer != 0 || FreqFile.BuildVer != 0){
				if (fd.ShowDialog() == DialogResult.OK) {
					try {
						if (FreqFile.isVersionDirty || MessageBox.Show("Warning! Frequency File version has not changed. Continue with save?", "Warning!", MessageBoxButtons.YesNoCancel) == DialogResult.Yes){
							MemoryStream ms = new MemoryStream();
							FreqFile.EncodeForOTA(ms);

							FileStream fs = new FileStream(fd.FileName, FileMode.Create);
							byte[] bytearray = new byte[ms.Length];
							ms.Position = 0L;
							ms.Read(bytearray, 0, bytearray.Length);
							fs.Write(bytearray, 0, bytearray.Length);
							fs.Flush();
							fs.Close();
							// Marks the frequency file as open and makes the chosen name current,
							// so the Save menu enabled below writes to this file.
							FFFILE_OPEN_STATUS = 1;

							clearText = FreqFile.ComposeXml();

							if (Debugger.IsAttached){
								StreamWriter sw = new StreamWriter(new FileStream(fd.FileName.Replace(".tfn",".xml"), FileMode.Create));
								sw.Write(clearText);
								sw.Flush();
								sw.Close();
							}
							openedFr_filename=fd.FileName;
							fileOpenPathFrequency=openedFr_filename;
							undoEngine.bAnyChangeFrMade=false;
							saveFrequencyFileToolStripMenuItem.Enabled=true;
						}
					} catch (Exception ex) {
						ErrLg.Write("Exception while saving file: " + ex.ToString());
						Console.WriteLine("Exception while saving file: " + ex.ToString());
						MessageBox.Show(this, "Error: Unable to save file. " + ex.Message, "Error!");
					}
				}
			} else {
				if (FreqFile.MajorVer == 0 && FreqFile.MinorVer == 0 && FreqFile.BuildVer == 0){
					MessageBox.Show("Error: Frequency File version must not be 0.0.0! Please modify the version number and try again.", "Error!");
				}
			}

			

			
			
		}
		
		void undoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Undo();
		}
		
		void redoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Redo();
		}
		
		//added this menuitem to add zones, added this new zones to zone list(zones from ucZoneList)
		void zoneToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Adds a zone only below `maxZonesPerNetwork`, and records an undo snapshot before
			// changing `Cp`. `ZoneIndex` is the list count before the add, so zones 0..n−1 match
			// their list positions, which `UpdateContactsNodes` depends on. If the zone list view
			// is showing, a row is appended; otherwise the current tree selection is redisplayed.
			if(Cp.Zones.Count<maxZonesPerNetwork)
			{
				AddUndoList(true,false);
				CodeplugArea.CpZone cpzone = new DorteVel.CodeplugArea.CpZone();
				cpzone.ZoneIndex=(byte)Cp.Zones.Count;
				cpzone.ZoneAlias=this.GetDefaultZoneName();
				
				Cp.Zones.Add(cpzone);
				
				UpdateZonesNodes();
				
				if(displayDetail is DorteVel.Zones.ucZonesList)
				{
					((DorteVel.Zones.ucZonesList)this.displayDetail ).AddZoneListItem(cpzone,maxZonesPerNetwork);
				}
				else
				{
					treeviewCodeplugSelect();
				}
			}
			else
			{
				MessageBox.Show(ProjResourceMgrFact.GetString ("@Maximum_Zones"));
			}
		}
		
		void contactToolStripMenuItem_Click(object sender, EventArgs e)
		{
			
		}
		
		void addGroupCallMenuItem_Click(object sender, EventArgs e)
		{
			// Acts only when a Contacts node is selected. The first argument to `AddNewContact`
			// matches the `CallType` values tested in the handlers below.
			if ( treeViewCodeplug.SelectedNode.Name.StartsWith("NodeContacts") )
			{
				this.AddNewContact(0,false);
			}
		}
		
		/// <summary>
		/// Refuses to add when `GetMultiGroupID` returns 0, and allows one contact with `CallType`
		/// 2 per zone. The check is made in `Cp.Zones[selectedZoneIndex]`, and nothing is added
		/// when there are no zones.
		/// </summary>
		void addMultiGroupCallMenuItem_Click(object sender, EventArgs e)
		{
			if ( treeViewCodeplug.SelectedNode.Name.StartsWith("NodeContacts") )
			{
				bool IsSet=false;
				if (this.GetMultiGroupID()==0x0000)
				{
					MessageBox.Show(this, ProjResourceMgrFact .GetString ("@NO_NID_Assigned_Zone"), ProjResourceMgrFact .GetString ("@Error"));
					return;
				}
				
				if (Cp.Zones.Count > 0)
				{
					foreach (CodeplugArea.CpContact contact in Cp.Zones[selectedZoneIndex].Contacts)
					{
						if( contact.CallType==2)
						{
							MessageBox.Show(this, ProjResourceMgrFact .GetString ("@Max_Multigroup_Zone"));
							IsSet=true;
							break;
						}
					}
					
					if(IsSet==false)
					{
						this.AddNewContact(2,true);
					}
				}
			}
		}
		
		
		void addDispatchCallMenuItem_Click(object sender, EventArgs e)
		{
			if ( treeViewCodeplug.SelectedNode.Name.StartsWith("NodeContacts") )
			{
				this.AddNewContact(3,false);
			}
		}
		
		/// <summary>
		/// Allows one contact with `CallType` 4 per zone in the selected zone, and needs no
		/// multi-group ID. Nothing is added when the codeplug has no zones.
		/// </summary>
		void addSiteAllCallVoiceMenuItem_Click(object sender, EventArgs e)
		{
			if (treeViewCodeplug.SelectedNode.Name.StartsWith("NodeContacts") )
			{
				bool IsSet=false;
				if (Cp.Zones.Count>0) {
					
					foreach(CodeplugArea.CpContact contact in Cp.Zones[selectedZoneIndex].Contacts)
					{
						if (contact.CallType==4) {
							MessageBox.Show(ProjResourceMgrFact .GetString ("@Max_SACV_Zone"));
							IsSet=true;
							break;
						}
					}

					if(IsSet==false)
					{
						this.AddNewContact(4,true);
					}
				}
			}
		}
	}
}
