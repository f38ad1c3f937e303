namespace DorteVel.Connect_Plus_NOB
{
    partial class MsgBoxRadioModel
    {
        private System.ComponentModel.IContainer components=null;

        protected override void Dispose(bool disposing)
        {
            if(disposing&&(components!=null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnOK=new System.Windows.Forms.Button();
            this.lblRadioModel=new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom)
            |System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location=new System.Drawing.Point(183, 95);
            this.btnOK.Name="btnOK";
            this.btnOK.Size=new System.Drawing.Size(108, 38);
            this.btnOK.TabIndex=0;
            this.btnOK.Text="OK";
            this.btnOK.UseVisualStyleBackColor=true;
            this.btnOK.Click+=new System.EventHandler(this.btnOK_Click);
            // 
            // lblRadioModel
            // 
            this.lblRadioModel.AutoSize=true;
            this.lblRadioModel.Location=new System.Drawing.Point(27, 24);
            this.lblRadioModel.Name="lblRadioModel";
            this.lblRadioModel.Size=new System.Drawing.Size(0, 17);
            this.lblRadioModel.TabIndex=1;
            // 
            // MsgBoxRadioModel
            // 
            this.AutoScaleDimensions=new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize=true;
            this.ClientSize=new System.Drawing.Size(303, 145);
            this.ControlBox=false;
            this.Controls.Add(this.lblRadioModel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox=false;
            this.MinimizeBox=false;
            this.Name="MsgBoxRadioModel";
            this.ShowIcon=false;
            this.Text="Radio Model Info";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblRadioModel;
    }
}
