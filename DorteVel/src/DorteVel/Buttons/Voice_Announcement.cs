/*
 * Button choice with ID 52, labelled by the localized string under key @BUTTON_Voice_Announcement.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Voice_Announcement:Button
    {
        public Voice_Announcement()
        {
            buttonID = 52;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Voice_Announcement");
        }
    }
}
