/*
 * Button choice with ID 3, labelled by the localized string under key @BUTTON_Backlight_Intensity.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Backlight_Intensity:Button
    {
        public Backlight_Intensity()
        {
            buttonID = 3;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Backlight_Intensity");
        }
    }
}
