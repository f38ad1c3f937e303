/*
 * Holds one one-touch call entry as a set of byte index and type values plus a uint call ID. Its
 * properties store any value with no range check. The class is serializable and can be copied
 * through ICloneable.
 */
using System;

namespace DorteVel.CodeplugArea
{
	[Serializable]
	public class CpOneTouchCall : ICloneable
    {
		#region Class Data Members and Data Structures

		private byte oneTouchCallZoneIndex;
        private byte oneTouchCallContactIndex;
        private byte oneTouchCallContactType;
        private byte oneTouchCallType;
        /// <summary>
        /// This is the only field wider than a byte, so it can hold a full 32-bit call ID.
        /// </summary>
        private uint oneTouchCallContactCallId;
		private byte oneTouchCallTextMessageIndex;
		private byte oneTouchCallSortedContactIndex;

		#endregion

		#region Provider and Accessor

		public byte OneTouchCallZoneIndex
		{
			get { return this.oneTouchCallZoneIndex; }
			set { this.oneTouchCallZoneIndex = value; }
		}

		public byte OneTouchCallContactIndex
		{
			get { return this.oneTouchCallContactIndex; }
			set { this.oneTouchCallContactIndex = value; }
		}

		public byte OneTouchCallSortedContactIndex
		{
			get { return this.oneTouchCallSortedContactIndex; }
			set { this.oneTouchCallSortedContactIndex = value; }
		}

		public byte OneTouchCallContactType
		{
			get { return oneTouchCallContactType; }
			set { oneTouchCallContactType = value; }
		}

		public byte OneTouchCallType
		{
			get { return oneTouchCallType; }
			set { oneTouchCallType = value; }
		}

		public uint OneTouchCallContactCallId
		{
			get { return oneTouchCallContactCallId; }
			set { oneTouchCallContactCallId = value; }
		}

		public byte OneTouchCallTextMessageIndex
		{
			get { return this.oneTouchCallTextMessageIndex; }
			set { this.oneTouchCallTextMessageIndex = value; }
		}

		public CpOneTouchCall()
        {

        }
		#endregion

		#region Class Utility Methods

		/// <summary>
		/// MemberwiseClone gives a fully independent copy here, because every field is a byte or
		/// uint value type with no references to share.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}

		#endregion

	}
}
