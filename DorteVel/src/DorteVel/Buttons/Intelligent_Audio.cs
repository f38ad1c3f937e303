/*
 * Button choice with ID 45, labelled by the localized string under key @BUTTON_Intelligent_Audio.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Intelligent_Audio:Button
    {
        public Intelligent_Audio()
        {
            buttonID = 45;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Intelligent_Audio");
        }
    }
}
