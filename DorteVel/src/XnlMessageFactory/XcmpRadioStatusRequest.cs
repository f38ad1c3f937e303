/*
 * Builds and parses an XCMP radio-status request whose only field is the Condition byte, written
 * right after the base header. The constants name condition codes such as MODEL_NUMBER and
 * SERIAL_NUMBER.
 */
using Trident;
using System.IO;

namespace XnlMessageFactory
{
    public class XcmpRadioStatusRequest : XcmpMessage
    {
        public const int XCMP_OPCODE = 0x0E;

        public override ushort XcmpId
        {
            get
            {
                return XCMP_OPCODE;
            }
        }

        public byte Condition;

        public const byte RSSI = 0x02;
        public const byte MODEL_NUMBER = 0x07;
        public const byte SERIAL_NUMBER = 0x08;
        public const byte READ_ESN = 0x09;
        public const byte CURRENT_SIGNALING_MODE = 0x0D;

        public XcmpRadioStatusRequest()
        {
            // PayloadLength is fixed at 3 whatever Condition holds, and Condition itself stays 0
            // until the caller sets it.
            PayloadLength = 0x03;
        }

        public override void Encode(System.IO.Stream os)
        {
            base.Encode(os);
            os.WriteByte( this.Condition );
        }

        public override void Decode(System.IO.Stream ios)
        {
            base.Decode(ios);
            Condition = (byte)ios.ReadByte();
        }
    }
}
