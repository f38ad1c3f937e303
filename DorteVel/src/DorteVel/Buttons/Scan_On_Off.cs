/*
 * Button choice with ID 27, labelled by the localized string under key @BUTTON_Scan_On_Off.
 */
using System.Security.Cryptography;
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Scan_On_Off:Button
    {
        public Scan_On_Off()
        {
            buttonID = 27;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Scan_On_Off");
        }
    }
}
