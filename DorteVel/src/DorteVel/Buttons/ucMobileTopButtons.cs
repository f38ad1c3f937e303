/*
 * Edits the front-button short and long press assignments and two press durations stored in a
 * ComCodeplug object, through a WinForms user control. The codeplug constructor stores the
 * codeplug and model string, then sets isParadise from the radio model prefix. It builds the item
 * list from the model string, binds each of the eight combo boxes to its own copy of that list,
 * and then loads the codeplug values into the controls, in that order. Loading and every combo
 * handler detach the SelectedIndexChanged handlers while they set selections themselves, so a
 * change does not cascade through the other handlers. Each user edit first asks the grandparent
 * ucButtons to save an undo snapshot, then writes the new value straight into the shared codeplug
 * object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorteVel.Util.Common.Config;
using DorteVel.CodeplugArea;


namespace DorteVel.Buttons
{
    public class ucMobileTopButtons : UserControl
    {
        #region Variables

        /// <summary>
        /// Disposed in Dispose only when it is non-null.
        /// </summary>
        private IContainer components;
        private Panel panelTopMobile;
        private Label lblErPressTime;
        private NumericUpDown numErShortPressDurationMobile;
        private Label lblErShortPressDuration;
        private Label label95;
        private NumericUpDown numLongPressDurationMobile;
        private Label label47;
        private Label lblButtonsMobile;
        private Panel pnlPressButton;
        private ComboBox cbFrontBtn4LongMobile;
        private Label label94;
        private ComboBox cbFrontBtn3LongMobile;
        private Label label93;
        private ComboBox cbFrontBtn4ShortMobile;
        private Label label86;
        private ComboBox cbFrontBtn3ShortMobile;
        private Label label82;
        private Label lblFrontBtn4;
        private ComboBox cbFrontBtn1ShortMobile;
        private Label lblFrontBtn3;
        private ComboBox cbFrontBtn2ShortMobile;
        private ComboBox cbFrontBtn1LongMobile;
        private ComboBox cbFrontBtn2LongMobile;

        /// <summary>
        /// The codeplug being edited; UpdateTopButtons reads it and every handler writes to it
        /// directly, so edits take effect on the caller's object with no separate apply step.
        /// </summary>
        private ComCodeplug buttonsCp;
        /// <summary>
        /// Model string passed in as prmStr; its prefix picks the item list and decides whether
        /// buttons 3 and 4 are shown.
        /// </summary>
        private string modelName;
        /// <summary>
        /// Must be set before SetupButtonItemList runs, because it is passed to
        /// ButtonCommon.SetupNumButtonItemList there.
        /// </summary>
        private bool isParadise;

        /// <summary>
        /// Master item list; the combo boxes are bound to copies of it, never to this instance.
        /// </summary>
        private List<Button> listMobileBottons = new List<Button>();

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Standard designer dispose: managed components are released only on an explicit Dispose,
        /// then the base releases the control and its children.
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
        /// Text, positions and sizes come from the resource file through ApplyResources. The short
        /// press spinner runs 50..750 in steps of 50, default 100, and the long press spinner runs
        /// 1000..3750 in steps of 250, default 1000. Both are ReadOnly, so values change only by
        /// the spin arrows or keys. Their ValueChanged handlers are attached here once and, unlike
        /// the combo handlers, stay attached while UpdateTopButtons loads values. The combo boxes
        /// use DropDownList, so only listed items can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucMobileTopButtons));
            this.panelTopMobile = new Panel();
            this.lblErPressTime = new Label();
            this.numErShortPressDurationMobile = new NumericUpDown();
            this.lblErShortPressDuration = new Label();
            this.label95 = new Label();
            this.numLongPressDurationMobile = new NumericUpDown();
            this.label47 = new Label();
            this.lblButtonsMobile = new Label();
            this.pnlPressButton = new Panel();
            this.cbFrontBtn4LongMobile = new ComboBox();
            this.label94 = new Label();
            this.cbFrontBtn3LongMobile = new ComboBox();
            this.label93 = new Label();
            this.cbFrontBtn4ShortMobile = new ComboBox();
            this.label86 = new Label();
            this.cbFrontBtn3ShortMobile = new ComboBox();
            this.label82 = new Label();
            this.lblFrontBtn4 = new Label();
            this.cbFrontBtn1ShortMobile = new ComboBox();
            this.lblFrontBtn3 = new Label();
            this.cbFrontBtn2ShortMobile = new ComboBox();
            this.cbFrontBtn1LongMobile = new ComboBox();
            this.cbFrontBtn2LongMobile = new ComboBox();
            this.panelTopMobile.SuspendLayout();
            ((ISupportInitialize)(this.numErShortPressDurationMobile)).BeginInit();
            ((ISupportInitialize)(this.numLongPressDurationMobile)).BeginInit();
            this.pnlPressButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTopMobile
            // 
            this.panelTopMobile.Controls.Add(this.lblErPressTime);
            this.panelTopMobile.Controls.Add(this.numErShortPressDurationMobile);
            this.panelTopMobile.Controls.Add(this.lblErShortPressDuration);
            this.panelTopMobile.Controls.Add(this.label95);
            this.panelTopMobile.Controls.Add(this.numLongPressDurationMobile);
            this.panelTopMobile.Controls.Add(this.label47);
            resources.ApplyResources(this.panelTopMobile, "panelTopMobile");
            this.panelTopMobile.Name = "panelTopMobile";
            // 
            // lblErPressTime
            // 
            resources.ApplyResources(this.lblErPressTime, "lblErPressTime");
            this.lblErPressTime.Name = "lblErPressTime";
            // 
            // numErShortPressDurationMobile
            // 
            resources.ApplyResources(this.numErShortPressDurationMobile, "numErShortPressDurationMobile");
            this.numErShortPressDurationMobile.BackColor = SystemColors.Window;
            this.numErShortPressDurationMobile.Increment = new decimal(new int[] { 50, 0, 0, 0 });
            this.numErShortPressDurationMobile.Maximum = new decimal(new int[] { 750, 0, 0, 0 });
            this.numErShortPressDurationMobile.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numErShortPressDurationMobile.Name = "numErShortPressDurationMobile";
            this.numErShortPressDurationMobile.ReadOnly = true;
            this.numErShortPressDurationMobile.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.numErShortPressDurationMobile.ValueChanged += new EventHandler(this.numErShortPressDurationMobile_ValueChanged);
            // 
            // lblErShortPressDuration
            // 
            resources.ApplyResources(this.lblErShortPressDuration, "lblErShortPressDuration");
            this.lblErShortPressDuration.Name = "lblErShortPressDuration";
            // 
            // label95
            // 
            resources.ApplyResources(this.label95, "label95");
            this.label95.Name = "label95";
            // 
            // numLongPressDurationMobile
            // 
            resources.ApplyResources(this.numLongPressDurationMobile, "numLongPressDurationMobile");
            this.numLongPressDurationMobile.BackColor = SystemColors.Window;
            this.numLongPressDurationMobile.Increment = new decimal(new int[] { 250, 0, 0, 0 });
            this.numLongPressDurationMobile.Maximum = new decimal(new int[] { 3750, 0, 0, 0 });
            this.numLongPressDurationMobile.Minimum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numLongPressDurationMobile.Name = "numLongPressDurationMobile";
            this.numLongPressDurationMobile.ReadOnly = true;
            this.numLongPressDurationMobile.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numLongPressDurationMobile.ValueChanged += new EventHandler(this.numLongPressDurationMobile_ValueChanged);
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            // 
            // lblButtonsMobile
            // 
            this.lblButtonsMobile.BackColor = SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.lblButtonsMobile, "lblButtonsMobile");
            this.lblButtonsMobile.ForeColor = SystemColors.ActiveCaptionText;
            this.lblButtonsMobile.Name = "lblButtonsMobile";
            // 
            // pnlPressButton
            // 
            this.pnlPressButton.Controls.Add(this.cbFrontBtn4LongMobile);
            this.pnlPressButton.Controls.Add(this.label94);
            this.pnlPressButton.Controls.Add(this.cbFrontBtn3LongMobile);
            this.pnlPressButton.Controls.Add(this.label93);
            this.pnlPressButton.Controls.Add(this.cbFrontBtn4ShortMobile);
            this.pnlPressButton.Controls.Add(this.label86);
            this.pnlPressButton.Controls.Add(this.cbFrontBtn3ShortMobile);
            this.pnlPressButton.Controls.Add(this.label82);
            this.pnlPressButton.Controls.Add(this.lblFrontBtn4);
            this.pnlPressButton.Controls.Add(this.cbFrontBtn1ShortMobile);
            this.pnlPressButton.Controls.Add(this.lblFrontBtn3);
            this.pnlPressButton.Controls.Add(this.cbFrontBtn2ShortMobile);
            this.pnlPressButton.Controls.Add(this.cbFrontBtn1LongMobile);
            this.pnlPressButton.Controls.Add(this.cbFrontBtn2LongMobile);
            resources.ApplyResources(this.pnlPressButton, "pnlPressButton");
            this.pnlPressButton.Name = "pnlPressButton";
            // 
            // cbFrontBtn4LongMobile
            // 
            resources.ApplyResources(this.cbFrontBtn4LongMobile, "cbFrontBtn4LongMobile");
            this.cbFrontBtn4LongMobile.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFrontBtn4LongMobile.FormattingEnabled = true;
            this.cbFrontBtn4LongMobile.Name = "cbFrontBtn4LongMobile";
            // 
            // label94
            // 
            resources.ApplyResources(this.label94, "label94");
            this.label94.Name = "label94";
            // 
            // cbFrontBtn3LongMobile
            // 
            resources.ApplyResources(this.cbFrontBtn3LongMobile, "cbFrontBtn3LongMobile");
            this.cbFrontBtn3LongMobile.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFrontBtn3LongMobile.FormattingEnabled = true;
            this.cbFrontBtn3LongMobile.Name = "cbFrontBtn3LongMobile";
            // 
            // label93
            // 
            resources.ApplyResources(this.label93, "label93");
            this.label93.Name = "label93";
            // 
            // cbFrontBtn4ShortMobile
            // 
            resources.ApplyResources(this.cbFrontBtn4ShortMobile, "cbFrontBtn4ShortMobile");
            this.cbFrontBtn4ShortMobile.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFrontBtn4ShortMobile.FormattingEnabled = true;
            this.cbFrontBtn4ShortMobile.Name = "cbFrontBtn4ShortMobile";
            // 
            // label86
            // 
            resources.ApplyResources(this.label86, "label86");
            this.label86.Name = "label86";
            // 
            // cbFrontBtn3ShortMobile
            // 
            resources.ApplyResources(this.cbFrontBtn3ShortMobile, "cbFrontBtn3ShortMobile");
            this.cbFrontBtn3ShortMobile.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFrontBtn3ShortMobile.FormattingEnabled = true;
            this.cbFrontBtn3ShortMobile.Name = "cbFrontBtn3ShortMobile";
            // 
            // label82
            // 
            resources.ApplyResources(this.label82, "label82");
            this.label82.Name = "label82";
            // 
            // lblFrontBtn4
            // 
            resources.ApplyResources(this.lblFrontBtn4, "lblFrontBtn4");
            this.lblFrontBtn4.Name = "lblFrontBtn4";
            // 
            // cbFrontBtn1ShortMobile
            // 
            resources.ApplyResources(this.cbFrontBtn1ShortMobile, "cbFrontBtn1ShortMobile");
            this.cbFrontBtn1ShortMobile.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFrontBtn1ShortMobile.FormattingEnabled = true;
            this.cbFrontBtn1ShortMobile.Name = "cbFrontBtn1ShortMobile";
            // 
            // lblFrontBtn3
            // 
            resources.ApplyResources(this.lblFrontBtn3, "lblFrontBtn3");
            this.lblFrontBtn3.Name = "lblFrontBtn3";
            // 
            // cbFrontBtn2ShortMobile
            // 
            resources.ApplyResources(this.cbFrontBtn2ShortMobile, "cbFrontBtn2ShortMobile");
            this.cbFrontBtn2ShortMobile.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFrontBtn2ShortMobile.FormattingEnabled = true;
            this.cbFrontBtn2ShortMobile.Name = "cbFrontBtn2ShortMobile";
            // 
            // cbFrontBtn1LongMobile
            // 
            resources.ApplyResources(this.cbFrontBtn1LongMobile, "cbFrontBtn1LongMobile");
            this.cbFrontBtn1LongMobile.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFrontBtn1LongMobile.FormattingEnabled = true;
            this.cbFrontBtn1LongMobile.Name = "cbFrontBtn1LongMobile";
            // 
            // cbFrontBtn2LongMobile
            // 
            resources.ApplyResources(this.cbFrontBtn2LongMobile, "cbFrontBtn2LongMobile");
            this.cbFrontBtn2LongMobile.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFrontBtn2LongMobile.FormattingEnabled = true;
            this.cbFrontBtn2LongMobile.Name = "cbFrontBtn2LongMobile";
            // 
            // ucMobileTopButtons
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.pnlPressButton);
            this.Controls.Add(this.panelTopMobile);
            this.Controls.Add(this.lblButtonsMobile);
            this.Name = "ucMobileTopButtons";
            this.panelTopMobile.ResumeLayout(false);
            this.panelTopMobile.PerformLayout();
            ((ISupportInitialize)(this.numErShortPressDurationMobile)).EndInit();
            ((ISupportInitialize)(this.numLongPressDurationMobile)).EndInit();
            this.pnlPressButton.ResumeLayout(false);
            this.pnlPressButton.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Main

        /// <summary>
        /// Builds only the layout; buttonsCp and modelName stay null and no values are loaded.
        /// </summary>
        public ucMobileTopButtons()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Example: a RadioModelNumber starting with "H56" sets isParadise to true, and one
        /// starting with "XPR" sets it to false. The three setup calls must keep their order,
        /// because binding needs the list and loading needs the bound items to match SelectedValue
        /// against.
        /// </summary>
        public ucMobileTopButtons(ComCodeplug buttonsCp, string prmStr)
        {
            InitializeComponent();
            this.buttonsCp = buttonsCp;
            this.modelName = prmStr;
            // Fills whatever container hosts the control.
            this.Dock = DockStyle.Fill;
            if (buttonsCp.RadioModelNumber.StartsWith("M28") || buttonsCp.RadioModelNumber.StartsWith("H56") || buttonsCp.RadioModelNumber.StartsWith("H81"))
            {
                this.EnableParadise(true);
            }
            else
            {
                this.EnableParadise(false);
            }
            this.SetupButtonItemList();
            this.SetupListItemMember();
            this.UpdateTopButtons();
        }

        /// <summary>
        /// Only stores the flag; nothing on screen changes until UpdateTopButtons reads it.
        /// </summary>
        private void EnableParadise(bool prmBool)
        {
            this.isParadise = prmBool;
        }

        /// <summary>
        /// Copies the codeplug into the controls and decides whether buttons 3 and 4 are available.
        /// </summary>
        private void UpdateTopButtons()
        {
            // Example: modelName "XPR5550" shows buttons 3 and 4 when isParadise is true but hides
            // them when it is false, since the non-Paradise case needs an "XPR45" prefix.
            if (isParadise)
            {
                this.EnableButtonPressCtrl(modelName.StartsWith("XPR55"));
            }
            else
            {
                this.EnableButtonPressCtrl(modelName.StartsWith("XPR45"));
            }

            // Detached so that setting SelectedValue below does not trigger SaveUndo,
            // MatchButtonSettings or a write back to the codeplug.
            this.UnhookEventHanlder();

            // Stored durations outside the control's 50..750 range are replaced by 100 in the codeplug
            // itself, because NumericUpDown.Value throws ArgumentOutOfRangeException outside
            // Minimum..Maximum.
            if (buttonsCp.ErShortPressDuration >= Convert.ToUInt16(this.numErShortPressDurationMobile.Minimum) && buttonsCp.ErShortPressDuration <= Convert.ToUInt16(this.numErShortPressDurationMobile.Maximum))
            {
                numErShortPressDurationMobile.Value = buttonsCp.ErShortPressDuration;
            }
            else
            {
                buttonsCp.ErShortPressDuration = ComConfig.DEFAULT_EMERGENCY_SHORT_PRESS_DURATION;
                numErShortPressDurationMobile.Value = buttonsCp.ErShortPressDuration;
            }
            // Likewise, stored long press durations outside the control's 1000..3750 range are
            // replaced by 1000.
            if (buttonsCp.LongPressDuration >= Convert.ToUInt16(this.numLongPressDurationMobile.Minimum) && buttonsCp.LongPressDuration <= Convert.ToUInt16(this.numLongPressDurationMobile.Maximum))
            {
                numLongPressDurationMobile.Value = buttonsCp.LongPressDuration;
            }
            else
            {
                buttonsCp.LongPressDuration = ComConfig.DEFAULT_LONG_PRESS_DURATION;
                numLongPressDurationMobile.Value = buttonsCp.LongPressDuration;
            }

            // Each selection is made by ID, matched against the ButtonID of the bound items; the
            // byte fields are widened to int for that match.
            cbFrontBtn1ShortMobile.SelectedValue = (int)buttonsCp.FrontButton1ShortPress;
            cbFrontBtn1LongMobile.SelectedValue = (int)buttonsCp.FrontButton1LongPress;
            cbFrontBtn2ShortMobile.SelectedValue = (int)buttonsCp.FrontButton2ShortPress;
            cbFrontBtn2LongMobile.SelectedValue = (int)buttonsCp.FrontButton2LongPress;
            cbFrontBtn3ShortMobile.SelectedValue = (int)buttonsCp.FrontButton3ShortPress;
            cbFrontBtn3LongMobile.SelectedValue = (int)buttonsCp.FrontButton3LongPress;
            cbFrontBtn4ShortMobile.SelectedValue = (int)buttonsCp.FrontButton4ShortPress;
            cbFrontBtn4LongMobile.SelectedValue = (int)buttonsCp.FrontButton4LongPress;

            // Reattached once all eight selections are in place, so later changes come only from
            // the user.
            this.HookupEventHandler();
        }

        /// <summary>
        /// Shows or hides, and enables or disables, the button 3 and 4 name labels and their four
        /// combo boxes; the other labels are left as they are. Hidden combos stay bound and still
        /// receive values in UpdateTopButtons.
        /// </summary>
        private void EnableButtonPressCtrl(bool prmBool)
        {
            this.lblFrontBtn3.Visible = prmBool;
            this.lblFrontBtn4.Visible = prmBool;
            cbFrontBtn3ShortMobile.Enabled = prmBool;
            cbFrontBtn3ShortMobile.Visible = prmBool;
            cbFrontBtn3LongMobile.Enabled = prmBool;
            cbFrontBtn3LongMobile.Visible = prmBool;
            cbFrontBtn4ShortMobile.Enabled = prmBool;
            cbFrontBtn4ShortMobile.Visible = prmBool;
            cbFrontBtn4LongMobile.Enabled = prmBool;
            cbFrontBtn4LongMobile.Visible = prmBool;

        }
        /// <summary>
        /// Binds every front-button combo to the current item list, showing ButtonStr and using
        /// ButtonID as the value.
        /// </summary>
        private void SetupListItemMember()
        {
            // Assigning DataSource raises SelectedIndexChanged, so the handlers are detached for
            // the whole binding pass.
            this.UnhookEventHanlder();
            //front buttons
            this.cbFrontBtn1ShortMobile.DisplayMember = "ButtonStr";
            this.cbFrontBtn1ShortMobile.ValueMember = "ButtonID";
            // Each combo gets its own list copy because combo boxes bound to the same list
            // instance share one CurrencyManager, and picking an item in one would move all of
            // them.
            this.cbFrontBtn1ShortMobile.DataSource = new List<Button>(this.listMobileBottons);

            this.cbFrontBtn1LongMobile.DisplayMember = "ButtonStr";
            this.cbFrontBtn1LongMobile.ValueMember = "ButtonID";
            this.cbFrontBtn1LongMobile.DataSource = new List<Button>(this.listMobileBottons);

            this.cbFrontBtn2ShortMobile.DisplayMember = "ButtonStr";
            this.cbFrontBtn2ShortMobile.ValueMember = "ButtonID";
            this.cbFrontBtn2ShortMobile.DataSource = new List<Button>(this.listMobileBottons);

            this.cbFrontBtn2LongMobile.DisplayMember = "ButtonStr";
            this.cbFrontBtn2LongMobile.ValueMember = "ButtonID";
            this.cbFrontBtn2LongMobile.DataSource = new List<Button>(this.listMobileBottons);

            this.cbFrontBtn3ShortMobile.DisplayMember = "ButtonStr";
            this.cbFrontBtn3ShortMobile.ValueMember = "ButtonID";
            this.cbFrontBtn3ShortMobile.DataSource = new List<Button>(this.listMobileBottons);

            this.cbFrontBtn3LongMobile.DisplayMember = "ButtonStr";
            this.cbFrontBtn3LongMobile.ValueMember = "ButtonID";
            this.cbFrontBtn3LongMobile.DataSource = new List<Button>(this.listMobileBottons);

            this.cbFrontBtn4ShortMobile.DisplayMember = "ButtonStr";
            this.cbFrontBtn4ShortMobile.ValueMember = "ButtonID";
            this.cbFrontBtn4ShortMobile.DataSource = new List<Button>(this.listMobileBottons);

            this.cbFrontBtn4LongMobile.DisplayMember = "ButtonStr";
            this.cbFrontBtn4LongMobile.ValueMember = "ButtonID";
            this.cbFrontBtn4LongMobile.DataSource = new List<Button>(this.listMobileBottons);
            this.HookupEventHandler();
        }
        /// <summary>
        /// Attaches one handler per combo; every caller first calls UnhookEventHanlder, so each
        /// handler ends up attached once.
        /// </summary>
        private void HookupEventHandler()
        {
            this.cbFrontBtn1ShortMobile.SelectedIndexChanged += new EventHandler(cbFrontBtn1ShortMobile_SelectedIndexChanged);
            this.cbFrontBtn1LongMobile.SelectedIndexChanged += new EventHandler(cbFrontBtn1LongMobile_SelectedIndexChanged);
            this.cbFrontBtn2ShortMobile.SelectedIndexChanged += new EventHandler(cbFrontBtn2ShortMobile_SelectedIndexChanged);
            this.cbFrontBtn2LongMobile.SelectedIndexChanged += new EventHandler(cbFrontBtn2LongMobile_SelectedIndexChanged);
            this.cbFrontBtn3ShortMobile.SelectedIndexChanged += new EventHandler(cbFrontBtn3ShortMobile_SelectedIndexChanged);
            this.cbFrontBtn3LongMobile.SelectedIndexChanged += new EventHandler(cbFrontBtn3LongMobile_SelectedIndexChanged);
            this.cbFrontBtn4ShortMobile.SelectedIndexChanged += new EventHandler(cbFrontBtn4ShortMobile_SelectedIndexChanged);
            this.cbFrontBtn4LongMobile.SelectedIndexChanged += new EventHandler(cbFrontBtn4LongMobile_SelectedIndexChanged);
        }

        /// <summary>
        /// Removing with a new delegate works because delegates compare equal by target and method;
        /// removing one that is not attached does nothing.
        /// </summary>
        private void UnhookEventHanlder()
        {
            this.cbFrontBtn1ShortMobile.SelectedIndexChanged -= new EventHandler(cbFrontBtn1ShortMobile_SelectedIndexChanged);
            this.cbFrontBtn1LongMobile.SelectedIndexChanged -= new EventHandler(cbFrontBtn1LongMobile_SelectedIndexChanged);
            this.cbFrontBtn2ShortMobile.SelectedIndexChanged -= new EventHandler(cbFrontBtn2ShortMobile_SelectedIndexChanged);
            this.cbFrontBtn2LongMobile.SelectedIndexChanged -= new EventHandler(cbFrontBtn2LongMobile_SelectedIndexChanged);
            this.cbFrontBtn3ShortMobile.SelectedIndexChanged -= new EventHandler(cbFrontBtn3ShortMobile_SelectedIndexChanged);
            this.cbFrontBtn3LongMobile.SelectedIndexChanged -= new EventHandler(cbFrontBtn3LongMobile_SelectedIndexChanged);
            this.cbFrontBtn4ShortMobile.SelectedIndexChanged -= new EventHandler(cbFrontBtn4ShortMobile_SelectedIndexChanged);
            this.cbFrontBtn4LongMobile.SelectedIndexChanged -= new EventHandler(cbFrontBtn4LongMobile_SelectedIndexChanged);
        }

        /// <summary>
        /// Picks the button item list by model prefix. "XPR43" and "XPR53" use the numbered list
        /// built with the isParadise flag, "XPR45" and "XPR55" have their own lists, and any other
        /// name falls back to the numbered list. Example: "XPR4550" gets SetupButtonItemList45.
        /// </summary>
        private void SetupButtonItemList()
        {
            // Replaced in every branch below, so the list always comes from ButtonCommon.
            this.listMobileBottons = new List<Button>();

            if (this.modelName.StartsWith("XPR43") || this.modelName.StartsWith("XPR53"))
            {
                this.listMobileBottons = ButtonCommon.SetupNumButtonItemList(isParadise);
            }
            else
            {
                if (this.modelName.StartsWith("XPR45"))
                {
                    this.listMobileBottons = ButtonCommon.SetupButtonItemList45();
                }
                else
                {
                    if (this.modelName.StartsWith("XPR55"))
                    {
                        this.listMobileBottons = ButtonCommon.SetupButtonItemList55();
                    }
                    else
                    {
                        this.listMobileBottons = ButtonCommon.SetupNumButtonItemList(isParadise);
                    }
                }
            }

        }

        #endregion  Main


        #region Event Handlers - ComboBox

        /// <summary>
        /// Handlers detach first so that MatchButtonSettings may change the partner combo without
        /// re-entering another handler. The undo snapshot is taken before the codeplug changes.
        /// FrontButton1ShortPress still holds the previous value when it is passed, because it is
        /// overwritten only afterwards.
        /// </summary>
        private void cbFrontBtn1ShortMobile_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.UnhookEventHanlder();
                this.SaveUndo();
                ButtonCommon.MatchButtonSettings(this.cbFrontBtn1ShortMobile, this.cbFrontBtn1LongMobile, this.buttonsCp.FrontButton1ShortPress);
                // Both the short and the long value are read back, since MatchButtonSettings may
                // have changed the long combo as well.
                this.buttonsCp.FrontButton1ShortPress = Convert.ToByte(this.cbFrontBtn1ShortMobile.SelectedValue);
                this.buttonsCp.FrontButton1LongPress = Convert.ToByte(this.cbFrontBtn1LongMobile.SelectedValue);
                this.HookupEventHandler();
            }
            catch (Exception exc)
            {

                // Errors are only written to the console; the codeplug keeps whatever was written
                // before the failure.
                Console.WriteLine("Exception error - cbFrontBtn1ShortMobile_SelectedIndexChanged : " + exc.ToString());
            }
        }

        /// <summary>
        /// Same steps as the short handler with the roles swapped: the long combo is the one that
        /// changed and the short combo is its partner, given the old long value.
        /// </summary>
        private void cbFrontBtn1LongMobile_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.UnhookEventHanlder();
                this.SaveUndo();
                ButtonCommon.MatchButtonSettings(this.cbFrontBtn1LongMobile, this.cbFrontBtn1ShortMobile, this.buttonsCp.FrontButton1LongPress);
                this.buttonsCp.FrontButton1ShortPress = Convert.ToByte(this.cbFrontBtn1ShortMobile.SelectedValue);
                this.buttonsCp.FrontButton1LongPress = Convert.ToByte(this.cbFrontBtn1LongMobile.SelectedValue);
                this.HookupEventHandler();
            }
            catch (Exception exc)
            {

                Console.WriteLine("Exception Error - cbFrontBtn1LongMobile_SelectedIndexChanged : " + exc.ToString());
            }
        }

        /// <summary>
        /// Button 2 short press: same steps as button 1, pairing cbFrontBtn2ShortMobile with
        /// cbFrontBtn2LongMobile.
        /// </summary>
        private void cbFrontBtn2ShortMobile_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.UnhookEventHanlder();
                this.SaveUndo();
                ButtonCommon.MatchButtonSettings(this.cbFrontBtn2ShortMobile, this.cbFrontBtn2LongMobile, this.buttonsCp.FrontButton2ShortPress);
                this.buttonsCp.FrontButton2ShortPress = Convert.ToByte(this.cbFrontBtn2ShortMobile.SelectedValue);
                this.buttonsCp.FrontButton2LongPress = Convert.ToByte(this.cbFrontBtn2LongMobile.SelectedValue);
                this.HookupEventHandler();
            }
            catch (Exception exc)
            {

                Console.WriteLine("Exception Error - cbFrontBtn2ShortMobile_SelectedIndexChanged : " + exc.ToString());
            }
        }

        /// <summary>
        /// Button 2 long press: the long combo changed, the short combo is the partner.
        /// </summary>
        private void cbFrontBtn2LongMobile_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.UnhookEventHanlder();
                this.SaveUndo();
                ButtonCommon.MatchButtonSettings(this.cbFrontBtn2LongMobile, this.cbFrontBtn2ShortMobile, this.buttonsCp.FrontButton2LongPress);
                this.buttonsCp.FrontButton2ShortPress = Convert.ToByte(this.cbFrontBtn2ShortMobile.SelectedValue);
                this.buttonsCp.FrontButton2LongPress = Convert.ToByte(this.cbFrontBtn2LongMobile.SelectedValue);
                this.HookupEventHandler();
            }
            catch (Exception exc)
            {

                Console.WriteLine("Exception Error - cbFrontBtn2LongMobile_SelectedIndexChanged : " + exc.ToString());
            }
        }

        /// <summary>
        /// Button 3 short press; this combo is visible only when UpdateTopButtons enabled buttons 3
        /// and 4.
        /// </summary>
        private void cbFrontBtn3ShortMobile_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.UnhookEventHanlder();
                this.SaveUndo();
                ButtonCommon.MatchButtonSettings(this.cbFrontBtn3ShortMobile, this.cbFrontBtn3LongMobile, this.buttonsCp.FrontButton3ShortPress);
                this.buttonsCp.FrontButton3ShortPress = Convert.ToByte(this.cbFrontBtn3ShortMobile.SelectedValue);
                this.buttonsCp.FrontButton3LongPress = Convert.ToByte(this.cbFrontBtn3LongMobile.SelectedValue);
                this.HookupEventHandler();
            }
            catch (Exception exc)
            {

                Console.WriteLine("Exception Error - cbFrontBtn2LongMobile_SelectedIndexChanged : " + exc.ToString());
            }
        }

        /// <summary>
        /// Button 3 long press: the long combo changed, the short combo is the partner.
        /// </summary>
        private void cbFrontBtn3LongMobile_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.UnhookEventHanlder();
                this.SaveUndo();
                ButtonCommon.MatchButtonSettings(this.cbFrontBtn3LongMobile, this.cbFrontBtn3ShortMobile, this.buttonsCp.FrontButton3LongPress);
                this.buttonsCp.FrontButton3ShortPress = Convert.ToByte(this.cbFrontBtn3ShortMobile.SelectedValue);
                this.buttonsCp.FrontButton3LongPress = Convert.ToByte(this.cbFrontBtn3LongMobile.SelectedValue);
                this.HookupEventHandler();
            }
            catch (Exception exc)
            {

                Console.WriteLine("Exception Error - cbFrontBtn3LongMobile_SelectedIndexChanged : " + exc.ToString());
            }
        }

        /// <summary>
        /// Button 4 short press, paired with the button 4 long combo.
        /// </summary>
        private void cbFrontBtn4ShortMobile_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.UnhookEventHanlder();
                this.SaveUndo();
                ButtonCommon.MatchButtonSettings(this.cbFrontBtn4ShortMobile, this.cbFrontBtn4LongMobile, this.buttonsCp.FrontButton4ShortPress);
                this.buttonsCp.FrontButton4ShortPress = Convert.ToByte(this.cbFrontBtn4ShortMobile.SelectedValue);
                this.buttonsCp.FrontButton4LongPress = Convert.ToByte(this.cbFrontBtn4LongMobile.SelectedValue);
                this.HookupEventHandler();
            }
            catch (Exception exc)
            {

                Console.WriteLine("Exception Error - cbFrontBtn4ShortMobile_SelectedIndexChanged : " + exc.ToString());
            }
        }

        /// <summary>
        /// Button 4 long press: both button 4 fields are rewritten from the combos after matching.
        /// </summary>
        private void cbFrontBtn4LongMobile_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.UnhookEventHanlder();
                this.SaveUndo();
                ButtonCommon.MatchButtonSettings(this.cbFrontBtn4LongMobile, this.cbFrontBtn4ShortMobile, this.buttonsCp.FrontButton4LongPress);
                this.buttonsCp.FrontButton4ShortPress = Convert.ToByte(this.cbFrontBtn4ShortMobile.SelectedValue);
                this.buttonsCp.FrontButton4LongPress = Convert.ToByte(this.cbFrontBtn4LongMobile.SelectedValue);
                this.HookupEventHandler();
            }
            catch (Exception exc)
            {

                Console.WriteLine("Exception Error - cbFrontBtn4LongMobile_SelectedIndexChanged : " + exc.ToString());
            }
        }




        #endregion

        #region Event Handlers - NumericUpDown

        /// <summary>
        /// The spinner range 50..750 fits a ushort, and its steps of 50 keep the value whole, so
        /// the cast keeps the value. A sender that is not a NumericUpDown writes
        /// ComConfig.DEFAULT_EMERGENCY_SHORT_PRESS_DURATION instead.
        /// </summary>
        private void numErShortPressDurationMobile_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The snapshot is taken before the duration is overwritten, so undo restores the
                // previous value.
                this.SaveUndo();
                NumericUpDown theSender = sender as NumericUpDown;
                if (theSender != null)
                {
                    this.buttonsCp.ErShortPressDuration = (ushort)theSender.Value;
                }
                else
                {
                    this.buttonsCp.ErShortPressDuration = ComConfig.DEFAULT_EMERGENCY_SHORT_PRESS_DURATION;
                }
            }
            catch (Exception exc)
            {

                Console.WriteLine("Exception Error - numErShortPressDurationMobile_ValueChanged : " + exc.ToString());
            }
        }

        /// <summary>
        /// The range 1000..3750 in steps of 250 fits a ushort exactly. A sender that is not a
        /// NumericUpDown writes ComConfig.DEFAULT_LONG_PRESS_DURATION.
        /// </summary>
        private void numLongPressDurationMobile_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.SaveUndo();
                NumericUpDown theSender = sender as NumericUpDown;
                if (theSender != null)
                {
                    this.buttonsCp.LongPressDuration = (ushort)theSender.Value;
                }
                else
                {
                    this.buttonsCp.LongPressDuration = ComConfig.DEFAULT_LONG_PRESS_DURATION;
                }
            }
            catch (Exception exc)
            {

                Console.WriteLine("Exception Error - numLongPressDurationMobile_ValueChanged : " + exc.ToString());
            }
        }

        /// <summary>
        /// Writes KnobPressDuration from a NumericUpDown sender and 500 otherwise. Here the sender
        /// is cast before SaveUndo is called.
        /// </summary>
        private void numKnobDurationTimer_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                NumericUpDown theSender = sender as NumericUpDown;
                this.SaveUndo();
                if (theSender != null)
                {
                    this.buttonsCp.KnobPressDuration = (ushort)theSender.Value;
                }
                else
                {
                    this.buttonsCp.KnobPressDuration = (ushort)500;
                }
            }
            catch (Exception exc)
            {

                Console.WriteLine("Exception Error - numLongPressDurationMobile_ValueChanged : " + exc.ToString());
            }
        }

        #endregion

        #region Private void handler

        /// <summary>
        /// Reaches the ucButtons two levels up, for example through a panel that hosts this
        /// control. This requires a parent to be set already. If the grandparent is some other
        /// control, no snapshot is taken and the edit still goes ahead.
        /// </summary>
        private void SaveUndo()
        {
            ucButtons ucBtnTop = this.Parent.Parent as ucButtons;
            if (ucBtnTop != null)
            {
                ucBtnTop.SaveUndoEventCodeplug();
            }
        }
        #endregion
    }
}
