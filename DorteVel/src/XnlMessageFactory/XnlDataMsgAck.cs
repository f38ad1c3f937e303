/*
 * Builds the XNL acknowledgement for a data message. Both filled-in constructors set the XCMP
 * protocol, copy the flags' counter and the transaction id, set the destination, and give the
 * message an empty payload. The parameterless constructor leaves all of these to the base class.
 */
using System;

using Trident;

namespace XnlMessageFactory
{
    public class XnlDataMsgAck : XnlMessage
    {
        #region constructors
        public XnlDataMsgAck()
            : base()
        {

        }

        public XnlDataMsgAck(XnlDataMsg dm)
            : base()
        {
            ProtocolId = XNL_PROTO_XCMP;
            // Only the counter is taken from the incoming flags. The other flags of this ack keep
            // their base defaults.
            xnlFlags.Counter = dm.xnlFlags.Counter;
            // The ack goes back to the sender, so the received message's source address becomes
            // this message's destination.
            DestinationAddress = dm.SourceAddress;
            TransactionId = dm.TransactionId;
            PayloadLength = 0;      // no payload
        }

        public XnlDataMsgAck(XnlFlags flags, UInt16 destAddr, UInt16 transId)
            : base()
        { 
            ProtocolId = XNL_PROTO_XCMP;
            xnlFlags.Counter = flags.Counter;
            DestinationAddress = destAddr;
            TransactionId = transId;
            PayloadLength = 0;      // no payload
        }

        #endregion

        public const UInt16 XNL_OPCODE = 0xC;
        public override UInt16 XnlOpCode
        {
            get
            {
                return XNL_OPCODE;
            }
        }
    }
}
