/*
 * Builds and parses an XCMP data session request that carries a raw byte payload. The constructor
 * presets raw-data protocol, a local destination type, an address size of zero and port zero, so
 * senders normally set only Function, SessionId, DataLength and DataPayload. Encode writes the
 * base XCMP header and then each field in a fixed order, with two-byte fields in radio byte order.
 * Decode reads the same order back.
 */
using System;
using System.IO;

using Trident;

namespace XnlMessageFactory
{
    public class XcmpDataSessionRequest : XcmpMessage
    {
        #region Protocol for a data session request
        private const Byte DATA_SES_PROTO_RAW_DATA = 0x50;
        #endregion

        #region Address types for a data session request
        private const byte DATA_SES_ADDR_TYPE_LOCAL = 0x00;
        #endregion

        #region constructors

        public XcmpDataSessionRequest()
            : base()
        {
            Protocol = DATA_SES_PROTO_RAW_DATA;
            DestAddrType = DATA_SES_ADDR_TYPE_LOCAL;

            DestAddrSize = 0;
            DestPort = 0;
        }

        #endregion

        #region public data members
        // Use this opcode for this message. 
        //
        public const int XCMP_OPCODE = 0x041d; // 1053
        public override ushort XcmpId
        {
            get
            {
                return XCMP_OPCODE;
            }
        }
       
        public Byte Function;
        public Byte Protocol;
        public Byte DestAddrType;
        public Byte DestAddrSize;
        public UInt16 DestPort;
        public Byte SessionId;
        public UInt16 DataLength;
        public Byte[] DataPayload;

        #endregion

        #region public member functions
        public override void Encode(System.IO.Stream ios)
        {
            // encode Xcmp
            base.Encode(ios);

            ios.WriteByte(Function);
            ios.WriteByte(Protocol);
            ios.WriteByte(DestAddrType);
            ios.WriteByte(DestAddrSize);
            // Both two-byte fields, DestPort here and DataLength below, go through ByteShift in
            // RADIO order, matching the reads in Decode.
            ByteShift.PutUShortInBuff(DestPort, ios, ProcType.RADIO);
            ios.WriteByte(SessionId);
            ByteShift.PutUShortInBuff(DataLength, ios, ProcType.RADIO);
            // Only DataLength bytes are sent. With DataLength 3 and a five-byte array, the first
            // three bytes go out; an array shorter than DataLength throws
            // IndexOutOfRangeException.
            for (int i = 0; i < DataLength; i++)
                ios.WriteByte(DataPayload[i]);
        }

        public override void Decode(Stream ios)
        {
            base.Decode(ios);
            Function = (byte)ios.ReadByte();
            Protocol = (byte)ios.ReadByte();
            DestAddrType = (byte)ios.ReadByte();
            DestAddrSize = (byte)ios.ReadByte();
            DestPort = ByteShift.GetUShortFromBuff(ios, ProcType.RADIO);
            SessionId = (byte)ios.ReadByte();
            DataLength = ByteShift.GetUShortFromBuff(ios, ProcType.RADIO);
            // The array is sized from the decoded length, so a length of 0 yields an empty payload
            // rather than null.
            DataPayload = new Byte[DataLength];
            for (int i = 0; i < DataLength; i++)
                DataPayload[i] = (byte)ios.ReadByte();
        }
        #endregion
    }
}
