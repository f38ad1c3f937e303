/*
 * Button choice with ID 17, labelled by the localized string under key @BUTTON_Radio_Disable.
 */
using System.Security.Cryptography;
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Radio_Disable:Button
    {
        public Radio_Disable()
        {
            buttonID = 17;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Radio_Disable");
        }
    }
}
