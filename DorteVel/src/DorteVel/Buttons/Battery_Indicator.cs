/*
 * Button choice with ID 4, labelled by the localized string under key @BUTTON_Battery_Indicator.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Battery_Indicator:Button
    {
        public Battery_Indicator()
        {
            buttonID = 4;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Battery_Indicator");
        }
    }
}
