/*
 * Button choice with ID 9, labelled by the localized string under key
 * @BUTTON_Manual_Dial_For_Private.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Manual_Dial_For_Private:Button
    {
        public Manual_Dial_For_Private()
        {
            buttonID = 9;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Manual_Dial_For_Private");
        }
    }
}
