/*
 * Button choice with ID 48, labelled by the localized string under key
 * @BUTTON_Phone_Call_Manual_Dial.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Phone_Call_Manual_Dial:Button
    {
        public Phone_Call_Manual_Dial()
        {
            buttonID = 48;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Phone_Call_Manual_Dial");
        }
    }
}
