/*
 * Button choice with ID 18, labelled by the localized string under key @BUTTON_Radio_Enable.
 */
using System.Security.Cryptography;
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Radio_Enable:Button
    {
        public Radio_Enable()
        {
            buttonID = 18;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Radio_Enable");
        }
    }
}
