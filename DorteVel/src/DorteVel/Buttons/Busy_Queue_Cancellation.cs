/*
 * Button choice with ID 5, labelled by the localized string under key
 * @BUTTON_Busy_Queue_Cancellation.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Busy_Queue_Cancellation:Button
    {
        public Busy_Queue_Cancellation(){
            buttonID = 5;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Busy_Queue_Cancellation");
        }
    }
}
