/*
 * Button choice with ID 11, labelled by the localized string under key @BUTTON_One_Touch_Call_2.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class One_Touch_Call_2:Button
    {
        public One_Touch_Call_2()
        {
            buttonID = 11;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_One_Touch_Call_2");
        }
    }
}
