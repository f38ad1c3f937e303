/*
 * Defines three protocol message types: an XNL data message with opcode 0x000b and no body of its
 * own, and two XCMP messages that append single-byte fields after the base class encoding. In each
 * XCMP message Encode and Decode handle the fields in the same order, so a message written by one
 * is read back by the other.
 */
using System.IO;
using Trident;

namespace XnlMessageFactory
{
    public class XnlDataMsg : XnlMessage
    {
        public const ushort XNL_OPCODE = 0x000b;

        public override ushort XnlOpCode { get { return XNL_OPCODE; } }
        public XnlDataMsg()
        {}
    }

    public class XcmpShutdownRequest : XcmpMessage
    {
        public const int XCMP_OPCODE = 0x040a;
        public const byte SHUTDOWN = 1;
        public const byte RESET    = 2;

        public byte Operation = SHUTDOWN;
        public byte Reason;

        public override ushort XcmpId { get { return XCMP_OPCODE; } }

        /// <summary>
        /// Operation then Reason follow the base fields; Operation is SHUTDOWN (1) unless set to
        /// RESET (2).
        /// </summary>
        public override void Encode(Stream os)
        {
            base.Encode(os);
            os.WriteByte(Operation);
            os.WriteByte(Reason);
           
        }

        public override void Decode(Stream ios)
        {
            base.Decode(ios);
            // ReadByte returns -1 at end of stream, which the byte cast turns into 0xFF.
            Operation = (byte)ios.ReadByte();
            Reason = (byte)ios.ReadByte();
        }
    }

    public class XcmpDataSessionReply : XcmpMessage
    {
        public const int XCMP_OPCODE = 0x841d;
        // XNL_DATA_SESSION_PROVISIONING_FUNCTION

        public byte Result;
        public byte Function;
        public byte SessionId;

        public override ushort XcmpId { get { return XCMP_OPCODE; } }

        /// <summary>
        /// Writes Result, Function and SessionId, one byte each, in the order Decode reads them.
        /// </summary>
        public override void Encode(Stream ios)
        {
            base.Encode(ios);
            ios.WriteByte(Result);
            ios.WriteByte(Function);
            ios.WriteByte(SessionId);
        }

        public override void Decode(Stream ios)
        {
            base.Decode(ios);
            
            Result = (byte) ios.ReadByte();
            Function = (byte) ios.ReadByte();
            SessionId = (byte) ios.ReadByte();
        }

    }
  
}
