/*
 * Encodes and decodes an XCMP device-management reply made of five single bytes: result, function,
 * device type, device id and device state. Decode reads them right after the base header, in the
 * order Encode writes them. The constructor sets no payload length.
 */
using Trident;
using System.IO;

namespace XnlMessageFactory
{
    public class XcmpDevMgmtReply : XcmpMessage
    {
        public const int XCMP_OPCODE = 0x8428;

        public override ushort XcmpId
        {
            get
            {
                return XCMP_OPCODE;
            }
        }

        public byte Result;
        public byte Function;
        public byte DeviceType;
        public byte DeviceId;
        public byte DeviceState;

        public override void Encode(System.IO.Stream ios)
        {
            base.Encode(ios);
            
            ios.WriteByte( this.Result);
            ios.WriteByte( this.Function);
            ios.WriteByte( this.DeviceType);
            ios.WriteByte( this.DeviceId);
            ios.WriteByte( this.DeviceState);
        }


        public override void Decode(System.IO.Stream ios)
        {
            base.Decode(ios);

            // At the end of the stream ReadByte returns -1, which these casts store as 0xFF.
            this.Result = (byte)ios.ReadByte();
            this.Function = (byte)ios.ReadByte();
            this.DeviceType = (byte)ios.ReadByte();
            this.DeviceId = (byte)ios.ReadByte();
            this.DeviceState = (byte)ios.ReadByte();

        }

        #region Constructors

        public XcmpDevMgmtReply()
        {       
        }

        #endregion Constructors

    }
}
