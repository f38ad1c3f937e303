/*
 * Shows a small fixed dialog with one text supplied by the caller in a label, and closes the
 * dialog when OK is pressed.
 */
using System;
using System.Windows.Forms;

namespace DorteVel.Connect_Plus_NOB
{
    public partial class MsgBoxRadioModel : Form
    {
        public MsgBoxRadioModel()
        {
        }

        public MsgBoxRadioModel(string prmStr)
        {
            InitializeComponent();
            lblRadioModel.Text=prmStr;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
