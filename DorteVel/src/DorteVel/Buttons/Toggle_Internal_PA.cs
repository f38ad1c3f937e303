/*
 * Button choice with ID 51, labelled by the localized string under key @BUTTON_Toggle_Internal_PA.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Toggle_Internal_PA:Button
    {
        public Toggle_Internal_PA()
        {
            buttonID = 51;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Toggle_Internal_PA");
        }
    }
}
