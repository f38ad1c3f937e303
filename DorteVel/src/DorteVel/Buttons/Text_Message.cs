/*
 * Button choice with ID 22, labelled by the localized string under key @BUTTON_Text_Message.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Text_Message:Button
    {
        public Text_Message()
        {
            buttonID = 22;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Text_Message");
        }
    }
}
