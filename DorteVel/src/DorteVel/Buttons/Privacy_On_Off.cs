/*
 * Button choice with ID 33, labelled by the localized string under key @BUTTON_Privacy_On_Off.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Privacy_On_Off:Button
    {
        public Privacy_On_Off()
        {
            buttonID = 33;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Privacy_On_Off");
        }
    }
}
