/*
 * Button choice with ID 32, labelled by the localized string under key
 * @BUTTON_Man_Down_Alarms_Reset.
 */
using System.Security.Cryptography;
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Man_Down_Alarms_Reset:Button
    {
        public Man_Down_Alarms_Reset()
        {
            buttonID = 32;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Man_Down_Alarms_Reset");
        }
    }
}
