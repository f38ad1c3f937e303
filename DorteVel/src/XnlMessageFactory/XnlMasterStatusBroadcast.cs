/*
 * Encodes and decodes the XNL master status broadcast: minor version, major version and master
 * logical id as 16-bit values, followed by a one-byte DataMessageSent. The fields are int, but
 * only 16 or 8 bits of each go into the stream.
 */
using Trident;
using System.IO;

namespace XnlMessageFactory
{
    public class XnlMasterStatusBroadcast : XnlMessage
    {
        public const int XNL_OPCODE = 2;

        public override ushort XnlOpCode
        {
            get
            {
                return XNL_OPCODE;
            }
        }

        public int MinorXnlVersion;
        public int MajorXnlVersion;
        public int MasterLogicalId;
        public int DataMessageSent;


        /// <summary>
        /// Writes the 7 payload bytes that Decode reads; the sender sets PayloadLength to 7.
        /// </summary>
        public override void Encode(System.IO.Stream os)
        {
            base.Encode(os);
            // The casts keep only the low bits, so a MasterLogicalId of 65537 is written as 1, and
            // a DataMessageSent of 256 is written as 0.
            ByteShift.PutUShortInBuff((ushort)MinorXnlVersion, os, ProcType.AIR181);
            ByteShift.PutUShortInBuff((ushort)MajorXnlVersion, os, ProcType.AIR181);
            ByteShift.PutUShortInBuff((ushort)MasterLogicalId, os, ProcType.AIR181);
            os.WriteByte((byte)DataMessageSent);
        }

        public override void Decode(System.IO.Stream ios)
        {
            base.Decode(ios);

            MinorXnlVersion = ByteShift.GetUShortFromBuff(ios, ProcType.AIR181); 
            MajorXnlVersion = ByteShift.GetUShortFromBuff(ios, ProcType.AIR181);
            MasterLogicalId = ByteShift.GetUShortFromBuff(ios, ProcType.AIR181);
            // ReadByte's int result is stored directly, so at the end of the stream
            // DataMessageSent becomes -1 rather than 0xFF.
            DataMessageSent = ios.ReadByte();
        }
    }
}
