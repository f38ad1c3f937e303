namespace DorteVel.Networks
{
    using DorteVel.Util.Common.Control;

    partial class ucFailsoftList
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblFailsoftList;
        private System.Windows.Forms.Label lblTx;
        private System.Windows.Forms.Label lblIsFailsoft;
        private System.Windows.Forms.Label lblRx;
        private System.Windows.Forms.Label lblSlot;
        private System.Windows.Forms.Label lblColorCode;
        private System.Windows.Forms.Label lblSiteIDTitle;
        private DbTableLayoutPanel tlpFailsoftList;
        private System.Windows.Forms.Label lblBeacon;
        private System.Windows.Forms.Label lblIndex;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFailsoftList));
            this.lblFailsoftList = new System.Windows.Forms.Label();
            this.tlpFailsoftList = new DbTableLayoutPanel(this.components);
            this.lblBeacon = new System.Windows.Forms.Label();
            this.lblSiteIDTitle = new System.Windows.Forms.Label();
            this.lblIsFailsoft = new System.Windows.Forms.Label();
            this.lblTx = new System.Windows.Forms.Label();
            this.lblRx = new System.Windows.Forms.Label();
            this.lblSlot = new System.Windows.Forms.Label();
            this.lblColorCode = new System.Windows.Forms.Label();
            this.lblIndex = new System.Windows.Forms.Label();
            this.tlpFailsoftList.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFailsoftList
            // 
            this.lblFailsoftList.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.lblFailsoftList, "lblFailsoftList");
            this.lblFailsoftList.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblFailsoftList.Name = "lblFailsoftList";
            // 
            // tlpFailsoftList
            // 
            resources.ApplyResources(this.tlpFailsoftList, "tlpFailsoftList");
            this.tlpFailsoftList.BackColor = System.Drawing.SystemColors.Window;
            this.tlpFailsoftList.Controls.Add(this.lblBeacon, 0, 0);
            this.tlpFailsoftList.Controls.Add(this.lblSiteIDTitle, 0, 0);
            this.tlpFailsoftList.Controls.Add(this.lblIsFailsoft, 1, 0);
            this.tlpFailsoftList.Controls.Add(this.lblTx, 2, 0);
            this.tlpFailsoftList.Controls.Add(this.lblRx, 3, 0);
            this.tlpFailsoftList.Controls.Add(this.lblSlot, 4, 0);
            this.tlpFailsoftList.Controls.Add(this.lblColorCode, 5, 0);
            this.tlpFailsoftList.Controls.Add(this.lblIndex, 7, 0);
            this.tlpFailsoftList.Name = "tlpFailsoftList";
            // 
            // lblBeacon
            // 
            resources.ApplyResources(this.lblBeacon, "lblBeacon");
            this.lblBeacon.Name = "lblBeacon";
            // 
            // lblSiteIDTitle
            // 
            resources.ApplyResources(this.lblSiteIDTitle, "lblSiteIDTitle");
            this.lblSiteIDTitle.Name = "lblSiteIDTitle";
            // 
            // lblIsFailsoft
            // 
            resources.ApplyResources(this.lblIsFailsoft, "lblIsFailsoft");
            this.lblIsFailsoft.Name = "lblIsFailsoft";
            // 
            // lblTx
            // 
            resources.ApplyResources(this.lblTx, "lblTx");
            this.lblTx.Name = "lblTx";
            // 
            // lblRx
            // 
            resources.ApplyResources(this.lblRx, "lblRx");
            this.lblRx.Name = "lblRx";
            // 
            // lblSlot
            // 
            resources.ApplyResources(this.lblSlot, "lblSlot");
            this.lblSlot.Name = "lblSlot";
            // 
            // lblColorCode
            // 
            resources.ApplyResources(this.lblColorCode, "lblColorCode");
            this.lblColorCode.Name = "lblColorCode";
            // 
            // lblIndex
            // 
            resources.ApplyResources(this.lblIndex, "lblIndex");
            this.lblIndex.Name = "lblIndex";
            // 
            // ucFailsoftList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tlpFailsoftList);
            this.Controls.Add(this.lblFailsoftList);
            this.Name = "ucFailsoftList";
            this.Load += new System.EventHandler(this.ucFailsoftList_Load);
            this.tlpFailsoftList.ResumeLayout(false);
            this.tlpFailsoftList.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
