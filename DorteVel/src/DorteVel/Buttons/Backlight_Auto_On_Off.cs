/*
 * Button choice with ID 2, labelled by the localized string under key
 * @BUTTON_Backlight_Auto_On_Off.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Backlight_Auto_On_Off:Button
    {
        public Backlight_Auto_On_Off()
        {
            buttonID = 2;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Backlight_Auto_On_Off");
        }
    }
}
