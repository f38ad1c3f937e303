/*
 * Shows and edits the failsoft entries of the network selected in the main form as a grid of
 * generated controls, one row per entry under a header row. DisplayCodeplugDetail must run first:
 * it stores the codeplug and the form, takes that network's FailsoftList and calls
 * SetFailsoftList, which rebuilds the table and ties each row to its list entry by row number.
 * Every edit handler finds its row with GetRow, records an undo step through the form, clamps or
 * validates the value and writes it to FailsoftList[row - 1]. Frequencies are shown in MHz but
 * stored in Hz, and their limits depend on the fourth character of the radio model number.
 */
namespace DorteVel.Networks
{
    using DorteVel.CodeplugArea;
    using DorteVel.Localization;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DorteVel.Util;

    public partial class ucFailsoftList : UserControl, IDisplayDetail
    {
        /// <summary>
        /// Codeplug being edited. DisplayCodeplugDetail sets it and every handler reads it, so no
        /// handler may run before that call.
        /// </summary>
        private ComCodeplug fsCp;
        /// <summary>
        /// DetailScreenName returns this as the screen's name.
        /// </summary>
        private string fsNodeName = "NodeFailsoft";
        /// <summary>
        /// Entries shown by SetFailsoftList, filled from the selected network's FailsoftList in
        /// DisplayCodeplugDetail. Items are changed in place while their rows are built.
        /// </summary>
        private List<CpFailsoft> fsList = new List<CpFailsoft>();
        /// <summary>
        /// Main form. It supplies the selected network index, the frequency limits for R models,
        /// undo recording and key handling for site boxes.
        /// </summary>
        private Form1 frm;
        /// <summary>
        /// Column positions of the grid, in the same order SetFailsoftList and fsListHeaderCreate
        /// place their controls: 0 index, 1 failsoft check, 2 site, 3 Tx, 4 Rx, 5 slot, 6 color
        /// code, 7 beacon.
        /// </summary>
        private enum TableIndex
        {
            FAILSOFT_INDEX = 0,
            FAILSOFT_ISFAILSOFT,
            FAILSOFT_SITEID,
            FAILSOFT_TX,
            FAILSOFT_RX,
            FAILSOFT_SLOT,
            FAILSOFT_CLRCODE,
            FAILSOFT_BEACON,
        }

        public ucFailsoftList()
        {
            // Double buffering reduces flicker when the table of generated controls repaints.
            this.DoubleBuffered = true;
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the grid from fsList. Each entry gets eight controls added left to right, and
        /// that add order matters: chkFailsoft_CheckedChanged finds a row's other editors by child
        /// index offsets from its checkbox. Editors in rows whose entry is not failsoft are created
        /// disabled.
        /// </summary>
        private void SetFailsoftList()
        {
            // Removes the designer header labels and any earlier rows before the header row is
            // rebuilt at row 0.
            tlpFailsoftList.Controls.Clear();
            tlpFailsoftList.RowStyles.Clear();
            fsListHeaderCreate();
            tlpFailsoftList.SuspendLayout();

            // Each item goes on row tlpFailsoftList.RowCount, which is increased at the end of the
            // pass. Handlers map row r back to FailsoftList[r - 1], so this holds while the first
            // item lands on row 1.
            foreach (var item in fsList)
            {
                tlpFailsoftList.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));

                // Index 
                Label tempIndex = new Label();
                tempIndex.Name = "lblIndex" + tlpFailsoftList.RowCount;
                // The index label shows the grid row number, so the first entry reads 1.
                tempIndex.Text = tlpFailsoftList.RowCount.ToString();
                tempIndex.TextAlign = ContentAlignment.MiddleCenter;
                tempIndex.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                tlpFailsoftList.Controls.Add(tempIndex, 0, tlpFailsoftList.RowCount);

                // Is Failsoft
                CheckBox tempIsFailsoft = new CheckBox();
                tempIsFailsoft.Name = "chkFailsoft" + tlpFailsoftList.RowCount;                

                tempIsFailsoft.AutoSize = true;
                tempIsFailsoft.CheckAlign = ContentAlignment.MiddleCenter;
                tempIsFailsoft.Dock = DockStyle.Fill;
                tempIsFailsoft.TextAlign = ContentAlignment.MiddleCenter;
                tempIsFailsoft.Checked = item.IsFailsoft;
                tempIsFailsoft.CheckedChanged += new EventHandler(chkFailsoft_CheckedChanged);
                tlpFailsoftList.Controls.Add(tempIsFailsoft, 1, tlpFailsoftList.RowCount);
                
                // Site ID
                TextBox tempSiteId = new TextBox();
                tempSiteId.Name = "txtSite" + tlpFailsoftList.RowCount;                
                tempSiteId.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                // Three characters are enough for the accepted range of 1 to 100 that
                // txtSite_Leave checks.
                tempSiteId.MaxLength = 3;
                // A stored site ID of 255 is displayed as the row number instead. CheckDuplication
                // also skips 255, so such an entry does not count as holding an ID until
                // txtSite_Leave stores one.
                if (item.SiteID == 255)
                {
                    tempSiteId.Text = tlpFailsoftList.RowCount.ToString();
                }
                else
                {
                    tempSiteId.Text = item.SiteID.ToString();
                }
                if (item.IsFailsoft == false)
                {
                    tempSiteId.Enabled = false;
                }
                tempSiteId.Leave += new EventHandler(txtSite_Leave);
                tempSiteId.Enter += new EventHandler(txtSite_Enter);
                tempSiteId.KeyDown += new KeyEventHandler(txtSite_KeyDown);
                tlpFailsoftList.Controls.Add(tempSiteId, 2, tlpFailsoftList.RowCount);
                // Tx Freq
                NumericUpDown tempTx = new NumericUpDown();
                tempTx.Name = "numTx" + tlpFailsoftList.RowCount;
                tempTx.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                // Values are in MHz, so a step of 0.0125 is 12.5 kHz, and six decimals show down
                // to 1 Hz.
                tempTx.Increment = 0.0125m;
                tempTx.DecimalPlaces = 6;
                if (item.IsFailsoft == false)
                {
                    tempTx.Enabled = false;
                }
                tempTx.ValueChanged += new EventHandler(numTX_ValueChanged);
                tempTx.Leave += new EventHandler(numTx_Leave);
                tlpFailsoftList.Controls.Add(tempTx, 3, tlpFailsoftList.RowCount);

                // Rx Freq
                NumericUpDown tempRx = new NumericUpDown();
                tempRx.Name = "numRx" + tlpFailsoftList.RowCount;
                tempRx.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                if (item.IsFailsoft == false)
                {
                    tempRx.Enabled = false;
                }

                tempRx.Increment = 0.0125m;
                tempRx.DecimalPlaces = 6;
                tempRx.ValueChanged += new EventHandler(numRX_ValueChanged);
                tempRx.Leave += new EventHandler(numRX_Leave);
                tlpFailsoftList.Controls.Add(tempRx, 4, tlpFailsoftList.RowCount);

                // Slot
                NumericUpDown tempSlot = new NumericUpDown();
                tempSlot.Name = "numSlot" + tlpFailsoftList.RowCount;                
                tempSlot.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                // The slot control accepts only 1 or 2.
                tempSlot.Minimum = 1;
                tempSlot.Maximum = 2;
                // A stored slot of 0 is rewritten to 1 on the list item, because assigning 0 to a
                // control whose Minimum is 1 would throw ArgumentOutOfRangeException.
                if (item.SlotID == 0)
                {
                    item.SlotID = 1;
                }
                tempSlot.Value = item.SlotID;
                if (item.IsFailsoft == false)
                {
                    tempSlot.Enabled = false;
                }
                tempSlot.ValueChanged += new EventHandler(numSlot_ValueChanged);
                tempSlot.Leave += new EventHandler(numSlot_Leave);                
                tlpFailsoftList.Controls.Add(tempSlot, 5, tlpFailsoftList.RowCount);

                // ColorCode
                NumericUpDown tempCC = new NumericUpDown();
                tempCC.Name = "numColorCode" + tlpFailsoftList.RowCount;                
                tempCC.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                tempCC.Minimum = 0;
                // Color codes run from 0 to 15, and the stored value is assigned directly, so it
                // has to be in that range already.
                tempCC.Maximum = 15;
                tempCC.Value = item.ColorCode;
                if (item.IsFailsoft == false)
                {
                    tempCC.Enabled = false;
                }
                tempCC.ValueChanged += new EventHandler(numColorCode_ValueChanged);
                tempCC.Leave += new EventHandler(numColorCode_Leave);                
                tlpFailsoftList.Controls.Add(tempCC, 6, tlpFailsoftList.RowCount);                
                
                // Beacon
                CheckBox tempBeacon = new CheckBox();
                tempBeacon.Name = "chkBeacon" + tlpFailsoftList.RowCount;                

                tempBeacon.AutoSize = true;
                tempBeacon.CheckAlign = ContentAlignment.MiddleCenter;
                tempBeacon.Dock = DockStyle.Fill;
                tempBeacon.TextAlign = ContentAlignment.MiddleCenter;
                tempBeacon.Checked = item.IsCntBeacon;
                if (item.IsFailsoft == false)
                {
                    tempBeacon.Enabled = false;
                }
                tempBeacon.CheckedChanged += new EventHandler(chkBeacon_CheckedChanged);
                tlpFailsoftList.Controls.Add(tempBeacon, 7, tlpFailsoftList.RowCount);
                
                // The limits must be set before the values below are assigned, because a
                // NumericUpDown rejects a Value outside Minimum..Maximum.
                SetupFrequencyRange(tempTx, tempRx);

                // Stored frequencies are in Hz. On a failsoft entry a stored zero is replaced by
                // the band minimum; for example, 136 MHz is written to the item as 136000000.
                if (item.IsFailsoft == true)
                {
                    if (item.RxFreq == 0)
                        item.RxFreq = (double)(tempRx.Minimum * 1000000);
                    if (item.TxFreq == 0)
                        item.TxFreq = (double)(tempTx.Minimum * 1000000);
                    // The ValueChanged handlers are attached again by this point. When this
                    // assignment changes the value, it runs numTX_ValueChanged, which rounds the
                    // value and writes it back to TxFreq with an undo entry.
                    tempTx.Value = (decimal)(item.TxFreq / 1000000);
                    tempRx.Value = (decimal)(item.RxFreq / 1000000);
                }
                else
                {
                    // Value already equals Minimum after SetupFrequencyRange, so this raises no
                    // ValueChanged, and disabled rows keep their stored frequencies.
                    tempTx.Value = tempTx.Minimum;
                    tempRx.Value = tempRx.Minimum;
                }
                // Moves the target row on for the next entry.
                tlpFailsoftList.RowCount += 1;
                
            }
            tlpFailsoftList.ResumeLayout();
        }

        /// <summary>
        /// Adds the header row at row 0, with one localized label per column; the label names reuse
        /// the designer's header names.
        /// </summary>
        private void fsListHeaderCreate()
        {
            tlpFailsoftList.SuspendLayout();
            // The header style is added first, so it is RowStyles[0] and each item's style follows
            // it in order.
            tlpFailsoftList.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
            // Index Header
            Label tempIndexHeader = new Label();            
            tempIndexHeader.Name = "lblIndex";            
            tempIndexHeader.Text = ProjResourceMgrFact.GetString("@Failsoft_Index");
            tempIndexHeader.TextAlign = ContentAlignment.MiddleCenter;            
            tempIndexHeader.Dock = DockStyle.Fill;            

            tlpFailsoftList.Controls.Add(tempIndexHeader, 0, 0);

            // Is Failsoft
            Label tempisFailsoftHeader = new Label();
            
            tempisFailsoftHeader.Name = "lblIsFailsoft";
            
            tempisFailsoftHeader.Text = ProjResourceMgrFact.GetString("@Failsoft_isFailsoft");
            tempisFailsoftHeader.TextAlign = ContentAlignment.MiddleCenter;
            tempisFailsoftHeader.Dock = DockStyle.Fill;
            
            tlpFailsoftList.Controls.Add(tempisFailsoftHeader, 1, 0);

            // Site ID Header
            Label tempsiteIdHeader = new Label();
            
            tempsiteIdHeader.Name = "lblSiteIDTitle";
            

            tempsiteIdHeader.Text = ProjResourceMgrFact.GetString("@Failsoft_SiteNumber");
            tempsiteIdHeader.TextAlign = ContentAlignment.MiddleCenter;
            tempsiteIdHeader.Dock = DockStyle.Fill;
            
            tlpFailsoftList.Controls.Add(tempsiteIdHeader, 2, 0);

            // TX Header
            Label temptxHeader = new Label();
            
            temptxHeader.Name = "lblTx";
            
            temptxHeader.Text = ProjResourceMgrFact.GetString("@Failsoft_TX");
            temptxHeader.TextAlign = ContentAlignment.MiddleCenter;
            temptxHeader.Dock = DockStyle.Fill;
            
            tlpFailsoftList.Controls.Add(temptxHeader, 3, 0);

            // RX Header
            Label temprxHeader = new Label();
            
            temprxHeader.Name = "lblRx";
            
            temprxHeader.Text = ProjResourceMgrFact.GetString("@Failsoft_RX");
            temprxHeader.TextAlign = ContentAlignment.MiddleCenter;
            temprxHeader.Dock = DockStyle.Fill;
            
            tlpFailsoftList.Controls.Add(temprxHeader, 4, 0);

            // Slot Header
            Label tempSlotHeader = new Label();
            
            tempSlotHeader.Name = "lblSlot";
            
            tempSlotHeader.Text = ProjResourceMgrFact.GetString("@Failsoft_Slot");
            tempSlotHeader.TextAlign = ContentAlignment.MiddleCenter;
            tempSlotHeader.Dock = DockStyle.Fill;
            
            tlpFailsoftList.Controls.Add(tempSlotHeader, 5, 0);

            // Color Code Header
            Label tempccHeader = new Label();
            
            tempccHeader.Name = "lblColorCode";
            

            tempccHeader.Text = ProjResourceMgrFact.GetString("@Failsoft_ColorCode");
            tempccHeader.TextAlign = ContentAlignment.MiddleCenter;
            tempccHeader.Dock = DockStyle.Fill;
            
            tlpFailsoftList.Controls.Add(tempccHeader, 6, 0);

            // Beacon Header
            Label tempbeaconHeader = new Label();
            
            tempbeaconHeader.Name = "lblBeacon";
            
            tempbeaconHeader.Text = ProjResourceMgrFact.GetString("@Failsoft_Beacon");
            tempbeaconHeader.TextAlign = ContentAlignment.MiddleCenter;
            tempbeaconHeader.Dock = DockStyle.Fill;
            
            tlpFailsoftList.Controls.Add(tempbeaconHeader, 7, 0);
            tlpFailsoftList.ResumeLayout();
        }

        /// <summary>
        /// Validates and saves a site ID when its box loses focus. Empty text, text that does not
        /// parse, values outside 1..100 and duplicates each show a message and restore the stored
        /// ID. Only a valid, unique ID is written to FailsoftList[row - 1].
        /// </summary>
        private void txtSite_Leave(object sender, EventArgs e)
        {
            TextBox temp = sender as TextBox;
            frm.AddUndoList(true, false);
            int row = tlpFailsoftList.GetRow(temp);
            // Controls[index] is the sender itself, found by its child index.
            int index = tlpFailsoftList.Controls.GetChildIndex(temp);
            int tmpSiteId = 0;

            if (tlpFailsoftList.Controls[index].Text != string.Empty)
            {
                // Trim lets surrounding spaces through; for example, " 42 " parses to 42 and is
                // then checked for duplicates.
                if ((int.TryParse(tlpFailsoftList.Controls[index].Text.Trim(), out tmpSiteId)) && (tmpSiteId >= 1 && tmpSiteId <= 100))
                {
                    if (ValidateSiteId(temp, row))
                    {
                        fsCp.Networks[frm.GetParentNodeIndex].FailsoftList[row - 1].SiteID = Convert.ToByte(temp.Text);
                    }
                }
                else
                {
                    // TryParse leaves tmpSiteId at 0 when it fails, so text such as "abc" goes to
                    // the lower-bound branch below, while "150" takes this branch.
                    if (tmpSiteId > 100)
                    {
                        MessageBox.Show(this, string.Format(ProjResourceMgrFact.GetString("@Failsoft_Error4"), 100), ProjResourceMgrFact.GetString("@Failsoft_Error2"));
                        temp.Text = fsCp.Networks[frm.GetParentNodeIndex].FailsoftList[row - 1].SiteID.ToString();
                    }
                    else if (tmpSiteId <= 0)
                    {
                        MessageBox.Show(this, string.Format(ProjResourceMgrFact.GetString("@Failsoft_Error5"), 1), ProjResourceMgrFact.GetString("@Failsoft_Error2"));
                        temp.Text = fsCp.Networks[frm.GetParentNodeIndex].FailsoftList[row - 1].SiteID.ToString();
                    }
                }
            }
            else
            {
                // An empty box is not accepted, and the stored ID is put back.
                MessageBox.Show(this, ProjResourceMgrFact.GetString("@Failsoft_Error6"), ProjResourceMgrFact.GetString("@Failsoft_Error2"));
                temp.Text = fsCp.Networks[frm.GetParentNodeIndex].FailsoftList[row - 1].SiteID.ToString();
            }
        }

        void txtSite_Enter(object sender, EventArgs e)
        {
            TextBox temp = sender as TextBox;
            int i = Convert.ToInt32(temp.Text);
        }

        /// <summary>
        /// Passes key presses in site boxes to the main form's txtNumericField_KeyDown.
        /// </summary>
        void txtSite_KeyDown(object sender, KeyEventArgs e)
        {
            frm.txtNumericField_KeyDown(sender, e);
        }


        /// <summary>
        /// When another enabled failsoft entry already uses this ID, it shows a message, restores
        /// the stored ID and returns false. An exception thrown by the duplicate check is written
        /// to the console, and the method then returns true.
        /// </summary>
        private bool ValidateSiteId(TextBox prmTxt, int row)
        {
            bool retVal = true;
            int siteId;

            siteId = Convert.ToInt32(prmTxt.Text);

            try
            {
                if (CheckDuplication((byte)siteId, row) == true)
                {
                    MessageBox.Show(this, string.Format(ProjResourceMgrFact.GetString("@Failsoft_Error3"), siteId), ProjResourceMgrFact.GetString("@Failsoft_Error2"));
                    prmTxt.Text = fsCp.Networks[frm.GetParentNodeIndex].FailsoftList[row - 1].SiteID.ToString();
                    retVal = false;
                }
            }
            catch (Exception exx)
            {
                Console.WriteLine("Exception error : " + exx.ToString());
            }
            return retVal;
        }

        /// <summary>
        /// Looks for the ID among entries other than this row's own, which sits at list index
        /// prmRow - 1. Entries with ID 0 or 255 and entries whose failsoft flag is off are ignored,
        /// so a disabled entry with ID 5 does not stop another row from using 5.
        /// </summary>
        private bool CheckDuplication(byte prmSiteId, int prmRow)
        {
            bool duplicated = false;
            foreach (CpFailsoft item in fsCp.Networks[frm.GetParentNodeIndex].FailsoftList)
            {
                if (item.SiteID != 0 && item.SiteID != 255)
                {
                    if (item.SiteID == prmSiteId)
                    {
                        if (item.IsFailsoft)
                        {
                            // IndexOf gives the list position of the match, so the row's own entry
                            // is not counted against itself.
                            int idx = fsCp.Networks[frm.GetParentNodeIndex].FailsoftList.IndexOf(item);
                            if (idx != prmRow - 1)
                            {
                                duplicated = true;
                                break;
                            }
                        }
                    }
                }
            }
            return duplicated;
        }

        /// <summary>
        /// Writes the control's committed Value back as its text, so the box shows the stored
        /// number.
        /// </summary>
        private void numSite_Leave(object sender, EventArgs e)
        {
            // Site Register
            if (sender is System.Windows.Forms.NumericUpDown)
            {
                ((Control)sender).Text = ((System.Windows.Forms.NumericUpDown)sender).Value.ToString();
            }
        }

        /// <summary>
        /// Like the other Leave handlers, it redraws the box text from Value.
        /// </summary>
        private void numTx_Leave(object sender, EventArgs e)
        {
            // Tx Freq panel
            if (sender is System.Windows.Forms.NumericUpDown)
            {
                ((Control)sender).Text = ((System.Windows.Forms.NumericUpDown)sender).Value.ToString();
            }
        }

        /// <summary>
        /// Records undo, clamps and rounds the value, then stores it in Hz; for example, 450.0125
        /// MHz is saved as 450012500. When validateFreq changes the value, ValueChanged fires again
        /// and this handler re-runs with the corrected value, and the outer call then stores the
        /// same number.
        /// </summary>
        private void numTX_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown temp = sender as NumericUpDown;
            frm.AddUndoList(true, false);
            validateFreq(temp);
            int row = tlpFailsoftList.GetRow(temp);
            fsCp.Networks[frm.GetParentNodeIndex].FailsoftList[row - 1].TxFreq = (double)(temp.Value * 1000000);

        }

        /// <summary>
        /// Clamps a frequency in MHz to the band for the model letter, the fourth character of
        /// RadioModelNumber, and then rounds it to a multiple of 10 Hz. Letters not listed here
        /// skip the clamp but are still rounded.
        /// </summary>
        private void validateFreq(NumericUpDown nud)
        {            
            // A model number of three characters or fewer gives an empty key, which matches no
            // case.
            switch (fsCp.RadioModelNumber.Length > 3 ? fsCp.RadioModelNumber.Substring(3, 1) : string.Empty)
            {
                case "R":
                    // For R the form gives the band in Hz, and it is converted to MHz here.
                    decimal freqMaxMHz = frm.GetMaxFrequencyRange() / 1000000;
                    decimal freqMinMHz = frm.GetMinFrequencyRange() / 1000000;
                    if (nud.Value > freqMaxMHz)
                    {
                        nud.Value = freqMaxMHz;
                    }
                    else
                        if (nud.Value == 0 || nud.Value < freqMinMHz)
                        {
                            nud.Value = freqMinMHz;
                        }
                    break;
                case "Q":
                    if (nud.Value == 0 || nud.Value < 403)
                    {
                        nud.Value = 403;
                    }
                    else if (nud.Value > 470)
                    {
                        nud.Value = 470;
                    }
                    break;
                case "T":
                    if (nud.Value == 0 || nud.Value < 450)
                    {
                        nud.Value = 450;
                    }
                    else if (nud.Value > 527)
                    {
                        nud.Value = 527;
                    }
                    break;
                case "J":
                    if (nud.Value == 0 || nud.Value < 136)
                    {
                        nud.Value = 136;
                    }
                    else if (nud.Value > 174)
                    {
                        nud.Value = 174;
                    }
                    break;
                case "U":
                    // For U, Tx and Rx have different lower bounds and gaps and are told apart by
                    // control name. Tx runs 806–941, with values between 870 and 896 pulled down
                    // to 870. Rx runs 851–941, with values between 870 and 935 pulled down to 870.
                    // For example, a Tx value of 880 becomes 870.
                    if (nud.Name.Contains("numTx"))
                    {
                        if (nud.Value == 0 || nud.Value < 806)
                        {
                            nud.Value = 806;
                        }
                        else if ((nud.Value > 870) && (nud.Value < 896))
                        {
                            nud.Value = 870;
                        }
                        else if (nud.Value > 941)
                        {
                            nud.Value = 941;
                        }
                    }

                    else
                    {
                        if (nud.Value == 0 || nud.Value < 851)
                        {
                            nud.Value = 851;
                        }
                        else if ((nud.Value > 870) && (nud.Value < 935))
                        {
                            nud.Value = 870;
                        }
                        else if (nud.Value > 941)
                        {
                            nud.Value = 941;
                        }
                    }
                    break;
                case "N":
                    if (nud.Value == 0 || nud.Value < 350)
                    {
                        nud.Value = 350;
                    }
                    else if (nud.Value > 400)
                    {
                        nud.Value = 400;
                    }
                    break;
            }


            // The remainder of the frequency in Hz modulo 10, which is the part below 10 Hz.
            double temp = (double)(nud.Value * 1000000) % 10;
            decimal remainder = (decimal)(temp);
            decimal order = 0.00001m;
            // Remainders from 0.5 up to but not including 5 are dropped: 450.012504 MHz is
            // 450012504 Hz, the remainder is 4, and the result is 450.0125.
            if ((remainder >= 0.5m) && (remainder < 5))
            {
                nud.Value = nud.Value - remainder / 1000000;
            }
            else if ((remainder >= 5) && (remainder <= 9))
            {
                // Remainders from 5 to 9 round up: 450.012507 has remainder 7, so 7 Hz is removed
                // and 0.00001 MHz (10 Hz) is added, which gives 450.01251.
                nud.Value = nud.Value - remainder / 1000000 + order;
            }
        }

        private void numRX_Leave(object sender, EventArgs e)
        {
            // Rx Freq Panel
            if (sender is System.Windows.Forms.NumericUpDown)
            {
                ((Control)sender).Text = ((System.Windows.Forms.NumericUpDown)sender).Value.ToString();
            }
        }
        
        /// <summary>
        /// Same flow as numTX_ValueChanged, but for RxFreq, and validation runs before the undo
        /// entry is recorded.
        /// </summary>
        private void numRX_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown temp = sender as NumericUpDown;
            validateFreq(temp);
            frm.AddUndoList(true, false);
            int row = tlpFailsoftList.GetRow(temp);
            fsCp.Networks[frm.GetParentNodeIndex].FailsoftList[row - 1].RxFreq = (double)(temp.Value * 1000000);

        }

        private void numSlot_Leave(object sender, EventArgs e)
        {
            // Slot Panel
            if (sender is System.Windows.Forms.NumericUpDown)
            {
                ((Control)sender).Text = ((System.Windows.Forms.NumericUpDown)sender).Value.ToString();
            }
        }

        /// <summary>
        /// Stores the slot as a byte. The control already limits it to 1..2, and validateSlot also
        /// caps it at 2.
        /// </summary>
        private void numSlot_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown temp = sender as NumericUpDown;
            validateSlot(temp);
            frm.AddUndoList(true, false);
            int row = tlpFailsoftList.GetRow(temp);
            fsCp.Networks[frm.GetParentNodeIndex].FailsoftList[row - 1].SlotID = (byte)temp.Value;
        }

        private void validateSlot(NumericUpDown nudSlot)
        {
            if (nudSlot.Value > 2)
            {
                nudSlot.Value = 2;
            }
        }

        private void numColorCode_Leave(object sender, EventArgs e)
        {
            // Color Code Panel
            if (sender is System.Windows.Forms.NumericUpDown)
            {
                ((Control)sender).Text = ((System.Windows.Forms.NumericUpDown)sender).Value.ToString();
            }
        }

        /// <summary>
        /// Stores the color code, which the control keeps within 0..15, as a byte on the row's
        /// entry.
        /// </summary>
        private void numColorCode_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown temp = sender as NumericUpDown;
            validateColorCode(temp);
            frm.AddUndoList(true, false);
            int row = tlpFailsoftList.GetRow(temp);
            fsCp.Networks[frm.GetParentNodeIndex].FailsoftList[row - 1].ColorCode = (byte)temp.Value;
        }

        private void validateColorCode(NumericUpDown nudCC)
        {
            if(nudCC.Value > 15)
            {
                nudCC.Value = 15;
            }
        }

        /// <summary>
        /// Records undo, then saves the beacon flag on the row's entry.
        /// </summary>
        private void chkBeacon_CheckedChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(true, false);
            // Beacon Panel
            CheckBox temp = sender as CheckBox;
            int row = tlpFailsoftList.GetRow(temp);
            fsCp.Networks[frm.GetParentNodeIndex].FailsoftList[row - 1].IsCntBeacon = temp.Checked;
        }

        /// <summary>
        /// Enables or disables the row's other editors and saves the flag. The editors are found by
        /// child index relative to the checkbox, which works only because SetFailsoftList adds each
        /// row's controls in column order: +1 site box, +2 Tx, +3 Rx, +4 slot, +5 color code, +6
        /// beacon.
        /// </summary>
        private void chkFailsoft_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox temp = sender as CheckBox;
            int controlIndex = tlpFailsoftList.Controls.GetChildIndex(temp);
            int row = tlpFailsoftList.GetRow(temp);
            frm.AddUndoList(true, false);
            
            tlpFailsoftList.Controls[controlIndex+1].Enabled = temp.Checked;
            TextBox tempSite = (TextBox)tlpFailsoftList.Controls[controlIndex + 1];
            // txtSite_Leave is detached around the check below and attached again right after.
            // Removing it with a new delegate works because delegates for the same method and
            // target compare equal.
            tempSite.Leave -= new EventHandler(txtSite_Leave);
            if (temp.Checked)
            {
                // Turning failsoft on checks the site ID again against other enabled entries. On a
                // clash, ValidateSiteId has already restored the old ID, which is then replaced by
                // the lowest free ID and saved.
                if (!ValidateSiteId((TextBox)tlpFailsoftList.Controls[controlIndex + 1], row))
                {
                    byte tmpSiteId = GetTmpSiteId();
                    tempSite.Text = tmpSiteId.ToString();
                    fsCp.Networks[frm.GetParentNodeIndex].FailsoftList[row - 1].SiteID = Convert.ToByte(tempSite.Text);
                }
            }
            tempSite.Leave += new EventHandler(txtSite_Leave);
            tlpFailsoftList.Controls[controlIndex + 2].Enabled = temp.Checked;
            tlpFailsoftList.Controls[controlIndex + 3].Enabled = temp.Checked;
            tlpFailsoftList.Controls[controlIndex + 4].Enabled = temp.Checked;
            tlpFailsoftList.Controls[controlIndex + 5].Enabled = temp.Checked;
            tlpFailsoftList.Controls[controlIndex + 6].Enabled = temp.Checked;
            // Unchecking changes only the flag; the stored site, frequencies, slot, color code and
            // beacon stay as they were.
            fsCp.Networks[frm.GetParentNodeIndex].FailsoftList[row - 1].IsFailsoft = temp.Checked;            
        }

        /// <summary>
        /// Returns the smallest ID in 1..100 that no entry in the network uses, whether or not that
        /// entry is failsoft; t.SiteID &gt; i || t.SiteID &lt; i is true when the entry's ID
        /// differs from i. With IDs 1, 2 and 4 taken, it returns 3.
        /// </summary>
        private byte GetTmpSiteId()
        {
            List<int> siteId = Enumerable.Range(1, 100).Where(i => fsCp.Networks[frm.GetParentNodeIndex].FailsoftList.All(t => t.SiteID > i || t.SiteID < i)).ToList();
            return (byte)siteId.Min<int>();
        }


        /// <summary>
        /// Entry point from the form: stores the codeplug and form, docks the control to fill,
        /// titles the view with the network ID and builds the grid. It must run before any row
        /// handler fires.
        /// </summary>
        public void DisplayCodeplugDetail(ComCodeplug cp, Form1 fm)
        {
            fsCp = cp;
            frm = fm;
            this.Dock = DockStyle.Fill;

            lblFailsoftList.Text = string.Format(ProjResourceMgrFact.GetString("@Network_ID_N"), fsCp.Networks[frm.GetParentNodeIndex].NetworkID);
            
            fsList = fsCp.Networks[frm.GetParentNodeIndex].FailsoftList;
            SetFailsoftList();
        }

        /// <summary>
        /// Sets Tx and Rx limits from the model letter. The value handlers are detached first,
        /// because changing Minimum can move Value and raise ValueChanged, which would record undo
        /// and overwrite stored frequencies with the band edge.
        /// </summary>
        private void SetupFrequencyRange(NumericUpDown ntx, NumericUpDown nrx)
        {
            // prevent firing leave / valuechange event
            ntx.ValueChanged -= new EventHandler(numTX_ValueChanged);
            ntx.Leave -= new EventHandler(numTx_Leave);
            nrx.ValueChanged -= new EventHandler(numRX_ValueChanged);
            nrx.Leave -= new EventHandler(numRX_Leave);

            // Letters not listed, and model numbers of three characters or fewer, leave the limits
            // at the control defaults.
            if (fsCp.RadioModelNumber.Length > 3)
            {
                switch (fsCp.RadioModelNumber.Substring(3, 1))
                {
                    case "J":
                        ntx.Minimum = nrx.Minimum = 136;
                        ntx.Maximum = nrx.Maximum = 174;
                        break;
                    case "R":
                        ntx.Minimum = nrx.Minimum = frm.GetMinFrequencyRange() / 1000000;
                        ntx.Maximum = nrx.Maximum = frm.GetMaxFrequencyRange() / 1000000;
                        break;
                    case "Q":
                        ntx.Minimum = nrx.Minimum = 403;
                        ntx.Maximum = nrx.Maximum = 470;
                        break;
                    case "T":
                    case "X":
                        ntx.Minimum = nrx.Minimum = 450;
                        ntx.Maximum = nrx.Maximum = 527;
                        break;
                    case "U":
                        // U uses a higher minimum for Rx than for Tx; validateFreq handles the
                        // gaps inside the band.
                        ntx.Minimum = 806;
                        nrx.Minimum = 851;
                        ntx.Maximum = nrx.Maximum = 941;
                        break;
                    case "N":
                        ntx.Minimum = nrx.Minimum = 350;
                        ntx.Maximum = nrx.Maximum = 400;
                        break;
                }
            }

            // restore the leave / valuechange event registering.
            ntx.ValueChanged += new EventHandler(numTX_ValueChanged);
            ntx.Leave += new EventHandler(numTx_Leave);
            nrx.ValueChanged += new EventHandler(numRX_ValueChanged);
            nrx.Leave += new EventHandler(numRX_Leave);
        }
        /// <summary>
        /// Gives the form this screen's name.
        /// </summary>
        public string DetailScreenName()
        {
            return fsNodeName;
        }

        private void ucFailsoftList_Load(object sender, EventArgs e)
        {
            
        }
    }
}
