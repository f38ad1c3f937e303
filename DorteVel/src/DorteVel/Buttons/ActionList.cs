/*
 * Button choice with ID 36, labelled by the localized string under key @BUTTON_Action_List.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class ActionList:Button
    {
        public ActionList()
        {
            buttonID = 36;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Action_List");
        }
    }
}
