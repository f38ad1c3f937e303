namespace DorteVel.General_Setting
{
    partial class ucParadiseGeneralSetting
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucParadiseGeneralSetting));
            this.pnlTone = new System.Windows.Forms.Panel();
            this.chkPreTone = new System.Windows.Forms.CheckBox();
            this.lblPreTone = new System.Windows.Forms.Label();
            this.lblTonesAlerts = new System.Windows.Forms.Label();
            this.pnlGS = new System.Windows.Forms.Panel();
            this.chkEnablePrivacySettings = new System.Windows.Forms.CheckBox();
            this.lblRadioId = new System.Windows.Forms.Label();
            this.txtRadioId = new System.Windows.Forms.TextBox();
            this.lblEnablePrivacy = new System.Windows.Forms.Label();
            this.lblGenSet = new System.Windows.Forms.Label();
            this.pnlUcGs = new System.Windows.Forms.Panel();
            this.pnlTone.SuspendLayout();
            this.pnlGS.SuspendLayout();
            this.pnlUcGs.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTone
            // 
            this.pnlTone.Controls.Add(this.chkPreTone);
            this.pnlTone.Controls.Add(this.lblPreTone);
            resources.ApplyResources(this.pnlTone, "pnlTone");
            this.pnlTone.Name = "pnlTone";
            // 
            // chkPreTone
            // 
            resources.ApplyResources(this.chkPreTone, "chkPreTone");
            this.chkPreTone.Name = "chkPreTone";
            this.chkPreTone.UseVisualStyleBackColor = true;
            this.chkPreTone.CheckedChanged += new System.EventHandler(this.chkPreTone_CheckedChanged);
            // 
            // lblPreTone
            // 
            resources.ApplyResources(this.lblPreTone, "lblPreTone");
            this.lblPreTone.Name = "lblPreTone";
            // 
            // lblTonesAlerts
            // 
            this.lblTonesAlerts.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.lblTonesAlerts, "lblTonesAlerts");
            this.lblTonesAlerts.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblTonesAlerts.Name = "lblTonesAlerts";
            // 
            // pnlGS
            // 
            this.pnlGS.Controls.Add(this.chkEnablePrivacySettings);
            this.pnlGS.Controls.Add(this.lblRadioId);
            this.pnlGS.Controls.Add(this.txtRadioId);
            this.pnlGS.Controls.Add(this.lblEnablePrivacy);
            resources.ApplyResources(this.pnlGS, "pnlGS");
            this.pnlGS.Name = "pnlGS";
            // 
            // chkEnablePrivacySettings
            // 
            resources.ApplyResources(this.chkEnablePrivacySettings, "chkEnablePrivacySettings");
            this.chkEnablePrivacySettings.Name = "chkEnablePrivacySettings";
            this.chkEnablePrivacySettings.UseVisualStyleBackColor = true;
            this.chkEnablePrivacySettings.CheckedChanged += new System.EventHandler(this.chkEnablePrivacySettings_CheckedChanged);
            // 
            // lblRadioId
            // 
            resources.ApplyResources(this.lblRadioId, "lblRadioId");
            this.lblRadioId.Name = "lblRadioId";
            // 
            // txtRadioId
            // 
            resources.ApplyResources(this.txtRadioId, "txtRadioId");
            this.txtRadioId.Name = "txtRadioId";
            this.txtRadioId.ReadOnly = true;
            // 
            // lblEnablePrivacy
            // 
            resources.ApplyResources(this.lblEnablePrivacy, "lblEnablePrivacy");
            this.lblEnablePrivacy.Name = "lblEnablePrivacy";
            // 
            // lblGenSet
            // 
            this.lblGenSet.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.lblGenSet, "lblGenSet");
            this.lblGenSet.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblGenSet.Name = "lblGenSet";
            // 
            // pnlUcGs
            // 
            resources.ApplyResources(this.pnlUcGs, "pnlUcGs");
            this.pnlUcGs.Controls.Add(this.pnlTone);
            this.pnlUcGs.Controls.Add(this.lblTonesAlerts);
            this.pnlUcGs.Controls.Add(this.pnlGS);
            this.pnlUcGs.Controls.Add(this.lblGenSet);
            this.pnlUcGs.Name = "pnlUcGs";
            // 
            // ucParadiseGeneralSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pnlUcGs);
            this.Name = "ucParadiseGeneralSetting";
            this.Load += new System.EventHandler(this.ucGeneralSetting_Load);
            this.pnlTone.ResumeLayout(false);
            this.pnlTone.PerformLayout();
            this.pnlGS.ResumeLayout(false);
            this.pnlGS.PerformLayout();
            this.pnlUcGs.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTone;
        private System.Windows.Forms.CheckBox chkPreTone;
        private System.Windows.Forms.Label lblTonesAlerts;
        private System.Windows.Forms.Panel pnlGS;
        private System.Windows.Forms.CheckBox chkEnablePrivacySettings;
        private System.Windows.Forms.Label lblRadioId;
        private System.Windows.Forms.TextBox txtRadioId;
        private System.Windows.Forms.Label lblGenSet;
        private System.Windows.Forms.Label lblPreTone;
        private System.Windows.Forms.Label lblEnablePrivacy;
        private System.Windows.Forms.Panel pnlUcGs;
    }
}
