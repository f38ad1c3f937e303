using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace DorteVel
{
    /// <summary>
    /// Represents a emergency mode item. The Neptune CPS will initalize
    /// a list of these objects and will store them in the class
    /// so they can be accessed by the developer. The developer will
    /// be able to access the assignment information based upon
    /// the data in the class.
    /// </summary>
    [Serializable]
    public class EmergencyModeItem : ICloneable
    {
        /// <summary>
        /// The displayed name of the emergency mode item
        /// in the CpsNeptune GUI.
        /// </summary>
        private string displayMember;
        /// <summary>
        /// The value of the emergency mode item.
        /// </summary>
        private string valueMember;

        /// <summary>
        /// Gets/sets the display member.
        /// </summary>
        public string DisplayMember
        {
            get { return this.displayMember; }
            set { this.displayMember = value; }
        }
        /// <summary>
        /// Gets/sets the value member of the zone.
        /// </summary>
        public string ValueMember
        {
            get { return this.valueMember; }
            set { this.valueMember = value; }
        }

        public object Clone()
        {
            // Both members are strings, so a shallow copy fully separates the clone from the
            // original.
            return this.MemberwiseClone();
        }
    }
}
