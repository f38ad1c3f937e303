/*
 * Button choice with ID 43, labelled by the localized string under key @BUTTON_Day_Night_Display.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Day_Night_Display:Button
    {
        public Day_Night_Display()
        {
            buttonID = 43;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Day_Night_Display");
        }
    }
}
