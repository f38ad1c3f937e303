/*
 * Button choice with ID 24, labelled by the localized string under key @BUTTON_Zone_Toggle.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Zone_Toggle:Button
    {
        public Zone_Toggle()
        {
            buttonID = 24;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Zone_Toggle");
        }
    }
}
