namespace DorteVel
{
    partial class UserControlKnobPosition
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblKnobPosition = new System.Windows.Forms.Label();
            this.cbKnobContactName = new System.Windows.Forms.ComboBox();
            this.lblKnobContactCallId = new System.Windows.Forms.Label();
            this.chkKnobRxOnly = new System.Windows.Forms.CheckBox();
            this.cbKnobRegistrationGroup = new System.Windows.Forms.ComboBox();
            this.lblKnobRegistrationGroupCallId = new System.Windows.Forms.Label();
            this.chkKnobPrivacy = new System.Windows.Forms.CheckBox();
            this.numKeyId = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numKeyId)).BeginInit();
            this.SuspendLayout();
            // 
            // lblKnobPosition
            // 
            this.lblKnobPosition.AutoSize = true;
            this.lblKnobPosition.Location = new System.Drawing.Point(5, 6);
            this.lblKnobPosition.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblKnobPosition.Name = "lblKnobPosition";
            this.lblKnobPosition.Size = new System.Drawing.Size(31, 17);
            this.lblKnobPosition.TabIndex = 0;
            this.lblKnobPosition.Text = "pos";
            // 
            // cbKnobContactName
            // 
            this.cbKnobContactName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKnobContactName.FormattingEnabled = true;
            this.cbKnobContactName.Location = new System.Drawing.Point(69, 1);
            this.cbKnobContactName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cbKnobContactName.MaxDropDownItems = 50;
            this.cbKnobContactName.Name = "cbKnobContactName";
            this.cbKnobContactName.Size = new System.Drawing.Size(160, 24);
            this.cbKnobContactName.TabIndex = 1;
            // 
            // lblKnobContactCallId
            // 
            this.lblKnobContactCallId.AutoSize = true;
            this.lblKnobContactCallId.Location = new System.Drawing.Point(264, 6);
            this.lblKnobContactCallId.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblKnobContactCallId.Name = "lblKnobContactCallId";
            this.lblKnobContactCallId.Size = new System.Drawing.Size(0, 17);
            this.lblKnobContactCallId.TabIndex = 2;
            // 
            // chkKnobRxOnly
            // 
            this.chkKnobRxOnly.AutoSize = true;
            this.chkKnobRxOnly.Location = new System.Drawing.Point(677, 5);
            this.chkKnobRxOnly.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkKnobRxOnly.Name = "chkKnobRxOnly";
            this.chkKnobRxOnly.Size = new System.Drawing.Size(18, 17);
            this.chkKnobRxOnly.TabIndex = 2;
            this.chkKnobRxOnly.UseVisualStyleBackColor = true;
            this.chkKnobRxOnly.Leave += new System.EventHandler(this.chkKnobRxOnly_Leave);
            this.chkKnobRxOnly.Enter += new System.EventHandler(this.chkKnobRxOnly_Enter);
            // 
            // cbKnobRegistrationGroup
            // 
            this.cbKnobRegistrationGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKnobRegistrationGroup.FormattingEnabled = true;
            this.cbKnobRegistrationGroup.Location = new System.Drawing.Point(343, 1);
            this.cbKnobRegistrationGroup.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cbKnobRegistrationGroup.MaxDropDownItems = 50;
            this.cbKnobRegistrationGroup.Name = "cbKnobRegistrationGroup";
            this.cbKnobRegistrationGroup.Size = new System.Drawing.Size(160, 24);
            this.cbKnobRegistrationGroup.TabIndex = 4;
            // 
            // lblKnobRegistrationGroupCallId
            // 
            this.lblKnobRegistrationGroupCallId.AutoSize = true;
            this.lblKnobRegistrationGroupCallId.Location = new System.Drawing.Point(575, 2);
            this.lblKnobRegistrationGroupCallId.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblKnobRegistrationGroupCallId.Name = "lblKnobRegistrationGroupCallId";
            this.lblKnobRegistrationGroupCallId.Size = new System.Drawing.Size(0, 17);
            this.lblKnobRegistrationGroupCallId.TabIndex = 5;
            // 
            // chkKnobPrivacy
            // 
            this.chkKnobPrivacy.AutoSize = true;
            this.chkKnobPrivacy.Enabled = false;
            this.chkKnobPrivacy.Location = new System.Drawing.Point(747, 5);
            this.chkKnobPrivacy.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkKnobPrivacy.Name = "chkKnobPrivacy";
            this.chkKnobPrivacy.Size = new System.Drawing.Size(18, 17);
            this.chkKnobPrivacy.TabIndex = 6;
            this.chkKnobPrivacy.UseVisualStyleBackColor = true;
            this.chkKnobPrivacy.Visible = false;
            this.chkKnobPrivacy.Leave += new System.EventHandler(this.chkKnobPrivacy_Leave);
            this.chkKnobPrivacy.Enter += new System.EventHandler(this.chkKnobPrivacy_Enter);
            // 
            // numKeyId
            // 
            this.numKeyId.Enabled = false;
            this.numKeyId.Location = new System.Drawing.Point(817, 2);
            this.numKeyId.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.numKeyId.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numKeyId.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numKeyId.Name = "numKeyId";
            this.numKeyId.Size = new System.Drawing.Size(72, 22);
            this.numKeyId.TabIndex = 7;
            this.numKeyId.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numKeyId.Visible = false;
            // 
            // UserControlKnobPosition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.numKeyId);
            this.Controls.Add(this.chkKnobPrivacy);
            this.Controls.Add(this.lblKnobRegistrationGroupCallId);
            this.Controls.Add(this.cbKnobRegistrationGroup);
            this.Controls.Add(this.chkKnobRxOnly);
            this.Controls.Add(this.lblKnobContactCallId);
            this.Controls.Add(this.cbKnobContactName);
            this.Controls.Add(this.lblKnobPosition);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "UserControlKnobPosition";
            this.Size = new System.Drawing.Size(909, 31);
            ((System.ComponentModel.ISupportInitialize)(this.numKeyId)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label lblKnobPosition;
        public System.Windows.Forms.ComboBox cbKnobContactName;
        public System.Windows.Forms.Label lblKnobContactCallId;
        public System.Windows.Forms.CheckBox chkKnobRxOnly;
        public System.Windows.Forms.ComboBox cbKnobRegistrationGroup;
        public System.Windows.Forms.Label lblKnobRegistrationGroupCallId;
        private System.Windows.Forms.CheckBox chkKnobPrivacy;
        private System.Windows.Forms.NumericUpDown numKeyId;
    }
}
