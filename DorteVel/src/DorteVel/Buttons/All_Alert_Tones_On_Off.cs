/*
 * Button choice with ID 1, labelled by the localized string under key
 * @BUTTON_All_Alert_Tones_On_Off.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class All_Alert_Tones_On_Off:Button
    {
        public All_Alert_Tones_On_Off()
        {
            buttonID = 1;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_All_Alert_Tones_On_Off");
        }
    }
}
