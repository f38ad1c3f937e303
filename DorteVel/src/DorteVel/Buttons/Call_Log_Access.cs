/*
 * Button choice with ID 40, labelled by the localized string under key @BUTTON_Call_Log_Access.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Call_Log_Access:Button
    {
        public Call_Log_Access()
        {
            buttonID = 40;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Call_Log_Access");
        }
    }
}
