namespace XnlMessageFactory
{
    /// <summary>
    /// Asks the master for the clear auth value that XnlDevConReq returns encrypted. There are no
    /// fields, so the message is only the base header with opcode 4.
    /// </summary>
    public class XnlAuthKeyRequest : XnlMessage
    {
        public const ushort XNL_OPCODE = 0x0004;
        public XnlAuthKeyRequest()
        {
            this.PayloadLength = 0;
        }

        public override ushort XnlOpCode
        {
            get { return XNL_OPCODE; }

        }
    }
}
