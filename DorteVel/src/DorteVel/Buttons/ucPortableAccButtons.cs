/*
 * The constructor picks two Button lists by model name. The orange list is bound to the two
 * orange-button combos and the shared list to the other six, and then each combo selects its
 * stored codeplug byte. Every user change in a combo runs the same sequence: detach all eight
 * handlers, ask the ucButtons grandparent to save undo, let ButtonCommon.MatchButtonSettings
 * adjust the partner combo, write both presses of the pair back to buttonsCp, then reattach. With
 * the handlers detached, any selection change made during that sequence does not start a second
 * pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorteVel.CodeplugArea;
namespace DorteVel.Buttons
{
    /// <summary>
    /// Page for the short and long press functions of the buttons of a portable radio's
    /// accessory: the orange button and the no dot, one dot and two dots buttons. Each combo
    /// shows a model-specific list of Button items and stores the chosen ButtonID as a byte in
    /// buttonsCp. Portable counterpart of ucMobileAccButtons.
    /// </summary>
    public class ucPortableAccButtons : UserControl
    {

        /// <summary>
        /// Codeplug passed in by the creator; the handlers write each selection straight into it,
        /// so changes show up in that shared object at once.
        /// </summary>
        ComCodeplug buttonsCp;

        /// <summary>
        /// Read only by SetupButtonItemList to choose the list set.
        /// </summary>
        String modelName;

        /// <summary>
        /// Start as empty lists and are replaced in SetupButtonItemList. The combos are bound to
        /// copies, so editing these lists after binding does not change what the combos show.
        /// </summary>
        private List<Button> listPortableAccButtons = new List<Button>();
        private List<Button> listPortableAccOrgButtons = new List<Button>();

        /// <summary>
        /// Nothing ever assigns this, so Dispose only calls the base class.
        /// </summary>
        private IContainer components = null;
        private Panel panelAccPortable;
        private Label lblAccessoryButtonsPortable;
        private Label lblShortPress;
        private Label lblLongPress;
        private Label lblAccOrangeBtn;
        private Label lblAccNoDotBtn;
        private Label lblAcc1DotBtn;
        private Label lblAcc2DotBtn;
        private ComboBox cbAccOrangeBtnShortPortable;
        private ComboBox cbAccOrangeBtnLongPortable;
        private ComboBox cbAccNoDotBtnShortPortable;
        private ComboBox cbAccNoDotBtnLongPortable;
        private ComboBox cbAcc1DotBtnShortPortable;
        private ComboBox cbAcc1DotBtnLongPortable;
        private ComboBox cbAcc2DotBtnShortPortable;
        private ComboBox cbAcc2DotBtnLongPortable;


        /// <summary>
        /// prmStr is the model name that picks the choice lists; it must not be null, because
        /// the model checks call StartsWith on it.
        /// </summary>
        public ucPortableAccButtons(ComCodeplug buttonsCp, String prmStr)
        {
            // Must run first, because the fields that the later calls use are null until it has
            // created the combos.
            InitializeComponent();
            this.buttonsCp = buttonsCp;
            modelName = prmStr;
            Dock = DockStyle.Fill;
            // Order matters: build the lists, bind them to the combos, then select the stored
            // values. Selecting before binding would find no items.
            SetupButtonItemList();
            SetupListItemMember();
            UpdateAccButtons();
        }

        /// <summary>
        /// Handlers are off while loading, so neither undo nor write-back runs. MatchButtonSettings
        /// is not called either, so each pair is shown exactly as stored.
        /// </summary>
        private void UpdateAccButtons()
        {
            UnhookEventHanlder();
            // The stored byte is cast to int before it is looked up among the ButtonID values of
            // the bound list.
            cbAccOrangeBtnShortPortable.SelectedValue = (int)buttonsCp.AccessoryOrangeButtonShortPress;
            cbAccOrangeBtnLongPortable.SelectedValue = (int)buttonsCp.AccessoryOrangeButtonLongPress;

            cbAccNoDotBtnShortPortable.SelectedValue = (int)buttonsCp.AccessoryNoDotButtonShortPress;
            cbAccNoDotBtnLongPortable.SelectedValue = (int)buttonsCp.AccessoryNoDotButtonLongPress;

            cbAcc1DotBtnShortPortable.SelectedValue = (int)buttonsCp.Accessory1DotButtonShortPress;
            cbAcc1DotBtnLongPortable.SelectedValue = (int)buttonsCp.Accessory1DotButtonLongPress;

            cbAcc2DotBtnShortPortable.SelectedValue = (int)buttonsCp.Accessory2DotButtonShortPress;
            cbAcc2DotBtnLongPortable.SelectedValue = (int)buttonsCp.Accessory2DotButtonLongPress;

            HookupEventHandler();
        }

        //Setup List Items
        private void SetupListItemMember()
        {
            // Setting DataSource moves the selection to the first item and raises
            // SelectedIndexChanged. With handlers attached, that would save undo and write the
            // first list entry into the codeplug before the stored values are loaded.
            UnhookEventHanlder();

            // Only the orange pair uses the orange list; the other six combos all use copies of
            // the shared list.
            BindList(cbAccOrangeBtnShortPortable, listPortableAccOrgButtons);
            BindList(cbAccOrangeBtnLongPortable, listPortableAccOrgButtons);
            BindList(cbAccNoDotBtnShortPortable, listPortableAccButtons);
            BindList(cbAccNoDotBtnLongPortable, listPortableAccButtons);
            BindList(cbAcc1DotBtnShortPortable, listPortableAccButtons);
            BindList(cbAcc1DotBtnLongPortable, listPortableAccButtons);
            BindList(cbAcc2DotBtnShortPortable, listPortableAccButtons);
            BindList(cbAcc2DotBtnLongPortable, listPortableAccButtons);

            HookupEventHandler();
        }

        /// <summary>
        /// DisplayMember and ValueMember are set before DataSource, so binding uses them straight
        /// away. Each combo gets its own list copy, because combos bound to the same list object
        /// within one binding context share a single current position and would move together.
        /// </summary>
        private static void BindList(ComboBox cb, List<Button> list)
        {
            // ButtonStr is the text shown; ButtonID is what SelectedValue returns and what the
            // handlers store.
            cb.DisplayMember = "ButtonStr";
            cb.ValueMember = "ButtonID";
            cb.DataSource = new List<Button>(list);
        }

        //Hook up Event handler
        private void HookupEventHandler()
        {
            // Every Hookup must follow an Unhook, or a handler runs twice per change. Removing a
            // handler that is not attached does nothing.
            cbAccOrangeBtnShortPortable.SelectedIndexChanged += new EventHandler(cbAccOrangeBtnShortPortable_SelectedIndexChanged);
            cbAccOrangeBtnLongPortable.SelectedIndexChanged += new EventHandler(cbAccOrangeBtnLongPortable_SelectedIndexChanged);
            cbAccNoDotBtnShortPortable.SelectedIndexChanged += new EventHandler(cbAccNoDotBtnShortPortable_SelectedIndexChanged);
            cbAccNoDotBtnLongPortable.SelectedIndexChanged += new EventHandler(cbAccNoDotBtnLongPortable_SelectedIndexChanged);
            cbAcc1DotBtnShortPortable.SelectedIndexChanged += new EventHandler(cbAcc1DotBtnShortPortable_SelectedIndexChanged);
            cbAcc1DotBtnLongPortable.SelectedIndexChanged += new EventHandler(cbAcc1DotBtnLongPortable_SelectedIndexChanged);
            cbAcc2DotBtnShortPortable.SelectedIndexChanged += new EventHandler(cbAcc2DotBtnShortPortable_SelectedIndexChanged);
            cbAcc2DotBtnLongPortable.SelectedIndexChanged += new EventHandler(cbAcc2DotBtnLongPortable_SelectedIndexChanged);
        }

        //Unhook EventHandler
        private void UnhookEventHanlder()
        {
            // A new EventHandler for the same method and target compares equal to the attached
            // one, so this removes it.
            cbAccOrangeBtnShortPortable.SelectedIndexChanged -= new EventHandler(cbAccOrangeBtnShortPortable_SelectedIndexChanged);
            cbAccOrangeBtnLongPortable.SelectedIndexChanged -= new EventHandler(cbAccOrangeBtnLongPortable_SelectedIndexChanged);
            cbAccNoDotBtnShortPortable.SelectedIndexChanged -= new EventHandler(cbAccNoDotBtnShortPortable_SelectedIndexChanged);
            cbAccNoDotBtnLongPortable.SelectedIndexChanged -= new EventHandler(cbAccNoDotBtnLongPortable_SelectedIndexChanged);
            cbAcc1DotBtnShortPortable.SelectedIndexChanged -= new EventHandler(cbAcc1DotBtnShortPortable_SelectedIndexChanged);
            cbAcc1DotBtnLongPortable.SelectedIndexChanged -= new EventHandler(cbAcc1DotBtnLongPortable_SelectedIndexChanged);
            cbAcc2DotBtnShortPortable.SelectedIndexChanged -= new EventHandler(cbAcc2DotBtnShortPortable_SelectedIndexChanged);
            cbAcc2DotBtnLongPortable.SelectedIndexChanged -= new EventHandler(cbAcc2DotBtnLongPortable_SelectedIndexChanged);
        }

        private void SetupButtonItemList()
        {
            // The same model lists as the portable top buttons: XPR63 and XPR73 share one list
            // set and XPR75 has its own. Every other model name falls through to the 65 lists.
            if (modelName.StartsWith("XPR63") || modelName.StartsWith("XPR73"))
            {
                // For example, "XPR7380" takes this branch, "XPR7550" takes the next one, and
                // "XPR6550" or any unrecognised name ends in the else branch.
                listPortableAccButtons = ButtonCommon.SetupButtonListItem63();
                listPortableAccOrgButtons = ButtonCommon.SetupOrangeButtonListItem63();
            }
            else if (modelName.StartsWith("XPR75"))
            {
                listPortableAccButtons = ButtonCommon.SetupButtonListItem75();
                listPortableAccOrgButtons = ButtonCommon.SetupOrangeButtonListItem75();
            }
            else
            {
                listPortableAccButtons = ButtonCommon.SetupButtonListItem65();
                listPortableAccOrgButtons = ButtonCommon.SetupOrangeButtonListItem65();
            }
        }


        #region Event Handle

        /*************************************/
        /*******Accessory Button Settings*****/
        /*************************************/
        private void cbAccOrangeBtnShortPortable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Detaching first means the write-back below and any partner change made by
            // MatchButtonSettings do not call the handlers again.
            UnhookEventHanlder();
            // Runs before buttonsCp is written, so any snapshot it takes still holds the values
            // from before this change.
            SaveUndo();

            // The third argument is still the previously stored value, because the codeplug is
            // only written on the next lines. Both presses are written back because the partner
            // combo may have changed.
            ButtonCommon.MatchButtonSettings(cbAccOrangeBtnShortPortable, cbAccOrangeBtnLongPortable, buttonsCp.AccessoryOrangeButtonShortPress);
            // An empty selection gives a null SelectedValue, which Convert.ToByte turns into 0.
            buttonsCp.AccessoryOrangeButtonShortPress = Convert.ToByte(cbAccOrangeBtnShortPortable.SelectedValue);
            buttonsCp.AccessoryOrangeButtonLongPress = Convert.ToByte(cbAccOrangeBtnLongPortable.SelectedValue);

            HookupEventHandler();
        }

        /// <summary>
        /// Mirror of the short-press handler: the long combo is the first argument, and the
        /// previously stored long value is the third.
        /// </summary>
        private void cbAccOrangeBtnLongPortable_SelectedIndexChanged(object sender, EventArgs e)
        {
            UnhookEventHanlder();
            SaveUndo();

            ButtonCommon.MatchButtonSettings(cbAccOrangeBtnLongPortable, cbAccOrangeBtnShortPortable, buttonsCp.AccessoryOrangeButtonLongPress);
            buttonsCp.AccessoryOrangeButtonShortPress = Convert.ToByte(cbAccOrangeBtnShortPortable.SelectedValue);
            buttonsCp.AccessoryOrangeButtonLongPress = Convert.ToByte(cbAccOrangeBtnLongPortable.SelectedValue);

            HookupEventHandler();
        }

        /// <summary>
        /// Same sequence for the no dot button pair, with the short combo leading.
        /// </summary>
        private void cbAccNoDotBtnShortPortable_SelectedIndexChanged(object sender, EventArgs e)
        {
            UnhookEventHanlder();
            SaveUndo();

            ButtonCommon.MatchButtonSettings(cbAccNoDotBtnShortPortable, cbAccNoDotBtnLongPortable, buttonsCp.AccessoryNoDotButtonShortPress);
            buttonsCp.AccessoryNoDotButtonShortPress = Convert.ToByte(cbAccNoDotBtnShortPortable.SelectedValue);
            buttonsCp.AccessoryNoDotButtonLongPress = Convert.ToByte(cbAccNoDotBtnLongPortable.SelectedValue);

            HookupEventHandler();
        }

        /// <summary>
        /// The long combo leads here, and the stored long value is passed as the previous value.
        /// </summary>
        private void cbAccNoDotBtnLongPortable_SelectedIndexChanged(object sender, EventArgs e)
        {
            UnhookEventHanlder();
            SaveUndo();

            ButtonCommon.MatchButtonSettings(cbAccNoDotBtnLongPortable, cbAccNoDotBtnShortPortable, buttonsCp.AccessoryNoDotButtonLongPress);
            buttonsCp.AccessoryNoDotButtonShortPress = Convert.ToByte(cbAccNoDotBtnShortPortable.SelectedValue);
            buttonsCp.AccessoryNoDotButtonLongPress = Convert.ToByte(cbAccNoDotBtnLongPortable.SelectedValue);

            HookupEventHandler();
        }

        /// <summary>
        /// Same sequence for the one dot button pair.
        /// </summary>
        private void cbAcc1DotBtnShortPortable_SelectedIndexChanged(object sender, EventArgs e)
        {
            UnhookEventHanlder();
            SaveUndo();

            ButtonCommon.MatchButtonSettings(cbAcc1DotBtnShortPortable, cbAcc1DotBtnLongPortable, buttonsCp.Accessory1DotButtonShortPress);
            buttonsCp.Accessory1DotButtonShortPress = Convert.ToByte(cbAcc1DotBtnShortPortable.SelectedValue);
            buttonsCp.Accessory1DotButtonLongPress = Convert.ToByte(cbAcc1DotBtnLongPortable.SelectedValue);

            HookupEventHandler();
        }

        private void cbAcc1DotBtnLongPortable_SelectedIndexChanged(object sender, EventArgs e)
        {
            UnhookEventHanlder();
            SaveUndo();

            ButtonCommon.MatchButtonSettings(cbAcc1DotBtnLongPortable, cbAcc1DotBtnShortPortable, buttonsCp.Accessory1DotButtonLongPress);
            buttonsCp.Accessory1DotButtonShortPress = Convert.ToByte(cbAcc1DotBtnShortPortable.SelectedValue);
            buttonsCp.Accessory1DotButtonLongPress = Convert.ToByte(cbAcc1DotBtnLongPortable.SelectedValue);

            HookupEventHandler();
        }

        /// <summary>
        /// Same sequence for the two dots button pair.
        /// </summary>
        private void cbAcc2DotBtnShortPortable_SelectedIndexChanged(object sender, EventArgs e)
        {
            UnhookEventHanlder();
            SaveUndo();

            ButtonCommon.MatchButtonSettings(cbAcc2DotBtnShortPortable, cbAcc2DotBtnLongPortable, buttonsCp.Accessory2DotButtonShortPress);
            buttonsCp.Accessory2DotButtonShortPress = Convert.ToByte(cbAcc2DotBtnShortPortable.SelectedValue);
            buttonsCp.Accessory2DotButtonLongPress = Convert.ToByte(cbAcc2DotBtnLongPortable.SelectedValue);

            HookupEventHandler();
        }

        /// <summary>
        /// The last handler; every one of the eight differs only in which combo leads and which
        /// stored value is passed.
        /// </summary>
        private void cbAcc2DotBtnLongPortable_SelectedIndexChanged(object sender, EventArgs e)
        {
            UnhookEventHanlder();
            SaveUndo();

            ButtonCommon.MatchButtonSettings(cbAcc2DotBtnLongPortable, cbAcc2DotBtnShortPortable, buttonsCp.Accessory2DotButtonLongPress);
            buttonsCp.Accessory2DotButtonShortPress = Convert.ToByte(cbAcc2DotBtnShortPortable.SelectedValue);
            buttonsCp.Accessory2DotButtonLongPress = Convert.ToByte(cbAcc2DotBtnLongPortable.SelectedValue);

            HookupEventHandler();
        }

        //Save undo
        private void SaveUndo()
        {
            // Undo is found two parent levels up. When that control is not a ucButtons, the
            // as-cast gives null and no undo is saved. Parent itself must be set, because it is
            // read without a check.
            ucButtons ucBtn = this.Parent.Parent as ucButtons;
            if (ucBtn != null)
            {
                ucBtn.SaveUndoEventCodeplug();
            }
        }
        #endregion

        /// <summary>
        /// components is never assigned, so only base.Dispose does any work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the label to panelAccPortable, so that panel must exist before the first call;
        /// InitializeComponent creates it first.
        /// </summary>
        private Label NewLabel(string name, string text, int x, int y)
        {
            Label lbl = new Label();
            lbl.AutoSize = true;
            lbl.Location = new Point(x, y);
            lbl.Name = name;
            lbl.Text = text;
            this.panelAccPortable.Controls.Add(lbl);
            return lbl;
        }

        /// <summary>
        /// DropDownList style lets the user pick only list entries, so SelectedValue is always one
        /// of the bound ButtonID values or null.
        /// </summary>
        private ComboBox NewComboBox(string name, int x, int y)
        {
            ComboBox cb = new ComboBox();
            cb.DropDownStyle = ComboBoxStyle.DropDownList;
            cb.FormattingEnabled = true;
            cb.Location = new Point(x, y);
            cb.Size = new Size(200, 21);
            cb.Name = name;
            this.panelAccPortable.Controls.Add(cb);
            return cb;
        }

        /// <summary>
        /// Rows are 28 pixels apart, and each combo sits 3 pixels above its label's y position so
        /// their text lines up. Docking is applied from the last-added control backwards. The
        /// header label, added last, therefore takes the top 23 pixels first, and the Fill panel
        /// takes the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelAccPortable = new Panel();
            this.lblAccessoryButtonsPortable = new Label();
            this.panelAccPortable.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelAccPortable
            // 
            this.panelAccPortable.Dock = DockStyle.Fill;
            this.panelAccPortable.Name = "panelAccPortable";
            this.lblShortPress = NewLabel("lblShortPress", "Short Press", 170, 4);
            this.lblLongPress = NewLabel("lblLongPress", "Long Press", 380, 4);
            this.lblAccOrangeBtn = NewLabel("lblAccOrangeBtn", "Orange Button:", 10, 27);
            this.cbAccOrangeBtnShortPortable = NewComboBox("cbAccOrangeBtnShortPortable", 170, 24);
            this.cbAccOrangeBtnLongPortable = NewComboBox("cbAccOrangeBtnLongPortable", 380, 24);
            this.lblAccNoDotBtn = NewLabel("lblAccNoDotBtn", "No Dot Button:", 10, 55);
            this.cbAccNoDotBtnShortPortable = NewComboBox("cbAccNoDotBtnShortPortable", 170, 52);
            this.cbAccNoDotBtnLongPortable = NewComboBox("cbAccNoDotBtnLongPortable", 380, 52);
            this.lblAcc1DotBtn = NewLabel("lblAcc1DotBtn", "One Dot Button:", 10, 83);
            this.cbAcc1DotBtnShortPortable = NewComboBox("cbAcc1DotBtnShortPortable", 170, 80);
            this.cbAcc1DotBtnLongPortable = NewComboBox("cbAcc1DotBtnLongPortable", 380, 80);
            this.lblAcc2DotBtn = NewLabel("lblAcc2DotBtn", "Two Dot Button:", 10, 111);
            this.cbAcc2DotBtnShortPortable = NewComboBox("cbAcc2DotBtnShortPortable", 170, 108);
            this.cbAcc2DotBtnLongPortable = NewComboBox("cbAcc2DotBtnLongPortable", 380, 108);
            // 
            // lblAccessoryButtonsPortable
            // 
            this.lblAccessoryButtonsPortable.BackColor = SystemColors.GradientActiveCaption;
            this.lblAccessoryButtonsPortable.ForeColor = SystemColors.ActiveCaptionText;
            this.lblAccessoryButtonsPortable.Dock = DockStyle.Top;
            this.lblAccessoryButtonsPortable.Height = 23;
            this.lblAccessoryButtonsPortable.TextAlign = ContentAlignment.MiddleLeft;
            this.lblAccessoryButtonsPortable.Name = "lblAccessoryButtonsPortable";
            this.lblAccessoryButtonsPortable.Text = "Accessory Buttons";
            // 
            // ucPortableAccButtons
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.panelAccPortable);
            this.Controls.Add(this.lblAccessoryButtonsPortable);
            this.Name = "ucPortableAccButtons";
            this.Size = new Size(680, 170);
            this.panelAccPortable.ResumeLayout(false);
            this.panelAccPortable.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
