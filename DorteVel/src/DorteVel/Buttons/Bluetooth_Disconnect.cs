/*
 * Button choice with ID 38, labelled by the localized string under key
 * @BUTTON_Bluetooth_Disconnect.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Bluetooth_Disconnect:Button
    {
        public Bluetooth_Disconnect()
        {
            buttonID = 38;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Bluetooth_Disconnect");
        }
    }
}
