/*
 * Edits one repeater channel of a frequency file: its transmit and receive frequencies in MHz, a
 * color code from 0 to 15, and a control-channel flag. The constructor binds the control to a site
 * index and a channel index. It sets the frequency bounds from the fourth character of the radio
 * model, then loads the stored values while the change handlers are detached. After that, each
 * edit asks the main form for an undo entry, writes the value back into the shared FrequencyFile
 * object (frequencies as hertz), and asks the main form to refresh its frequency list. The Leave
 * handlers only bring the displayed text back in line with Value.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DorteVel.FrequencyFile_Area;
using DorteVel.CodeplugArea;


namespace DorteVel.FrRepeater
{
    public partial class ucRepeater : UserControl
    {
        /// <summary>
        /// Frequency file shared with the main form; the selected channel inside it is edited in
        /// place.
        /// </summary>
        private FrequencyFile rptFr;
        /// <summary>
        /// Read only for its radio model number, which picks the frequency bounds.
        /// </summary>
        private ComCodeplug rptCp;

        /// <summary>
        /// Main form used for undo entries, list refresh, the model string, the frequency range of
        /// 'R' models and the caption texts.
        /// </summary>
        private Form1 frm;
        /// <summary>
        /// Index into Channels of the site at slctSiteIndex; together they name the one channel
        /// that every handler reads and writes.
        /// </summary>
        private int radioIdx;
        private int slctSiteIndex;

        /// <summary>
        /// Builds only the designer controls and binds no file, codeplug or form, so the edit
        /// handlers rely on the other constructor having been used.
        /// </summary>
        public ucRepeater()
        {
            InitializeComponent();
        }

        public ucRepeater(FrequencyFile FreqFile, ComCodeplug Cp, Form1 form1, int prmRadioIdx, int prmSlctSite)
        {
            InitializeComponent();
            rptFr=FreqFile;
            rptCp=Cp;
            frm=form1;
            radioIdx=prmRadioIdx;
            slctSiteIndex=prmSlctSite;
            this.Dock=DockStyle.Fill;
            // The caption fills a localized format string with two node texts read from the main
            // form.
            lblRepeater1.Text=String.Format(DorteVel.Localization.ProjResourceMgrFact.GetString("@Frequency_Repeater_N"), frm.GetParentParentFrNodeText, frm.GetFrSeletedNodeText);

            // The designer already subscribes these handlers, so removing one subscription lets
            // LimitedRanges and UpdateRepeater set Minimum, Maximum, Value and Checked without
            // firing them. A fired handler would add undo entries and write back the very values
            // being loaded. HookupEventHandler then restores exactly one subscription each.
            UnhookupEventHandler();
            // Bounds go first because NumericUpDown rejects a Value outside Minimum and Maximum
            // with an exception.
            LimitedRanges();
            UpdateRepeater();
            HookupEventHandler();
        }

        /// <summary>
        /// Copies the bound channel into the controls. For a 'U' model, the site's bandwidth
        /// narrows the range: an 800 dual-band site gives transmit 806–870 and receive 851–870, and
        /// a 900 dual-band site gives transmit 896–941 and receive 935–941. A 'U' site with any
        /// other bandwidth gets no frequency loaded. An exception is only written to the console,
        /// and the steps after the failing one are skipped.
        /// </summary>
        private void UpdateRepeater()
        {
            try
            {
                if(frm.model[3]=='U')
                {
                    if(rptFr.Sites[slctSiteIndex].BandWidth==Util.Common.Config.CommEnum.Bandwidth.DUAL_BAND_800) // Dual_Band
                    {
                        numTxFreq.Minimum=806;
                        numRxFreq.Minimum=851;
                        numTxFreq.Maximum=870;
                        numRxFreq.Maximum=870;
                        // Stored frequencies are in hertz, so 851012500 shows as 851.0125. A value
                        // of 1 MHz or less counts as unset and leaves the control as it is.
                        if(rptFr.Sites[slctSiteIndex].Channels[radioIdx].TxFreq > 1000000)
                            numTxFreq.Value=(decimal)(rptFr.Sites[slctSiteIndex].Channels[radioIdx].TxFreq/1000000);
                        if(rptFr.Sites[slctSiteIndex].Channels[radioIdx].RxFreq > 1000000)
                            numRxFreq.Value=(decimal)(rptFr.Sites[slctSiteIndex].Channels[radioIdx].RxFreq/1000000);
                    }
                    else if(rptFr.Sites[slctSiteIndex].BandWidth==Util.Common.Config.CommEnum.Bandwidth.DUAL_BAND_900)
                    {
                        numTxFreq.Minimum=896;
                        numRxFreq.Minimum=935;
                        numTxFreq.Maximum=941;
                        numRxFreq.Maximum=941;
                        if(rptFr.Sites[slctSiteIndex].Channels[radioIdx].TxFreq > 1000000)
                            numTxFreq.Value=(decimal)(rptFr.Sites[slctSiteIndex].Channels[radioIdx].TxFreq/1000000);
                        if(rptFr.Sites[slctSiteIndex].Channels[radioIdx].RxFreq > 1000000)
                            numRxFreq.Value=(decimal)(rptFr.Sites[slctSiteIndex].Channels[radioIdx].RxFreq/1000000);
                    }
                }
                else
                {
                    // Other models load a stored value above 1 MHz as is, so it must lie within the
                    // LimitedRanges bounds. An unset channel (0) leaves the control where LimitedRanges put it.
                    if(rptFr.Sites[slctSiteIndex].Channels[radioIdx].TxFreq > 1000000)
                        numTxFreq.Value=(decimal)(rptFr.Sites[slctSiteIndex].Channels[radioIdx].TxFreq/1000000);
                    if(rptFr.Sites[slctSiteIndex].Channels[radioIdx].RxFreq > 1000000)
                        numRxFreq.Value=(decimal)(rptFr.Sites[slctSiteIndex].Channels[radioIdx].RxFreq/1000000);
                }
                // numDcc's Maximum is 15, so a stored color code above 15 throws here, and neither
                // numDcc nor the checkbox is loaded.
                numDcc.Value=rptFr.Sites[slctSiteIndex].Channels[radioIdx].ColorCode;
                chkControlChannel.Checked=rptFr.Sites[slctSiteIndex].Channels[radioIdx].IsCc;
            }
            catch(Exception ex)
            {
                Console.WriteLine("UpdateRepeater - Exception ; "+ex.ToString());
            }
        }

        /// <summary>
        /// Sets the same bounds in MHz on both frequency controls from the fourth character of the
        /// codeplug's model number. A model number of three characters or fewer, or an unlisted
        /// character, keeps the designer bounds. 'U' gets the full 806–941 here, which
        /// UpdateRepeater then narrows by site bandwidth.
        /// </summary>
        private void LimitedRanges()
        {
            if(rptCp.RadioModelNumber.Length>3)
            {
                string Band=rptCp.RadioModelNumber.Substring(3,1);
                switch(Band)

                {
                    case "J":
                        numTxFreq.Minimum=numRxFreq.Minimum=136;
                        numTxFreq.Maximum=numRxFreq.Maximum=174;
                        break;

                    case "R":
                        // The main form's range values are divided by 1,000,000 to match the MHz
                        // scale of the controls.
                        numTxFreq.Minimum=numRxFreq.Minimum=frm.GetMinFrequencyRange()/1000000;
                        numTxFreq.Maximum=numRxFreq.Maximum=frm.GetMaxFrequencyRange()/1000000;
                        break;

                    case "Q":
                        numTxFreq.Minimum=numRxFreq.Minimum=403;
                        numTxFreq.Maximum=numRxFreq.Maximum=470;
                        break;
                    case "T":
                        numTxFreq.Minimum=numRxFreq.Minimum=450;
                        numTxFreq.Maximum=numRxFreq.Maximum=527;
                        break;
                    case "X":
                        numTxFreq.Minimum=numRxFreq.Minimum=450;
                        numTxFreq.Maximum=numRxFreq.Maximum=527;
                        break;
                    case "U":
                        numTxFreq.Minimum=numRxFreq.Minimum=806;
                        numTxFreq.Maximum=numRxFreq.Maximum=941;
                        break;
                    case "N":
                        numTxFreq.Minimum=numRxFreq.Minimum=350;
                        numTxFreq.Maximum=numRxFreq.Maximum=400;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Paired with UnhookupEventHandler. Each call adds one more subscription, so the two calls
        /// must alternate, or a handler would run more than once per change.
        /// </summary>
        private void HookupEventHandler()
        {
            numTxFreq.ValueChanged+=new EventHandler(numTxFreq_ValueChanged);
            numRxFreq.ValueChanged+=new EventHandler(numRxFreq_ValueChanged);
            numDcc.ValueChanged+=new EventHandler(numDcc_ValueChanged);
            chkControlChannel.CheckedChanged+=new EventHandler(chkControlChannel_CheckedChanged);
        }

        /// <summary>
        /// Removing a delegate built from the same method takes off one matching subscription; with
        /// none attached, it does nothing.
        /// </summary>
        private void UnhookupEventHandler()
        {
            numTxFreq.ValueChanged-=new EventHandler(numTxFreq_ValueChanged);
            numRxFreq.ValueChanged-=new EventHandler(numRxFreq_ValueChanged);
            numDcc.ValueChanged-=new EventHandler(numDcc_ValueChanged);
            chkControlChannel.CheckedChanged-=new EventHandler(chkControlChannel_CheckedChanged);
        }

        private void ucRepeater_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Records an undo entry, clamps and rounds the new value, then stores it in hertz; for
        /// example, 851.0125 MHz becomes 851012500. Any exception is only logged to the console.
        /// </summary>
        private void numTxFreq_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                frm.AddUndoList(false, true);
                NumericUpDown num=sender as NumericUpDown;
                // ValidateFreq may assign Value. That raises ValueChanged again and re-enters this
                // handler with the corrected value before the outer call finishes; the outer call
                // then writes the same corrected value.
                ValidateFreq(num);
                rptFr.Sites[slctSiteIndex].Channels[radioIdx].TxFreq=(double)(num.Value*1000000);
                frm.UpdateFrequencyList(rptFr, rptFr.NetworkId);
            }
            catch(Exception ex)
            {
                Console.WriteLine("numTxFreq_ValueChanged Exception : "+ex.ToString());
            }
        }

        /// <summary>
        /// Keeps a frequency control inside the band of the fourth model character and on a 10 Hz
        /// step. A value of 0 is replaced by the band's lower edge (for 'U', chosen by site
        /// bandwidth) and returns without rounding; 'S' and any unlisted character leave the 0
        /// alone. Any other value is clamped to the band and then rounded.
        /// </summary>
        private void ValidateFreq(NumericUpDown nud)
        {
            if(nud.Value==0)
            {
                // Here the model character comes from the main form's model string, while
                // LimitedRanges reads the codeplug's model number.
                switch(frm.model[3])
                {
                    case 'R':
                        nud.Value=frm.GetMinFrequencyRange()/1000000;
                        return;
                    case 'Q':
                        nud.Value=403;
                        return;
                    case 'T':
                        nud.Value=450;
                        return;
                    case 'S':
                        return;
                    case 'J':
                        nud.Value=136;
                        return; ;
                    case 'U':
                        if(rptFr.Sites[slctSiteIndex].BandWidth==Util.Common.Config.CommEnum.Bandwidth.DUAL_BAND_800)
                        {
                            nud.Value=806;
                            return;
                        }
                        else
                        {
                            nud.Value=896;
                            return;
                        }
                }
            }
            else
            {
                decimal maxMHz;
                decimal minMHz;
                switch(frm.model[3])
                {
                    case 'R':
                        maxMHz=frm.GetMaxFrequencyRange()/1000000;
                        minMHz=frm.GetMinFrequencyRange()/1000000;
                        if(nud.Value>maxMHz)
                        {
                            nud.Value=maxMHz;
                        }
                        else if((nud.Value==0)||(nud.Value<minMHz))
                        {
                            nud.Value=minMHz;
                        }
                        break;

                    case 'Q':
                        if(nud.Value>470)
                        {
                            nud.Value=470;
                        }
                        else if(nud.Value<403)
                        {
                            nud.Value=403;
                        }
                        break;
                    case 'T':
                        if(nud.Value>527)
                        {
                            nud.Value=527;
                        }
                        else if(nud.Value<450)
                        {
                            nud.Value=450;
                        }
                        break;
                    case 'X':
                        if(nud.Value>527)
                        {
                            nud.Value=527;
                        }
                        else if(nud.Value<450)
                        {
                            nud.Value=450;
                        }
                        break;
                    case 'J':
                        if(nud.Value>174)
                        {
                            nud.Value=174;
                        }
                        else if(nud.Value<136)
                        {
                            nud.Value=136;
                        }
                        break;
                    case 'U':
                        if(rptFr.Sites[slctSiteIndex].BandWidth==Util.Common.Config.CommEnum.Bandwidth.DUAL_BAND_800) //Dual_Band
                        {
                            // For 'U', transmit and receive have different lower edges, and the
                            // two are told apart only by the control's Name, so renaming numTxFreq
                            // would make it validate as a receive control. Example: on an 800
                            // dual-band site, a receive value of 840 becomes 851, while a transmit
                            // value of 840 is kept.
                            if(nud.Name.Equals("numTxFreq"))
                            {
                                if(nud.Value>870)
                                {
                                    nud.Value=870;
                                }
                                else if(nud.Value<806)
                                {
                                    nud.Value=806;
                                }
                            }
                            else if(nud.Value>870)
                            {
                                nud.Value=870;
                            }
                            else if(nud.Value<851)
                            {
                                nud.Value=851;
                            }
                        }
                        else if(nud.Name.Equals("numTxFreq"))
                        {
                            if(nud.Value>941)
                            {
                                nud.Value=941;
                            }
                            else if(nud.Value<896)
                            {
                                nud.Value=896;
                            }
                        }
                        else if(nud.Value>941)
                        {
                            nud.Value=941;
                        }
                        else if(nud.Value<935)
                        {
                            nud.Value=935;
                        }
                        break;
                    // These models get no clamping, only the 10 Hz rounding below.
                    case 'S':
                    case 'V':
                    case 'W':
                        break;
                }
                // hzRemainder is the hertz value modulo 10, and tenHzStep is 0.00001 MHz (10 Hz). A
                // remainder from 0.5 up to 5 is dropped, one from 5 to 9 rounds up to the next 10 Hz,
                // and anything else is kept. For example, 851.012503 becomes 851.0125 and 851.012507
                // becomes 851.01251.
                double hz=(double)(nud.Value*1000000);
                decimal hzRemainder=(decimal)(hz%10.0);
                decimal tenHzStep=new decimal(1, 0, 0, false, 5);
                if((hzRemainder>=new decimal(5, 0, 0, false, 1))&&(hzRemainder<new decimal(5)))
                {
                    nud.Value-=hzRemainder/1000000m;
                }
                else if((hzRemainder>=new decimal(5))&&(hzRemainder<=new decimal(9)))
                {
                    nud.Value=(nud.Value-(hzRemainder/1000000m))+tenHzStep;
                }
            }
        }

        /// <summary>
        /// Same steps as numTxFreq_ValueChanged, but the result is stored into RxFreq.
        /// </summary>
        private void numRxFreq_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                frm.AddUndoList(false, true);
                NumericUpDown num=sender as NumericUpDown;
                ValidateFreq(num);
                rptFr.Sites[slctSiteIndex].Channels[radioIdx].RxFreq=(double)(num.Value*1000000);
                frm.UpdateFrequencyList(rptFr, rptFr.NetworkId);
            }
            catch(Exception ex)
            {
                Console.WriteLine("numRxFreq_ValueChanged Exception : "+ex.ToString());
            }
        }

        /// <summary>
        /// Records an undo entry and stores the color code. The designer's 0–15 range keeps the
        /// byte cast in range.
        /// </summary>
        private void numDcc_ValueChanged(object sender, EventArgs e)
        {
            frm.AddUndoList(false, true);
            rptFr.Sites[slctSiteIndex].Channels[radioIdx].ColorCode=(byte)numDcc.Value;
            frm.UpdateFrequencyList(rptFr, rptFr.NetworkId);
        }

        /// <summary>
        /// Allows at most four control channels per site. When the box is checked, the handler
        /// counts the site's channels already flagged (the current one is still unflagged at this
        /// point). It accepts the change when fewer than four are flagged; otherwise it shows a
        /// message and restores the box from the stored flag. Unchecking is always accepted.
        /// </summary>
        private void chkControlChannel_CheckedChanged(object sender, EventArgs e)
        {
            // The handler is detached while it runs, so restoring Checked after a refusal does not
            // re-enter it; it is re-attached at the end.
            chkControlChannel.CheckedChanged-=new EventHandler(chkControlChannel_CheckedChanged);
            CheckBox chk=sender as CheckBox;

            FrSite site=rptFr.Sites[slctSiteIndex];

            if(chk.Checked)
            {
                int num=0;
                foreach(FrChannel Ch in site.Channels)
                {
                    if(Ch.IsCc)
                        num++;
                }
                // Example: with three flagged channels, num is 3 and this channel becomes the
                // fourth; with four already flagged, the request is refused.
                if(num < 4)
                {
                    frm.AddUndoList(false, true);
                    site.Channels[radioIdx].IsCc=chk.Checked;

                    //Updates the other list controls with the currently changed Repeater.
                    frm.UpdateFrequencyList(rptFr, rptFr.NetworkId);
                }
                else
                {
                    MessageBox.Show(Localization.ProjResourceMgrFact.GetString("@Max_Control_Channel"));
                    chk.Checked=site.Channels[radioIdx].IsCc;
                }
            }
            else
            {
                frm.AddUndoList(false, true);
                site.Channels[radioIdx].IsCc=chk.Checked;

                //Updates the other list controls with the currently changed Repeater.
                frm.UpdateFrequencyList(rptFr, rptFr.NetworkId);
            }
            chkControlChannel.CheckedChanged+=new EventHandler(chkControlChannel_CheckedChanged);
        }

        /// <summary>
        /// When focus leaves, the text is rewritten from Value, so partly typed or cleared text
        /// shows the committed number again.
        /// </summary>
        private void numTxFreq_Leave(object sender, EventArgs e)
        {
            if(sender is NumericUpDown)
            {
                ((Control)sender).Text=((NumericUpDown)sender).Value.ToString();
            }
        }

        /// <summary>
        /// Same resynchronisation for the receive control.
        /// </summary>
        private void numRxFreq_Leave(object sender, EventArgs e)
        {
            if(sender is NumericUpDown)
            {
                ((Control)sender).Text=((NumericUpDown)sender).Value.ToString();
            }
        }

        /// <summary>
        /// Same resynchronisation for the color code control.
        /// </summary>
        private void numDcc_Leave(object sender, EventArgs e)
        {
            if(sender is NumericUpDown)
            {
                ((Control)sender).Text=((NumericUpDown)sender).Value.ToString();
            }
        }
    }
}
