namespace DorteVel.Zones
{
    partial class ucGeneralZoneParameters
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucGeneralZoneParameters));
            this.lblZoneAlias = new System.Windows.Forms.Label();
            this.grbPacketDataCalls = new System.Windows.Forms.GroupBox();
            this.lblEnablePacketData = new System.Windows.Forms.Label();
            this.lblPacketSec = new System.Windows.Forms.Label();
            this.numPDMinInterval = new System.Windows.Forms.NumericUpDown();
            this.chkEnablePacketData = new System.Windows.Forms.CheckBox();
            this.lblMinPDRInterval = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.lblFailsoftEnable = new System.Windows.Forms.Label();
            this.lblDwellTime = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.numFailsoftDwellTime = new System.Windows.Forms.NumericUpDown();
            this.lblBeginSearchingSec = new System.Windows.Forms.Label();
            this.lblBeginSearching = new System.Windows.Forms.Label();
            this.numFailsoftSearchTime = new System.Windows.Forms.NumericUpDown();
            this.chkFailsoftEnable = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblDisableRoam = new System.Windows.Forms.Label();
            this.chkPreferLastRegistered = new System.Windows.Forms.CheckBox();
            this.label45 = new System.Windows.Forms.Label();
            this.chkDisableRoam = new System.Windows.Forms.CheckBox();
            this.label76 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label78 = new System.Windows.Forms.Label();
            this.numRssiDelayTime = new System.Windows.Forms.NumericUpDown();
            this.label77 = new System.Windows.Forms.Label();
            this.numRssiMinimum = new System.Windows.Forms.NumericUpDown();
            this.label85 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.numRoamDelayTime = new System.Windows.Forms.NumericUpDown();
            this.numBsiWaitTimer = new System.Windows.Forms.NumericUpDown();
            this.numRssiPreferred = new System.Windows.Forms.NumericUpDown();
            this.label38 = new System.Windows.Forms.Label();
            this.numRoamDwellTime = new System.Windows.Forms.NumericUpDown();
            this.numReacquireTime = new System.Windows.Forms.NumericUpDown();
            this.label87 = new System.Windows.Forms.Label();
            this.label88 = new System.Windows.Forms.Label();
            this.label80 = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblUpdateOTA = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chkEnableOtaFileXfer = new System.Windows.Forms.CheckBox();
            this.chkOtaUpdateOnCompletion = new System.Windows.Forms.CheckBox();
            this.lblUnconfirmedFileXferDwellTimer = new System.Windows.Forms.Label();
            this.numUnconfirmedFileXferDwellTimer = new System.Windows.Forms.NumericUpDown();
            this.label53 = new System.Windows.Forms.Label();
            this.lblFileTransferAttemptIntervalTimer = new System.Windows.Forms.Label();
            this.numFileTransferAttemptIntervalTimer = new System.Windows.Forms.NumericUpDown();
            this.label58 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkDisableHotMic = new System.Windows.Forms.CheckBox();
            this.chkEnableETCA = new System.Windows.Forms.CheckBox();
            this.lblEnableEtca = new System.Windows.Forms.Label();
            this.chkPowerLevel = new System.Windows.Forms.CheckBox();
            this.label84 = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.numPttTimeOutTimer = new System.Windows.Forms.NumericUpDown();
            this.label60 = new System.Windows.Forms.Label();
            this.numRemoteMonitorDurationTime = new System.Windows.Forms.NumericUpDown();
            this.label66 = new System.Windows.Forms.Label();
            this.lblDisableHotMic = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblEnableVoiceAnnouncement = new System.Windows.Forms.Label();
            this.chkEnableVoiceAnnouncement = new System.Windows.Forms.CheckBox();
            this.cmbZoneNetId = new System.Windows.Forms.ComboBox();
            this.txtZoneAlias = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.numZonePreferredSiteId = new System.Windows.Forms.NumericUpDown();
            this.label122 = new System.Windows.Forms.Label();
            this.txtZoneNetworkId = new System.Windows.Forms.TextBox();
            this.label125 = new System.Windows.Forms.Label();
            this.txtZoneMultiGroupId = new System.Windows.Forms.TextBox();
            this.grbPacketDataCalls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPDMinInterval)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFailsoftDwellTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFailsoftSearchTime)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRssiDelayTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRssiMinimum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRoamDelayTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBsiWaitTimer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRssiPreferred)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRoamDwellTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numReacquireTime)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUnconfirmedFileXferDwellTimer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFileTransferAttemptIntervalTimer)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPttTimeOutTimer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRemoteMonitorDurationTime)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numZonePreferredSiteId)).BeginInit();
            this.SuspendLayout();
            // 
            // lblZoneAlias
            // 
            this.lblZoneAlias.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.lblZoneAlias, "lblZoneAlias");
            this.lblZoneAlias.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblZoneAlias.Name = "lblZoneAlias";
            this.lblZoneAlias.UseMnemonic = false;
            // 
            // grbPacketDataCalls
            // 
            this.grbPacketDataCalls.Controls.Add(this.lblEnablePacketData);
            this.grbPacketDataCalls.Controls.Add(this.lblPacketSec);
            this.grbPacketDataCalls.Controls.Add(this.numPDMinInterval);
            this.grbPacketDataCalls.Controls.Add(this.chkEnablePacketData);
            this.grbPacketDataCalls.Controls.Add(this.lblMinPDRInterval);
            resources.ApplyResources(this.grbPacketDataCalls, "grbPacketDataCalls");
            this.grbPacketDataCalls.Name = "grbPacketDataCalls";
            this.grbPacketDataCalls.TabStop = false;
            // 
            // lblEnablePacketData
            // 
            resources.ApplyResources(this.lblEnablePacketData, "lblEnablePacketData");
            this.lblEnablePacketData.Name = "lblEnablePacketData";
            // 
            // lblPacketSec
            // 
            resources.ApplyResources(this.lblPacketSec, "lblPacketSec");
            this.lblPacketSec.Name = "lblPacketSec";
            // 
            // numPDMinInterval
            // 
            this.numPDMinInterval.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.numPDMinInterval, "numPDMinInterval");
            this.numPDMinInterval.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.numPDMinInterval.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numPDMinInterval.Name = "numPDMinInterval";
            this.numPDMinInterval.ReadOnly = true;
            this.numPDMinInterval.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.numPDMinInterval.ValueChanged += new System.EventHandler(this.numPDMinInterval_ValueChanged);
            // 
            // chkEnablePacketData
            // 
            resources.ApplyResources(this.chkEnablePacketData, "chkEnablePacketData");
            this.chkEnablePacketData.Name = "chkEnablePacketData";
            this.chkEnablePacketData.UseVisualStyleBackColor = true;
            this.chkEnablePacketData.CheckedChanged += new System.EventHandler(this.chkEnablePacketData_CheckedChanged);
            // 
            // lblMinPDRInterval
            // 
            resources.ApplyResources(this.lblMinPDRInterval, "lblMinPDRInterval");
            this.lblMinPDRInterval.Name = "lblMinPDRInterval";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.lblFailsoftEnable);
            this.groupBox5.Controls.Add(this.lblDwellTime);
            this.groupBox5.Controls.Add(this.label65);
            this.groupBox5.Controls.Add(this.numFailsoftDwellTime);
            this.groupBox5.Controls.Add(this.lblBeginSearchingSec);
            this.groupBox5.Controls.Add(this.lblBeginSearching);
            this.groupBox5.Controls.Add(this.numFailsoftSearchTime);
            this.groupBox5.Controls.Add(this.chkFailsoftEnable);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // lblFailsoftEnable
            // 
            resources.ApplyResources(this.lblFailsoftEnable, "lblFailsoftEnable");
            this.lblFailsoftEnable.Name = "lblFailsoftEnable";
            // 
            // lblDwellTime
            // 
            resources.ApplyResources(this.lblDwellTime, "lblDwellTime");
            this.lblDwellTime.Name = "lblDwellTime";
            // 
            // label65
            // 
            resources.ApplyResources(this.label65, "label65");
            this.label65.Name = "label65";
            // 
            // numFailsoftDwellTime
            // 
            this.numFailsoftDwellTime.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.numFailsoftDwellTime, "numFailsoftDwellTime");
            this.numFailsoftDwellTime.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.numFailsoftDwellTime.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numFailsoftDwellTime.Name = "numFailsoftDwellTime";
            this.numFailsoftDwellTime.ReadOnly = true;
            this.numFailsoftDwellTime.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.numFailsoftDwellTime.ValueChanged += new System.EventHandler(this.numFailsoftDwellTime_ValueChanged);
            // 
            // lblBeginSearchingSec
            // 
            resources.ApplyResources(this.lblBeginSearchingSec, "lblBeginSearchingSec");
            this.lblBeginSearchingSec.Name = "lblBeginSearchingSec";
            // 
            // lblBeginSearching
            // 
            resources.ApplyResources(this.lblBeginSearching, "lblBeginSearching");
            this.lblBeginSearching.Name = "lblBeginSearching";
            // 
            // numFailsoftSearchTime
            // 
            this.numFailsoftSearchTime.BackColor = System.Drawing.SystemColors.Window;
            this.numFailsoftSearchTime.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            resources.ApplyResources(this.numFailsoftSearchTime, "numFailsoftSearchTime");
            this.numFailsoftSearchTime.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.numFailsoftSearchTime.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numFailsoftSearchTime.Name = "numFailsoftSearchTime";
            this.numFailsoftSearchTime.ReadOnly = true;
            this.numFailsoftSearchTime.Value = new decimal(new int[] { 30, 0, 0, 0 });
            this.numFailsoftSearchTime.ValueChanged += new System.EventHandler(this.numFailsoftSearchTime_ValueChanged);
            // 
            // chkFailsoftEnable
            // 
            resources.ApplyResources(this.chkFailsoftEnable, "chkFailsoftEnable");
            this.chkFailsoftEnable.Name = "chkFailsoftEnable";
            this.chkFailsoftEnable.UseVisualStyleBackColor = true;
            this.chkFailsoftEnable.CheckedChanged += new System.EventHandler(this.chkFailsoftEnable_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.lblDisableRoam);
            this.groupBox4.Controls.Add(this.chkPreferLastRegistered);
            this.groupBox4.Controls.Add(this.label45);
            this.groupBox4.Controls.Add(this.chkDisableRoam);
            this.groupBox4.Controls.Add(this.label76);
            this.groupBox4.Controls.Add(this.label75);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.label78);
            this.groupBox4.Controls.Add(this.numRssiDelayTime);
            this.groupBox4.Controls.Add(this.label77);
            this.groupBox4.Controls.Add(this.numRssiMinimum);
            this.groupBox4.Controls.Add(this.label85);
            this.groupBox4.Controls.Add(this.label54);
            this.groupBox4.Controls.Add(this.numRoamDelayTime);
            this.groupBox4.Controls.Add(this.numBsiWaitTimer);
            this.groupBox4.Controls.Add(this.numRssiPreferred);
            this.groupBox4.Controls.Add(this.label38);
            this.groupBox4.Controls.Add(this.numRoamDwellTime);
            this.groupBox4.Controls.Add(this.numReacquireTime);
            this.groupBox4.Controls.Add(this.label87);
            this.groupBox4.Controls.Add(this.label88);
            this.groupBox4.Controls.Add(this.label80);
            this.groupBox4.Controls.Add(this.label79);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblDisableRoam
            // 
            resources.ApplyResources(this.lblDisableRoam, "lblDisableRoam");
            this.lblDisableRoam.Name = "lblDisableRoam";
            // 
            // chkPreferLastRegistered
            // 
            resources.ApplyResources(this.chkPreferLastRegistered, "chkPreferLastRegistered");
            this.chkPreferLastRegistered.Name = "chkPreferLastRegistered";
            this.chkPreferLastRegistered.UseVisualStyleBackColor = true;
            this.chkPreferLastRegistered.CheckedChanged += new System.EventHandler(this.chkPreferLastRegistered_CheckedChanged);
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.label45.Name = "label45";
            // 
            // chkDisableRoam
            // 
            resources.ApplyResources(this.chkDisableRoam, "chkDisableRoam");
            this.chkDisableRoam.Name = "chkDisableRoam";
            this.chkDisableRoam.UseVisualStyleBackColor = true;
            this.chkDisableRoam.CheckedChanged += new System.EventHandler(this.chkDisableRoam_CheckedChanged);
            // 
            // label76
            // 
            resources.ApplyResources(this.label76, "label76");
            this.label76.Name = "label76";
            // 
            // label75
            // 
            resources.ApplyResources(this.label75, "label75");
            this.label75.Name = "label75";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label78
            // 
            resources.ApplyResources(this.label78, "label78");
            this.label78.Name = "label78";
            // 
            // numRssiDelayTime
            // 
            this.numRssiDelayTime.BackColor = System.Drawing.SystemColors.Window;
            this.numRssiDelayTime.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            resources.ApplyResources(this.numRssiDelayTime, "numRssiDelayTime");
            this.numRssiDelayTime.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numRssiDelayTime.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numRssiDelayTime.Name = "numRssiDelayTime";
            this.numRssiDelayTime.ReadOnly = true;
            this.numRssiDelayTime.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.numRssiDelayTime.ValueChanged += new System.EventHandler(this.numRssiDelayTime_ValueChanged);
            // 
            // label77
            // 
            resources.ApplyResources(this.label77, "label77");
            this.label77.Name = "label77";
            // 
            // numRssiMinimum
            // 
            this.numRssiMinimum.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.numRssiMinimum, "numRssiMinimum");
            this.numRssiMinimum.Maximum = new decimal(new int[] { 40, 0, 0, -2147483648 });
            this.numRssiMinimum.Minimum = new decimal(new int[] { 128, 0, 0, -2147483648 });
            this.numRssiMinimum.Name = "numRssiMinimum";
            this.numRssiMinimum.Value = new decimal(new int[] { 110, 0, 0, -2147483648 });
            this.numRssiMinimum.ValueChanged += new System.EventHandler(this.numRssiMinimum_ValueChanged);
            // 
            // label85
            // 
            resources.ApplyResources(this.label85, "label85");
            this.label85.Name = "label85";
            // 
            // label54
            // 
            resources.ApplyResources(this.label54, "label54");
            this.label54.Name = "label54";
            // 
            // numRoamDelayTime
            // 
            this.numRoamDelayTime.BackColor = System.Drawing.SystemColors.Window;
            this.numRoamDelayTime.Increment = new decimal(new int[] { 120, 0, 0, 0 });
            resources.ApplyResources(this.numRoamDelayTime, "numRoamDelayTime");
            this.numRoamDelayTime.Maximum = new decimal(new int[] { 30000, 0, 0, 0 });
            this.numRoamDelayTime.Minimum = new decimal(new int[] { 600, 0, 0, 0 });
            this.numRoamDelayTime.Name = "numRoamDelayTime";
            this.numRoamDelayTime.ReadOnly = true;
            this.numRoamDelayTime.Value = new decimal(new int[] { 1200, 0, 0, 0 });
            this.numRoamDelayTime.ValueChanged += new System.EventHandler(this.numRoamDelayTime_ValueChanged);
            // 
            // numBsiWaitTimer
            // 
            this.numBsiWaitTimer.BackColor = System.Drawing.SystemColors.Window;
            this.numBsiWaitTimer.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            resources.ApplyResources(this.numBsiWaitTimer, "numBsiWaitTimer");
            this.numBsiWaitTimer.Maximum = new decimal(new int[] { 90, 0, 0, 0 });
            this.numBsiWaitTimer.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numBsiWaitTimer.Name = "numBsiWaitTimer";
            this.numBsiWaitTimer.ReadOnly = true;
            this.numBsiWaitTimer.Value = new decimal(new int[] { 20, 0, 0, 0 });
            this.numBsiWaitTimer.ValueChanged += new System.EventHandler(this.numBsiWaitTimer_ValueChanged);
            // 
            // numRssiPreferred
            // 
            this.numRssiPreferred.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.numRssiPreferred, "numRssiPreferred");
            this.numRssiPreferred.Maximum = new decimal(new int[] { 40, 0, 0, -2147483648 });
            this.numRssiPreferred.Minimum = new decimal(new int[] { 127, 0, 0, -2147483648 });
            this.numRssiPreferred.Name = "numRssiPreferred";
            this.numRssiPreferred.Value = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.numRssiPreferred.ValueChanged += new System.EventHandler(this.numRssiPreferred_ValueChanged);
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // numRoamDwellTime
            // 
            this.numRoamDwellTime.BackColor = System.Drawing.SystemColors.Window;
            this.numRoamDwellTime.Increment = new decimal(new int[] { 120, 0, 0, 0 });
            resources.ApplyResources(this.numRoamDwellTime, "numRoamDwellTime");
            this.numRoamDwellTime.Maximum = new decimal(new int[] { 1200, 0, 0, 0 });
            this.numRoamDwellTime.Minimum = new decimal(new int[] { 240, 0, 0, 0 });
            this.numRoamDwellTime.Name = "numRoamDwellTime";
            this.numRoamDwellTime.ReadOnly = true;
            this.numRoamDwellTime.Value = new decimal(new int[] { 240, 0, 0, 0 });
            this.numRoamDwellTime.ValueChanged += new System.EventHandler(this.numRoamDwellTime_ValueChanged);
            // 
            // numReacquireTime
            // 
            this.numReacquireTime.BackColor = System.Drawing.SystemColors.Window;
            this.numReacquireTime.Increment = new decimal(new int[] { 15, 0, 0, 0 });
            resources.ApplyResources(this.numReacquireTime, "numReacquireTime");
            this.numReacquireTime.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            this.numReacquireTime.Name = "numReacquireTime";
            this.numReacquireTime.ReadOnly = true;
            this.numReacquireTime.Value = new decimal(new int[] { 30, 0, 0, 0 });
            this.numReacquireTime.ValueChanged += new System.EventHandler(this.numReacquireTime_ValueChanged);
            // 
            // label87
            // 
            resources.ApplyResources(this.label87, "label87");
            this.label87.Name = "label87";
            // 
            // label88
            // 
            resources.ApplyResources(this.label88, "label88");
            this.label88.Name = "label88";
            // 
            // label80
            // 
            resources.ApplyResources(this.label80, "label80");
            this.label80.Name = "label80";
            // 
            // label79
            // 
            resources.ApplyResources(this.label79, "label79");
            this.label79.Name = "label79";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblUpdateOTA);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.chkEnableOtaFileXfer);
            this.groupBox3.Controls.Add(this.chkOtaUpdateOnCompletion);
            this.groupBox3.Controls.Add(this.lblUnconfirmedFileXferDwellTimer);
            this.groupBox3.Controls.Add(this.numUnconfirmedFileXferDwellTimer);
            this.groupBox3.Controls.Add(this.label53);
            this.groupBox3.Controls.Add(this.lblFileTransferAttemptIntervalTimer);
            this.groupBox3.Controls.Add(this.numFileTransferAttemptIntervalTimer);
            this.groupBox3.Controls.Add(this.label58);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // lblUpdateOTA
            // 
            resources.ApplyResources(this.lblUpdateOTA, "lblUpdateOTA");
            this.lblUpdateOTA.Name = "lblUpdateOTA";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // chkEnableOtaFileXfer
            // 
            resources.ApplyResources(this.chkEnableOtaFileXfer, "chkEnableOtaFileXfer");
            this.chkEnableOtaFileXfer.Name = "chkEnableOtaFileXfer";
            this.chkEnableOtaFileXfer.UseVisualStyleBackColor = true;
            this.chkEnableOtaFileXfer.CheckedChanged += new System.EventHandler(this.chkEnableOtaFileXfer_CheckedChanged);
            // 
            // chkOtaUpdateOnCompletion
            // 
            resources.ApplyResources(this.chkOtaUpdateOnCompletion, "chkOtaUpdateOnCompletion");
            this.chkOtaUpdateOnCompletion.Name = "chkOtaUpdateOnCompletion";
            this.chkOtaUpdateOnCompletion.UseVisualStyleBackColor = true;
            this.chkOtaUpdateOnCompletion.CheckedChanged += new System.EventHandler(this.chkOtaUpdateOnCompletion_CheckedChanged);
            // 
            // lblUnconfirmedFileXferDwellTimer
            // 
            resources.ApplyResources(this.lblUnconfirmedFileXferDwellTimer, "lblUnconfirmedFileXferDwellTimer");
            this.lblUnconfirmedFileXferDwellTimer.Name = "lblUnconfirmedFileXferDwellTimer";
            // 
            // numUnconfirmedFileXferDwellTimer
            // 
            this.numUnconfirmedFileXferDwellTimer.BackColor = System.Drawing.SystemColors.Window;
            this.numUnconfirmedFileXferDwellTimer.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            resources.ApplyResources(this.numUnconfirmedFileXferDwellTimer, "numUnconfirmedFileXferDwellTimer");
            this.numUnconfirmedFileXferDwellTimer.Maximum = new decimal(new int[] { 90, 0, 0, 0 });
            this.numUnconfirmedFileXferDwellTimer.Minimum = new decimal(new int[] { 30, 0, 0, 0 });
            this.numUnconfirmedFileXferDwellTimer.Name = "numUnconfirmedFileXferDwellTimer";
            this.numUnconfirmedFileXferDwellTimer.ReadOnly = true;
            this.numUnconfirmedFileXferDwellTimer.Value = new decimal(new int[] { 30, 0, 0, 0 });
            this.numUnconfirmedFileXferDwellTimer.ValueChanged += new System.EventHandler(this.numUnconfirmedFileXferDwellTimer_ValueChanged);
            // 
            // label53
            // 
            resources.ApplyResources(this.label53, "label53");
            this.label53.Name = "label53";
            // 
            // lblFileTransferAttemptIntervalTimer
            // 
            resources.ApplyResources(this.lblFileTransferAttemptIntervalTimer, "lblFileTransferAttemptIntervalTimer");
            this.lblFileTransferAttemptIntervalTimer.Name = "lblFileTransferAttemptIntervalTimer";
            // 
            // numFileTransferAttemptIntervalTimer
            // 
            resources.ApplyResources(this.numFileTransferAttemptIntervalTimer, "numFileTransferAttemptIntervalTimer");
            this.numFileTransferAttemptIntervalTimer.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numFileTransferAttemptIntervalTimer.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numFileTransferAttemptIntervalTimer.Name = "numFileTransferAttemptIntervalTimer";
            this.numFileTransferAttemptIntervalTimer.Value = new decimal(new int[] { 20, 0, 0, 0 });
            this.numFileTransferAttemptIntervalTimer.ValueChanged += new System.EventHandler(this.numFileTransferAttemptIntervalTimer_ValueChanged);
            // 
            // label58
            // 
            resources.ApplyResources(this.label58, "label58");
            this.label58.Name = "label58";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.chkDisableHotMic);
            this.groupBox2.Controls.Add(this.chkEnableETCA);
            this.groupBox2.Controls.Add(this.lblEnableEtca);
            this.groupBox2.Controls.Add(this.chkPowerLevel);
            this.groupBox2.Controls.Add(this.label84);
            this.groupBox2.Controls.Add(this.label83);
            this.groupBox2.Controls.Add(this.numPttTimeOutTimer);
            this.groupBox2.Controls.Add(this.label60);
            this.groupBox2.Controls.Add(this.numRemoteMonitorDurationTime);
            this.groupBox2.Controls.Add(this.label66);
            this.groupBox2.Controls.Add(this.lblDisableHotMic);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkDisableHotMic
            // 
            resources.ApplyResources(this.chkDisableHotMic, "chkDisableHotMic");
            this.chkDisableHotMic.Name = "chkDisableHotMic";
            this.chkDisableHotMic.UseVisualStyleBackColor = true;
            this.chkDisableHotMic.CheckedChanged += new System.EventHandler(this.chkDisableHotMic_CheckedChanged);
            // 
            // chkEnableETCA
            // 
            resources.ApplyResources(this.chkEnableETCA, "chkEnableETCA");
            this.chkEnableETCA.Name = "chkEnableETCA";
            this.chkEnableETCA.UseVisualStyleBackColor = true;
            this.chkEnableETCA.CheckedChanged += new System.EventHandler(this.chkEnableETCA_CheckedChanged);
            // 
            // lblEnableEtca
            // 
            resources.ApplyResources(this.lblEnableEtca, "lblEnableEtca");
            this.lblEnableEtca.Name = "lblEnableEtca";
            // 
            // chkPowerLevel
            // 
            resources.ApplyResources(this.chkPowerLevel, "chkPowerLevel");
            this.chkPowerLevel.Name = "chkPowerLevel";
            this.chkPowerLevel.UseVisualStyleBackColor = true;
            this.chkPowerLevel.CheckedChanged += new System.EventHandler(this.chkPowerLevel_CheckedChanged);
            // 
            // label84
            // 
            resources.ApplyResources(this.label84, "label84");
            this.label84.Name = "label84";
            // 
            // label83
            // 
            resources.ApplyResources(this.label83, "label83");
            this.label83.Name = "label83";
            // 
            // numPttTimeOutTimer
            // 
            this.numPttTimeOutTimer.BackColor = System.Drawing.SystemColors.Window;
            this.numPttTimeOutTimer.Increment = new decimal(new int[] { 15, 0, 0, 0 });
            resources.ApplyResources(this.numPttTimeOutTimer, "numPttTimeOutTimer");
            this.numPttTimeOutTimer.Maximum = new decimal(new int[] { 495, 0, 0, 0 });
            this.numPttTimeOutTimer.Minimum = new decimal(new int[] { 15, 0, 0, 0 });
            this.numPttTimeOutTimer.Name = "numPttTimeOutTimer";
            this.numPttTimeOutTimer.ReadOnly = true;
            this.numPttTimeOutTimer.Value = new decimal(new int[] { 60, 0, 0, 0 });
            this.numPttTimeOutTimer.ValueChanged += new System.EventHandler(this.numPttTimeOutTimer_ValueChanged);
            // 
            // label60
            // 
            resources.ApplyResources(this.label60, "label60");
            this.label60.Name = "label60";
            // 
            // numRemoteMonitorDurationTime
            // 
            this.numRemoteMonitorDurationTime.BackColor = System.Drawing.SystemColors.Window;
            this.numRemoteMonitorDurationTime.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            resources.ApplyResources(this.numRemoteMonitorDurationTime, "numRemoteMonitorDurationTime");
            this.numRemoteMonitorDurationTime.Maximum = new decimal(new int[] { 120, 0, 0, 0 });
            this.numRemoteMonitorDurationTime.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numRemoteMonitorDurationTime.Name = "numRemoteMonitorDurationTime";
            this.numRemoteMonitorDurationTime.ReadOnly = true;
            this.numRemoteMonitorDurationTime.Tag = "";
            this.numRemoteMonitorDurationTime.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.numRemoteMonitorDurationTime.ValueChanged += new System.EventHandler(this.numRemoteMonitorDurationTime_ValueChanged);
            // 
            // label66
            // 
            resources.ApplyResources(this.label66, "label66");
            this.label66.Name = "label66";
            // 
            // lblDisableHotMic
            // 
            resources.ApplyResources(this.lblDisableHotMic, "lblDisableHotMic");
            this.lblDisableHotMic.Name = "lblDisableHotMic";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblEnableVoiceAnnouncement);
            this.groupBox1.Controls.Add(this.chkEnableVoiceAnnouncement);
            this.groupBox1.Controls.Add(this.cmbZoneNetId);
            this.groupBox1.Controls.Add(this.txtZoneAlias);
            this.groupBox1.Controls.Add(this.label50);
            this.groupBox1.Controls.Add(this.label52);
            this.groupBox1.Controls.Add(this.numZonePreferredSiteId);
            this.groupBox1.Controls.Add(this.label122);
            this.groupBox1.Controls.Add(this.txtZoneNetworkId);
            this.groupBox1.Controls.Add(this.label125);
            this.groupBox1.Controls.Add(this.txtZoneMultiGroupId);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblEnableVoiceAnnouncement
            // 
            resources.ApplyResources(this.lblEnableVoiceAnnouncement, "lblEnableVoiceAnnouncement");
            this.lblEnableVoiceAnnouncement.Name = "lblEnableVoiceAnnouncement";
            // 
            // chkEnableVoiceAnnouncement
            // 
            resources.ApplyResources(this.chkEnableVoiceAnnouncement, "chkEnableVoiceAnnouncement");
            this.chkEnableVoiceAnnouncement.Name = "chkEnableVoiceAnnouncement";
            this.chkEnableVoiceAnnouncement.UseVisualStyleBackColor = true;
            this.chkEnableVoiceAnnouncement.CheckedChanged += new System.EventHandler(this.chkEnableVoiceAnnounement_CheckedChanged);
            // 
            // cmbZoneNetId
            // 
            this.cmbZoneNetId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZoneNetId.FormattingEnabled = true;
            resources.ApplyResources(this.cmbZoneNetId, "cmbZoneNetId");
            this.cmbZoneNetId.Name = "cmbZoneNetId";
            this.cmbZoneNetId.SelectedIndexChanged += new System.EventHandler(this.cmbZoneNetId_SelectedIndexChanged);
            // 
            // txtZoneAlias
            // 
            resources.ApplyResources(this.txtZoneAlias, "txtZoneAlias");
            this.txtZoneAlias.Name = "txtZoneAlias";
            this.txtZoneAlias.Enter += new System.EventHandler(this.txtZoneAlias_Enter);
            this.txtZoneAlias.Leave += new System.EventHandler(this.txtZoneAlias_Leave);
            // 
            // label50
            // 
            resources.ApplyResources(this.label50, "label50");
            this.label50.Name = "label50";
            // 
            // label52
            // 
            resources.ApplyResources(this.label52, "label52");
            this.label52.Name = "label52";
            // 
            // numZonePreferredSiteId
            // 
            this.numZonePreferredSiteId.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.numZonePreferredSiteId, "numZonePreferredSiteId");
            this.numZonePreferredSiteId.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numZonePreferredSiteId.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numZonePreferredSiteId.Name = "numZonePreferredSiteId";
            this.numZonePreferredSiteId.ReadOnly = true;
            this.numZonePreferredSiteId.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numZonePreferredSiteId.ValueChanged += new System.EventHandler(this.numZonePreferredSiteId_ValueChanged);
            this.numZonePreferredSiteId.Validating += new System.ComponentModel.CancelEventHandler(this.numZonePreferredSiteId_Validating);
            // 
            // label122
            // 
            resources.ApplyResources(this.label122, "label122");
            this.label122.Name = "label122";
            // 
            // txtZoneNetworkId
            // 
            this.txtZoneNetworkId.AcceptsTab = true;
            resources.ApplyResources(this.txtZoneNetworkId, "txtZoneNetworkId");
            this.txtZoneNetworkId.Name = "txtZoneNetworkId";
            this.txtZoneNetworkId.ReadOnly = true;
            this.txtZoneNetworkId.TabStop = false;
            // 
            // label125
            // 
            resources.ApplyResources(this.label125, "label125");
            this.label125.Name = "label125";
            // 
            // txtZoneMultiGroupId
            // 
            resources.ApplyResources(this.txtZoneMultiGroupId, "txtZoneMultiGroupId");
            this.txtZoneMultiGroupId.Name = "txtZoneMultiGroupId";
            this.txtZoneMultiGroupId.ReadOnly = true;
            this.txtZoneMultiGroupId.TabStop = false;
            // 
            // ucGeneralZoneParameters
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblZoneAlias);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.grbPacketDataCalls);
            this.Name = "ucGeneralZoneParameters";
            this.Load += new System.EventHandler(this.ucGeneralZoneParameters_Load);
            this.grbPacketDataCalls.ResumeLayout(false);
            this.grbPacketDataCalls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPDMinInterval)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFailsoftDwellTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFailsoftSearchTime)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRssiDelayTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRssiMinimum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRoamDelayTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBsiWaitTimer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRssiPreferred)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRoamDwellTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numReacquireTime)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUnconfirmedFileXferDwellTimer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFileTransferAttemptIntervalTimer)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPttTimeOutTimer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRemoteMonitorDurationTime)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numZonePreferredSiteId)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblZoneAlias;
        private System.Windows.Forms.GroupBox grbPacketDataCalls;
        private System.Windows.Forms.Label lblPacketSec;
        private System.Windows.Forms.NumericUpDown numPDMinInterval;
        private System.Windows.Forms.CheckBox chkEnablePacketData;
        private System.Windows.Forms.Label lblMinPDRInterval;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label lblDwellTime;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.NumericUpDown numFailsoftDwellTime;
        private System.Windows.Forms.Label lblBeginSearchingSec;
        private System.Windows.Forms.Label lblBeginSearching;
        private System.Windows.Forms.NumericUpDown numFailsoftSearchTime;
        private System.Windows.Forms.CheckBox chkFailsoftEnable;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox chkPreferLastRegistered;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.CheckBox chkDisableRoam;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.NumericUpDown numRssiDelayTime;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.NumericUpDown numRssiMinimum;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.NumericUpDown numRoamDelayTime;
        private System.Windows.Forms.NumericUpDown numBsiWaitTimer;
        private System.Windows.Forms.NumericUpDown numRssiPreferred;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.NumericUpDown numRoamDwellTime;
        private System.Windows.Forms.NumericUpDown numReacquireTime;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.Label label88;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox chkEnableOtaFileXfer;
        private System.Windows.Forms.CheckBox chkOtaUpdateOnCompletion;
        private System.Windows.Forms.Label lblUnconfirmedFileXferDwellTimer;
        private System.Windows.Forms.NumericUpDown numUnconfirmedFileXferDwellTimer;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label lblFileTransferAttemptIntervalTimer;
        private System.Windows.Forms.NumericUpDown numFileTransferAttemptIntervalTimer;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkDisableHotMic;
        private System.Windows.Forms.CheckBox chkEnableETCA;
        private System.Windows.Forms.Label lblEnableEtca;
        private System.Windows.Forms.CheckBox chkPowerLevel;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.NumericUpDown numPttTimeOutTimer;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.NumericUpDown numRemoteMonitorDurationTime;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label lblDisableHotMic;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cmbZoneNetId;
        private System.Windows.Forms.TextBox txtZoneAlias;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.NumericUpDown numZonePreferredSiteId;
        private System.Windows.Forms.Label label122;
        private System.Windows.Forms.TextBox txtZoneNetworkId;
        private System.Windows.Forms.Label label125;
        private System.Windows.Forms.TextBox txtZoneMultiGroupId;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblUpdateOTA;
        private System.Windows.Forms.Label lblDisableRoam;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblFailsoftEnable;
        private System.Windows.Forms.Label lblEnablePacketData;
        private System.Windows.Forms.Label lblEnableVoiceAnnouncement;
        private System.Windows.Forms.CheckBox chkEnableVoiceAnnouncement;
    }
}
