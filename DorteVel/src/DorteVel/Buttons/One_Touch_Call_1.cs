/*
 * Button choice with ID 10, labelled by the localized string under key @BUTTON_One_Touch_Call_1.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class One_Touch_Call_1:Button
    {
        public One_Touch_Call_1(){
            buttonID = 10;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_One_Touch_Call_1");
        }
    }
}
