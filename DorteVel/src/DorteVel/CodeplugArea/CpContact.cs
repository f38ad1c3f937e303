/*
 * Holds one codeplug contact: its name, numeric call ID, raw call type, ring style and tone and
 * knob settings. Contacts sort by name through CompareTo and are copied with Clone. The nested
 * enum gives names to the call-type values, which the CallType property stores as a plain ushort.
 */
using System;

using DorteVel.Util.Common.Config;

namespace DorteVel.CodeplugArea
{
    [Serializable]
    public class CpContact : IComparable<CpContact>, ICloneable
    {
        public const ushort RING_STYLE_TONE_NO_STYLE = 0x0000;

        /// <summary>
        /// Contact call types, in the order the contact tree is sorted by type.
        /// </summary>
        public enum CallTypeEnum
        {
            EXTERNAL_PRIVATE = CommEnum.CallType.GROUP_CALL,
            INDIVIDUAL = CommEnum.CallType.PRIVATE_CALL,
            MULTI_GROUP_CALL = CommEnum.CallType.MULTIGROUP_CALL,
            DISPATCH_CALL = CommEnum.CallType.DISPATCH_CALL,
            SITE_ALLCALLVOICE = CommEnum.CallType.SITE_ALL_CALL_VOICE,
            SITE_ALLCALLTEXT = CommEnum.CallType.SITE_ALL_CALL_TEXT,
            /// <summary>
            /// These three members are aliases that share the values of the members they are
            /// assigned from, so turning such a value back into a name may give either name.
            /// </summary>
            Group_Call = MULTI_GROUP_CALL,
            All_Call = SITE_ALLCALLVOICE,
            Broadcast = SITE_ALLCALLTEXT
        }

        // members
        private int contactIndex;
        private string contactName;
        private uint callId;
        /// <summary>
        /// Holds the raw call-type number; the constructor stores its argument unchecked, so the
        /// value need not match a CallTypeEnum member.
        /// </summary>
        private ushort callType;
        private ushort ringStyle;
        private bool callReceiveTone;
        private ushort knobPosition;
        private bool textMsgAlertToneRepetitive;

        // properties
        public int ContactIndex { get { return contactIndex; } set { this.contactIndex = value; } }
        public string ContactName { get { return this.contactName; } set { this.contactName = value; } }
        public uint CallId { get { return this.callId; } set { this.callId = value; } }
        public ushort CallType { get { return this.callType; } set { this.callType = value; } }
        public ushort RingStyle { get { return this.ringStyle; } set { this.ringStyle = value; } }
        public bool CallReceiveTone { get { return this.callReceiveTone; } set { this.callReceiveTone = value; } }
        public ushort KnobPosition { get { return this.knobPosition; } set { this.knobPosition = value; } }
        public bool TextMsgAlertToneRepetitive 
        { 
            get { return textMsgAlertToneRepetitive; } 
            set { textMsgAlertToneRepetitive = value; } 
        }

        // constructors
        public CpContact() { }

        /// <summary>
        /// CallId is always set to 1 and the ring style to none, while ContactIndex, KnobPosition
        /// and TextMsgAlertToneRepetitive keep their defaults of 0 and false.
        /// </summary>
        public CpContact(string alias, ushort type, bool rcvTone)
        {
            this.ContactName = alias;
            this.CallId = 1;
            this.CallType = type;
            this.RingStyle = CpContact.RING_STYLE_TONE_NO_STYLE;
            this.CallReceiveTone = rcvTone;
        }

        #region IComparable<CpContact> Members

        public int CompareTo(CpContact other)
        {
            // This is a culture-sensitive string comparison that throws if this contact's name is
            // null or other is null; a null name on other sorts before any non-null name.
            return (this.contactName.CompareTo(other.contactName));
        }
        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // all fields are value types or immutable strings, so a member-wise copy is a full copy
            return this.MemberwiseClone();
        }
        #endregion

    }
}
