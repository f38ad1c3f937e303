using System;
using Trident.Nts.Memory;

namespace Trident.Nts.Communications.Messages
{
    #region NtsBulkUploadRequest class
	/// <summary>
	/// The payload is 7 bytes: transfer type in byte 0, then HSID, MIN and length as big-endian
	/// 16-bit values at bytes 1, 3 and 5.
	/// </summary>
	[Serializable()]
	public class NtsBulkUploadRequest : ToNtsMsg
	{
        private int length;
        private NtsBulkXferType type = NtsBulkXferType.ThirdPartyData;
        private int tgtHsid = 0;
        private int tgtMin = 0;

        public NtsBulkUploadRequest() { }

        public NtsBulkUploadRequest(NtsBulkXferType type, int hsid, int min, int len)
        {
            this.type = type;
            tgtHsid = hsid;
            tgtMin = min;
            length = len;
        }

        #region Public Properties
        /// <summary>
        /// The type of data to be transferred.
        /// </summary>
        public NtsBulkXferType XferType
        {
            get { return type; }
            set { type = value; }
        }

        public int TargetHsid
        {
            get { return tgtHsid; }
            set { tgtHsid = value; }
        }

        public int TargetMin
        {
            get { return tgtMin; }
            set { tgtMin = value; }
        }

        public int Length
        {
            get { return length; }
            set { length = value; }
        }
        #endregion

		#region ToNtsBytes Method
		/// <summary>
		/// This method serailizes this object into an array of bytes which can be sent to the NTS.
		/// </summary>
		/// <returns>The array of bytes representing the object.</returns>
		public override byte[] ToNtsBytes()
		{
			// Each value keeps only its low 16 bits, so a length of 70000 is sent as 4464. The
			// transfer type must fit in one byte.
			byte[] ret = new byte[7];
            ret[0] = (byte)type;
            ByteShift.PutUShortInBuff(ret, 1, (ushort)tgtHsid, ProcType.BigEndian);
            ByteShift.PutUShortInBuff(ret, 3, (ushort)tgtMin, ProcType.BigEndian);
			ByteShift.PutUShortInBuff(ret, 5, (ushort) length, ProcType.BigEndian);
			return ret;
		}		// end ToNtsBytes
		#endregion

		#region Category Property
		/// <summary>
		/// This property returns the category of this message type (from the NtsMsgCategory Enumeration).
		/// </summary>
		public override NtsMsgCategory Category
		{
            get { return NtsMsgCategory.Transaction; }
		}		// end Category
		#endregion

		#region MsgDescription Method
		/// <summary>
		/// This method returns the description of this message.
		/// </summary>
		/// <returns>The message description.</returns>
		public override string MsgDescription()
		{
            return String.Format("Request to send {0} data to {1}-{2}",
                type, tgtHsid, tgtMin);
		}		// end MsgDescription
		#endregion

		#region MsgTitle Method
		/// <summary>
		/// This method returns the title of this message.
		/// </summary>
		/// <returns>The message title.</returns>
		public override string MsgTitle()
		{
			return "Portal Bulk Upload Request";
		}		// end MsgTitle
		#endregion
	}		// end class
    #endregion
}
