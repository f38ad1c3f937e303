/*
 * Button choice with ID 49, labelled by the localized string under key @BUTTON_Ring_Alert_Type.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Ring_Alert_Type:Button
    {
        public Ring_Alert_Type()
        {
            buttonID = 49;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Ring_Alert_Type");
        }
    }
}
