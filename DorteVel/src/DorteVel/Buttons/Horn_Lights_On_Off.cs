/*
 * Button choice with ID 28, labelled by the localized string under key @BUTTON_Horn_Lights_On_Off.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Horn_Lights_On_Off:Button
    {
        public Horn_Lights_On_Off()
        {
            buttonID = 28;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Horn_Lights_On_Off");
        }
    }
}
