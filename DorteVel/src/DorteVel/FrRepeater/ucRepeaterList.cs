/*
 * Shows and edits the fifteen channels of one site in a frequency file as a grid. The grid has a
 * header row, then one row per channel holding a row-number label, transmit and receive spinners
 * in MHz, a color-code spinner and a control-channel checkbox. The constructor builds the grid,
 * then copies each channel's values into it while the change handlers are detached. Each handler
 * maps its control's grid row back to a channel index, records an undo entry on the main form,
 * writes the value into the channel and asks the main form to refresh its frequency list. Cells
 * are found by their position in the panel's control collection, so the order in which controls
 * are added matters.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DorteVel.CodeplugArea;
using DorteVel.Localization;
using DorteVel.FrequencyFile_Area;

namespace DorteVel.FrRepeater
{
    public class ucRepeaterList : UserControl
    {
        /// <summary>
        /// Number of channel rows built and read back; each loop over the site's channels runs from
        /// 0 to 14.
        /// </summary>
        private const int MaxChannel = 15;
        /// <summary>
        /// Controls per grid row. Row i's cells sit at control indices i * 5 + 5 to i * 5 + 9,
        /// after the five header labels at indices 0 to 4.
        /// </summary>
        private const int ColumnCount = 5;

        private System.ComponentModel.IContainer components;
        private Label lblRepeaters;
        private Label lblHeader1;
        private Label lblHeader2;
        private Label lblHeader3;
        private Label lblHeader4;
        private Label lblHeader5;
        private DorteVel.Util.Common.Control.DbTableLayoutPanel tlpRepeaters;

        /// <summary>
        /// Frequency file whose site, picked by selectedSiteIdx, is read and changed in place by
        /// every handler.
        /// </summary>
        private FrequencyFile FreqFile;
        /// <summary>
        /// Codeplug whose RadioModelNumber picks the spinner ranges in LimitFreqRanges.
        /// </summary>
        private ComCodeplug rpCp;
        private int selectedSiteIdx;
        /// <summary>
        /// Main form that supplies band limits, the undo list and the frequency-list refresh after
        /// each edit.
        /// </summary>
        private Form1 frm;

        /// <summary>
        /// Standard designer disposal; the dynamically created grid controls are children of
        /// tlpRepeaters and go with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRepeaterList));
            this.lblRepeaters = new Label();
            this.tlpRepeaters = new DorteVel.Util.Common.Control.DbTableLayoutPanel(this.components);
            this.lblHeader1 = new Label();
            this.lblHeader2 = new Label();
            this.lblHeader3 = new Label();
            this.lblHeader4 = new Label();
            this.lblHeader5 = new Label();
            this.tlpRepeaters.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRepeaters
            // 
            this.lblRepeaters.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.lblRepeaters, "lblRepeaters");
            this.lblRepeaters.Name = "lblRepeaters";
            // 
            // tlpRepeaters
            // 
            resources.ApplyResources(this.tlpRepeaters, "tlpRepeaters");
            this.tlpRepeaters.Controls.Add(this.lblHeader1, 0, 0);
            this.tlpRepeaters.Controls.Add(this.lblHeader2, 1, 0);
            this.tlpRepeaters.Controls.Add(this.lblHeader3, 2, 0);
            this.tlpRepeaters.Controls.Add(this.lblHeader4, 3, 0);
            this.tlpRepeaters.Controls.Add(this.lblHeader5, 4, 0);
            this.tlpRepeaters.Name = "tlpRepeaters";
            // 
            // lblHeader1
            // 
            resources.ApplyResources(this.lblHeader1, "lblHeader1");
            this.lblHeader1.Name = "lblHeader1";
            // 
            // lblHeader2
            // 
            resources.ApplyResources(this.lblHeader2, "lblHeader2");
            this.lblHeader2.Name = "lblHeader2";
            // 
            // lblHeader3
            // 
            resources.ApplyResources(this.lblHeader3, "lblHeader3");
            this.lblHeader3.Name = "lblHeader3";
            // 
            // lblHeader4
            // 
            resources.ApplyResources(this.lblHeader4, "lblHeader4");
            this.lblHeader4.Name = "lblHeader4";
            // 
            // lblHeader5
            // 
            resources.ApplyResources(this.lblHeader5, "lblHeader5");
            this.lblHeader5.Name = "lblHeader5";
            // 
            // ucRepeaterList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblRepeaters);
            this.Controls.Add(this.tlpRepeaters);
            this.Name = "ucRepeaterList";
            this.Load += new System.EventHandler(this.ucRepeaterList_Load);
            this.tlpRepeaters.ResumeLayout(false);
            this.tlpRepeaters.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Builds only the designer layout; no channel rows are created and no data is bound.
        /// </summary>
        public ucRepeaterList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the data sources before building the grid, because CreateRepeaterTable and
        /// UpdateRepeaterTable both read rpCp, frm and FreqFile.
        /// </summary>
        public ucRepeaterList(FrequencyFile FreqFile, ComCodeplug prmCp, Form1 form1, int prmSiteIdx)
        {
            InitializeComponent();
            this.FreqFile = FreqFile;
            rpCp = prmCp;
            this.frm = form1;
            selectedSiteIdx = prmSiteIdx;
            this.Dock = DockStyle.Fill;

            // The localized format string receives the parent node's text from the main form.
            lblRepeaters.Text = string.Format(ProjResourceMgrFact.GetString("@Frequency_Repeaters"), frm.GetParentFrNodeText);
     
            // Build must come first: UpdateRepeaterTable casts controls at fixed indices, which
            // exist only after the rows are created.
            CreateRepeaterTable();
            UpdateRepeaterTable();
        }

        /// <summary>
        /// Copies each channel of the selected site into its row. Handlers are removed around the
        /// assignments, so these programmatic value changes add no undo entries and are not written
        /// back.
        /// </summary>
        private void UpdateRepeaterTable()
        {                        
            for (int i = 0; i < MaxChannel; i++) 
            {
                // The offset 6 skips the five header labels and the row's own row-number label.
                // For channel 0, Tx is control 6, Rx 7, color code 8 and the checkbox 9; channel 1
                // starts at Tx 11.
                NumericUpDown nTx     = (NumericUpDown)tlpRepeaters.Controls[i * ColumnCount + 6];
                NumericUpDown nRx     = (NumericUpDown)tlpRepeaters.Controls[i * ColumnCount + 7];
                NumericUpDown nCodeClr= (NumericUpDown)tlpRepeaters.Controls[i * ColumnCount + 8];             
                CheckBox      cCtrlCh = (CheckBox)tlpRepeaters.Controls[i * ColumnCount + 9];

                // Without this, each Value or Checked assignment below would fire the edit
                // handlers.
                UnhookupEventHandler(nTx, nRx, nCodeClr, cCtrlCh);
                // set default value for freq.
                if (FreqFile.Sites[selectedSiteIdx].Channels[i].TxFreq == 0)
                    FreqFile.Sites[selectedSiteIdx].Channels[i].TxFreq = frm.GetFrMinimum();
                // A zero frequency is replaced in the model itself, not just on screen, with the
                // main form's minimum.
                if (FreqFile.Sites[selectedSiteIdx].Channels[i].RxFreq == 0)
                    FreqFile.Sites[selectedSiteIdx].Channels[i].RxFreq = frm.GetFrMinimum();

                ((NumericUpDown)tlpRepeaters.Controls[i * ColumnCount + 6]).Value =
                    (decimal)(FreqFile.Sites[selectedSiteIdx].Channels[i].TxFreq/1000000);

                ((NumericUpDown)tlpRepeaters.Controls[i * ColumnCount + 7]).Value =
                    (decimal)(FreqFile.Sites[selectedSiteIdx].Channels[i].RxFreq/1000000);

                ((NumericUpDown)tlpRepeaters.Controls[i * ColumnCount + 8]).Value =
                    FreqFile.Sites[selectedSiteIdx].Channels[i].ColorCode;

                ((CheckBox)tlpRepeaters.Controls[i * ColumnCount + 9]).Checked =
                          FreqFile.Sites[selectedSiteIdx].Channels[i].IsCc;

                // Reattaching the handlers here also adds another Leave handler to the Rx spinner
                // each time this runs.
                HookupEventHandler(nTx, nRx, nCodeClr, cCtrlCh);
            }   
        }
        
        /// <summary>
        /// Disposes everything in the panel, adds the header row (which leaves RowCount at 1), then
        /// appends fifteen rows. Each row is added at the current RowCount before it is
        /// incremented, so channels land in rows 1 to 15.
        /// </summary>
        private void CreateRepeaterTable()
        {
            CleanRepeaterTable();
            CreateRepeaterTabelHeader();
            tlpRepeaters.SuspendLayout();
            for (int i = 0; i < MaxChannel; i++)
            {
                tlpRepeaters.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                // The cell creators must run in this order, because later code finds the cells by
                // their index in the control collection.
                CreateRadioIdCtrl();
                CreateTxCtrl();
                CreateRxCtrl();
                CreateClrCodeCtrl();
                CreateControlCnlCtrl();
                // Runs before RowCount++ so that RowCount - 1 still names the row just built.
                LimitFreqRanges();                
                tlpRepeaters.RowCount++;
            }
            tlpRepeaters.ResumeLayout();
        }

        /// <summary>
        /// Sets the Tx and Rx spinner ranges of the newest row from the fourth character of the
        /// codeplug's model number. For example, a fourth character of "Q" gives 403 to 470 MHz. A
        /// model string of four characters or fewer, or an unlisted letter, keeps the spinners'
        /// existing range.
        /// </summary>
        private void LimitFreqRanges()
        {
            // (RowCount - 1) is the zero-based channel index of the row being built, so this is
            // the same index formula UpdateRepeaterTable uses.
            NumericUpDown nTx = (NumericUpDown)tlpRepeaters.Controls[(tlpRepeaters.RowCount - 1) * ColumnCount + 6];
            NumericUpDown nRx = (NumericUpDown)tlpRepeaters.Controls[(tlpRepeaters.RowCount - 1) * ColumnCount + 7];
            NumericUpDown nCodeClr = (NumericUpDown)tlpRepeaters.Controls[(tlpRepeaters.RowCount - 1) * ColumnCount + 8];
            CheckBox cCtrlCh = (CheckBox)tlpRepeaters.Controls[(tlpRepeaters.RowCount - 1) * ColumnCount + 9];

            UnhookupEventHandler(nTx, nRx, nCodeClr, cCtrlCh);

            if (rpCp.RadioModelNumber.Length > 3)
            {
                string strMod = rpCp.RadioModelNumber.Substring(3, 1);
                switch (strMod)
                {
                    case "J":
                        nTx.Minimum = nRx.Minimum = 136;
                        nTx.Maximum = nRx.Maximum = 174;
                        break;
                    case "Q":
                        nTx.Minimum = nRx.Minimum = 403;
                        nTx.Maximum = nRx.Maximum = 470;
                        break;
                    case "T":
                    case "X":
                        nTx.Minimum = nRx.Minimum = 450;
                        nTx.Maximum = nRx.Maximum = 527;
                        break;
                    case "U":
                        nTx.Minimum = nRx.Minimum = 806;
                        nTx.Maximum = nRx.Maximum = 941;
                        break;
                    case "R":
                        // For "R" the limits come from the main form in Hz and are converted to
                        // MHz.
                        nTx.Minimum = nRx.Minimum = frm.GetMinFrequencyRange() / (decimal)1000000;
                        nTx.Maximum = nRx.Maximum = frm.GetMaxFrequencyRange() / (decimal)1000000;
                        break;
                    case "N":
                        nTx.Minimum = nRx.Minimum = 350;
                        nTx.Maximum = nRx.Maximum = 400;
                        break;
                }
            }

            HookupEventHandler(nTx, nRx, nCodeClr, cCtrlCh);
        }

        /// <summary>
        /// Removes the four change handlers. The Leave handlers are left attached.
        /// </summary>
        private void UnhookupEventHandler(NumericUpDown prmNtx, NumericUpDown prmNrx, NumericUpDown prmNcc, CheckBox prmCcc)
        {
            prmNtx.ValueChanged -= new EventHandler(numTx_ValueChanged);        
            prmNrx.ValueChanged -= new EventHandler(numRx_ValueChanged); 
            prmNcc.ValueChanged -= new EventHandler(numColorCode_ValueChanged); 
            prmCcc.CheckedChanged -= new EventHandler(chkCtrlCnl_CheckedChanged);
        }
        
        /// <summary>
        /// Reattaches the change handlers. It also adds a Leave handler to the Rx spinner, which
        /// UnhookupEventHandler does not remove.
        /// </summary>
        private void HookupEventHandler(NumericUpDown prmNtx, NumericUpDown prmNrx, NumericUpDown prmNcc, CheckBox prmCcc)
        {
            prmNtx.ValueChanged += new EventHandler(numTx_ValueChanged);        
            prmNrx.ValueChanged += new EventHandler(numRx_ValueChanged);
            prmNrx.Leave += new EventHandler(numRx_Leave);
            prmNcc.ValueChanged += new EventHandler(numColorCode_ValueChanged); 
            prmCcc.CheckedChanged += new EventHandler(chkCtrlCnl_CheckedChanged);
        }
       
        private void CreateControlCnlCtrl()
        {
            CheckBox chkCtrlCnl = new CheckBox();
            // The name takes the row number; ValidateFreq tells Tx from Rx spinners by their
            // "numTx" name prefix.
            chkCtrlCnl.Name = "chkCtrlCnl" + tlpRepeaters.RowCount;
            chkCtrlCnl.AutoSize = true;
            chkCtrlCnl.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            chkCtrlCnl.Dock = System.Windows.Forms.DockStyle.Fill;        
            chkCtrlCnl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            chkCtrlCnl.CheckedChanged += new EventHandler(chkCtrlCnl_CheckedChanged);
            tlpRepeaters.Controls.Add(chkCtrlCnl, 4, tlpRepeaters.RowCount);                    
        }

        /// <summary>
        /// Sets or clears the control-channel flag of this row's channel. The handler detaches
        /// itself for the duration, so resetting Checked after a refusal does not run it again.
        /// </summary>
        void chkCtrlCnl_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkCtrlCnl = sender as CheckBox;
            chkCtrlCnl.CheckedChanged -= new EventHandler(chkCtrlCnl_CheckedChanged);
            FrSite tmpSite = FreqFile.Sites[selectedSiteIdx];
            if (chkCtrlCnl.Checked)
            {
                // Counts flags already set in the model, not counting this change. With four
                // already flagged, a fifth is refused.
                int ctrlChCount =0;
                foreach (FrChannel fCh in tmpSite.Channels)
                {
                    if (fCh.IsCc)
                        ctrlChCount++;
                }
                if (ctrlChCount < 4)
                {
                    frm.AddUndoList(false, true);
                    // GetRow minus one converts the grid row to a channel index, because row 0 is
                    // the header.
                    tmpSite.Channels[tlpRepeaters.GetRow(chkCtrlCnl) - 1].IsCc = chkCtrlCnl.Checked;
                    frm.UpdateFrequencyList(FreqFile, FreqFile.NetworkId);
                }
                else
                {
                    MessageBox.Show(ProjResourceMgrFact.GetString("@Max_Control_Channel"));
                    // Puts the checkbox back to the model's value for this channel, which leaves
                    // it unchecked after the refusal.
                    chkCtrlCnl.Checked = tmpSite.Channels[tlpRepeaters.GetRow(chkCtrlCnl) - 1].IsCc;
                }
            }
            else
            {
                // Clearing a flag is never limited. The undo entry is recorded before the model
                // changes.
                frm.AddUndoList(false, true);
                tmpSite.Channels[tlpRepeaters.GetRow(chkCtrlCnl) - 1].IsCc = chkCtrlCnl.Checked;
                frm.UpdateFrequencyList(FreqFile, FreqFile.NetworkId);     
            }
            chkCtrlCnl.CheckedChanged += new EventHandler(chkCtrlCnl_CheckedChanged);
        }
        private void CreateClrCodeCtrl()
        {

            // Range 0 to 15 keeps the value inside a byte, so the cast in
            // numColorCode_ValueChanged cannot overflow.
            NumericUpDown nudColorCode = new NumericUpDown();
            nudColorCode.Name = "numColorCode" + tlpRepeaters.RowCount;
            nudColorCode.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
            nudColorCode.Minimum = 0;
            nudColorCode.Maximum = 15;
            nudColorCode.Increment = 1;
            nudColorCode.Value = 0;            
            nudColorCode.ValueChanged += new EventHandler(numColorCode_ValueChanged);
            nudColorCode.Leave += new EventHandler(numColorCode_Leave);
            tlpRepeaters.Controls.Add(nudColorCode, 3, tlpRepeaters.RowCount);
        }

        /// <summary>
        /// Reassigns the displayed text from the committed Value, so text left half-typed is
        /// replaced by the actual number.
        /// </summary>
        private void numColorCode_Leave(object sender, EventArgs e)
        {
            if (sender is NumericUpDown)
            {
                (((NumericUpDown)sender)).Text = (((NumericUpDown)sender)).Value.ToString();
            }
        }

        /// <summary>
        /// Records undo, stores the spinner value as the channel's color code, then refreshes the
        /// main form's list.
        /// </summary>
        private void numColorCode_ValueChanged(object sender, EventArgs e)
        {                        
            frm.AddUndoList(false, true);           
            NumericUpDown nudColorCode = sender as NumericUpDown;
            int idx = tlpRepeaters.GetRow(nudColorCode) - 1;
            FreqFile.Sites[selectedSiteIdx].Channels[idx].ColorCode = (byte)nudColorCode.Value;
            frm.UpdateFrequencyList(FreqFile, FreqFile.NetworkId);       
        }
        private void CreateRxCtrl()
        {
            // The spinner holds MHz. The 0.0125 step moves by 12.5 kHz, and six decimal places
            // show the value down to 1 Hz.
            NumericUpDown nudRx = new NumericUpDown();
            nudRx.Name = "numRx" + tlpRepeaters.RowCount;
            nudRx.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
            nudRx.Increment = (decimal)0.0125;
            nudRx.DecimalPlaces = 6;
            nudRx.ValueChanged += new EventHandler(numRx_ValueChanged);
            nudRx.Leave += new EventHandler(numRx_Leave);
            tlpRepeaters.Controls.Add(nudRx, 2, tlpRepeaters.RowCount);
        }

        /// <summary>
        /// Clamps and rounds the spinner first, then stores its value times 1,000,000 as the
        /// channel's Rx frequency in Hz. For example, 451.0125 becomes 451012500.
        /// </summary>
        private void numRx_ValueChanged(object sender, EventArgs e)
        {            
            frm.AddUndoList(false, true);
            NumericUpDown nudSender= sender as NumericUpDown;
            ValidateFreq(nudSender);
            int idx = tlpRepeaters.GetRow(nudSender) - 1;
            FreqFile.Sites[selectedSiteIdx].Channels[idx].RxFreq = (double)(nudSender.Value * 1000000);
            frm.UpdateFrequencyList(FreqFile, FreqFile.NetworkId);     
        }

        private void numRx_Leave(object sender, EventArgs e)
        {
            if (sender is NumericUpDown)
            {
                (((NumericUpDown)sender)).Text = (((NumericUpDown)sender)).Value.ToString();
            }
        }

        private void CreateTxCtrl()
        {
            NumericUpDown nudTx = new NumericUpDown();
            nudTx.Name = "numTx" + tlpRepeaters.RowCount;
            nudTx.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
            nudTx.Increment = (decimal)0.0125;
            nudTx.DecimalPlaces = 6;         
            nudTx.ValueChanged += new EventHandler(numTx_ValueChanged);
            nudTx.Leave += new EventHandler(numTx_Leave);
            tlpRepeaters.Controls.Add(nudTx, 1, tlpRepeaters.RowCount);
        }

        /// <summary>
        /// Same flow as numRx_ValueChanged, but stores the Tx frequency.
        /// </summary>
        private void numTx_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(false, true);
            NumericUpDown nudSender = sender as NumericUpDown;
            int idx = tlpRepeaters.GetRow(nudSender) - 1;
            ValidateFreq(nudSender);
            FreqFile.Sites[selectedSiteIdx].Channels[idx].TxFreq = (double)(nudSender.Value * 1000000);
            frm.UpdateFrequencyList(FreqFile, FreqFile.NetworkId);            
        }

        /// <summary>
        /// Adjusts a Tx or Rx spinner by the fourth character of the main form's model string. A
        /// zero value is set to that band's lower edge, with no rounding. Any other value is
        /// clamped to the band, then rounded to whole 10 Hz. Letters S, V, W and any unlisted
        /// letter skip the clamp but are still rounded.
        /// </summary>
        private void ValidateFreq(NumericUpDown nud)
        {
            if (nud.Value == 0)
            {
                switch (frm.model[3])
                {
                    // The "R" band edge comes from the main form in Hz and is converted to MHz.
                    case 'R': nud.Value = frm.GetMinFrequencyRange() / (decimal)1000000; break;
                    case 'Q': nud.Value = 403; break;
                    case 'T': nud.Value = 450; break;
                    case 'J': nud.Value = 136; break;
                    case 'U':
                        // For "U", the site's bandwidth setting chooses the 806 MHz or 896 MHz
                        // lower edge.
                        if (FreqFile.Sites[selectedSiteIdx].BandWidth == Util.Common.Config.CommEnum.Bandwidth.DUAL_BAND_800)
                            nud.Value = 806;
                        else
                            nud.Value = 896;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (frm.model[3])
                {
                    case 'R':
                        decimal rMaxFreqRange = frm.GetMaxFrequencyRange() / (decimal)1000000;
                        decimal rMinFreqRange = frm.GetMinFrequencyRange() / (decimal)1000000;
                        if (nud.Value > rMaxFreqRange)
                            nud.Value = rMaxFreqRange;
                        else if (nud.Value == 0 || nud.Value < rMinFreqRange)
                            nud.Value = rMinFreqRange;
                        break;
                    case 'Q':
                        if (nud.Value > 470) nud.Value = 470; else if (nud.Value < 403) nud.Value = 403;
                        break;
                    case 'T':
                    case 'X':
                        if (nud.Value > 527) nud.Value = 527; else if (nud.Value < 450) nud.Value = 450;
                        break;
                    case 'J':
                        if (nud.Value > 174) nud.Value = 174; else if (nud.Value < 136) nud.Value = 136;
                        break;
                    // For "U", the limits also depend on direction. On a dual-band-800 site, Tx is
                    // 806 to 870 and Rx 851 to 870. Otherwise Tx is 896 to 941 and Rx 935 to 941.
                    case 'U':
                        if (FreqFile.Sites[selectedSiteIdx].BandWidth == Util.Common.Config.CommEnum.Bandwidth.DUAL_BAND_800)
                        {
                            if (nud.Name.StartsWith("numTx"))
                            {
                                if (nud.Value > 870) nud.Value = 870; else if (nud.Value < 806) nud.Value = 806;
                            }
                            else
                            {
                                if (nud.Value > 870) nud.Value = 870; else if (nud.Value < 851) nud.Value = 851;
                            }
                        }
                        else
                        {
                            if (nud.Name.StartsWith("numTx"))
                            {
                                if (nud.Value > 941) nud.Value = 941; else if (nud.Value < 896) nud.Value = 896;
                            }
                            else
                            {
                                if (nud.Value > 941) nud.Value = 941; else if (nud.Value < 935) nud.Value = 935;
                            }
                        }
                        break;
                    case 'S':
                        break;
                    case 'V':
                        break;
                    case 'W':
                        break;
                    default:
                        break;
                }             
                // Converts to Hz and takes the last digit plus any sub-hertz part as vFraction.
                double value = (double)(nud.Value * 1000000); 
                decimal vFraction = (decimal)(value % 10);
                decimal bias = (decimal)0.00001;
                // Rounds to the nearest 10 Hz. For 450.012504 MHz, vFraction is 4, and subtracting
                // 4 Hz gives 450.0125. For 450.012507 MHz, vFraction is 7, so 7 Hz is removed and
                // the 0.00001 MHz bias adds 10 Hz, giving 450.01251. A vFraction below 0.5 is left
                // as is.
                if (vFraction >= (decimal)0.5 && vFraction < 5) //  0.5 <= F <5
                    nud.Value = nud.Value - vFraction / (decimal)1000000;
                else if (vFraction >= 5 && vFraction <= 9) //  5 <= F <=9
                    nud.Value = nud.Value - vFraction / (decimal)1000000 + bias;
            }
        }

        private void numTx_Leave(object sender, EventArgs e)
        {
            if (sender is NumericUpDown)
            {
                (((NumericUpDown)sender)).Text = (((NumericUpDown)sender)).Value.ToString();
            }
        }

        /// <summary>
        /// The label shows the row number (1 to 15) as the channel's row ID.
        /// </summary>
        private void CreateRadioIdCtrl()
        {
            Label lblRadioId = new Label();
            lblRadioId.Name = "lblRadioId" + tlpRepeaters.RowCount;
            lblRadioId.Text = tlpRepeaters.RowCount.ToString();
            lblRadioId.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblRadioId.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpRepeaters.Controls.Add(lblRadioId, 0, tlpRepeaters.RowCount);
           
        }

        /// <summary>
        /// Adds five localized header labels to row 0 of the emptied panel. It also sets RowCount
        /// to 1, which CreateRepeaterTable relies on to start channel rows at row 1.
        /// </summary>
        private void CreateRepeaterTabelHeader()
        {
            tlpRepeaters.SuspendLayout();
            tlpRepeaters.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));

            Label lbHeader1 = new Label();
            lbHeader1.Name = "lblHeader1";
            lbHeader1.Text = ProjResourceMgrFact.GetString("@Radio_ID");
            lbHeader1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lbHeader1.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpRepeaters.Controls.Add(lbHeader1, 0, 0);
            
            Label lbHeader2 = new Label();
            lbHeader2.Name = "lblHeader2";
            lbHeader2.Text = ProjResourceMgrFact.GetString("@Frequency_TX_Frequency");
            lbHeader2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lbHeader2.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpRepeaters.Controls.Add(lbHeader2, 1, 0);

            Label lbHeader3 = new Label();
            lbHeader3.Name = "lblHeader3";
            lbHeader3.Text = ProjResourceMgrFact.GetString("@Frequency_RX_Frequency");
            lbHeader3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lbHeader3.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpRepeaters.Controls.Add(lbHeader3, 2, 0);

            Label lbHeader4 = new Label();
            lbHeader4.Name = "lblHeader4";
            lbHeader4.Text = ProjResourceMgrFact.GetString("@Frequency_ColorCode");
            lbHeader4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lbHeader4.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpRepeaters.Controls.Add(lbHeader4, 3, 0);

            Label lbHeader5 = new Label();
            lbHeader5.Name = "lblHeader5";
            lbHeader5.Text = ProjResourceMgrFact.GetString("@Frequency_Control_Channel");
            lbHeader5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lbHeader5.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpRepeaters.Controls.Add(lbHeader5, 4, 0);

            tlpRepeaters.RowCount = 1;
            tlpRepeaters.ResumeLayout();
        }

        /// <summary>
        /// Walks backwards because disposing a control removes it from the collection, which would
        /// shift the indices of a forward walk. Row styles are cleared as well, so a rebuild starts
        /// from an empty panel.
        /// </summary>
        private void CleanRepeaterTable()
        {
            tlpRepeaters.SuspendLayout();
            for (int i = tlpRepeaters.Controls.Count - 1; i >= 0; --i)
            {
                tlpRepeaters.Controls[i].Dispose();
            }
            tlpRepeaters.RowStyles.Clear();
            tlpRepeaters.ResumeLayout();
        }

        private void ucRepeaterList_Load(object sender, EventArgs e)
        {

        }
    }
}
