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
        /// Reads 7 payload bytes: minor version, major version and master logical id as 16-bit
        /// values, then one byte.
        /// </summary>
        public override void Decode(System.IO.Stream ios)
        {
            base.Decode(ios);

            MinorXnlVersion = ByteShift.GetUShortFromBuff(ios, ProcType.AIR181); 
            MajorXnlVersion = ByteShift.GetUShortFromBuff(ios, ProcType.AIR181);
            MasterLogicalId = ByteShift.GetUShortFromBuff(ios, ProcType.AIR181);
            // Stored as int with no cast, so end of stream shows here as -1.
            DataMessageSent = ios.ReadByte();
        }
    }
}
