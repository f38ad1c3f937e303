/*
 * Button choice with ID 15, labelled by the localized string under key @BUTTON_One_Touch_Call_6.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class One_Touch_Call_6:Button
    {
        public One_Touch_Call_6()
        {
            buttonID = 15;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_One_Touch_Call_6");
        }
    }
}
