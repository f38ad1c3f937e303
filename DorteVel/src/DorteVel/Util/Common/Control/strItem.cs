/*
 * Holds a display string and a value string that start empty rather than null, each behind a plain
 * get/set property.
 */
namespace DorteVel.Util.Common.Control
{
    public class strItem
    {
        string disStr = "";
        string valStr = "";

        public string DisStr
        {
            set { this.disStr = value; }
            get { return this.disStr; }
        }

        public string ValStr
        {
            set { this.valStr = value; }
            get { return this.valStr; }
        }

    }
}
