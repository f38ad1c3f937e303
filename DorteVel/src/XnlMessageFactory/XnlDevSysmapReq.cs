/*
 * XNL system-map request with opcode 8; it adds no fields, so encoding and decoding are
 * XnlMessage's.
 */
namespace XnlMessageFactory
{
    public class XnlDevSysmapReq : XnlMessage
    {
        public const ushort XNL_OPCODE = 8;

        public override ushort XnlOpCode
        {
            get
            {
                return XNL_OPCODE;
            }
        }
    }
}
