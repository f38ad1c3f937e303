/*
 * Shows, as read-only text, the version numbers stored in a ComCodeplug along with its model
 * number and serial number, and the model name held by the main form. The constructor builds two
 * sections, each a caption bar over a panel of rows, and AddReadOnlyRow creates each row's label
 * and text box. The fields stay empty until DisplayCodeplugDetail stores the codeplug and form and
 * fills every box through UpdateNOBDetail.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorteVel.CodeplugArea;
using DorteVel.Localization;

namespace DorteVel
{
    /// <summary>
    /// Screen of the root node: the option board and the radio the open codeplug belongs to. All
    /// values come from the radio, so every field is read-only and nothing is saved for undo.
    /// </summary>
    public class ucNOB : UserControl, IDisplayDetail
    {
        private IContainer components = null;
        private Label lblOptionBoard;
        private Label lblRadio;
        private Panel pnlOptionBoard;
        private Panel pnlRadio;
        private TextBox txtCodeplugVersion;
        private TextBox txtFirmwareVersion;
        private TextBox txtHardwareVersion;
        private TextBox txtBootloaderVersion;
        private TextBox txtModelNumber;
        private TextBox txtModelName;
        private TextBox txtSerialNumber;

        /// <summary>
        /// Both stay null until DisplayCodeplugDetail sets them, so UpdateNOBDetail must not run
        /// before that call.
        /// </summary>
        private ComCodeplug nobCp;
        private Form1 frm;

        public ucNOB()
        {
            InitializeComponent();
        }

        private void UpdateNOBDetail()
        {
            // The three version words are hex, as in the codeplug file; the bootloader version is
            // decimal there, so it is shown that way too.
            txtCodeplugVersion.Text = nobCp.CodeplugVersion.ToString("X");
            txtFirmwareVersion.Text = nobCp.FirmwareVersion.ToString("X");
            txtHardwareVersion.Text = nobCp.HardwareVersion.ToString("X");
            txtBootloaderVersion.Text = nobCp.BootloaderVersion.ToString();

            txtModelNumber.Text = nobCp.RadioModelNumber;
            // The model name is the only value taken from the form rather than from the codeplug.
            txtModelName.Text = frm.modelName;
            txtSerialNumber.Text = nobCp.RadioSerialNumber;
        }

        #region IDisplayDetail Members

        public void DisplayCodeplugDetail(ComCodeplug cp, Form1 fm)
        {
            // Calling this again with another codeplug overwrites the stored references and
            // refreshes every box, because nothing else is cached.
            nobCp = cp;
            frm = fm;
            this.Dock = DockStyle.Fill;

            UpdateNOBDetail();
        }

        //Used for updating tree node name in parent form
        public string DetailScreenName()
        {
            return "NodeRoot";
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds a caption and a read-only text box in the given row of the panel.
        /// </summary>
        private TextBox AddReadOnlyRow(Panel pnl, int row, string caption)
        {
            Label lbl = new Label();
            lbl.AutoSize = true;
            // Rows are 28 pixels apart, and each text box sits 3 pixels above its label. For row 3
            // the label is at y 96 and the box at y 93, so the box ends at 113, inside the
            // 124-pixel panel.
            lbl.Location = new Point(12, 12 + row * 28);
            lbl.Text = caption;
            pnl.Controls.Add(lbl);

            TextBox txt = new TextBox();
            txt.Location = new Point(180, 9 + row * 28);
            txt.Size = new Size(520, 20);
            txt.ReadOnly = true;
            pnl.Controls.Add(txt);
            return txt;
        }

        private void InitializeComponent()
        {
            this.lblOptionBoard = new Label();
            this.lblRadio = new Label();
            this.pnlOptionBoard = new Panel();
            this.pnlRadio = new Panel();
            this.SuspendLayout();
            // 
            // lblOptionBoard
            // 
            this.lblOptionBoard.BackColor = SystemColors.GradientActiveCaption;
            this.lblOptionBoard.ForeColor = SystemColors.ActiveCaptionText;
            this.lblOptionBoard.Dock = DockStyle.Top;
            this.lblOptionBoard.Height = 20;
            this.lblOptionBoard.TextAlign = ContentAlignment.MiddleLeft;
            this.lblOptionBoard.Name = "lblOptionBoard";
            this.lblOptionBoard.Text = ProjResourceMgrFact.GetString("@Tab_Page_Cp_CpOB");
            // 
            // pnlOptionBoard
            // 
            this.pnlOptionBoard.Dock = DockStyle.Top;
            this.pnlOptionBoard.Height = 124;
            this.pnlOptionBoard.Name = "pnlOptionBoard";
            this.txtCodeplugVersion = AddReadOnlyRow(this.pnlOptionBoard, 0, "Codeplug " + ProjResourceMgrFact.GetString("@Version"));
            this.txtCodeplugVersion.Name = "txtCodeplugVersion";
            this.txtFirmwareVersion = AddReadOnlyRow(this.pnlOptionBoard, 1, "Firmware " + ProjResourceMgrFact.GetString("@Version"));
            this.txtFirmwareVersion.Name = "txtFirmwareVersion";
            this.txtHardwareVersion = AddReadOnlyRow(this.pnlOptionBoard, 2, "Hardware " + ProjResourceMgrFact.GetString("@Version"));
            this.txtHardwareVersion.Name = "txtHardwareVersion";
            this.txtBootloaderVersion = AddReadOnlyRow(this.pnlOptionBoard, 3, "Bootloader " + ProjResourceMgrFact.GetString("@Version"));
            this.txtBootloaderVersion.Name = "txtBootloaderVersion";
            // 
            // lblRadio
            // 
            this.lblRadio.BackColor = SystemColors.GradientActiveCaption;
            this.lblRadio.ForeColor = SystemColors.ActiveCaptionText;
            this.lblRadio.Dock = DockStyle.Top;
            this.lblRadio.Height = 20;
            this.lblRadio.TextAlign = ContentAlignment.MiddleLeft;
            this.lblRadio.Name = "lblRadio";
            this.lblRadio.Text = "Radio";
            // 
            // pnlRadio
            // 
            this.pnlRadio.Dock = DockStyle.Top;
            this.pnlRadio.Height = 96;
            this.pnlRadio.Name = "pnlRadio";
            this.txtModelNumber = AddReadOnlyRow(this.pnlRadio, 0, "Model Number");
            this.txtModelNumber.Name = "txtModelNumber";
            this.txtModelName = AddReadOnlyRow(this.pnlRadio, 1, "Model");
            this.txtModelName.Name = "txtModelName";
            this.txtSerialNumber = AddReadOnlyRow(this.pnlRadio, 2, "Serial Number");
            this.txtSerialNumber.Name = "txtSerialNumber";
            // 
            // ucNOB
            // 
            this.AutoScroll = true;
            this.BackColor = SystemColors.Window;
            // Docked controls are laid out in reverse order of adding, so the last added is on top.
            this.Controls.Add(this.pnlRadio);
            this.Controls.Add(this.lblRadio);
            this.Controls.Add(this.pnlOptionBoard);
            this.Controls.Add(this.lblOptionBoard);
            this.Name = "ucNOB";
            this.Size = new Size(720, 280);
            this.ResumeLayout(false);
        }
    }
}
