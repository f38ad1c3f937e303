/*
 * Button choice with ID 34, labelled by the localized string under key
 * @BUTTON_Bluetooth_Headset_Audio_Switch.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Bluetooth_Headset_Audio_Switch:Button
    {
        public Bluetooth_Headset_Audio_Switch()
        {
            buttonID = 34;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Bluetooth_Headset_Audio_Switch");
        }
    }
}
