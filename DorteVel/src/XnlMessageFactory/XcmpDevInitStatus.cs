/*
 * Encodes and decodes an XCMP device-init status message. Encode writes the version, init type,
 * device type, status and descriptor size after the base header, whatever DeviceInitType holds.
 * Decode reads the version and init type, and reads the remaining fields only when the init type
 * is DEV_INIT_STATUS.
 */
using Trident;
using System.IO;

namespace XnlMessageFactory
{
    public class XcmpDevInitStatus : XcmpMessage
    {
        public const int XCMP_OPCODE = 0xB400;
        public const byte DEV_TYPE_IP_PERIPHERAL = 0x0A;

        public const byte DEV_INIT_STATUS = 0;
        public const byte DEV_INIT_COMPLETE = 1;

        public uint XcmpVersion = 1;
        public byte DeviceInitType;
        public byte DeviceType = DEV_TYPE_IP_PERIPHERAL;
        public ushort DeviceStatus;
        public byte DeviceDescriptorSize;
        public byte[] DeviceDescriptor;


        public override ushort XcmpId
        {
            get
            {
                return XCMP_OPCODE;
            }
        }

        public XcmpDevInitStatus()
        {
            // The fields Encode writes after the base header total 9 bytes: 4 for the version, 1
            // for the init type, 1 for the device type, 2 for the status and 1 for the descriptor
            // size.
            this.payloadLength = 11;
        }

        public override void Encode(System.IO.Stream os)
        {
            base.Encode(os);
            ByteShift.PutUIntInBuff(this.XcmpVersion, os, ProcType.AIR181);
            os.WriteByte(this.DeviceInitType);
            os.WriteByte(this.DeviceType);
            ByteShift.PutUShortInBuff(this.DeviceStatus, os, ProcType.AIR181);
            os.WriteByte(this.DeviceDescriptorSize);
        }



        public override void Decode(System.IO.Stream ios)
        {
            base.Decode(ios);

            this.XcmpVersion = ByteShift.GetUIntFromBuff(ios, ProcType.AIR181);
            this.DeviceInitType = (byte)ios.ReadByte();
            // For DEV_INIT_COMPLETE, or any other value, nothing more is read, and the remaining
            // fields keep whatever they held before.
            switch (this.DeviceInitType)
            {
                case (DEV_INIT_STATUS):
                    this.DeviceType = (byte)ios.ReadByte();
                    this.DeviceStatus = ByteShift.GetUShortFromBuff(ios, ProcType.AIR181);
                    this.DeviceDescriptorSize = (byte)ios.ReadByte();
                    // The array is sized from the byte just read, so it holds 0 to 255 bytes; for
                    // a size of 3, three bytes are read into it.
                    DeviceDescriptor = new byte[DeviceDescriptorSize];
                    SupportClass.ReadInput(ios, DeviceDescriptor, 0, DeviceDescriptor.Length);

                    break;

                case (DEV_INIT_COMPLETE):
                    break;
            }
        }
    }
}
