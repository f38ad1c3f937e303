/*
 * Encodes and decodes an XCMP data-session message. After the base header come a state byte, a
 * session id, a 16-bit length and that many payload bytes. Decode reads the fields in the order
 * Encode writes them and sizes DataPayload from the length it has just read.
 */
using Trident;
using System.IO;

namespace XnlMessageFactory
{
    public class XcmpDataSessionBroadcast : XcmpMessage
    {
        public const int XCMP_OPCODE = 0x0B41D;

        public override ushort XcmpId
        {
            get
            {
                return XCMP_OPCODE;
            }
        }

        public enum AppType
        {
            GOB_BOOTLOADER = 0x01,
            FACTORY_TEST_APP = 0x02,
            OB_INIT_APP = 0x03,
            OB_FULL_APP = 0x04,
            OB_ERASE_APP = 0x05
        }

        public enum GobFlashMessageType
        {
            HEX_DATA = 0x01,
            FLASH_SUCCESS = 0x02,
            FLASH_FAIL = 0x03,
            UPDATE_APP_BEGIN_ADDR = 0x04,
            UPDATE_APP_BEGIN_ADDR_ACK = 0x05,
            UPDATE_APP_BEGIN_ADDR_NACK = 0x06,

            QUERY_APP_TYPE = 0x07,
            QUERY_APP_TYPE_RSP = 0x08,

            LOCK_PAGE = 0x0B,
            LOCK_PAGE_ACK = 0x0C,
            UNLOCK_PAGE = 0x0D,
            UNLOCK_PAGE_ACK = 0x0E,

            SCHOLER_JOHNSON = 0xAE
        }

        public const byte DATA_SESSION_UNIT = 0x02;

        public byte State;
        public byte SessionId;
        public ushort DataLength;
        public byte[] DataPayload;
        

        public XcmpDataSessionBroadcast()
        {
            // The constructor sets DataLength to 1 but leaves DataPayload null, so the caller must
            // supply a payload of at least DataLength bytes before calling Encode.
            this.State = DATA_SESSION_UNIT;
            this.SessionId = 0x00;
            this.DataLength = 1;
        }

        public override void Encode(System.IO.Stream ios)
        {
            base.Encode(ios);
            ios.WriteByte( this.State );
            ios.WriteByte( this.SessionId );
            ByteShift.PutUShortInBuff(this.DataLength, ios, ProcType.AIR181);
            // The loop is bounded by DataLength, not by DataPayload.Length: with DataLength 2 and
            // a 5-byte payload, only the first 2 bytes are written.
            for (int i=0;i<this.DataLength;++i)
            {
                ios.WriteByte(this.DataPayload[i]);
            }
        }

        public override void Decode(System.IO.Stream ios)
        {
            base.Decode(ios);
            State = (byte)ios.ReadByte();
            SessionId = (byte)ios.ReadByte();
            DataLength = ByteShift.GetUShortFromBuff(ios, ProcType.AIR181);            
            DataPayload = new byte[DataLength];
            for (int i = 0; i < DataLength; ++i)
            {
                // ReadByte returns -1 at the end of the stream, and the cast turns that into 0xFF,
                // so a short stream fills the rest of the payload with 0xFF.
                DataPayload[i] = (byte)ios.ReadByte();
            }
        }
    }
}
