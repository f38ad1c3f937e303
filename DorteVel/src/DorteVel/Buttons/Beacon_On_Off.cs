/*
 * Button choice with ID 29, labelled by the localized string under key @BUTTON_Beacon_On_Off.
 */
using System.Security.Cryptography;
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Beacon_On_Off:Button
    {
        public Beacon_On_Off()
        {
            buttonID = 29;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Beacon_On_Off");
        }
    }
}
