/*
 * Button choice with ID 7, labelled by the localized string under key @BUTTON_High_Low_Power.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class High_Low_Power:Button
    {
        public High_Low_Power(){
            buttonID = 7;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_High_Low_Power");
        }
    }
}
