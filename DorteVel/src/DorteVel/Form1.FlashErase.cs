/*
 * Handles menu actions that save a codeplug in its current or newest format, flash or erase a
 * connected option board, and adjust the codeplug tree to the loaded radio model. Flashing starts
 * in flashConnectPlusOptionBoardToolStripMenuItem_Click, which calls GetNewestObFiles. That method
 * asks the radio for its model number over xnlEngine, picks the newest firmware files on disk and
 * loads them into xnlEngine.hexDataPayloads, binData and bootData before xnlEngine.FlashCPOB is
 * called. Erasing follows the same pattern through GetEraseCodeFiles and xnlEngine.EraseCPOB. The
 * save handlers share the ignoreSaveAsCodeplug and Cp.IsSaveAsUpgrade flags, and the OTA save
 * passes a chain of checks and confirmations before saveOtaCodeplug runs.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Trident;
using DorteVel.Localization;
using DorteVel.CodeplugArea;
using DorteVel.Util.Common.Config;


////////////////////////////////////  MAIN FORM FUNCTIONS  /////////////////////////////////

namespace DorteVel
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Saves through the shared save-as handler while keeping the codeplug's current version.
        /// </summary>
        private void saveAsMaintainVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ignoreSaveAsCodeplug is false only while the shared save-as handler runs; it is set
            // back to true once that call returns.
            ignoreSaveAsCodeplug = false;

            saveAsCodeplugToolStripMenuItem1_Click(sender, e);

            // Reset after every save, so an upgrade request made by
            // saveAsUpgradeVersionToolStripMenuItem_Click does not carry over to a later save.
            // That handler sets this flag to true just before calling here.
            Cp.IsSaveAsUpgrade = false;
            
            //Setting it back to True at the end of the function
            ignoreSaveAsCodeplug = true;
        }

        /// <summary>
        /// Switches the codeplug to the newest codeplug version and to a minimum firmware version
        /// chosen by radio family. It marks the save as an upgrade, then reuses the
        /// maintain-version path, which clears IsSaveAsUpgrade again after saving.
        /// </summary>
        private void saveAsUpgradeVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cp.CodeplugVersion = Cp.CodeplugVersionNewest;

            // isParadiseRadio is set by GetNewestObFiles from the connected radio's model prefix.
            // The minimum firmware chosen here therefore follows the radio that was last read, or
            // the field's default if none was read.
            if (isParadiseRadio) Cp.FirmwareVersion = ComConfig.FIRMWARE_VERION_PARADISE_MINIMUM_1_4;
            else Cp.FirmwareVersion = ComConfig.FIRMWARE_VERSION_MATRIX_MINIMUM_1_4;

            Cp.IsSaveAsUpgrade = true;

            saveAsMaintainVersionToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Shows or hides both save-as choices together and keeps ignoreSaveAsCodeplug equal to the
        /// same value, so hiding the items also sets the flag false.
        /// </summary>
        private void EnableSaveAsCodeplugMenuItems(bool enable)
        {
            saveAsMaintainVersionToolStripMenuItem.Enabled = enable;
            saveAsMaintainVersionToolStripMenuItem.Visible = enable;
            saveAsUpgradeVersionToolStripMenuItem.Enabled = enable;
            saveAsUpgradeVersionToolStripMenuItem.Visible = enable;
            ignoreSaveAsCodeplug = enable;
        }

        /////////////// DRAG & DROP TREE VIEW ////////////////////////
        void treeViewCodeplug_MouseUp(object sender, MouseEventArgs e)
        {

            // Any mouse release over the tree ends a drag, whether or not a drop happened, so the
            // flag cannot stay set after an abandoned drag.
            DragDropInProgress = false;
        }

//////////////////////////////  CODE PLUG FUNCTIONS /////////////////////////////

        private bool GetNewestObFiles()
        {
            // Returns true only if the model number was read and all three file reads succeeded.
            // Each read has its own catch that sets this false and lets the next read still run,
            // except that a wrong file type byte skips the .tbf read.
            bool result = true;

            FileInfo ihexFile;
            FileInfo efbFile;
            FileInfo tbfFile;
            FileInfo[] ihexFiles = null;
            FileInfo[] efbFiles = null;
            FileInfo[] tbfFiles = null;

            bool fileTypeError = false;
            /////////////////////
            try
            {
                // Connects to the radio if needed and blocks for about two seconds. An empty
                // string means the radio could not be reached or its reply could not be parsed.
                string modelNumber = GetRadioModelNumber();


                if (modelNumber.Equals(string.Empty))
                {
                    result = false;
                }
                else
                {
                    // Models starting with M28, H56 or H81 take the first branch. Both branches
                    // read the same folder and differ only in the main application file extension
                    // (.efb or .efo) and in isParadiseRadio. That flag later selects the expected
                    // file type byte and is passed to FlashCPOB.
                    if (modelNumber.StartsWith("M28") || modelNumber.StartsWith("H56") || modelNumber.StartsWith("H81"))
                    {
                        string FWPath = filePath + @"\OptionBoard\1.4\";
                        DirectoryInfo dir = new DirectoryInfo(FWPath);
                        // GetFiles throws when the folder does not exist; the outer catch then
                        // returns false.
                        ihexFiles = dir.GetFiles("*.hex");
                        efbFiles = dir.GetFiles("*.efb");
                        tbfFiles = dir.GetFiles("*.tbf");

                        isParadiseRadio = true;
                    }
                    else
                    {
                        string FWPath = filePath + @"\OptionBoard\1.4\";
                        DirectoryInfo dir = new DirectoryInfo(FWPath);
                        ihexFiles = dir.GetFiles("*.hex");
                        efbFiles = dir.GetFiles("*.efo");
                        tbfFiles = dir.GetFiles("*.tbf");

                        isParadiseRadio = false;
                    }

                    /* Pick the newest file of each type. */
                    ihexFile = ihexFiles[0];
                    // Starts from the first entry and keeps any file written later, so the result
                    // is the most recently modified match. An empty match list throws at the [0]
                    // index, and the outer catch turns that into a false result.
                    foreach (FileInfo file in ihexFiles)
                    {
                        if (file.LastWriteTime > ihexFile.LastWriteTime)
                        {
                            ihexFile = file;
                        }
                    }
                    // Same newest-by-LastWriteTime choice, applied to the main application file.
                    efbFile = efbFiles[0];
                    foreach (FileInfo file in efbFiles)
                    {
                        if (file.LastWriteTime > efbFile.LastWriteTime)
                        {
                            efbFile = file;
                        }
                    }

                    // Same newest-by-LastWriteTime choice, applied to the .tbf file.
                    tbfFile = tbfFiles[0];
                    foreach (FileInfo file in tbfFiles)
                    {
                        if (file.LastWriteTime > tbfFile.LastWriteTime)
                        {
                            tbfFile = file;
                        }
                    }

                    // The erase path fills the same payload list, so it is emptied here before the
                    // hex file is loaded, keeping chunks from an earlier load out.
                    xnlEngine.hexDataPayloads.Clear();
                    try
                    {
                        // Open the file using a stream reader.
                        using (StreamReader sr = new StreamReader(
                            new FileStream(ihexFile.FullName, FileMode.Open, FileAccess.Read)))
                        {
                            string str = "";
                            string line = "";
                            bool hexFileLinesRemaining = true;
                            // Reads the hex file in groups of ten lines joined without separators,
                            // and each group becomes one byte array in hexDataPayloads. A 25-line
                            // file gives groups of 10, 10 and 5 lines, and the loop stops after
                            // the group in which ReadLine first returns null.
                            while (hexFileLinesRemaining)
                            {
                                str = "";

                                // Further ReadLine calls after end of file keep returning null, so
                                // a short last group simply stops growing.
                                for (int j = 0; j < 10; j++)
                                {
                                    line = sr.ReadLine();
                                    if (line != null)
                                    {
                                        str += line;
                                    }
                                    else
                                    {
                                        hexFileLinesRemaining = false;
                                    }
                                }

                                ///* Convert the string of hex digits to an array of bytes.*/
                                byte[] temp = SupportClass.ToByteArray(str);

                                ///* Add the byte array to the data structure. */
                                xnlEngine.hexDataPayloads.Add(temp);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure here leaves hexDataPayloads partly filled and marks the result
                        // false, but the two binary files are still read.
                        ErrLg.Write(@"Exception in init app file read: " + ex.ToString());
                        Console.WriteLine(@"Exception in init app file read: " + ex.ToString());
                        result = false;
                    }

                    try
                    {
                        /* Read in the main application merged codeplug file. */
                        using (BinaryReader b =
                            new BinaryReader(new FileStream(efbFile.FullName, FileMode.Open, FileAccess.Read)))
                        {
                            /* Read in the entire file as one block. Include the checksum at the end. */
                            int binLen = (int)b.BaseStream.Length - 16;
                            // binLen is the file length minus 16, which equals the header bytes
                            // consumed below (type 1, major 1, minor 1, build 2, then 4 and 7
                            // skipped). The final ReadBytes therefore takes exactly the rest of
                            // the file. The first byte must match the firmware type constant for
                            // the detected radio family.
                            byte fileType = b.ReadByte();
                            // A mismatch shows an error box and sets fileTypeError so the
                            // bootloader file is not read. binData and FirmwareVersion keep their
                            // earlier values.
                            if ((isParadiseRadio && fileType != ComConfig.PARADISE_OB_FIRWARE_TYPE) || (!isParadiseRadio && fileType != ComConfig.MATRIX_ENHANCED_OB_FIRMWARE_TYPE))
                            {
                                fileTypeError = true;
                                result = false;
                                MessageBox.Show(this,
                                                ProjResourceMgrFact.GetString("@Flash_OBFirmware_FileType_Error"),
                                                ProjResourceMgrFact.GetString("@Error"));
                            }
                            else
                            {
                                ushort major;
                                ushort minor;
                                byte[] temp2;

                                major = b.ReadByte();
                                minor = b.ReadByte();

                                temp2 = b.ReadBytes(2);
                                // Skipped; the file pointer must still move past these four bytes
                                // before the version is packed.
                                b.ReadBytes(4); //RLE version
                                // Turns the two build bytes into decimal text, joins them and
                                // parses the result: bytes 0 and 5 give "05", that is 5, while
                                // bytes 1 and 23 give "123". Text above 65535, such as "255255",
                                // makes Convert.ToUInt16 throw, which the catch below turns into a
                                // false result.
                                ushort temp3 = Convert.ToUInt16(temp2[0].ToString() + temp2[1].ToString());
                                // Packs a 16-bit version: build in bits 0 to 9, minor in bits 10
                                // to 12, major in bits 13 to 15. For major 1, minor 4 and build 5,
                                // 5 | 4096 | 8192 = 12293. Only the low three bits of major and
                                // minor and the low ten bits of the build survive.
                                ushort temp4 = (ushort)(temp3 & 0x03FF);
                                temp4 |= (ushort)((minor & 0x07) << 10);
                                temp4 |= (ushort)((major & 0x07) << 13);

                                FirmwareVersion = temp4;
                                // These seven bytes complete the 16-byte header that binLen
                                // allowed for.
                                b.ReadBytes(7); //Skip Unknown now

                                // Everything after the header goes into xnlEngine.binData; if an
                                // earlier read throws, binData keeps its previous contents.
                                xnlEngine.binData = b.ReadBytes(binLen);
                                if (!isParadiseRadio)
                                {
                                    // Written only when isParadiseRadio is false. An empty payload
                                    // would throw at index 0 and be caught below.
                                    Console.WriteLine("xnlEngine.binData : " + xnlEngine.binData[0]);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrLg.Write(@"Exception in file open: " + ex.ToString());
                        Console.WriteLine(@"Exception in file open: " + ex.ToString());
                        result = false;
                    }

                    try
                    {
                        // Skipped after a file type mismatch, so a rejected file set does not
                        // overwrite bootData or BootcodeVersion.
                        if (!fileTypeError)
                        {
                            /* Read in the FTA bootloader file. */
                            using (BinaryReader b = new BinaryReader(
                                new FileStream(tbfFile.FullName, FileMode.Open, FileAccess.Read)))
                            {
                                /* Read in the rest of the file after the header. */
                                int binLen = (int)b.BaseStream.Length - 9;
                                // The header is 9 bytes (1 skipped, major 1, minor 1, build 2, 4
                                // skipped), which matches the 9 subtracted from the length, so
                                // bootData receives every byte after it.
                                byte unknown;
                                //******* Bootloader version number extract *********//
                                unknown = b.ReadByte(); //Skip Unknown
                                ushort major = b.ReadByte();
                                ushort minor = b.ReadByte();
                                byte[] temp1 = b.ReadBytes(2);
                                b.ReadBytes(4); //RLE version
                                // Same decimal-text packing as the firmware version above, stored
                                // in BootcodeVersion.
                                ushort temp2 = Convert.ToUInt16(temp1[0].ToString() + temp1[1].ToString());
                                ushort temp3 = (ushort)(temp2 & 0x03FF);
                                temp3 |= (ushort)((minor & 0x07) << 10);
                                temp3 |= (ushort)((major & 0x07) << 13);

                                BootcodeVersion = temp3;
                                //***************************************************///
                                xnlEngine.bootData = b.ReadBytes(binLen);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrLg.Write(@"Exception in file open: " + ex.ToString());
                        Console.WriteLine(@"Exception in file open: " + ex.ToString());
                        result = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches anything thrown outside the inner reads, including a missing folder and
                // the index error on an empty match list.
                ErrLg.Write(@"Exception in GetNewestObFiles: " + ex.ToString());
                Console.WriteLine(@"Exception in GetNewestObFiles: " + ex.ToString());
                result = false;
            }
            ///////////////////////
            return result;
        }

        #region GetRadioModelNumber
        /// <summary>
        /// Connects when the connection is not complete, requests the model number, waits two
        /// seconds, then reads ConnectedRadioModelNumber and disconnects. Any failure returns an
        /// empty string, which GetNewestObFiles tests for.
        /// </summary>
        private string GetRadioModelNumber()
        {
            string modelNumber = "";
            string lockRadioModelNumber = "";

            lock (lockRadioModelNumber)
            {
                try
                {
                    bool success = true;

                    // Reconnects when the connection management state is not DONE or the socket
                    // has dropped. A failed attempt shows a message and turns the device menu back
                    // on so the user can retry.
                    if (xnlEngine.conMgmtState != XnlEngine.ConMgmtState.DONE || !xnlEngine.IsSockConnected)
                    {
                        Console.WriteLine(@"Trying to connect...");
                        
                        if (xnlEngine.TryConnect() != XnlEngine.ConMgmtState.DONE)
                        {
                            System.Windows.Forms.MessageBox.Show(ProjResourceMgrFact.GetString("@Unable_Connect_Radio"));
                            SetupDeviceMenuEnable(true);
                            success = false;
                        }
                    }

                    

                    // Checked apart from success: the model request is sent whenever the state is
                    // DONE, but the reply is used only when no connection attempt failed.
                    if (xnlEngine.conMgmtState == XnlEngine.ConMgmtState.DONE)
                    {
                        xnlEngine.ReadModelNumber();
                        DateTime NowDateTime = new DateTime();
                        NowDateTime = DateTime.Now;
                        // Waits 2000 ms while pumping window messages with Application.DoEvents,
                        // so the form keeps handling events. ConnectedRadioModelNumber is read
                        // only after this wait ends.
                        while (DateTime.Now.Subtract(NowDateTime).TotalMilliseconds <= 2000)
                        {
                            Application.DoEvents();
                        }
                    }

                    if (success)
                    {
                        xnlEngine.StopXnlEngTimer();
                        // Only the text before the first comma is used as the model number.
                        string[] modelVersion = ConnectedRadioModelNumber.Split(',');
                        if (modelVersion != null)
                        {
                            // Removes the characters at indexes 9, 8, 7 and then 4. Going from
                            // high to low keeps each index pointing at its original position, so
                            // "ABCDEFGHIJKL" becomes "ABCDFGKL". A first field shorter than ten
                            // characters throws, and the catch returns an empty string.
                            modelNumber = modelVersion[0].Remove(9, 1);
                            modelNumber = modelNumber.Remove(8, 1);
                            modelNumber = modelNumber.Remove(7, 1);
                            modelNumber = modelNumber.Remove(4, 1);
                        }

                        /* Disconnect. */
                        xnlEngine.TcpDisconnect();

                    }
                    else
                    {
                        // An unsuccessful connection attempt yields an empty string, which callers
                        // treat as failure.
                        modelNumber = "";
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(@"Exception - GetRadioModelNumber : " + e.ToString());
                    modelNumber = "";
                }
            }
            return modelNumber;
        }
        #endregion GetRadioModelNumber

        /// <summary>
        /// Disables the device menu for the operation and turns it back on for every outcome except
        /// a confirmed flash: cancel, missing files or unreadable files. After OK the menu stays
        /// disabled here.
        /// </summary>
        private void flashConnectPlusOptionBoardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SetupDeviceMenuEnable(false);
                UpdateStatusBar(ProjResourceMgrFact.GetString("@Reading_files"));

                // Must run before FlashCPOB: it loads the payloads into xnlEngine and sets
                // isParadiseRadio, which is passed to the flash call.
                if (GetNewestObFiles())
                {
                    UpdateStatusBar("");
                    DialogResult result;
                    result = MessageBox.Show(ProjResourceMgrFact.GetString("@Do_Not_Power_Down"),
                                            ProjResourceMgrFact.GetString("@Warning"),
                                            MessageBoxButtons.OKCancel);

                    // Only OK starts the flash; Cancel restores the menu and leaves the loaded
                    // payloads in xnlEngine.
                    if (result == DialogResult.OK)
                    {
                        UpdateStatusBar(ProjResourceMgrFact.GetString("@Please_Wait"));
                        xnlEngine.FlashCPOB(isParadiseRadio);
                    }
                    else
                    {
                        SetupDeviceMenuEnable(true);
                    }
                }
                else
                {
                    MessageBox.Show(ProjResourceMgrFact.GetString("@Unable_Access_BootCode_Firmware"));
                    UpdateStatusBar("");
                    SetupDeviceMenuEnable(true);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from this handler are written to the console only, not to ErrLg.
                Console.WriteLine(@"flashConnectPlusOptionBoardToolStripMenuItem_Click Exception : " + ex.ToString());
            }
        }

        /*****/
        /* A handler that ensures the text boxes have a valid value in them.
         * Needed to be specific on the text box that sends the message.
         * Release focus does not clear a numeric up/down box sometimes if
         * you don't physically delete the text and hit something like tab. */
        /*****/
        private void NoBlanksNumeric(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs during validation. If the user left the box empty, it writes the control's
            // current Value back as text so the box does not stay blank.
            NumericUpDown temp = sender as NumericUpDown;
            if (temp.Text.Equals(string.Empty))
            {
                temp.Text = temp.Value.ToString();
            }
        }

        /// <summary>
        ///     Adds or removes tree view nodes depending on the model, and
        ///     updates the displayed model name from the model information.
        /// </summary>

        private void UpdateModelInfo()
        {
            // Derives a display name from Cp.RadioModelNumber by character position and adds or
            // removes the Accessories and Menu tree nodes. An exception, such as a missing
            // NodeRoot node, is logged and leaves the tree changed as far as the code got.
            try
            {
                model = Cp.RadioModelNumber.ToCharArray();
                modelName = "";
                TreeNode[] availableNodes;
                /***********************/
                /* Minor version 2 of
                 * codeplug allows for the accessories tab to
                 * be presented. */
                if (model.Length > 7)
                {
                    // A name is built only for model numbers longer than seven characters, because
                    // indexes up to 7 are read below.
                    availableNodes = treeViewCodeplug.Nodes.Find("NodeAccessories", true);
                    // A first character of H removes the Accessories node, and M inserts it at
                    // position 1 under the first root node when absent. Characters 1 and 2 choose
                    // the family digit of the name.
                    if (model[0].ToString().Equals("H"))
                    {
                        if ((model[1].ToString() + model[2].ToString()) == "56")
                        {
                            modelName += "XPR7";
                        }
                        else
                        {
                            modelName += "XPR6";
                        }
                        if (availableNodes.Length > 0)
                        {
                            availableNodes[0].Remove();
                        }
                    }
                    else if (model[0].ToString().Equals("M"))
                    {
                        if ((model[1].ToString() + model[2].ToString()) == "28")
                        {
                            modelName += "XPR5";
                        }
                        else
                        {
                            modelName += "XPR4";
                        }
                        if (availableNodes.Length == 0)
                        {
                            // The new node gets the fixed name NodeAccessories so later Find calls
                            // locate it and no duplicate is added.
                            TreeNode tnAccessories = new TreeNode();
                            tnAccessories.Name = @"NodeAccessories";
                            tnAccessories.Text = ProjResourceMgrFact.GetString("@Tab_Page_Cp_Accessories");
                            treeViewCodeplug.Nodes[0].Nodes.Insert(1, tnAccessories);
                        }
                    }
                    // Character 5 sets the tier digit and maxZonesPerNetwork: C gives 2 zones per
                    // network, and H, N or any other character gives 16.
                    if (model[5].ToString().Equals("C"))
                    {
                        modelName += "3";
                        maxZonesPerNetwork = 2;
                    }
                    else if (model[5].ToString().Equals("H") || model[5].ToString().Equals("N"))
                    {
                        modelName += "5";
                        maxZonesPerNetwork = 16;
                    }
                    else
                    {
                        modelName += "?";
                        maxZonesPerNetwork = 16;
                    }
                    // A U at index 3 takes priority over index 7. Otherwise index 7 chooses
                    // between the 0 and 5 digits, and any other character yields ?.
                    if (model[3].ToString().Equals("U"))
                    {
                        modelName += "8";
                    }
                    else if (model[7].ToString().Equals("J"))
                    {
                        modelName += "0";
                    }
                    else if (model[7].ToString().Equals("L") || model[7].ToString().Equals("K") || model[7].ToString().Equals("P") || model[7].ToString().Equals("M"))
                    {
                        modelName += "5";
                    }
                    else
                    {
                        modelName += "?";
                    }
                    // Every built name ends with this fixed 0, so a fully built name is always
                    // seven characters.
                    modelName += "0";

                }
                
                // Expands the built name into a list of equivalent model names. Paired cases
                // replace the text with one shared list, and single cases append to the built
                // name. A name not listed, including one containing ?, is shown as built, and an
                // empty name is left empty.
                switch (modelName)
                {
                    
                    case "XPR4300":
                    case "XPR4350":
                        modelName = "XPR4300 / XPR4350 / DGM4100 / DGM4100+ / DM3400 / DM3401 / XiRM8220 / XiRM8228";
                        break;
                    case "XPR4380":
                        modelName += " / DGM4100 / DGM4100+ / DM3400 / DM3401 / XiRM8220 / XiRM8228";
                        break;
                    case "XPR4500":
                    case "XPR4550":
                        modelName = "XPR4500 / XPR4550 / DGM6100 / DGM6100+ / DM3600 / DM3601 / XiRM8260 / XiRM8268";
                        break;
                    case "XPR4580":
                        modelName += " / DGM6100 / DGM6100+ / DM3600 / DM3601 / XiRM8260 / XiRM8268";
                        break;
                    case "XPR6300":
                    case "XPR6350":
                        modelName = "XPR6300 / XPR6350 / DGP4150 / DGP4150+ / DP3400 / DP3401 / XiRP8200 / XiRP8208";
                        break;
                    case "XPR6380":
                        modelName += " / DGP4150 / DGP4150+ / DP3400 / DP3401 / XiRP8200 / XiRP8208";
                        break;
                    case "XPR6500":
                    case "XPR6550":
                        modelName = "XPR6500 / XPR6550 / DGP6150 / DGP6150+ / DP3600 / DP3601 / XiRP8260 / XiRP8268";
                        break;
                    case "XPR6580":
                        modelName += " / DGP6150 / DGP6150+ / DP3600 / DP3601 / XiRP8260 / XiRP8268";
                        break;
                    case "XPR5350":
                        modelName += " / DGM5000 / DGM8000 / DM4400 / DM4401 / XiRM8620 / XiRM8268";
                        break;
                    case "XPR7350":
                        modelName += " / DGP5050 / DGP8050 / DP4400 / DP4401 / XiRP8600 / XiRM8608 / GP328D";
                        break;
                    case "XPR7500":
                    case "XPR7550":
                        modelName += " / DGP8550 / DGP5550 / DP4801 / DP4800 / GP338D / XiRP8668 / XiRP8660";
                        break;
                    case "XPR7580":
                        modelName += " / DGP8550 / DGP5550 / DP4801 / XiRP8660 / XiRP8668";
                        break;
                }
                

                // Searches the whole tree. Indexing [0] throws when NodeRoot is absent, and the
                // catch logs it.
                TreeNode[] NodeRoot = treeViewCodeplug.Nodes.Find("NodeRoot", true);
                
                NodeRoot[0].Text = ProjResourceMgrFact.GetString("@Tab_Page_Cp_CpOB");

                // The Menu node needs only six characters, so a six- or seven-character model
                // number still updates it even though no name was built.
                if (model.Length > 5)
                {
                    TreeNode[] NodeMenu = treeViewCodeplug.Nodes.Find("NodeMenu", true);
                    // Uses the same tier character as above: C removes the Menu node, and any
                    // other value inserts it at position 3 when missing. Inserting at 3 needs at
                    // least three existing children under the first root node; fewer throws and is
                    // logged.
                    if (model[5] == 'C')
                    {
                        if(NodeMenu.Length > 0)
                            NodeMenu[0].Remove();
                    }
                    else
                    {
                        if (NodeMenu.Length == 0)
                        {
                            // The fixed name NodeMenu lets the Find call above detect this node on
                            // the next update.
                            TreeNode tnMenu = new TreeNode();
                            tnMenu.Name = @"NodeMenu";
                            tnMenu.Text = ProjResourceMgrFact.GetString("@Tab_Page_Cp_Menu");
                            treeViewCodeplug.Nodes[0].Nodes.Insert(3, tnMenu);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrLg.Write(@"Exception in UpdateModelInfo: " + ex.ToString());
                Console.WriteLine(@"Exception in UpdateModelInfo: " + ex.ToString());
            }
        }

        /// <summary>
        /// Loads the erase files through GetEraseCodeFiles, then asks twice before calling
        /// xnlEngine.EraseCPOB. The device menu is re-enabled on failure and on both cancel paths,
        /// but stays disabled once the erase starts.
        /// </summary>
        private void eraseConnectPlusOptionBoardToolStripMenuItem_Click(object sender, EventArgs e)
        {
                SetupDeviceMenuEnable(false);
                UpdateStatusBar(ProjResourceMgrFact.GetString("@Erase_Reading_Gob_Factory"));

                if (GetEraseCodeFiles())
                {
                    UpdateStatusBar("");
                    DialogResult result;
                    // The first warning defaults to Cancel (Button2), so pressing Enter alone does
                    // not confirm the erase.
                    result = MessageBox.Show(this, ProjResourceMgrFact.GetString("@Erase_Warning"),
                                                    ProjResourceMgrFact.GetString("@Warning"),
                                                    MessageBoxButtons.OKCancel,
                                                    MessageBoxIcon.None,
                                                    MessageBoxDefaultButton.Button2);
                    if (result == DialogResult.OK)
                    {
                        // A second OK/Cancel box must also be confirmed; its Cancel restores the
                        // menu exactly as the first one does.
                        result = MessageBox.Show(this, ProjResourceMgrFact.GetString("@Do_Not_Power_Down_Erase"),
                                                    ProjResourceMgrFact.GetString("@Warning"),
                                                    MessageBoxButtons.OKCancel);
                        if (result == DialogResult.OK)
                        {
                            UpdateStatusBar(ProjResourceMgrFact.GetString("@Please_Wait"));
                            xnlEngine.EraseCPOB();
                        }
                        else
                        {
                            SetupDeviceMenuEnable(true);
                        }
                    }
                    else
                    {
                        SetupDeviceMenuEnable(true);
                    }
                }
                else
                {
                    MessageBox.Show(ProjResourceMgrFact.GetString("@Unable_Access_Bootloader_Test_Application"));
                    UpdateStatusBar("");
                    SetupDeviceMenuEnable(true);
                }
        }

        /// <summary>
        /// Loads the newest .tbf from the option board folder, plus a fixed-name bootloader and
        /// FTA.hex from its GobFiles subfolder. They go into the same xnlEngine fields that
        /// GetNewestObFiles fills, so whichever ran last decides what is held. Unlike
        /// GetNewestObFiles, it does not contact the radio and checks no file type byte.
        /// </summary>
        public bool GetEraseCodeFiles()
        {
            /* The necessary files are the internal bootloader, the compatible GOB bootloader,
             * and the GOB ihex file. */
            bool result = true;
            FileInfo tbfFile;
            FileInfo bootFile;
            FileInfo ihexFile;
            FileInfo[] ihexFiles = null;
            FileInfo[] bootFiles = null;
            FileInfo[] tbfFiles = null;
            /////////////////////
            try
            {
                /* Because the GOB bootloaders are in another sub-directory, will need more descriptive path. */
                string tbfPath = filePath + @"\OptionBoard\1.4";
                string gobPath = tbfPath + @"\GobFiles";
                DirectoryInfo tbfDir = new DirectoryInfo(tbfPath);
                DirectoryInfo gobDir = new DirectoryInfo(gobPath);

                /* The GOB bootloader file depends on whether the radio is a CSA radio. */
                if (isCSARadio)
                {
                    // isCSARadio is not set in this method; its current value chooses between
                    // bootloader04CSA.bin and bootloader03.bin.
                    bootFiles = gobDir.GetFiles("bootloader04CSA.bin");
                }
                else
                {
                    bootFiles = gobDir.GetFiles("bootloader03.bin");
                }
                // An exact file name, so this array holds at most one entry.
                ihexFiles = gobDir.GetFiles("FTA.hex");
                tbfFiles = tbfDir.GetFiles("*.tbf");

                // Picks the newest .tbf by LastWriteTime, while the fixed-name files take their
                // single match. Any empty result throws at [0], and the outer catch returns false.
                tbfFile = tbfFiles[0];
                foreach (FileInfo file in tbfFiles)
                {
                    if (file.LastWriteTime > tbfFile.LastWriteTime)
                    {
                        tbfFile = file;
                    }
                }

                /* Only one ihex, boot code. */
                bootFile = bootFiles[0];
                ihexFile = ihexFiles[0];

                if ((null != tbfFile) && (null != bootFile) && (null != ihexFile))
                {
                    // Cleared so the FTA.hex chunks replace any payloads left from an earlier
                    // flash load.
                    xnlEngine.hexDataPayloads.Clear();

                    try
                    {
                        // Open the ihex file using a stream reader.
                        using (StreamReader sr = new StreamReader(
                            new FileStream(ihexFile.FullName, FileMode.Open, FileAccess.Read)))
                        {
                            string str = "";
                            string line = "";
                            bool hexFileLinesRemaining = true;
                            // Uses the same ten-lines-per-payload grouping as the flash path, so
                            // each hexDataPayloads entry again covers up to ten hex lines.
                            while (hexFileLinesRemaining)
                            {
                                str = "";

                                for (int j = 0; j < 10; j++)
                                {
                                    line = sr.ReadLine();
                                    if (line != null)
                                    {
                                        str += line;
                                    }
                                    else
                                    {
                                        hexFileLinesRemaining = false;
                                    }
                                }

                                ///* Convert the string of hex digits to an array of bytes.*/
                                byte[] temp = SupportClass.ToByteArray(str);

                                ///* Add the byte array to the data structure. */
                                xnlEngine.hexDataPayloads.Add(temp);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A hex read failure marks the result false but still lets both binary
                        // files load.
                        ErrLg.Write(@"Exception in FTA app hex file read: " + ex.ToString());
                        Console.WriteLine(@"Exception in FTA app hex file read: " + ex.ToString());
                        result = false;
                    }
                    try
                    {
                        /* Read in the Bootloader file. */
                        using (BinaryReader b =
                            new BinaryReader(new FileStream(bootFile.FullName, FileMode.Open, FileAccess.Read)))
                        {
                            /* Read in the entire file as one block. Exclude the checksum at the end. */
                            int binLen = (int)b.BaseStream.Length - 9;
                            // Reads from the start of the file and leaves the last 9 bytes unread;
                            // a 100-byte file gives 91 bytes of binData.
                            xnlEngine.binData = b.ReadBytes(binLen);
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrLg.Write(@"Exception in GOB Bootloader file read: " + ex.ToString());
                        Console.WriteLine(@"Exception in GOB Bootloader file read: " + ex.ToString());
                        result = false;
                    }

                    try
                    {
                        /* Read in the FTA bootloader file. */
                        using (BinaryReader b =
                            new BinaryReader(new FileStream(tbfFile.FullName, FileMode.Open, FileAccess.Read)))
                        {
                            /* Read in the rest of the file after the header. */
                            int binLen = (int)b.BaseStream.Length - 9;
                            // Uses the same 9-byte header and version packing as in
                            // GetNewestObFiles, so BootcodeVersion and bootData are filled the
                            // same way in both flows.
                            byte unknown = b.ReadByte(); //Skip Unknown
                            ushort major = b.ReadByte();
                            ushort minor = b.ReadByte();
                            byte[] temp1 = b.ReadBytes(2);
                            b.ReadBytes(4); //Skip RLE version
                            ushort temp2 = Convert.ToUInt16(temp1[0].ToString() + temp1[1].ToString());
                            ushort temp3 = (ushort)(temp2 & 0x03FF);
                            temp3 |= (ushort)((minor & 0x07) << 10);
                            temp3 |= (ushort)((major & 0x07) << 13);

                            BootcodeVersion = temp3;

                            xnlEngine.bootData = b.ReadBytes(binLen);
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrLg.Write(@"Exception in file open: " + ex.ToString());
                        Console.WriteLine(@"Exception in file open: " + ex.ToString());
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                // Catches a missing folder or an empty match list; this path also logs to ErrLg
                // before returning false.
                ErrLg.Write(@"Exception in GetEraseCodeFiles: " + ex.ToString());
                result = false;
                Console.WriteLine(@"Exception in GetEraseCodeFiles: " + ex.ToString());
            }
            //////////////////////////////
            return result;
        }

        /// <summary>
        /// Runs the zone, channel and registration group validators, then the network checks, each
        /// failing check showing its own error, before asking for the OTA subscriber ID and saving.
        /// </summary>
        private void saveOtaCodeplugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool isSaveOtaUpgradeVersion = true;
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            // Picking the item with this name clears the flag, which keeps the open codeplug's
            // version; every other sender saves with the newest supported version.
            if (tsmi.Name.Equals("saveAsMaintainOtaToolStripMenuItem"))
            {
                isSaveOtaUpgradeVersion = false;
            }

            // The validators are joined with &&, so once one fails the later ones are skipped and
            // nothing below runs.
            if (ValidateZoneGroups() && ValidateZoneChannelSelections() && ValidateRegistrationGroups())
            {
                try
                {
                    if (CheckZoneNetworkID())
                    {
                        if (CheckNetworkList())
                        {
                            if (CheckDefaultErReverGrp())
                            {
							    // Set to 1 before the dialog, so the comparison below uses
							    // whatever value the field holds after the dialog closes.
							    Cp.OtaSubscriberId = 1;

                                if (MsgBoxSuId.ShowSuIdDialogBox() == DialogResult.OK)
                                {
                                    // Compared as strings. When the OTA ID differs from the
                                    // codeplug's subscriber ID, the save also needs
                                    // CheckOtaSettings to pass; an equal ID saves at once.
                                    if (Cp.OtaSubscriberId.ToString() != Cp.SubscriberId.ToString())
                                    {
                                        if (CheckOtaSettings())
                                        {
                                            saveOtaCodeplug(isSaveOtaUpgradeVersion);
                                        }
                                    }
                                    else
                                    {
                                        saveOtaCodeplug(isSaveOtaUpgradeVersion);
                                    }
                                }
                            }
                            else
                            {
                                // Shown when CheckDefaultErReverGrp fails; nothing is saved.
                                MessageBox.Show(this,
                                                ProjResourceMgrFact.GetString("@Unable_Change_DERT_Network2"),
                                                ProjResourceMgrFact.GetString("Error!"));
                            }
                        }
                        else
                        {
                            MessageBox.Show(this,
                                            ProjResourceMgrFact.GetString("@Codeplug_Networks_List_NetworkID_Zero"),
                                            ProjResourceMgrFact.GetString("@Error!"));
                        }

                    }
                    else
                    {
                        MessageBox.Show(this,
                                        ProjResourceMgrFact.GetString("@Codeplug_Zone_NetworkID_Zero"),
                                        ProjResourceMgrFact.GetString("@Error"));

                    }
                }
                catch (Exception ex)
                {
                    // Save errors are logged to ErrLg and the console only; the user sees no
                    // message from this catch.
                    ErrLg.Write(@"Error saving OTA codeplug file: " + ex.ToString());
                    Console.WriteLine(@"Error saving OTA codeplug file: " + ex.ToString());
                }
            }
        }
        #region CheckOtaSettings

        /// <summary>
        /// Returns true when CountOTASettings finds none. Otherwise the user must answer Yes to the
        /// clone warning and, if any update-on-completion settings exist, Yes to a second warning;
        /// both boxes default to No. With 3 OTA settings and 0 update-on-completion settings, one
        /// Yes returns true, and a No at either box returns false.
        /// </summary>
        private bool CheckOtaSettings()
        {
            bool result = false;
            int otaSettings = CountOTASettings();
            if (otaSettings > 0)
            {
                DialogResult resultOtaFile = MessageBox.Show(this,
                                                ProjResourceMgrFact.GetString("@Clone_OTA_File_Warning"),
                                                ProjResourceMgrFact.GetString("@Warning"),
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.None,
                                                MessageBoxDefaultButton.Button2);
                if (resultOtaFile == DialogResult.Yes)
                {
                    int resultOtaUpgradeOnCompletion = CountOTAUpdateonCompletionSettings();
                    if (resultOtaUpgradeOnCompletion > 0)
                    {
                        DialogResult resultUpgradeOnCompletion = MessageBox.Show(this,
                                                        ProjResourceMgrFact.GetString("@Clone_Update_Completion_Warning"),
                                                        ProjResourceMgrFact.GetString("@Warning"),
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.None,
                                                        MessageBoxDefaultButton.Button2);
                        if (resultUpgradeOnCompletion == DialogResult.Yes)
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = true;
                    }
                }

            }
            else
            {
                result = true;
            }
            return result;
        }
        #endregion CheckOtaSettings
    }
}
