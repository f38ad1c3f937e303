/*
 * Button choice with ID 35, labelled by the localized string under key
 * @BUTTON_Channel_Announcement.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Channel_Announcement:Button
    {
        public Channel_Announcement()
        {
            buttonID = 35;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Channel_Announcement");
        }
    }
}
