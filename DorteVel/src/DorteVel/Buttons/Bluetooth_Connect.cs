/*
 * Button choice with ID 37, labelled by the localized string under key @BUTTON_Bluetooth_Connect.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Bluetooth_Connect:Button
    {
        public Bluetooth_Connect()
        {
            buttonID = 37;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Bluetooth_Connect");
        }
    }
}
