/*
 * Holds one display string and one value string as a serializable pair; both fields start null and
 * are read and written straight through the properties.
 */
using System;

namespace DorteVel.Util.Common.Control
{
    [Serializable()]
    public class ComboBoxItems
    {
        string displayMember;
        string valueMember;

        public string DisplayMember
        {
            set { this.displayMember = value; }
            get { return this.displayMember; }
        }

        public string ValueMember
        {
            set { this.valueMember = value; }
            get { return this.valueMember; }
        }
    }//end of class

}//end of namesapce
