/*
 * Button choice with ID 20, labelled by the localized string under key @BUTTON_Roam_Request.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Roam_Request:Button
    {
        public Roam_Request()
        {
            buttonID = 20;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Roam_Request");
        }
    }
}
