/*
 * Button choice with ID 12, labelled by the localized string under key @BUTTON_One_Touch_Call_3.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class One_Touch_Call_3:Button
    {
        public One_Touch_Call_3()
        {
            buttonID = 12;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_One_Touch_Call_3");
        }
    }
}
