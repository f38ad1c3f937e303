using System;
using System.Windows.Forms;
using DorteVel.Localization;
using DorteVel.Util.Common.Config;

namespace DorteVel
{
    /// <summary>
    /// Asks for the subscriber ID an OTA codeplug file is made for. It edits
    /// Form1.Cp.OtaSubscriberId, which the caller presets to 1.
    /// </summary>
    public partial class MsgBoxSuId : Form
    {
        public MsgBoxSuId()
        {
            InitializeComponent();
            lblSuId.Text = ProjResourceMgrFact.GetString("@Radio_ID");
            // The ID is written as 3 bytes into the OTA file; the top of the range is the highest
            // individual call ID.
            nudSuId.Maximum = ComConfig.NORMAL_MAX_CALL_ID;
            nudSuId.Value = Form1.Cp.OtaSubscriberId;
        }

        /// <summary>
        /// Shows the dialog. On OK the entered ID is written to Form1.Cp.OtaSubscriberId; on
        /// Cancel it is left as it was.
        /// </summary>
        public static DialogResult ShowSuIdDialogBox()
        {
            using (MsgBoxSuId msgBox = new MsgBoxSuId())
            {
                DialogResult result = msgBox.ShowDialog();
                if (result == DialogResult.OK)
                {
                    Form1.Cp.OtaSubscriberId = (uint)msgBox.nudSuId.Value;
                }
                return result;
            }
        }
    }
}
