/*
 * Button choice with ID 39, labelled by the localized string under key
 * @BUTTON_Bluetooth_Discoverable.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Bluetooth_Discoverable:Button
    {
        public Bluetooth_Discoverable()
        {
            buttonID = 39;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Bluetooth_Discoverable");
        }
    }
}
