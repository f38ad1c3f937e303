/*
 * Encodes and decodes the XCMP version-info reply, opcode 0x800F. After the base header comes one
 * result byte, then the version text, which runs to the end of the stream.
 */
using Trident;
using System.IO;

namespace XnlMessageFactory
{
    public class XcmpVersionInfoReply : XcmpMessage
    {
        public const int XCMP_OPCODE = 0x800F;

        public byte Result;
        public string Value;

        
        public override ushort XcmpId     
        {
	        get { return XCMP_OPCODE; }
        }
        
        
        /// <summary>
        /// One byte per character of Value; the sender sets PayloadLength to 3 + Value.Length.
        /// </summary>
        public override void Encode(Stream os)
        {
            base.Encode(os);
            os.WriteByte(Result);
            foreach (char ch in Value)
            {
                // The byte cast keeps only the low 8 bits of each UTF-16 char.
                os.WriteByte((byte)ch);
            }
        }

        public override void Decode(Stream ios)
        {
            base.Decode (ios);
            Result = (byte)ios.ReadByte();
            // Takes every byte left in the stream, so Value must be the last field.
            Value = ByteShift.GetStringFromBuf(ios, 0, (int)(ios.Length - ios.Position), true);
        }
    }
}
