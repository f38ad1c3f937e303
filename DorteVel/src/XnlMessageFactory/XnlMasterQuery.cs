/*
 * Defines an XNL message with opcode 3 whose constructor sets the destination, source, transaction
 * id and payload length to zero.
 */
namespace XnlMessageFactory
{
    public class XnlMasterQuery : XnlMessage
    {
        public const int XNL_OPCODE = 0x0003;
        public XnlMasterQuery()
        {
            this.DestinationAddress = 0;
            this.SourceAddress = 0;
            this.TransactionId = 0;
            this.PayloadLength = 0;
        }

        public override ushort XnlOpCode
        {
            get { return XNL_OPCODE; }

        }
    }
}
