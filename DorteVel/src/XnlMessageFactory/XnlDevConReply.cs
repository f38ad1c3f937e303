using Trident;
using System.IO;

namespace XnlMessageFactory
{
    /// <summary>
    /// The master's answer to XnlDevConReq: whether the encrypted auth value was accepted and, if
    /// so, the XNL address the device uses from then on.
    /// </summary>
    public class XnlDevConReply : XnlMessage
    {
        public const ushort XNL_OPCODE = 0x0007;

        public const byte RESULT_FAILURE = 0;
        public const byte RESULT_SUCCESS = 1;

        public override ushort XnlOpCode
        {
            get
            {
                return XNL_OPCODE;
            }
        }

        public byte Result;
        public ushort XnlAddress;

        public XnlDevConReply()
        {
            // 3 payload bytes: result 1, assigned address 2.
            PayloadLength = 3;
        }

        public override void Encode(System.IO.Stream os)
        {
            base.Encode(os);
            os.WriteByte(this.Result);
            ByteShift.PutUShortInBuff(this.XnlAddress, os, ProcType.AIR181);
        }

        public override void Decode(System.IO.Stream ios)
        {
            base.Decode(ios);
            this.Result = (byte)ios.ReadByte();
            this.XnlAddress = ByteShift.GetUShortFromBuff(ios, ProcType.AIR181);
        }
    }
}
