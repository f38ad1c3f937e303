/*
 * Button choice with ID 36, labelled by the localized string under key @BUTTON_Beacon_Tone_Reset.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Beacon_Tone_Reset:Button
    {
        public Beacon_Tone_Reset()
        {
            buttonID = 36;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Beacon_Tone_Reset");
        }
    }
}
