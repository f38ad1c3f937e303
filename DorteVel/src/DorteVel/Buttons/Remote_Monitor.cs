/*
 * Button choice with ID 19, labelled by the localized string under key @BUTTON_Remote_Monitor.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Remote_Monitor:Button
    {
        public Remote_Monitor()
        {
            buttonID = 19;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Remote_Monitor");
        }
    }
}
