/*
 * Button choice with ID 41, labelled by the localized string under key @BUTTON_Channel_Down.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Channel_Down:Button
    {
        public Channel_Down()
        {
            buttonID = 41;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Channel_Down");
        }
    }
}
