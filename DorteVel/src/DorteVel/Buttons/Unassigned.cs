/*
 * Button choice with ID 0, labelled by the localized string under key @Unassigned.
 */
using System.Text;
using DorteVel.Localization;

namespace DorteVel.Buttons
{
    class Unassigned:Button
    {
        public Unassigned()
        {
            buttonID = 0;
            buttonStr = ProjResourceMgrFact.GetString("@Unassigned");
        }
    }
}
