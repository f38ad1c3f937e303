using System;

namespace Trident.Nts.Communications.Messages
{
    #region Class NtsRequestAlarmStatus
	/// <summary>
	/// The payload is the 2-byte big-endian site number, so site 300 (0x012C) is sent as 01 2C.
	/// </summary>
	public class NtsRequestAlarmStatus : ToNtsMsg
	{
        #region Member Vars
        private UInt16 site = 0;
        #endregion

        #region Constructor
        public NtsRequestAlarmStatus(UInt16 site)
        {
            this.site = site;
        }
        #endregion

        #region Properties
        public UInt16 Site
        {
            get { return site; }
            set { site = value; }
        }

        /// <summary>
        /// This method serailizes this object into an array of bytes which can be sent to the NTS.
        /// </summary>
        /// <returns>The array of bytes representing the object.</returns>
        public override byte[] ToNtsBytes()
        {
            byte[] ret = new byte[2];
            ByteShift.PutUShortInBuff(ret, 0, site, ProcType.BigEndian);
            return ret;
        }

        public override NtsMsgCategory Category
        {
            get { return NtsMsgCategory.Rtd; }
        }

        public override string MsgDescription()
        {
            return "Request Alarm Status.";
        }

        public override string MsgTitle()
        {
            return "Request Alarm Status";
        }
        #endregion
    }
    #endregion
}
