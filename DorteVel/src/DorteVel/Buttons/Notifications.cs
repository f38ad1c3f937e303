/*
 * Button choice with ID 47, labelled by the localized string under key @BUTTON_Notifications.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Notifications:Button
    {
        public Notifications()
        {
            buttonID = 47;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Notifications");
        }
    }
}
