/*
 * Button choice with ID 50, labelled by the localized string under key @BUTTON_Toggle_External_PA.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Toggle_External_PA:Button
    {
        public Toggle_External_PA()
        {
            buttonID = 50;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Toggle_External_PA");
        }
    }
}
