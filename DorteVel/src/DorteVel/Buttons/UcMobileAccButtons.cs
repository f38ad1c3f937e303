/*
 * A user control that edits, in the codeplug, the short-press and long-press actions of three
 * accessory buttons (no dot, one dot, two dots) through six drop-down lists. The constructor picks
 * the list of choices from the model name, binds a separate copy of it to each drop-down, and then
 * selects the values stored in the codeplug. When a selection changes, the handler records an undo
 * snapshot and lets ButtonCommon.MatchButtonSettings reconcile the changed list with its partner.
 * It then writes both selections back as bytes. Handlers are always unhooked around programmatic
 * changes to the lists, so those changes do not re-enter the handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorteVel.CodeplugArea;
namespace DorteVel.Buttons
{
    public class ucMobileAccButtons : UserControl
    {

        /// <summary>
        /// Codeplug that the drop-downs read from in UpdateAccButtons and write to in every
        /// SelectedIndexChanged handler.
        /// </summary>
        ComCodeplug buttonsCp;

        /// <summary>
        /// Model name passed to the constructor; only its prefix is tested, to choose the list of
        /// choices.
        /// </summary>
        String modelName;

        /// <summary>
        /// Master list of choices; each drop-down is bound to its own copy, not to this instance.
        /// </summary>
        private List<Button> listMobileAccBottons = new List<Button>();

        /// <summary>
        /// Designer component container, released in Dispose when it is not null.
        /// </summary>
        private IContainer components = null;
        private Panel panelAccMobile;
        private Label label74;
        private Label label73;
        private Label label71;
        private Label label70;
        private Label label51;
        private ComboBox cbAcc1DotBtnShortMobile;
        private ComboBox cbAcc2DotBtnLongMobile;
        private ComboBox cbAcc2DotBtnShortMobile;
        private ComboBox cbAcc1DotBtnLongMobile;
        private ComboBox cbAccNoDotBtnLongMobile;
        private Label lblAccessoryButtonsMobile;
        private ComboBox cbAccNoDotBtnShortMobile;


        /// <summary>
        /// Builds the child controls only; no list is bound and no codeplug is attached.
        /// </summary>
        public ucMobileAccButtons()
        {
            InitializeComponent();
          
        }

        /// <summary>
        /// The order matters: isParadise must be set before SetupButtonItemList reads it, and the
        /// lists must be bound before UpdateAccButtons sets SelectedValue.
        /// </summary>
        public ucMobileAccButtons(ComCodeplug buttonsCp, String prmStr)
        {      
            InitializeComponent();
            this.buttonsCp = buttonsCp;
            modelName = prmStr;      
            Dock = DockStyle.Fill;
            // A codeplug RadioModelNumber starting with M28, H56 or H81 sets isParadise, which is
            // passed to ButtonCommon.SetupNumButtonItemList.
            if (buttonsCp.RadioModelNumber.StartsWith("M28") || buttonsCp.RadioModelNumber.StartsWith("H56") || buttonsCp.RadioModelNumber.StartsWith("H81"))
            {
                isParadise = true;
            }
            else
            {
                isParadise = false;
            }
            SetupButtonItemList();
            SetupListItemMember();
            UpdateAccButtons(); 
        }

        /// <summary>
        /// The field initializer runs before the constructor body, so the value set in the
        /// constructor is the one that stays.
        /// </summary>
        private bool isParadise = false;

        /// <summary>
        /// Copies the six codeplug fields into the drop-downs. Handlers are detached first, so
        /// loading the values does not write them back or record an undo step.
        /// </summary>
        private void UpdateAccButtons()
        {
            UnhookEventHanlder();
            // The cast boxes the codeplug value as an int before it is matched against each item's
            // ButtonID through ValueMember.
            cbAccNoDotBtnShortMobile.SelectedValue = (int)buttonsCp.AccessoryNoDotButtonShortPress;
			cbAccNoDotBtnLongMobile.SelectedValue = (int)buttonsCp.AccessoryNoDotButtonLongPress;
			
            cbAcc1DotBtnShortMobile.SelectedValue = (int)buttonsCp.Accessory1DotButtonShortPress;
			cbAcc1DotBtnLongMobile.SelectedValue = (int)buttonsCp.Accessory1DotButtonLongPress;
            
            cbAcc2DotBtnShortMobile.SelectedValue = (int)buttonsCp.Accessory2DotButtonShortPress;
			cbAcc2DotBtnLongMobile.SelectedValue = (int)buttonsCp.Accessory2DotButtonLongPress;
            
            HookupEventHandler();
        }

        //Setup List Items
        private void SetupListItemMember()
        {
            UnhookEventHanlder();
            
			//Acc No Dot Short Mobile
            cbAccNoDotBtnShortMobile.DisplayMember = "ButtonStr";
            cbAccNoDotBtnShortMobile.ValueMember = "ButtonID";
            // Each drop-down gets a new list rather than the shared one. Drop-downs bound to the
            // same object in one binding context share a position, and choosing an item in one
            // would move the others.
            cbAccNoDotBtnShortMobile.DataSource = new List<Button>(listMobileAccBottons);

            //Acc No Dot Long Mobile
            cbAccNoDotBtnLongMobile.DisplayMember = "ButtonStr";
            cbAccNoDotBtnLongMobile.ValueMember = "ButtonID";
            cbAccNoDotBtnLongMobile.DataSource = new List<Button>(listMobileAccBottons);
            
			//Acc 1 Dot Short Mobile
            cbAcc1DotBtnShortMobile.DisplayMember = "ButtonStr";
            cbAcc1DotBtnShortMobile.ValueMember = "ButtonID";
            cbAcc1DotBtnShortMobile.DataSource = new List<Button>(listMobileAccBottons);

			//Acc 1 Dot Long Mobile
            cbAcc1DotBtnLongMobile.DisplayMember = "ButtonStr";
            cbAcc1DotBtnLongMobile.ValueMember = "ButtonID";
            cbAcc1DotBtnLongMobile.DataSource = new List<Button>(listMobileAccBottons);

			//Acc 2 Dot Short Mobile
            cbAcc2DotBtnShortMobile.DisplayMember = "ButtonStr";
            cbAcc2DotBtnShortMobile.ValueMember = "ButtonID";
            cbAcc2DotBtnShortMobile.DataSource = new List<Button>(listMobileAccBottons);

			//Acc 2 Dot Long Mobile
            cbAcc2DotBtnLongMobile.DisplayMember = "ButtonStr";
            cbAcc2DotBtnLongMobile.ValueMember = "ButtonID";
            cbAcc2DotBtnLongMobile.DataSource = new List<Button>(listMobileAccBottons);
            
			HookupEventHandler();
        }

        //Hook up Event handler
        private void HookupEventHandler()
        {  
			cbAccNoDotBtnShortMobile.SelectedIndexChanged            += new EventHandler(cbAccNoDotBtnShortMobile_SelectedIndexChanged);
			cbAccNoDotBtnLongMobile.SelectedIndexChanged             += new EventHandler(cbAccNoDotBtnLongMobile_SelectedIndexChanged);
            cbAcc1DotBtnShortMobile.SelectedIndexChanged             += new EventHandler(cbAcc1DotBtnShortMobile_SelectedIndexChanged);
			cbAcc1DotBtnLongMobile.SelectedIndexChanged              += new EventHandler(cbAcc1DotBtnLongMobile_SelectedIndexChanged);
            cbAcc2DotBtnShortMobile.SelectedIndexChanged             += new EventHandler(cbAcc2DotBtnShortMobile_SelectedIndexChanged);
			cbAcc2DotBtnLongMobile.SelectedIndexChanged              += new EventHandler(cbAcc2DotBtnLongMobile_SelectedIndexChanged);
        }

        //Unhook EventHandler
        private void UnhookEventHanlder()
        {		  
			cbAccNoDotBtnShortMobile.SelectedIndexChanged            -= new EventHandler(cbAccNoDotBtnShortMobile_SelectedIndexChanged);
			cbAccNoDotBtnLongMobile.SelectedIndexChanged             -= new EventHandler(cbAccNoDotBtnLongMobile_SelectedIndexChanged);
            cbAcc1DotBtnShortMobile.SelectedIndexChanged             -= new EventHandler(cbAcc1DotBtnShortMobile_SelectedIndexChanged);
			cbAcc1DotBtnLongMobile.SelectedIndexChanged              -= new EventHandler(cbAcc1DotBtnLongMobile_SelectedIndexChanged);
            cbAcc2DotBtnShortMobile.SelectedIndexChanged             -= new EventHandler(cbAcc2DotBtnShortMobile_SelectedIndexChanged);
			cbAcc2DotBtnLongMobile.SelectedIndexChanged              -= new EventHandler(cbAcc2DotBtnLongMobile_SelectedIndexChanged);
        }

        
        /// <summary>
        /// Example: "XPR4550" gets SetupButtonItemList45 and "XPR5580" gets SetupButtonItemList55.
        /// The XPR43 and XPR53 prefixes, and every other model, get
        /// SetupNumButtonItemList(isParadise).
        /// </summary>
        private void SetupButtonItemList()
        {
            listMobileAccBottons = new List<Button>();
            if (modelName.StartsWith("XPR43") || modelName.StartsWith("XPR53"))
            {       
                listMobileAccBottons = ButtonCommon.SetupNumButtonItemList(isParadise);
            }
            else if (modelName.StartsWith("XPR45"))
            {      
                listMobileAccBottons = ButtonCommon.SetupButtonItemList45();
            }
            else if (modelName.StartsWith("XPR55"))
            {
                listMobileAccBottons = ButtonCommon.SetupButtonItemList55();
            }
            else
            {
                listMobileAccBottons = ButtonCommon.SetupNumButtonItemList(isParadise);
            }
        }


        #region Event Handle      

        /*************************************/
		/*******Accessory Button Settings*****/
		/*************************************/
        //cbAccNoDotBtnShortMobile
        private void cbAccNoDotBtnShortMobile_SelectedIndexChanged(object sender, EventArgs e)
        {
            UnhookEventHanlder();
            // Called before the codeplug is written, so the undo snapshot holds the values from
            // before the change.
            SaveUndo();

            ButtonCommon.MatchButtonSettings(cbAccNoDotBtnShortMobile, cbAccNoDotBtnLongMobile, buttonsCp.AccessoryNoDotButtonShortPress);
            // Both the short and long values are read back, because MatchButtonSettings receives
            // the partner drop-down as well.
            buttonsCp.AccessoryNoDotButtonShortPress = Convert.ToByte(cbAccNoDotBtnShortMobile.SelectedValue);
            buttonsCp.AccessoryNoDotButtonLongPress = Convert.ToByte(cbAccNoDotBtnLongMobile.SelectedValue);

            HookupEventHandler();
        }

        //cbAccNoDotBtnLongMobile
        private void cbAccNoDotBtnLongMobile_SelectedIndexChanged(object sender, EventArgs e)
        {
            UnhookEventHanlder();
            SaveUndo();

            ButtonCommon.MatchButtonSettings(cbAccNoDotBtnLongMobile, cbAccNoDotBtnShortMobile, buttonsCp.AccessoryNoDotButtonLongPress);
            buttonsCp.AccessoryNoDotButtonShortPress = Convert.ToByte(cbAccNoDotBtnShortMobile.SelectedValue);
            buttonsCp.AccessoryNoDotButtonLongPress = Convert.ToByte(cbAccNoDotBtnLongMobile.SelectedValue);

            HookupEventHandler();
        }

        //cbAcc1DotBtnShortMobile
        private void cbAcc1DotBtnShortMobile_SelectedIndexChanged(object sender, EventArgs e)
        {
            UnhookEventHanlder();
            SaveUndo();

            ButtonCommon.MatchButtonSettings(cbAcc1DotBtnShortMobile, cbAcc1DotBtnLongMobile, buttonsCp.Accessory1DotButtonShortPress);
            buttonsCp.Accessory1DotButtonShortPress = Convert.ToByte(cbAcc1DotBtnShortMobile.SelectedValue);
            buttonsCp.Accessory1DotButtonLongPress = Convert.ToByte(cbAcc1DotBtnLongMobile.SelectedValue);

            HookupEventHandler();
        }

        //cbAcc1DotBtnLongMobile
        private void cbAcc1DotBtnLongMobile_SelectedIndexChanged(object sender, EventArgs e)
        {
            UnhookEventHanlder();
            SaveUndo();



            ButtonCommon.MatchButtonSettings(cbAcc1DotBtnLongMobile, cbAcc1DotBtnShortMobile, buttonsCp.Accessory1DotButtonLongPress);
            buttonsCp.Accessory1DotButtonShortPress = Convert.ToByte(cbAcc1DotBtnShortMobile.SelectedValue);
            buttonsCp.Accessory1DotButtonLongPress = Convert.ToByte(cbAcc1DotBtnLongMobile.SelectedValue);


            HookupEventHandler();
        }

        //cbAcc2DotBtnShortMobile
        private void cbAcc2DotBtnShortMobile_SelectedIndexChanged(object sender, EventArgs e)
        {
            UnhookEventHanlder();
            SaveUndo();

            ButtonCommon.MatchButtonSettings(cbAcc2DotBtnShortMobile, cbAcc2DotBtnLongMobile, buttonsCp.Accessory2DotButtonShortPress);
            buttonsCp.Accessory2DotButtonShortPress = Convert.ToByte(cbAcc2DotBtnShortMobile.SelectedValue);
            buttonsCp.Accessory2DotButtonLongPress = Convert.ToByte(cbAcc2DotBtnLongMobile.SelectedValue);


   
            
            HookupEventHandler();
        }

        //cbAcc2DotBtnLongMobile
        private void cbAcc2DotBtnLongMobile_SelectedIndexChanged(object sender, EventArgs e)
        {
            UnhookEventHanlder();
            SaveUndo();

            ButtonCommon.MatchButtonSettings(cbAcc2DotBtnLongMobile, cbAcc2DotBtnShortMobile, buttonsCp.Accessory2DotButtonLongPress);
            buttonsCp.Accessory2DotButtonShortPress = Convert.ToByte(cbAcc2DotBtnShortMobile.SelectedValue);
            buttonsCp.Accessory2DotButtonLongPress = Convert.ToByte(cbAcc2DotBtnLongMobile.SelectedValue);


            
            HookupEventHandler();
        }

        //Save undo
        private void SaveUndo()
        {
            ucButtons ucBtn = this.Parent.Parent as ucButtons;
            if (ucBtn != null)
            {               
                ucBtn.SaveUndoEventCodeplug();
            }
        }
        #endregion

        /// <summary>
        /// Releases the designer components when disposing is true, then lets UserControl release
        /// the child controls.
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
        /// Creates the controls and applies the layout and text from the resource file. It also
        /// subscribes each drop-down's handler; the constructor later replaces that subscription
        /// through the unhook and hook pair.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucMobileAccButtons));
            this.panelAccMobile = new Panel();
            this.label74 = new Label();
            this.label73 = new Label();
            this.label71 = new Label();
            this.label70 = new Label();
            this.label51 = new Label();
            this.cbAccNoDotBtnShortMobile = new ComboBox();
            this.cbAcc1DotBtnShortMobile = new ComboBox();
            this.cbAcc2DotBtnLongMobile = new ComboBox();
            this.cbAcc2DotBtnShortMobile = new ComboBox();
            this.cbAcc1DotBtnLongMobile = new ComboBox();
            this.cbAccNoDotBtnLongMobile = new ComboBox();
            this.lblAccessoryButtonsMobile = new Label();
            this.panelAccMobile.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelAccMobile
            // 
            resources.ApplyResources(this.panelAccMobile, "panelAccMobile");
            this.panelAccMobile.Controls.Add(this.label74);
            this.panelAccMobile.Controls.Add(this.label73);
            this.panelAccMobile.Controls.Add(this.label71);
            this.panelAccMobile.Controls.Add(this.label70);
            this.panelAccMobile.Controls.Add(this.label51);
            this.panelAccMobile.Controls.Add(this.cbAccNoDotBtnShortMobile);
            this.panelAccMobile.Controls.Add(this.cbAcc1DotBtnShortMobile);
            this.panelAccMobile.Controls.Add(this.cbAcc2DotBtnLongMobile);
            this.panelAccMobile.Controls.Add(this.cbAcc2DotBtnShortMobile);
            this.panelAccMobile.Controls.Add(this.cbAcc1DotBtnLongMobile);
            this.panelAccMobile.Controls.Add(this.cbAccNoDotBtnLongMobile);
            this.panelAccMobile.Name = "panelAccMobile";
            // 
            // label74
            // 
            resources.ApplyResources(this.label74, "label74");
            this.label74.Name = "label74";
            // 
            // label73
            // 
            resources.ApplyResources(this.label73, "label73");
            this.label73.Name = "label73";
            // 
            // label71
            // 
            resources.ApplyResources(this.label71, "label71");
            this.label71.Name = "label71";
            // 
            // label70
            // 
            resources.ApplyResources(this.label70, "label70");
            this.label70.Name = "label70";
            // 
            // label51
            // 
            resources.ApplyResources(this.label51, "label51");
            this.label51.Name = "label51";
            // 
            // cbAccNoDotBtnShortMobile
            // 
            resources.ApplyResources(this.cbAccNoDotBtnShortMobile, "cbAccNoDotBtnShortMobile");
            this.cbAccNoDotBtnShortMobile.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAccNoDotBtnShortMobile.FormattingEnabled = true;
            this.cbAccNoDotBtnShortMobile.Name = "cbAccNoDotBtnShortMobile";
            this.cbAccNoDotBtnShortMobile.SelectedIndexChanged += new EventHandler(this.cbAccNoDotBtnShortMobile_SelectedIndexChanged);
            // 
            // cbAcc1DotBtnShortMobile
            // 
            resources.ApplyResources(this.cbAcc1DotBtnShortMobile, "cbAcc1DotBtnShortMobile");
            this.cbAcc1DotBtnShortMobile.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAcc1DotBtnShortMobile.FormattingEnabled = true;
            this.cbAcc1DotBtnShortMobile.Name = "cbAcc1DotBtnShortMobile";
            this.cbAcc1DotBtnShortMobile.SelectedIndexChanged += new EventHandler(this.cbAcc1DotBtnShortMobile_SelectedIndexChanged);
            // 
            // cbAcc2DotBtnLongMobile
            // 
            resources.ApplyResources(this.cbAcc2DotBtnLongMobile, "cbAcc2DotBtnLongMobile");
            this.cbAcc2DotBtnLongMobile.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAcc2DotBtnLongMobile.FormattingEnabled = true;
            this.cbAcc2DotBtnLongMobile.Name = "cbAcc2DotBtnLongMobile";
            this.cbAcc2DotBtnLongMobile.SelectedIndexChanged += new EventHandler(this.cbAcc2DotBtnLongMobile_SelectedIndexChanged);
            // 
            // cbAcc2DotBtnShortMobile
            // 
            resources.ApplyResources(this.cbAcc2DotBtnShortMobile, "cbAcc2DotBtnShortMobile");
            this.cbAcc2DotBtnShortMobile.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAcc2DotBtnShortMobile.FormattingEnabled = true;
            this.cbAcc2DotBtnShortMobile.Name = "cbAcc2DotBtnShortMobile";
            this.cbAcc2DotBtnShortMobile.SelectedIndexChanged += new EventHandler(this.cbAcc2DotBtnShortMobile_SelectedIndexChanged);
            // 
            // cbAcc1DotBtnLongMobile
            // 
            resources.ApplyResources(this.cbAcc1DotBtnLongMobile, "cbAcc1DotBtnLongMobile");
            this.cbAcc1DotBtnLongMobile.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAcc1DotBtnLongMobile.FormattingEnabled = true;
            this.cbAcc1DotBtnLongMobile.Name = "cbAcc1DotBtnLongMobile";
            this.cbAcc1DotBtnLongMobile.SelectedIndexChanged += new EventHandler(this.cbAcc1DotBtnLongMobile_SelectedIndexChanged);
            // 
            // cbAccNoDotBtnLongMobile
            // 
            resources.ApplyResources(this.cbAccNoDotBtnLongMobile, "cbAccNoDotBtnLongMobile");
            this.cbAccNoDotBtnLongMobile.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAccNoDotBtnLongMobile.FormattingEnabled = true;
            this.cbAccNoDotBtnLongMobile.Name = "cbAccNoDotBtnLongMobile";
            this.cbAccNoDotBtnLongMobile.SelectedIndexChanged += new EventHandler(this.cbAccNoDotBtnLongMobile_SelectedIndexChanged);
            // 
            // lblAccessoryButtonsMobile
            // 
            this.lblAccessoryButtonsMobile.BackColor = SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.lblAccessoryButtonsMobile, "lblAccessoryButtonsMobile");
            this.lblAccessoryButtonsMobile.ForeColor = SystemColors.ActiveCaptionText;
            this.lblAccessoryButtonsMobile.Name = "lblAccessoryButtonsMobile";
            // 
            // ucMobileAccButtons
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.panelAccMobile);
            this.Controls.Add(this.lblAccessoryButtonsMobile);
            this.Name = "ucMobileAccButtons";
            this.panelAccMobile.ResumeLayout(false);
            this.panelAccMobile.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
