/*
 * Base type for the selectable button choices: each subclass constructor sets a numeric ID and a
 * localized label, and sorting compares labels with culture-sensitive string ordering, so list
 * order follows the current language rather than the IDs.
 */
using System;

namespace DorteVel.Buttons
{
    public class Button:IComparable<Button>
    {
        public string buttonStr = "";

        public int buttonID;
        public int ButtonID
        {
            get
            {
                return buttonID;
            }
            set
            {
                buttonID = value;
            }
        }

        public string ButtonStr
        {
            get
            {
                return buttonStr;
            }
            set
            {
                buttonStr = value;
            }
        }

        public int CompareTo(Button other)
        {
            return this.buttonStr.CompareTo(other.buttonStr);
        }
    }
}
