namespace DorteVel.Buttons
{
    partial class ucPortableTopButtons
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPortableTopButtons));
            this.panelTopPortable       = new System.Windows.Forms.Panel();
            this.lblErShortPressTimePotable = new System.Windows.Forms.Label();
            this.numErShortPressDurationPortable = new System.Windows.Forms.NumericUpDown();
            this.lblErShorPressDurationPotable = new System.Windows.Forms.Label();
            this.lblLongPressDur        = new System.Windows.Forms.Label();
            this.lblShortPress          = new System.Windows.Forms.Label();
            this.lblLongPress           = new System.Windows.Forms.Label();
            this.lblOrangeBtn           = new System.Windows.Forms.Label();
            this.lblSideBtn1            = new System.Windows.Forms.Label();
            this.label69                = new System.Windows.Forms.Label();
            this.lblSideBtn3            = new System.Windows.Forms.Label();
            this.numLongPressDurationPortable = new System.Windows.Forms.NumericUpDown();
            this.lblSideBtn2            = new System.Windows.Forms.Label();
            this.lblFrontBtn1           = new System.Windows.Forms.Label();
            this.lblFrontBtn2           = new System.Windows.Forms.Label();
            this.cbOrangeBtnShort       = new System.Windows.Forms.ComboBox();
            this.cbOrangeBtnLong        = new System.Windows.Forms.ComboBox();
            this.cbSideBtn1Short        = new System.Windows.Forms.ComboBox();
            this.cbSideBtn2Short        = new System.Windows.Forms.ComboBox();
            this.cbSideBtn3Short        = new System.Windows.Forms.ComboBox();
            this.cbFrontBtn1ShortPortable = new System.Windows.Forms.ComboBox();
            this.cbFrontBtn2ShortPortable = new System.Windows.Forms.ComboBox();
            this.cbSideBtn1Long         = new System.Windows.Forms.ComboBox();
            this.cbSideBtn2Long         = new System.Windows.Forms.ComboBox();
            this.cbSideBtn3Long         = new System.Windows.Forms.ComboBox();
            this.cbFrontBtn1LongPortable = new System.Windows.Forms.ComboBox();
            this.cbFrontBtn2LongPortable = new System.Windows.Forms.ComboBox();
            this.lblButtonsPortable     = new System.Windows.Forms.Label();
            this.panelTopPortable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numErShortPressDurationPortable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLongPressDurationPortable)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTopPortable
            // 
            resources.ApplyResources(this.panelTopPortable, "panelTopPortable");
            this.panelTopPortable.BackColor = System.Drawing.SystemColors.Window;
            this.panelTopPortable.Controls.Add(this.lblErShortPressTimePotable);
            this.panelTopPortable.Controls.Add(this.numErShortPressDurationPortable);
            this.panelTopPortable.Controls.Add(this.lblErShorPressDurationPotable);
            this.panelTopPortable.Controls.Add(this.lblLongPressDur);
            this.panelTopPortable.Controls.Add(this.lblShortPress);
            this.panelTopPortable.Controls.Add(this.lblLongPress);
            this.panelTopPortable.Controls.Add(this.lblOrangeBtn);
            this.panelTopPortable.Controls.Add(this.lblSideBtn1);
            this.panelTopPortable.Controls.Add(this.label69);
            this.panelTopPortable.Controls.Add(this.lblSideBtn3);
            this.panelTopPortable.Controls.Add(this.numLongPressDurationPortable);
            this.panelTopPortable.Controls.Add(this.lblSideBtn2);
            this.panelTopPortable.Controls.Add(this.lblFrontBtn1);
            this.panelTopPortable.Controls.Add(this.lblFrontBtn2);
            this.panelTopPortable.Controls.Add(this.cbOrangeBtnShort);
            this.panelTopPortable.Controls.Add(this.cbOrangeBtnLong);
            this.panelTopPortable.Controls.Add(this.cbSideBtn1Short);
            this.panelTopPortable.Controls.Add(this.cbSideBtn2Short);
            this.panelTopPortable.Controls.Add(this.cbSideBtn3Short);
            this.panelTopPortable.Controls.Add(this.cbFrontBtn1ShortPortable);
            this.panelTopPortable.Controls.Add(this.cbFrontBtn2ShortPortable);
            this.panelTopPortable.Controls.Add(this.cbSideBtn1Long);
            this.panelTopPortable.Controls.Add(this.cbSideBtn2Long);
            this.panelTopPortable.Controls.Add(this.cbSideBtn3Long);
            this.panelTopPortable.Controls.Add(this.cbFrontBtn1LongPortable);
            this.panelTopPortable.Controls.Add(this.cbFrontBtn2LongPortable);
            this.panelTopPortable.Name = "panelTopPortable";
            // 
            // lblErShortPressTimePotable
            // 
            resources.ApplyResources(this.lblErShortPressTimePotable, "lblErShortPressTimePotable");
            this.lblErShortPressTimePotable.Name = "lblErShortPressTimePotable";
            // 
            // numErShortPressDurationPortable
            // 
            resources.ApplyResources(this.numErShortPressDurationPortable, "numErShortPressDurationPortable");
            this.numErShortPressDurationPortable.BackColor = System.Drawing.SystemColors.Window;
            this.numErShortPressDurationPortable.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numErShortPressDurationPortable.Maximum = new decimal(new int[] {
            750,
            0,
            0,
            0});
            this.numErShortPressDurationPortable.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numErShortPressDurationPortable.Name = "numErShortPressDurationPortable";
            this.numErShortPressDurationPortable.ReadOnly = true;
            this.numErShortPressDurationPortable.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numErShortPressDurationPortable.ValueChanged += new System.EventHandler(this.numErShortPressDurationPortable_ValueChanged);
            // 
            // lblErShorPressDurationPotable
            // 
            resources.ApplyResources(this.lblErShorPressDurationPotable, "lblErShorPressDurationPotable");
            this.lblErShorPressDurationPotable.Name = "lblErShorPressDurationPotable";
            // 
            // lblLongPressDur
            // 
            resources.ApplyResources(this.lblLongPressDur, "lblLongPressDur");
            this.lblLongPressDur.Name = "lblLongPressDur";
            // 
            // lblShortPress
            // 
            resources.ApplyResources(this.lblShortPress, "lblShortPress");
            this.lblShortPress.Name = "lblShortPress";
            // 
            // lblLongPress
            // 
            resources.ApplyResources(this.lblLongPress, "lblLongPress");
            this.lblLongPress.Name = "lblLongPress";
            // 
            // lblOrangeBtn
            // 
            resources.ApplyResources(this.lblOrangeBtn, "lblOrangeBtn");
            this.lblOrangeBtn.Name = "lblOrangeBtn";
            // 
            // lblSideBtn1
            // 
            resources.ApplyResources(this.lblSideBtn1, "lblSideBtn1");
            this.lblSideBtn1.Name = "lblSideBtn1";
            // 
            // label69
            // 
            resources.ApplyResources(this.label69, "label69");
            this.label69.Name = "label69";
            // 
            // lblSideBtn3
            // 
            resources.ApplyResources(this.lblSideBtn3, "lblSideBtn3");
            this.lblSideBtn3.Name = "lblSideBtn3";
            // 
            // numLongPressDurationPortable
            // 
            resources.ApplyResources(this.numLongPressDurationPortable, "numLongPressDurationPortable");
            this.numLongPressDurationPortable.BackColor = System.Drawing.SystemColors.Window;
            this.numLongPressDurationPortable.Increment = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.numLongPressDurationPortable.Maximum = new decimal(new int[] {
            3750,
            0,
            0,
            0});
            this.numLongPressDurationPortable.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numLongPressDurationPortable.Name = "numLongPressDurationPortable";
            this.numLongPressDurationPortable.ReadOnly = true;
            this.numLongPressDurationPortable.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numLongPressDurationPortable.ValueChanged += new System.EventHandler(this.numLongPressDurationPortable_ValueChanged);
            // 
            // lblSideBtn2
            // 
            resources.ApplyResources(this.lblSideBtn2, "lblSideBtn2");
            this.lblSideBtn2.Name = "lblSideBtn2";
            // 
            // lblFrontBtn1
            // 
            resources.ApplyResources(this.lblFrontBtn1, "lblFrontBtn1");
            this.lblFrontBtn1.Name = "lblFrontBtn1";
            // 
            // lblFrontBtn2
            // 
            resources.ApplyResources(this.lblFrontBtn2, "lblFrontBtn2");
            this.lblFrontBtn2.Name = "lblFrontBtn2";
            // 
            // cbOrangeBtnShort
            // 
            resources.ApplyResources(this.cbOrangeBtnShort, "cbOrangeBtnShort");
            this.cbOrangeBtnShort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOrangeBtnShort.FormattingEnabled = true;
            this.cbOrangeBtnShort.Name = "cbOrangeBtnShort";
            this.cbOrangeBtnShort.SelectedIndexChanged += new System.EventHandler(this.cbOrangeBtnShort_SelectedIndexChanged);
            // 
            // cbOrangeBtnLong
            // 
            resources.ApplyResources(this.cbOrangeBtnLong, "cbOrangeBtnLong");
            this.cbOrangeBtnLong.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOrangeBtnLong.FormattingEnabled = true;
            this.cbOrangeBtnLong.Name = "cbOrangeBtnLong";
            this.cbOrangeBtnLong.SelectedIndexChanged += new System.EventHandler(this.cbOrangeBtnLong_SelectedIndexChanged);
            // 
            // cbSideBtn1Short
            // 
            resources.ApplyResources(this.cbSideBtn1Short, "cbSideBtn1Short");
            this.cbSideBtn1Short.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSideBtn1Short.FormattingEnabled = true;
            this.cbSideBtn1Short.Name = "cbSideBtn1Short";
            this.cbSideBtn1Short.SelectedIndexChanged += new System.EventHandler(this.cbSideBtn1Short_SelectedIndexChanged);
            // 
            // cbSideBtn2Short
            // 
            resources.ApplyResources(this.cbSideBtn2Short, "cbSideBtn2Short");
            this.cbSideBtn2Short.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSideBtn2Short.FormattingEnabled = true;
            this.cbSideBtn2Short.Name = "cbSideBtn2Short";
            this.cbSideBtn2Short.SelectedIndexChanged += new System.EventHandler(this.cbSideBtn2Short_SelectedIndexChanged);
            // 
            // cbSideBtn3Short
            // 
            resources.ApplyResources(this.cbSideBtn3Short, "cbSideBtn3Short");
            this.cbSideBtn3Short.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSideBtn3Short.FormattingEnabled = true;
            this.cbSideBtn3Short.Name = "cbSideBtn3Short";
            this.cbSideBtn3Short.SelectedIndexChanged += new System.EventHandler(this.cbSideBtn3Short_SelectedIndexChanged);
            // 
            // cbFrontBtn1ShortPortable
            // 
            resources.ApplyResources(this.cbFrontBtn1ShortPortable, "cbFrontBtn1ShortPortable");
            this.cbFrontBtn1ShortPortable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrontBtn1ShortPortable.FormattingEnabled = true;
            this.cbFrontBtn1ShortPortable.Name = "cbFrontBtn1ShortPortable";
            this.cbFrontBtn1ShortPortable.SelectedIndexChanged += new System.EventHandler(this.cbFrontBtn1ShortPortable_SelectedIndexChanged);
            // 
            // cbFrontBtn2ShortPortable
            // 
            resources.ApplyResources(this.cbFrontBtn2ShortPortable, "cbFrontBtn2ShortPortable");
            this.cbFrontBtn2ShortPortable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrontBtn2ShortPortable.FormattingEnabled = true;
            this.cbFrontBtn2ShortPortable.Name = "cbFrontBtn2ShortPortable";
            this.cbFrontBtn2ShortPortable.SelectedIndexChanged += new System.EventHandler(this.cbFrontBtn2ShortPortable_SelectedIndexChanged);
            // 
            // cbSideBtn1Long
            // 
            resources.ApplyResources(this.cbSideBtn1Long, "cbSideBtn1Long");
            this.cbSideBtn1Long.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSideBtn1Long.FormattingEnabled = true;
            this.cbSideBtn1Long.Name = "cbSideBtn1Long";
            this.cbSideBtn1Long.SelectedIndexChanged += new System.EventHandler(this.cbSideBtn1Long_SelectedIndexChanged);
            // 
            // cbSideBtn2Long
            // 
            resources.ApplyResources(this.cbSideBtn2Long, "cbSideBtn2Long");
            this.cbSideBtn2Long.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSideBtn2Long.FormattingEnabled = true;
            this.cbSideBtn2Long.Name = "cbSideBtn2Long";
            this.cbSideBtn2Long.SelectedIndexChanged += new System.EventHandler(this.cbSideBtn2Long_SelectedIndexChanged);
            // 
            // cbSideBtn3Long
            // 
            resources.ApplyResources(this.cbSideBtn3Long, "cbSideBtn3Long");
            this.cbSideBtn3Long.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSideBtn3Long.FormattingEnabled = true;
            this.cbSideBtn3Long.Name = "cbSideBtn3Long";
            this.cbSideBtn3Long.SelectedIndexChanged += new System.EventHandler(this.cbSideBtn3Long_SelectedIndexChanged);
            // 
            // cbFrontBtn1LongPortable
            // 
            resources.ApplyResources(this.cbFrontBtn1LongPortable, "cbFrontBtn1LongPortable");
            this.cbFrontBtn1LongPortable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrontBtn1LongPortable.FormattingEnabled = true;
            this.cbFrontBtn1LongPortable.Name = "cbFrontBtn1LongPortable";
            this.cbFrontBtn1LongPortable.SelectedIndexChanged += new System.EventHandler(this.cbFrontBtn1LongPortable_SelectedIndexChanged);
            // 
            // cbFrontBtn2LongPortable
            // 
            resources.ApplyResources(this.cbFrontBtn2LongPortable, "cbFrontBtn2LongPortable");
            this.cbFrontBtn2LongPortable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrontBtn2LongPortable.FormattingEnabled = true;
            this.cbFrontBtn2LongPortable.Name = "cbFrontBtn2LongPortable";
            this.cbFrontBtn2LongPortable.SelectedIndexChanged += new System.EventHandler(this.cbFrontBtn2LongPortable_SelectedIndexChanged);
            // 
            // lblButtonsPortable
            // 
            this.lblButtonsPortable.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.lblButtonsPortable, "lblButtonsPortable");
            this.lblButtonsPortable.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblButtonsPortable.Name = "lblButtonsPortable";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelTopPortable);
            this.Controls.Add(this.lblButtonsPortable);
            this.Name = "ucPortableTopButtons";
            this.panelTopPortable.ResumeLayout(false);
            this.panelTopPortable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numErShortPressDurationPortable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLongPressDurationPortable)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        
        private System.Windows.Forms.Panel panelTopPortable;
        private System.Windows.Forms.Label lblErShortPressTimePotable;
        private System.Windows.Forms.NumericUpDown numErShortPressDurationPortable;
        private System.Windows.Forms.Label lblErShorPressDurationPotable;
        private System.Windows.Forms.Label lblLongPressDur;
        private System.Windows.Forms.Label lblShortPress;
        private System.Windows.Forms.Label lblLongPress;
        private System.Windows.Forms.Label lblOrangeBtn;
        private System.Windows.Forms.Label lblSideBtn1;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Label lblSideBtn3;
        private System.Windows.Forms.NumericUpDown numLongPressDurationPortable;
        private System.Windows.Forms.Label lblSideBtn2;
        private System.Windows.Forms.Label lblFrontBtn1;
        private System.Windows.Forms.Label lblFrontBtn2;
        private System.Windows.Forms.ComboBox cbOrangeBtnShort;
        private System.Windows.Forms.ComboBox cbOrangeBtnLong;
        private System.Windows.Forms.ComboBox cbSideBtn1Short;
        private System.Windows.Forms.ComboBox cbSideBtn2Short;
        private System.Windows.Forms.ComboBox cbSideBtn3Short;
        private System.Windows.Forms.ComboBox cbFrontBtn1ShortPortable;
        private System.Windows.Forms.ComboBox cbFrontBtn2ShortPortable;
        private System.Windows.Forms.ComboBox cbSideBtn1Long;
        private System.Windows.Forms.ComboBox cbSideBtn2Long;
        private System.Windows.Forms.ComboBox cbSideBtn3Long;
        private System.Windows.Forms.ComboBox cbFrontBtn1LongPortable;
        private System.Windows.Forms.ComboBox cbFrontBtn2LongPortable;
        private System.Windows.Forms.Label lblButtonsPortable;
    }
}
