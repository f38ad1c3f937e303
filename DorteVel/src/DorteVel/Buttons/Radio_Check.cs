/*
 * Button choice with ID 16, labelled by the localized string under key @BUTTON_Radio_Check.
 */
using System.Security.Cryptography;
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Radio_Check:Button
    {
        public Radio_Check()
        {
            buttonID = 16;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Radio_Check");
        }
    }
}
