/*
 * Encodes and decodes the XNL system-map broadcast: a 16-bit entry count followed by that many
 * 5-byte entries. Each entry holds a logical id, an XNL address and an auth index. Encode writes
 * SysMapSize as given and then every item in Elements, so the two must agree. Decode reads the
 * count and builds one SysMapElement per entry.
 */
using System.Collections.Generic;
using Trident;
using System.IO;


namespace XnlMessageFactory
{
    public class XnlDevSysmapBroadcast : XnlMessage
    {
        public ushort SysMapSize;
        public List<SysMapElement> Elements = new List<SysMapElement>();

        public const int XNL_OPCODE = 9;

        public override ushort XnlOpCode
        {
            get
            {
                return XNL_OPCODE;
            }
        }


        public class SysMapElement
        {
            public ushort LogicalId;
            public ushort XnlAddress;
            public byte AuthIndex;
        }


        /// <summary>
        /// Writes SysMapSize and then every element; the sender sets PayloadLength to 2 + 5 per
        /// element.
        /// </summary>
        public override void Encode(System.IO.Stream os)
        {
            base.Encode(os);
            ByteShift.PutUShortInBuff(SysMapSize, os, ProcType.AIR181);
            // For two elements SysMapSize must be 2, and the payload is 2 + 2 × 5 = 12 bytes.
            foreach (SysMapElement sm in Elements)
            {
                ByteShift.PutUShortInBuff(sm.LogicalId, os, ProcType.AIR181);
                ByteShift.PutUShortInBuff(sm.XnlAddress, os, ProcType.AIR181);
                os.WriteByte(sm.AuthIndex);
            }
        }

        public override void Decode(System.IO.Stream ios)
        {
            base.Decode(ios);

            SysMapSize = ByteShift.GetUShortFromBuff(ios, ProcType.AIR181);
            
            if (SysMapSize > 0)
            {
                for (int i = 0; i < SysMapSize; ++i)
                {
                    SysMapElement sm = new SysMapElement();
                    sm.LogicalId = ByteShift.GetUShortFromBuff(ios, ProcType.AIR181);
                    sm.XnlAddress = ByteShift.GetUShortFromBuff(ios, ProcType.AIR181);
                    sm.AuthIndex = (byte)ios.ReadByte();

                    // Entries are appended without clearing Elements, so decoding into an instance
                    // that already holds entries keeps the old ones in front.
                    Elements.Add(sm);
                }
            }
        }
    }
}
