/*
 * Button choice with ID 42, labelled by the localized string under key @BUTTON_Channel_Up.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Channel_Up:Button
    {
        public Channel_Up()
        {
            buttonID = 42;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Channel_Up");
        }
    }
}
