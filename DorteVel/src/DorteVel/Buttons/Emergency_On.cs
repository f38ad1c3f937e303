/*
 * Button choice with ID 26, labelled by the localized string under key @BUTTON_Emergency_On.
 */
using System.Security.Cryptography;
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Emergency_On:Button
    {
        public Emergency_On()
        {
            buttonID = 26;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Emergency_On");
        }
    }
}
