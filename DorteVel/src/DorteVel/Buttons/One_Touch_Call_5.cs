/*
 * Button choice with ID 14, labelled by the localized string under key @BUTTON_One_Touch_Call_5.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class One_Touch_Call_5:Button
    {
        public One_Touch_Call_5()
        {
            buttonID = 14;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_One_Touch_Call_5");
        }
    }
}
