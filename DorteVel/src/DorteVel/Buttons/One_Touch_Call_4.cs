/*
 * Button choice with ID 13, labelled by the localized string under key @BUTTON_One_Touch_Call_4.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class One_Touch_Call_4:Button
    {
        public One_Touch_Call_4()
        {
            buttonID = 13;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_One_Touch_Call_4");
        }
    }
}
