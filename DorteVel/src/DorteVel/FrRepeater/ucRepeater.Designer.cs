namespace DorteVel.FrRepeater
{
    partial class ucRepeater
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components=null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing&&(components!=null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(ucRepeater));
            this.pnlRepeater=new System.Windows.Forms.Panel();
            this.lblControlChannel=new System.Windows.Forms.Label();
            this.numRxFreq=new System.Windows.Forms.NumericUpDown();
            this.numTxFreq=new System.Windows.Forms.NumericUpDown();
            this.numDcc=new System.Windows.Forms.NumericUpDown();
            this.label64=new System.Windows.Forms.Label();
            this.label63=new System.Windows.Forms.Label();
            this.chkControlChannel=new System.Windows.Forms.CheckBox();
            this.label62=new System.Windows.Forms.Label();
            this.label61=new System.Windows.Forms.Label();
            this.label59=new System.Windows.Forms.Label();
            this.lblRepeater1=new System.Windows.Forms.Label();
            this.pnlRepeater.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRxFreq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTxFreq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDcc)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRepeater
            // 
            this.pnlRepeater.Controls.Add(this.lblControlChannel);
            this.pnlRepeater.Controls.Add(this.numRxFreq);
            this.pnlRepeater.Controls.Add(this.numTxFreq);
            this.pnlRepeater.Controls.Add(this.numDcc);
            this.pnlRepeater.Controls.Add(this.label64);
            this.pnlRepeater.Controls.Add(this.label63);
            this.pnlRepeater.Controls.Add(this.chkControlChannel);
            this.pnlRepeater.Controls.Add(this.label62);
            this.pnlRepeater.Controls.Add(this.label61);
            this.pnlRepeater.Controls.Add(this.label59);
            resources.ApplyResources(this.pnlRepeater, "pnlRepeater");
            this.pnlRepeater.Name="pnlRepeater";
            // 
            // lblControlChannel
            // 
            resources.ApplyResources(this.lblControlChannel, "lblControlChannel");
            this.lblControlChannel.Name="lblControlChannel";
            // 
            // numRxFreq
            // 
            resources.ApplyResources(this.numRxFreq, "numRxFreq");
            this.numRxFreq.DecimalPlaces=6;
            this.numRxFreq.Increment=new decimal(new int[] {
            12500,
            0,
            0,
            393216});
            this.numRxFreq.Maximum=new decimal(new int[] {
            1342177280,
            0,
            0,
            393216});
            this.numRxFreq.Name="numRxFreq";
            this.numRxFreq.ValueChanged+=new System.EventHandler(this.numRxFreq_ValueChanged);
            this.numRxFreq.Leave+=new System.EventHandler(this.numRxFreq_Leave);
            // 
            // numTxFreq
            // 
            resources.ApplyResources(this.numTxFreq, "numTxFreq");
            this.numTxFreq.DecimalPlaces=6;
            this.numTxFreq.Increment=new decimal(new int[] {
            12500,
            0,
            0,
            393216});
            this.numTxFreq.Maximum=new decimal(new int[] {
            1342177280,
            0,
            0,
            393216});
            this.numTxFreq.Name="numTxFreq";
            this.numTxFreq.ValueChanged+=new System.EventHandler(this.numTxFreq_ValueChanged);
            this.numTxFreq.Leave+=new System.EventHandler(this.numTxFreq_Leave);
            // 
            // numDcc
            // 
            resources.ApplyResources(this.numDcc, "numDcc");
            this.numDcc.Maximum=new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numDcc.Name="numDcc";
            this.numDcc.ValueChanged+=new System.EventHandler(this.numDcc_ValueChanged);
            this.numDcc.Leave+=new System.EventHandler(this.numDcc_Leave);
            // 
            // label64
            // 
            resources.ApplyResources(this.label64, "label64");
            this.label64.Name="label64";
            // 
            // label63
            // 
            resources.ApplyResources(this.label63, "label63");
            this.label63.Name="label63";
            // 
            // chkControlChannel
            // 
            resources.ApplyResources(this.chkControlChannel, "chkControlChannel");
            this.chkControlChannel.Name="chkControlChannel";
            this.chkControlChannel.UseVisualStyleBackColor=true;
            this.chkControlChannel.CheckedChanged+=new System.EventHandler(this.chkControlChannel_CheckedChanged);
            // 
            // label62
            // 
            resources.ApplyResources(this.label62, "label62");
            this.label62.Name="label62";
            // 
            // label61
            // 
            resources.ApplyResources(this.label61, "label61");
            this.label61.Name="label61";
            // 
            // label59
            // 
            resources.ApplyResources(this.label59, "label59");
            this.label59.Name="label59";
            // 
            // lblRepeater1
            // 
            this.lblRepeater1.BackColor=System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.lblRepeater1, "lblRepeater1");
            this.lblRepeater1.ForeColor=System.Drawing.SystemColors.ActiveCaptionText;
            this.lblRepeater1.Name="lblRepeater1";
            // 
            // ucRepeater
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor=System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblRepeater1);
            this.Controls.Add(this.pnlRepeater);
            this.Name="ucRepeater";
            this.Load+=new System.EventHandler(this.ucRepeater_Load);
            this.pnlRepeater.ResumeLayout(false);
            this.pnlRepeater.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRxFreq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTxFreq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDcc)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlRepeater;

        private System.Windows.Forms.NumericUpDown numRxFreq;
        private System.Windows.Forms.NumericUpDown numTxFreq;
        private System.Windows.Forms.NumericUpDown numDcc;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.CheckBox chkControlChannel;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label lblRepeater1;
        private System.Windows.Forms.Label lblControlChannel;
    }
}
