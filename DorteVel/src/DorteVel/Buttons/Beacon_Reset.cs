/*
 * Button choice with ID 30, labelled by the localized string under key @BUTTON_Beacon_Reset.
 */
using System.Security.Cryptography;
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Beacon_Reset:Button
    {
        public Beacon_Reset()
        {
            buttonID = 30;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Beacon_Reset");
        }
    }
}
