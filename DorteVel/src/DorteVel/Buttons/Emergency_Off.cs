/*
 * Button choice with ID 25, labelled by the localized string under key @BUTTON_Emergency_Off.
 */
using System.Security.Cryptography;
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Emergency_Off:Button
    {
        public Emergency_Off()
        {
            buttonID = 25;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Emergency_Off");
        }
    }
}
