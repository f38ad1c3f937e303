/*
 * Edits the button-action assignments and the two press durations held in a codeplug object,
 * through a user control that fills its container. The second constructor stores the codeplug and
 * model name and picks item lists by model-name prefix. It then binds each combo box to its own
 * copy of a list and loads the stored values into the controls. That order matters, because
 * SelectedValue can only match an item once DataSource and ValueMember are set. Every change
 * handler asks the grandparent ucButtons for an undo snapshot first, then writes the new value
 * straight into the shared codeplug.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DorteVel.Util.Common.Config;


namespace DorteVel.Buttons
{
    public partial class ucPortableTopButtons : UserControl
    {
        /// <summary>
        /// Shared codeplug object that every handler writes into directly, so edits take effect as
        /// soon as a control changes, with no separate save step.
        /// </summary>
        private DorteVel.CodeplugArea.ComCodeplug buttonsCp;
        /// <summary>
        /// Model name whose prefix decides which item lists are used and whether the front-button
        /// pickers are shown.
        /// </summary>
        private string modelName;
        /// <summary>
        /// Template list for the side and front combos. It starts empty and is replaced in
        /// SetupButtonItemList before any binding happens.
        /// </summary>
        private List<Button> listPortableButtons = new List<Button>();
        /// <summary>
        /// Template list for the two orange-button combos, chosen by the same model prefix as
        /// listPortableButtons.
        /// </summary>
        private List<Button> listPortableOrgButtons = new List<Button>();

        /// <summary>
        /// Builds only the designer layout. buttonsCp and modelName stay unset, and none of the
        /// list, binding or loading steps run.
        /// </summary>
        public ucPortableTopButtons()
        {
            InitializeComponent();
        }

        public ucPortableTopButtons(DorteVel.CodeplugArea.ComCodeplug buttonsCp, string prmStr)
        {
            // Must run first, since it creates every control the following steps touch and
            // attaches the designer's one handler per combo.
            InitializeComponent();

            this.buttonsCp = buttonsCp;
            this.modelName = prmStr;

            // Fills the parent container so the control resizes with the hosting area.
            this.Dock = DockStyle.Fill;

            // Setup the Button Setting items of button1 and 2 of front and orange, rear side switches  
            SetupButtonItemList();
            // Setup the Display Member and Value Member of Button Setting
            SetUpListItemMember();
            // update Front 2 buttons, Orange, and Rear side button 1,2,3
            UpdateTopButtons();
        }

        //
        // Front 2 buttons, Orange, Rear side switches
        //
        private void UpdateTopButtons()
        {
            // Chooses front-button visibility on the model prefix only. Which lists fill those
            // combos was already decided in SetupButtonItemList, which uses its own prefix tests.
            if( modelName.StartsWith("XPR75") || modelName.StartsWith("XPR65") )
            {
                EnableButtonPressCtrl(true);
            }
            else
            {
                EnableButtonPressCtrl(false);
            }

            // Detaches the combo handlers so the SelectedValue assignments below don't count as
            // user edits, which would save undo snapshots and write back. The NumericUpDown
            // handlers stay attached, so setting Value runs them whenever the new value differs
            // from the control's current one.
            UnhookEventHanlder();

            // The control accepts 50 to 750. Assigning a value outside that range would throw, so
            // the stored value is replaced with 100 and written back into the codeplug.
            if ( this.buttonsCp.ErShortPressDuration >= ComConfig.MIN_EMERGENCY_SHORT_PRESS_DURATION && this.buttonsCp.ErShortPressDuration <= ComConfig.MAX_EMERGENCY_SHORT_PRESS_DURATION)
            {
                // The range here comes from ComConfig constants, not from the control's own
                // Minimum and Maximum. Those constants must stay inside 50..750, or this
                // assignment throws ArgumentOutOfRangeException.
                this.numErShortPressDurationPortable.Value = this.buttonsCp.ErShortPressDuration;
            }
            else
            {
                this.buttonsCp.ErShortPressDuration = ComConfig.DEFAULT_EMERGENCY_SHORT_PRESS_DURATION;
                this.numErShortPressDurationPortable.Value = this.buttonsCp.ErShortPressDuration;
            }
            
            // The control only accepts 1000 to 3750 in steps of 250. Assigning a value outside
            // that range would throw, so the stored value is replaced with 1000 and written back.
            if (this.buttonsCp.LongPressDuration >= Convert.ToUInt16(this.numLongPressDurationPortable.Minimum) && this.buttonsCp.LongPressDuration <= Convert.ToUInt16(this.numLongPressDurationPortable.Maximum))
            {
                // The bounds are read from the control itself, so changing the designer limits
                // moves this check as well. Only the range is tested, not alignment to the 250
                // increment: a stored 1100 passes and is shown as 1100.
                this.numLongPressDurationPortable.Value = this.buttonsCp.LongPressDuration;
            }
            else
            {
                // The replacement is written into the codeplug, not just shown. Opening the page
                // can therefore change the stored data even before the user edits anything.
                this.buttonsCp.LongPressDuration = ComConfig.DEFAULT_LONG_PRESS_DURATION;
                this.numLongPressDurationPortable.Value = this.buttonsCp.LongPressDuration;
            }

            // The stored byte settings are cast to int before being matched against the ButtonID
            // values of the bound items.
            this.cbOrangeBtnShort.SelectedValue = (int)this.buttonsCp.OrangeButtonShortPress;
            this.cbOrangeBtnLong.SelectedValue = (int)this.buttonsCp.OrangeButtonLongPress;

            this.cbSideBtn1Short.SelectedValue = (int)this.buttonsCp.SideButton1ShortPress;
            this.cbSideBtn1Long.SelectedValue = (int)this.buttonsCp.SideButton1LongPress;
            this.cbSideBtn2Short.SelectedValue = (int)this.buttonsCp.SideButton2ShortPress;
            this.cbSideBtn2Long.SelectedValue = (int)this.buttonsCp.SideButton2LongPress;
            this.cbSideBtn3Short.SelectedValue = (int)this.buttonsCp.SideButton3ShortPress;
            this.cbSideBtn3Long.SelectedValue = (int)this.buttonsCp.SideButton3LongPress;

            this.cbFrontBtn1ShortPortable.SelectedValue = (int)this.buttonsCp.FrontButton1ShortPress;
            this.cbFrontBtn1LongPortable.SelectedValue = (int)this.buttonsCp.FrontButton1LongPress;
            this.cbFrontBtn2ShortPortable.SelectedValue = (int)this.buttonsCp.FrontButton2ShortPress;
            this.cbFrontBtn2LongPortable.SelectedValue = (int)this.buttonsCp.FrontButton2LongPress;

            // Reattaches exactly one subscription per combo. Each Unhook removes one matching
            // delegate, so every Unhook must be paired with one Hook, or the handlers end up
            // running twice or not at all.
            HookupEventHandler();
        }

        // XPR75xx and XPR65xx support front 2 buttons
        private void EnableButtonPressCtrl(bool prmBool)
        {
            // Front labels are only hidden or shown. The front combos are also enabled or
            // disabled, so a hidden picker isn't left active.
            lblFrontBtn1.Visible = prmBool;
            lblFrontBtn2.Visible = prmBool;

            cbFrontBtn1ShortPortable.Enabled = prmBool;
            cbFrontBtn1ShortPortable.Visible = prmBool;
            cbFrontBtn1LongPortable.Enabled = prmBool;
            cbFrontBtn1LongPortable.Visible = prmBool;
            cbFrontBtn2ShortPortable.Enabled = prmBool;
            cbFrontBtn2ShortPortable.Visible = prmBool;
            cbFrontBtn1LongPortable.Enabled = prmBool;
            cbFrontBtn2LongPortable.Visible = prmBool;
        }

        private void SetUpListItemMember()
        {
            // Assigning DataSource raises SelectedIndexChanged. The handlers are removed first so
            // binding doesn't save undo snapshots or overwrite codeplug values with the first list
            // item.
            UnhookEventHanlder();   // un-hook to avoid unintentional callback

            // Setup the Display Member and Value Member in the Values in Buttons
            // Front Orange Button - short press
            this.cbOrangeBtnShort.DisplayMember = "ButtonStr";
            // DisplayMember and ValueMember are resolved by property name at bind time, so they
            // must match the item type's properties exactly.
            this.cbOrangeBtnShort.ValueMember = "ButtonID";
            // Each combo gets a new list copy. Combos bound to the same list instance share one
            // CurrencyManager through the BindingContext, and selecting in one would move all of
            // them.
            this.cbOrangeBtnShort.DataSource = new List<Button>(listPortableOrgButtons);
            
            // Front Orange Button - long press
            this.cbOrangeBtnLong.DisplayMember = "ButtonStr";
            this.cbOrangeBtnLong.ValueMember = "ButtonID";
            this.cbOrangeBtnLong.DataSource = new List<Button>(listPortableOrgButtons);
            
            // Side Button 1 - short press
            this.cbSideBtn1Short.DisplayMember = "ButtonStr";
            this.cbSideBtn1Short.ValueMember = "ButtonID";
            // Side and front combos share the general list contents; only the orange pair uses the
            // orange-specific list.
            this.cbSideBtn1Short.DataSource = new List<Button>(listPortableButtons);

            // Side Button 1 - Long Press
            this.cbSideBtn1Long.DisplayMember = "ButtonStr";
            this.cbSideBtn1Long.ValueMember = "ButtonID";
            this.cbSideBtn1Long.DataSource = new List<Button>(listPortableButtons);

            // Side Button 2 - short press
            this.cbSideBtn2Short.DisplayMember = "ButtonStr";
            this.cbSideBtn2Short.ValueMember = "ButtonID";
            this.cbSideBtn2Short.DataSource = new List<Button>(listPortableButtons);

            // Side Button 2 - Long Press
            this.cbSideBtn2Long.DisplayMember = "ButtonStr";
            this.cbSideBtn2Long.ValueMember = "ButtonID";
            this.cbSideBtn2Long.DataSource = new List<Button>(listPortableButtons);

            // Side Button 3 - short press
            this.cbSideBtn3Short.DisplayMember = "ButtonStr";
            this.cbSideBtn3Short.ValueMember = "ButtonID";
            this.cbSideBtn3Short.DataSource = new List<Button>(listPortableButtons);

            // Side Button 3 - Long Press
            this.cbSideBtn3Long.DisplayMember = "ButtonStr";
            this.cbSideBtn3Long.ValueMember = "ButtonID";
            this.cbSideBtn3Long.DataSource = new List<Button>(listPortableButtons);

            //--------- XPR75xx and XPR65xx front 2 buttons
            // Front Button 1 - short press
            this.cbFrontBtn1ShortPortable.DisplayMember = "ButtonStr";
            this.cbFrontBtn1ShortPortable.ValueMember = "ButtonID";
            // The front combos are bound even when EnableButtonPressCtrl later hides them. Their
            // codeplug values are still loaded, just not shown.
            this.cbFrontBtn1ShortPortable.DataSource = new List<Button>(listPortableButtons);

            // Front Button 1 - Long Press
            this.cbFrontBtn1LongPortable.DisplayMember = "ButtonStr";
            this.cbFrontBtn1LongPortable.ValueMember = "ButtonID";
            this.cbFrontBtn1LongPortable.DataSource = new List<Button>(listPortableButtons);

            // Front Button 2 - short press
            this.cbFrontBtn2ShortPortable.DisplayMember = "ButtonStr";
            this.cbFrontBtn2ShortPortable.ValueMember = "ButtonID";
            this.cbFrontBtn2ShortPortable.DataSource = new List<Button>(listPortableButtons);

            // Front Button 2 - Long Press
            this.cbFrontBtn2LongPortable.DisplayMember = "ButtonStr";
            this.cbFrontBtn2LongPortable.ValueMember = "ButtonID";
            this.cbFrontBtn2LongPortable.DataSource = new List<Button>(listPortableButtons);

            HookupEventHandler();
        }


        /// <summary>
        /// Adds one SelectedIndexChanged subscription per combo, twelve in all, and nothing for the
        /// two NumericUpDown controls.
        /// </summary>
        private void HookupEventHandler()
        {
            this.cbOrangeBtnShort.SelectedIndexChanged += new EventHandler(this.cbOrangeBtnShort_SelectedIndexChanged);
            this.cbOrangeBtnLong.SelectedIndexChanged += new EventHandler(this.cbOrangeBtnLong_SelectedIndexChanged);

            this.cbSideBtn1Short.SelectedIndexChanged += new EventHandler(this.cbSideBtn1Short_SelectedIndexChanged);
            this.cbSideBtn2Short.SelectedIndexChanged += new EventHandler(this.cbSideBtn2Short_SelectedIndexChanged);
            this.cbSideBtn3Short.SelectedIndexChanged += new EventHandler(this.cbSideBtn3Short_SelectedIndexChanged);

            this.cbFrontBtn1ShortPortable.SelectedIndexChanged += new EventHandler(this.cbFrontBtn1ShortPortable_SelectedIndexChanged);
            this.cbFrontBtn2ShortPortable.SelectedIndexChanged += new EventHandler(this.cbFrontBtn2ShortPortable_SelectedIndexChanged);

            this.cbSideBtn1Long.SelectedIndexChanged += new EventHandler(this.cbSideBtn1Long_SelectedIndexChanged);
            this.cbSideBtn2Long.SelectedIndexChanged += new EventHandler(this.cbSideBtn2Long_SelectedIndexChanged);
            this.cbSideBtn3Long.SelectedIndexChanged += new EventHandler(this.cbSideBtn3Long_SelectedIndexChanged);

            this.cbFrontBtn1LongPortable.SelectedIndexChanged += new EventHandler(this.cbFrontBtn1LongPortable_SelectedIndexChanged);
            this.cbFrontBtn2LongPortable.SelectedIndexChanged += new EventHandler(this.cbFrontBtn2LongPortable_SelectedIndexChanged);
        }

        /// <summary>
        /// Mirrors HookupEventHandler combo for combo. Removing a delegate that isn't attached does
        /// nothing, so an extra call is harmless, but an extra Hook is not.
        /// </summary>
        private void UnhookEventHanlder()
        {
            this.cbOrangeBtnShort.SelectedIndexChanged -= new EventHandler(this.cbOrangeBtnShort_SelectedIndexChanged);
            this.cbOrangeBtnLong.SelectedIndexChanged -= new EventHandler(this.cbOrangeBtnLong_SelectedIndexChanged);

            this.cbSideBtn1Short.SelectedIndexChanged -= new EventHandler(this.cbSideBtn1Short_SelectedIndexChanged);
            this.cbSideBtn2Short.SelectedIndexChanged -= new EventHandler(this.cbSideBtn2Short_SelectedIndexChanged);
            this.cbSideBtn3Short.SelectedIndexChanged -= new EventHandler(this.cbSideBtn3Short_SelectedIndexChanged);   

            this.cbFrontBtn1ShortPortable.SelectedIndexChanged -= new EventHandler(this.cbFrontBtn1ShortPortable_SelectedIndexChanged);
            this.cbFrontBtn2ShortPortable.SelectedIndexChanged -= new EventHandler(this.cbFrontBtn2ShortPortable_SelectedIndexChanged);

            this.cbSideBtn1Long.SelectedIndexChanged -= new EventHandler(this.cbSideBtn1Long_SelectedIndexChanged);
            this.cbSideBtn2Long.SelectedIndexChanged -= new EventHandler(this.cbSideBtn2Long_SelectedIndexChanged);
            this.cbSideBtn3Long.SelectedIndexChanged -= new EventHandler(this.cbSideBtn3Long_SelectedIndexChanged);

            this.cbFrontBtn1LongPortable.SelectedIndexChanged -= new EventHandler(this.cbFrontBtn1LongPortable_SelectedIndexChanged);
            this.cbFrontBtn2LongPortable.SelectedIndexChanged -= new EventHandler(this.cbFrontBtn2LongPortable_SelectedIndexChanged);      
        }

        //
        // Button Settings
        //
        private void SetupButtonItemList()
        {
            // Prefix order decides the result. A name starting with the 73 prefix takes the first
            // branch and gets the 63 lists; the 75 prefix gets the 75 lists; any other name,
            // including the 65 prefix, falls to the 65 lists.
            if (this.modelName.StartsWith("XPR63") || this.modelName.StartsWith("XPR73") )
            {
                listPortableButtons     = ButtonCommon.SetupButtonListItem63();
                listPortableOrgButtons  = ButtonCommon.SetupOrangeButtonListItem63();
            }
            else if(this.modelName.StartsWith("XPR75"))
            {
                listPortableButtons     = ButtonCommon.SetupButtonListItem75();
                listPortableOrgButtons  = ButtonCommon.SetupOrangeButtonListItem75();
            }
            else
            {
                listPortableButtons     = ButtonCommon.SetupButtonListItem65();
                listPortableOrgButtons  = ButtonCommon.SetupOrangeButtonListItem65();
            }
        }


        private void numErShortPressDurationPortable_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                NumericUpDown numUpDnErDuration = sender as NumericUpDown;

                // The snapshot is saved before the codeplug field changes, so undo restores the
                // earlier duration.
                this.SaveUndo();

                if (numUpDnErDuration != null)
                {
                    // Within the control's 50..750 range the decimal fits UInt16 without loss,
                    // e.g. 350 is stored as 350.
                    this.buttonsCp.ErShortPressDuration = (UInt16)numUpDnErDuration.Value;
                }
                else
                {
                    // Only reached when the event comes from something other than a NumericUpDown.
                    // The default is stored, but the control's displayed value is left unchanged.
                    this.buttonsCp.ErShortPressDuration = ComConfig.DEFAULT_EMERGENCY_SHORT_PRESS_DURATION;
                }
            }
            catch (Exception ex)
            {
                // Errors are written to the console and swallowed. By then the undo snapshot may
                // already be saved while the codeplug keeps its earlier value.
                Console.WriteLine("Exception Error - numErShortPressDurationPortable_ValueChanged : " + ex.ToString());
            }            
        }

        private void numLongPressDurationPortable_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                NumericUpDown numUpDnLongDuration = sender as NumericUpDown;

                this.SaveUndo();

                if (numUpDnLongDuration != null)
                {
                    // Within 1000..3750 the cast is exact, e.g. 2250 is stored as 2250.
                    this.buttonsCp.LongPressDuration = (UInt16)numUpDnLongDuration.Value;
                }
                else
                {
                    this.buttonsCp.LongPressDuration = ComConfig.DEFAULT_LONG_PRESS_DURATION;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception Error - numLongPressDurationPortable_ValueChanged : " + ex.ToString());
            }  
        }

        /// <summary>
        /// Handles the orange short press. The orange pair is handled as a unit, unlike the other
        /// combos, which each update one field.
        /// </summary>
        private void cbOrangeBtnShort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MatchButtonSettings may change the other orange combo's selection, so handlers are
            // detached to stop that change from running cbOrangeBtnLong_SelectedIndexChanged in
            // turn.
            UnhookEventHanlder();

            // add undo info to undoInfo queue
            this.SaveUndo();

            // Receives the short-press value still stored in the codeplug, i.e. the value from
            // before this change, because the new selection is written only afterward.
            ButtonCommon.MatchButtonSettings(cbOrangeBtnShort, cbOrangeBtnLong, buttonsCp.OrangeButtonShortPress);

            buttonsCp.OrangeButtonShortPress = Convert.ToByte(this.cbOrangeBtnShort.SelectedValue);
            // Both orange values are read back from the combos, so whatever MatchButtonSettings
            // leaves in either one is what gets stored.
            buttonsCp.OrangeButtonLongPress  = Convert.ToByte(this.cbOrangeBtnLong.SelectedValue);
            
            HookupEventHandler();
        }       

        private void cbOrangeBtnLong_SelectedIndexChanged(object sender, EventArgs e)
        {
            UnhookEventHanlder();

            // add undo info to undoInfo queue
            this.SaveUndo();

            // Same sequence with the roles swapped: the long-press combo is the source, the
            // short-press combo the partner, and the previous stored long-press value is passed
            // in.
            ButtonCommon.MatchButtonSettings(cbOrangeBtnLong, cbOrangeBtnShort, buttonsCp.OrangeButtonLongPress);

            buttonsCp.OrangeButtonLongPress = Convert.ToByte(this.cbOrangeBtnLong.SelectedValue);
            // Stores the partner combo's selection too, in case MatchButtonSettings changed it.
            buttonsCp.OrangeButtonShortPress = Convert.ToByte(this.cbOrangeBtnShort.SelectedValue);

            HookupEventHandler();
        }

        /// <summary>
        /// Side and front handlers skip unhooking because each one touches a single combo and a
        /// single codeplug field.
        /// </summary>
        private void cbSideBtn1Short_SelectedIndexChanged(object sender, EventArgs e)
        {
            // add undo info to undoInfo queue
            this.SaveUndo();

            // Convert.ToByte returns 0 for a null SelectedValue and throws OverflowException for
            // values above 255. ButtonID values must therefore fit a byte.
            buttonsCp.SideButton1ShortPress = Convert.ToByte(this.cbSideBtn1Short.SelectedValue);
        }

        private void cbSideBtn1Long_SelectedIndexChanged(object sender, EventArgs e)
        {
            // add undo info to undoInfo queue
            this.SaveUndo();

            // Long-press settings are stored separately from short-press ones, and nothing here
            // keeps the pair from sharing an action.
            buttonsCp.SideButton1LongPress = Convert.ToByte(this.cbSideBtn1Long.SelectedValue);
        }

        private void cbSideBtn2Short_SelectedIndexChanged(object sender, EventArgs e)
        {
            // add undo info to undoInfo queue
            this.SaveUndo();

            buttonsCp.SideButton2ShortPress = Convert.ToByte(this.cbSideBtn2Short.SelectedValue);
        }

        private void cbSideBtn2Long_SelectedIndexChanged(object sender, EventArgs e)
        {
            // add undo info to undoInfo queue
            this.SaveUndo();

            buttonsCp.SideButton2LongPress = Convert.ToByte(this.cbSideBtn2Long.SelectedValue);
        }

        private void cbSideBtn3Short_SelectedIndexChanged(object sender, EventArgs e)
        {
            // add undo info to undoInfo queue
            this.SaveUndo();

            buttonsCp.SideButton3ShortPress = Convert.ToByte(this.cbSideBtn3Short.SelectedValue);
        }

        private void cbSideBtn3Long_SelectedIndexChanged(object sender, EventArgs e)
        {
            // add undo info to undoInfo queue
            this.SaveUndo();

            buttonsCp.SideButton3LongPress = Convert.ToByte(this.cbSideBtn3Long.SelectedValue);
        }

        // 
        // XPR75xx and XPR65xx
        //
        private void cbFrontBtn1ShortPortable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // add undo info to undoInfo queue
            this.SaveUndo();

            // Still writes when the combo is hidden, but hidden combos get no user input, so only
            // programmatic selection changes reach here.
            buttonsCp.FrontButton1ShortPress = Convert.ToByte(this.cbFrontBtn1ShortPortable.SelectedValue);
        }

        private void cbFrontBtn1LongPortable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // add undo info to undoInfo queue
            this.SaveUndo();

            buttonsCp.FrontButton1LongPress = Convert.ToByte(this.cbFrontBtn1LongPortable.SelectedValue);
        }

        private void cbFrontBtn2ShortPortable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // add undo info to undoInfo queue
            this.SaveUndo();

            buttonsCp.FrontButton2ShortPress = Convert.ToByte(this.cbFrontBtn2ShortPortable.SelectedValue);
        }

        private void cbFrontBtn2LongPortable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // add undo info to undoInfo queue
            this.SaveUndo();

            // Follows the same pattern as the other single-field handlers: snapshot first, then
            // store the ButtonID as a byte.
            buttonsCp.FrontButton2LongPress = Convert.ToByte(this.cbFrontBtn2LongPortable.SelectedValue);
        }

        private void SaveUndo()
        {
            // Reaches two levels up the parent chain, so the control must already sit inside a
            // container when this runs. A snapshot is taken only when that grandparent is a
            // ucButtons; otherwise the edit still happens, just without undo.
            ucButtons baseUserControl = this.Parent.Parent as ucButtons;

            if (baseUserControl != null)
            {
                baseUserControl.SaveUndoEventCodeplug();
            }
        }
    }
}
