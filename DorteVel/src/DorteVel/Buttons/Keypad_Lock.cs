/*
 * Button choice with ID 8, labelled by the localized string under key @BUTTON_Keypad_Lock.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Keypad_Lock:Button
    {
        public Keypad_Lock()
        {
            buttonID = 8;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Keypad_Lock");
        }
    }
}
