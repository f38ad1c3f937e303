/*
 * Button choice with ID 44, labelled by the localized string under key @BUTTON_GPS.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class GPS:Button
    {
        public GPS()
        {
            buttonID = 44;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_GPS");
        }
    }
}
