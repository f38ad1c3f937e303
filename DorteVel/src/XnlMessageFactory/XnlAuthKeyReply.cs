using Trident;
using System.IO;

namespace XnlMessageFactory
{
    /// <summary>
    /// The master's answer to XnlAuthKeyRequest: a temporary address for the device and the clear
    /// auth value that the device sends back encrypted in XnlDevConReq.
    /// </summary>
    public class XnlAuthKeyReply : XnlMessage
    {
        public const ushort XNL_OPCODE = 0x0005;

        public override ushort XnlOpCode
        {
            get
            {
                return XNL_OPCODE;
            }
        }

        /// <summary>
        /// Source address the device uses until XnlDevConReply gives it its own.
        /// </summary>
        public ushort TempXnlAddress;
        /// <summary>
        /// Tea.Encrypt reads 8 bytes from it.
        /// </summary>
        public byte[] ClearAuthValue = new byte[8];

        public XnlAuthKeyReply()
        {
            // 10 payload bytes: temporary address 2, clear auth value 8.
            PayloadLength = 10;
        }

        public override void Encode(System.IO.Stream os)
        {
            base.Encode(os);
            ByteShift.PutUShortInBuff(this.TempXnlAddress, os, ProcType.AIR181);
            os.Write(this.ClearAuthValue, 0, this.ClearAuthValue.Length);
        }

        public override void Decode(System.IO.Stream ios)
        {
            base.Decode(ios);
            this.TempXnlAddress = ByteShift.GetUShortFromBuff(ios, ProcType.AIR181);
            SupportClass.ReadInput(ios, this.ClearAuthValue, 0, this.ClearAuthValue.Length);
        }
    }
}
