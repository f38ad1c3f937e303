/*
 * Button choice with ID 31, labelled by the localized string under key
 * @BUTTON_Man_Down_Alarms_On_Off.
 */
using System.Security.Cryptography;
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Man_Down_Alarms_On_Off:Button
    {
        public Man_Down_Alarms_On_Off()
        {
            buttonID = 31;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Man_Down_Alarms_On_Off");
        }
    }
}
