using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorteVel.CodeplugArea;
using DorteVel.Localization;
using DorteVel.Util.Common.Config;

namespace DorteVel.TextMessage
{
    /// <summary>
    /// The codeplug's text messages: MAX_TEXT_MESSAGES rows, row i showing TextMessages[i]. The
    /// list has no gaps (empty slots are dropped when a codeplug is read), so text typed in an
    /// empty row is added after the last message, and a message whose text is cleared is removed;
    /// the rows are then shown again from the list.
    /// </summary>
    public class ucTextMessage : UserControl, IDisplayDetail
    {
        #region Private Fields
        private ComCodeplug tmCp;
        private Form1 frm;
        /// <summary>
        /// Characters a message may have. A message slot of the codeplug holds its text and the
        /// terminating 0, as the 17-byte alias slots hold 16 characters: TEXT_MESSAGE_SIZE - 1 (a
        /// Paradise codeplug has the slots of MCodeplug).
        /// </summary>
        private int maxLength;

        private IContainer components = null;
        private Label lblTextMessages;
        private Panel pnlTextMessages;
        private TextBox[] txtMessages = new TextBox[ComConfig.MAX_TEXT_MESSAGES];
        #endregion

        #region Constructor
        public ucTextMessage()
        {
            InitializeComponent();
        }
        #endregion

        #region Private Methods
        private void UpdateTextMessages()
        {
            for (int i = 0; i < txtMessages.Length; i++)
            {
                txtMessages[i].MaxLength = maxLength;
                txtMessages[i].Text = (i < tmCp.TextMessages.Count) ? tmCp.TextMessages[i] : string.Empty;
            }
        }

        private void txtMessage_Leave(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            int index = (int)tb.Tag;
            string stored = (index < tmCp.TextMessages.Count) ? tmCp.TextMessages[index] : string.Empty;

            if (tb.Text == stored)
            {
                return;
            }

            // MaxLength only limits typing; text set otherwise is checked here, and a message that
            // is too long is refused and the stored text put back.
            if (tb.Text.Length > maxLength)
            {
                MessageBox.Show(this, string.Format("A text message can have at most {0} characters.", maxLength), ProjResourceMgrFact.GetString("@Error"));
                tb.Text = stored;
                return;
            }

            // The undo entry is added before the codeplug list is changed.
            frm.AddUndoList(true, false);
            if (index < tmCp.TextMessages.Count)
            {
                if (tb.Text.Length > 0)
                {
                    tmCp.TextMessages[index] = tb.Text;
                }
                else
                {
                    tmCp.TextMessages.RemoveAt(index);
                }
            }
            else if (tb.Text.Length > 0)
            {
                tmCp.TextMessages.Add(tb.Text);
            }
            UpdateTextMessages();
        }
        #endregion

        #region IDisplayDetail Members

        public void DisplayCodeplugDetail(ComCodeplug cp, Form1 fm)
        {
            tmCp = cp;
            frm = fm;
            this.Dock = DockStyle.Fill;

            maxLength = ComConfig.TEXT_MESSAGE_SIZE - 1;
            UpdateTextMessages();
        }

        //Used for updating tree node name in parent form
        public string DetailScreenName()
        {
            return "NodeTextMessages";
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
            this.lblTextMessages = new Label();
            this.pnlTextMessages = new Panel();
            this.pnlTextMessages.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTextMessages
            // 
            this.lblTextMessages.BackColor = SystemColors.GradientActiveCaption;
            this.lblTextMessages.ForeColor = SystemColors.ActiveCaptionText;
            this.lblTextMessages.Dock = DockStyle.Top;
            this.lblTextMessages.Height = 20;
            this.lblTextMessages.Name = "lblTextMessages";
            this.lblTextMessages.Text = ProjResourceMgrFact.GetString("@Tab_Page_Cp_Text");
            this.lblTextMessages.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlTextMessages: one numbered text box per message slot.
            // 
            for (int i = 0; i < txtMessages.Length; i++)
            {
                Label lbl = new Label();
                lbl.AutoSize = true;
                lbl.Location = new Point(12, 12 + i * 28);
                lbl.Name = "lblMessage" + (i + 1).ToString();
                lbl.Text = ProjResourceMgrFact.GetString("@Text_Message") + " " + (i + 1).ToString();
                this.pnlTextMessages.Controls.Add(lbl);

                TextBox tb = new TextBox();
                tb.Location = new Point(130, 9 + i * 28);
                tb.Size = new Size(570, 20);
                tb.Name = "txtMessage" + (i + 1).ToString();
                tb.Tag = i;
                tb.Leave += new EventHandler(this.txtMessage_Leave);
                this.pnlTextMessages.Controls.Add(tb);
                txtMessages[i] = tb;
            }
            this.pnlTextMessages.Dock = DockStyle.Top;
            this.pnlTextMessages.Height = 12 + txtMessages.Length * 28;
            this.pnlTextMessages.Name = "pnlTextMessages";
            // 
            // ucTextMessage
            // 
            this.AutoScroll = true;
            this.BackColor = SystemColors.Window;
            // Docked controls are laid out in reverse order of adding, so the last added is on top.
            this.Controls.Add(this.pnlTextMessages);
            this.Controls.Add(this.lblTextMessages);
            this.Name = "ucTextMessage";
            this.Size = new Size(720, 320);
            this.pnlTextMessages.ResumeLayout(false);
            this.pnlTextMessages.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
