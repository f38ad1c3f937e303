/*
 * Holds the settings for one channel-selection entry of the codeplug: knob position, contact and
 * registration-group details, several on/off flags, a key id and a zone index. Every property is a
 * plain get/set over its field with no checks, so any byte, uint or int value is accepted. The
 * class is serializable and cloneable, so an entry can be stored and copied as a whole.
 */
using System;

namespace DorteVel.CodeplugArea
{
    /// <summary>
    /// Serialization covers all the private fields, and every one is a value type or a string, so
    /// no other objects are pulled in.
    /// </summary>
    [Serializable]
    public class CpChannelSelection : ICloneable
    {
        #region Fields
        private byte knobPosition;
        private byte contactIndex;
        private String contactName;
        private uint contactCallId;
        private uint contactCallType;
        private String registrationGroupName;
        private uint registrationGroupCallId;
        private uint registrationGroupCallType;
        private bool rxOnly;
        private bool rxToneEnabled;
        private bool privacy;
        private bool enableVoiceAnnouncement;
        private int keyId;
        private byte zoneIndex;
        private bool scanEnabled;
        #endregion

        #region Properties
        public byte KnobPosition
        {
            get { return knobPosition; }
            set { knobPosition = value; }
        }

        public byte ContactIndex
        {
            get { return contactIndex; }
            set { contactIndex = value; }
        }

        public String ContactName
        {
            get { return contactName; }
            set { contactName = value; }
        }
        
        public uint ContactCallId
        {
            get { return contactCallId; }
            set { contactCallId = value; }
        }

        public uint ContactCallType
        {
            get { return contactCallType; }
            set { contactCallType = value; }
        }

        public String RegistrationGroupName
        {
            get { return registrationGroupName; }
            set { registrationGroupName = value; }
        }

        public uint RegistrationGroupCallId
        {
            get { return registrationGroupCallId; }
            set { registrationGroupCallId = value; }
        }

        public uint RegistrationGroupCallType
        {
            get { return registrationGroupCallType; }
            set { registrationGroupCallType = value; }
        }

        public bool RxOnly
        {
            get { return rxOnly; }
            set { rxOnly = value; }
        }

        public bool RxToneEnabled
        {
            get { return rxToneEnabled; }
            set { rxToneEnabled = value; }
        }

        public bool Privacy
        {
            get { return privacy; }
            set { privacy = value; }
        }

        public int KeyId
        {
            get { return keyId; }
            set { keyId = value; }
        }

        public bool EnableVoiceAnnouncement
        {
            get { return enableVoiceAnnouncement; }
            set { enableVoiceAnnouncement = value; }
        }

        public byte ZoneIndex
        {
            get { return zoneIndex; }
            set { zoneIndex = value; }
        }

        public bool ScanEnabled
        {
            get { return scanEnabled; }
            set { scanEnabled = value; }
        }
        #endregion

        /// <summary>
        /// CPChannelSelection Constructor
        /// </summary>
        public CpChannelSelection()
        {
            // The contact name is looked up in the localization resources under the key
            // "@Unassigned", so a new entry starts with that localized text rather than null.
            ContactName = Localization.ProjResourceMgrFact.GetString("@Unassigned");
            // Only these three fields start away from their defaults; the rest begin at 0 or
            // false, and RegistrationGroupName at null.
            ContactCallType = 255;
            KeyId = 1;
        }

        #region Implementation of ICloneable

        public Object Clone()
        {
            // MemberwiseClone copies every field. The two strings are shared, but strings are
            // immutable, so setting a property on the copy never changes the original.
            return this.MemberwiseClone();
        }
        #endregion
    }
}
