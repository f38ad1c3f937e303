/*
 * Button choice with ID 23, labelled by the localized string under key @BUTTON_Zone_Selection.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Zone_Selection:Button
    {
        public Zone_Selection()
        {
            buttonID = 23;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Zone_Selection");
        }
    }
}
