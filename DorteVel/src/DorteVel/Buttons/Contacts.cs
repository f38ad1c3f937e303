/*
 * Button choice with ID 6, labelled by the localized string under key @BUTTON_Contacts.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Contacts:Button
    {
        public Contacts()
        {
            buttonID = 6;
            buttonStr = ProjResourceMgrFact.GetString("@BUTTON_Contacts");
        }
    }
}
