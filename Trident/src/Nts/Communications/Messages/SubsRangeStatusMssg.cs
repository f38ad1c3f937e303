/*
 * Decodes an in-range/out-of-range status report for one unit from NTS bytes and exposes its
 * status byte as RangeStatus flags. ParseNtsBytes fills the unit MIN, unit HSID and status byte,
 * and the boolean properties test bits of that byte. TinySeralize and TinyDeseralize write and
 * read the base fields followed by this class's four fields in one fixed order.
 */
using System;
using Trident.Nts.Memory;
using Trident.Nts.Radio;

namespace Trident.Nts.Communications.Messages
{
    #region SubsRangeStatusMssg Class
    [Serializable]
    public class SubsRangeStatusMssg : FromNtsMsg, ITinyBinFormattable
    {
        #region Constants
        private const int STAT_MSG_UNIT = 0;
        private const int STAT_MSG_HSID = 2;
        private const int STAT_MSG_POS = 4;
        private const int FROM_HSID_POS = 5;
        #endregion

        #region Member Vars
        private int unitMin = 0;
        private int unitHsid = 0;
        private int fromHsid = 0;
        private byte statusByte = 0;
        #endregion

        #region Default Constructor
        public SubsRangeStatusMssg()
        {} // end Default Contructor
        #endregion

        #region Parameter Constructor
        public SubsRangeStatusMssg(byte [] fromNts)
        { 
            ParseNtsBytes(fromNts);
        } // end Parameter Contructor
        #endregion

        #region Properties
        /// <summary>
        /// Min of unit this message pertains to
        /// </summary>
        public int UnitMin
        {
            get { return unitMin; }
            set { unitMin = value; }
        }

        /// <summary>
        /// HSID of unit this message pertains to
        /// </summary>
        public int UnitHsid
        {
            get { return unitHsid; }
            set { unitHsid = value; }
        }

        public int FromHsid
        {
            get { return fromHsid; }
            set { fromHsid = value; }
        }

        public byte StatusByte
        {
            get { return statusByte; }
            set { statusByte = value; }
        }
        #endregion

        #region ParseNtsBytes Method
        public override void ParseNtsBytes(byte[] fromMsg)
        {
            // Layout: bytes 0-1 big-endian unit MIN, bytes 2-3 big-endian unit HSID, byte 4
            // status; a buffer shorter than 5 bytes throws IndexOutOfRangeException. E.g. 00 2A 01
            // F4 00 gives MIN 42, HSID 500, status 0.
            unitMin = ByteShift.GetUShortFromBuff(fromMsg, STAT_MSG_UNIT, ProcType.BigEndian);
            unitHsid = ByteShift.GetUShortFromBuff(fromMsg, STAT_MSG_HSID, ProcType.BigEndian);
            // fromHsid is not set by parsing; it keeps its prior value and changes only through
            // FromHsid or TinyDeseralize.
            statusByte = fromMsg[STAT_MSG_POS];
        }
        #endregion

        #region Description Message
        public override string MsgDescription()
        {
            return String.Format("Range Msg {0}-{1}: In Range {2}", UnitHsid, UnitMin, IsInRange);
        }
        #endregion

        #region MsgTitle Method
        public override string MsgTitle()
        {
            return "In range / out of range status";
        }
        #endregion

        #region Category Property
        public override NtsMsgCategory Category
        {
            get { return NtsMsgCategory.Rtd; }
        }

        public RangeStatus Status
        {
            get { return (RangeStatus) statusByte; }
            set { statusByte = (byte)value; }
        }

        public bool IsInRange
        {
            // True when none of the RangeStatus.Out bits are set in the status byte, so a status
            // byte of 0 reads as in range.
            get { return ((Status & RangeStatus.Out) <= 0); }
        }

        public bool IsMtmInRange
        {
            get { return ((Status & RangeStatus.MtmOut) <= 0); }
        }

        public bool IsStatusTextRequest
        {
            // These two flags read the opposite way: true only when at least one of their bits is
            // set.
            get { return ((Status & RangeStatus.StatusTextRequest) > 0); }
        }

        public bool IsPingRequest
        {
            get { return ((Status & RangeStatus.PingRequest) > 0); }
        }
        #endregion

        #region ITinyBinFormattable Implementation

        public override byte [] TinySeralize()
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream(256);
            System.IO.BinaryWriter w = new System.IO.BinaryWriter(ms);
            // BinaryWriter writes a byte array raw with no length prefix, so base.TinyDeseralize
            // must consume exactly these bytes before the reads below.
            w.Write(base.TinySeralize());
            // Each int goes out as four little-endian bytes and the status as one byte, so this
            // class adds 13 bytes after the base data; TinyDeseralize reads them back in the same
            // order.
            w.Write(unitMin);
            w.Write(unitHsid);
            w.Write(FromHsid);
            w.Write(statusByte);

            return ms.ToArray();
        }

        public override void TinyDeseralize(System.IO.Stream s)
        {
            System.IO.BinaryReader r = new System.IO.BinaryReader(s);
            base.TinyDeseralize(s);
            unitMin = r.ReadInt32();
            unitHsid = r.ReadInt32();
            fromHsid = r.ReadInt32();
            statusByte = r.ReadByte();
        }

        public override void TinyDeseralize(byte[] buf)
        {
            TinyDeseralize(new System.IO.MemoryStream(buf));
        }

        public override void TinyDeseralize(byte[] buf, int start)
        {
            // Wraps only the bytes from start to the end of buf, so deserialization begins at
            // start.
            TinyDeseralize(new System.IO.MemoryStream(buf, start, buf.Length - start));
        }
        #endregion
    }
    #endregion
}
