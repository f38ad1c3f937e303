/*
 * Button choice with ID 21, labelled by the localized string under key @BUTTON_Site_Lock_On_Off.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Site_Lock_On_Off:Button
    {
        public Site_Lock_On_Off()
        {
            buttonID = 21;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Site_Lock_On_Off");
        }
    }
}
