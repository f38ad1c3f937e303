using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorteVel.CodeplugArea;

namespace DorteVel.PhoneList
{
    /// <summary>
    /// Phone list screen. Form1 has a DisplayPhoneList method and a phone call menu item that adds
    /// an entry here, but nothing calls DisplayPhoneList and the codeplug tree has no phone list
    /// node; the codeplug has no phone list member either, so the entries are not stored.
    /// </summary>
    public class ucPhoneList : UserControl, IDisplayDetail
    {
        #region Private Fields
        private int entryCount = 0;

        private IContainer components = null;
        private Label lblPhoneList;
        private Panel pnlPhoneList;
        #endregion

        #region Constructor
        public ucPhoneList()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Adds an empty numbered entry at the end of the list.
        /// </summary>
        public void AddPhoneListItem()
        {
            Label lbl = new Label();
            lbl.AutoSize = true;
            lbl.Location = new Point(12, 12 + entryCount * 28);
            lbl.Name = "lblPhone" + (entryCount + 1).ToString();
            lbl.Text = (entryCount + 1).ToString();
            pnlPhoneList.Controls.Add(lbl);

            TextBox tb = new TextBox();
            tb.Location = new Point(60, 9 + entryCount * 28);
            tb.Size = new Size(200, 20);
            tb.Name = "txtPhone" + (entryCount + 1).ToString();
            pnlPhoneList.Controls.Add(tb);

            entryCount++;
            pnlPhoneList.Height = 12 + entryCount * 28;
        }
        #endregion

        #region IDisplayDetail Members

        public void DisplayCodeplugDetail(ComCodeplug cp, Form1 fm)
        {
            this.Dock = DockStyle.Fill;
        }

        //Used for updating tree node name in parent form
        public string DetailScreenName()
        {
            return "NodePhoneList";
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

        private void InitializeComponent()
        {
            this.lblPhoneList = new Label();
            this.pnlPhoneList = new Panel();
            this.SuspendLayout();
            // 
            // lblPhoneList
            // 
            this.lblPhoneList.BackColor = SystemColors.GradientActiveCaption;
            this.lblPhoneList.ForeColor = SystemColors.ActiveCaptionText;
            this.lblPhoneList.Dock = DockStyle.Top;
            this.lblPhoneList.Height = 20;
            this.lblPhoneList.Name = "lblPhoneList";
            this.lblPhoneList.Text = "Phone List";
            this.lblPhoneList.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlPhoneList
            // 
            this.pnlPhoneList.Dock = DockStyle.Top;
            this.pnlPhoneList.Height = 12;
            this.pnlPhoneList.Name = "pnlPhoneList";
            // 
            // ucPhoneList
            // 
            this.AutoScroll = true;
            this.BackColor = SystemColors.Window;
            // Docked controls are laid out in reverse order of adding, so the last added is on top.
            this.Controls.Add(this.pnlPhoneList);
            this.Controls.Add(this.lblPhoneList);
            this.Name = "ucPhoneList";
            this.Size = new Size(720, 320);
            this.ResumeLayout(false);
        }
    }
}
