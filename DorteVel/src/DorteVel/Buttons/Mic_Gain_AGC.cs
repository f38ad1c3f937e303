/*
 * Button choice with ID 46, labelled by the localized string under key @BUTTON_Mic_Gain_AGC.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Mic_Gain_AGC:Button
    {
        public Mic_Gain_AGC()
        {
            buttonID = 46;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Mic_Gain_AGC");
        }
    }
}
