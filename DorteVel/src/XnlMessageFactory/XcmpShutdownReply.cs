/*
 * Represents the XCMP reply to a shutdown request as two single-byte fields. Encode writes the
 * base XCMP header, then Result, then Operation. Decode reads them back in that same order, so the
 * two methods must change together.
 */
using System;
using System.IO;

namespace XnlMessageFactory
{
    public class XcmpShutdownReply : XcmpMessage
    {
        public const int XCMP_OPCODE = 0x840a; // 33802 XCMP shutdown reply
        public override UInt16 XcmpId
        {
            get
            {
                return XCMP_OPCODE;
            }
        }

        public Byte Result;
        public Byte Operation;

        public override void Encode(Stream os)
        {
            // encode Xcmp
            base.Encode(os);

            os.WriteByte(Result);
            os.WriteByte(Operation);            
        }

        public override void Decode(Stream ios)
        {
            base.Decode(ios);
            Result = (Byte)ios.ReadByte();
            Operation = (Byte)ios.ReadByte(); 
        }
     
    }
}
