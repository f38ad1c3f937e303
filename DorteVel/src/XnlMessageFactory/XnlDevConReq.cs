/*
 * Defines an XNL device connection request and XnlTransaction, a small record that pairs a sent
 * message with the reply opcode expected and a retry count. The request carries a preferred XNL
 * address, a device type, an auth index and an encrypted auth value. When built from an
 * XnlAuthKeyReply, it encrypts that reply's clear auth value with Tea. Decode reads the fields in
 * the order Encode writes them.
 */
using com.pritatro.xcmp;
using Trident;
using System.IO;

namespace XnlMessageFactory
{
    public class XnlTransaction
    {
        public XnlMessage MsgSent;
        public ushort MsgOpcodeExpected;
        public int Retries;

        public XnlTransaction()
        {
        }
    }

    public class XnlDevConReq : XnlMessage
    {
        public const ushort XNL_OPCODE = 6;

        public override ushort XnlOpCode
        {
            get
            {
                return XNL_OPCODE;
            }
        }

        private ushort preferredXnlAddress;
        public virtual ushort PreferredXnlAddress
        {
            get
            {
                return preferredXnlAddress;
            }

            set
            {
                preferredXnlAddress = value;
            }
        }


        public const byte DEV_TYPE_IP_PERIPHERAL = 0x0A;
        private byte devType = DEV_TYPE_IP_PERIPHERAL;
        public virtual byte DevType
        {
            get
            {
                return devType;
            }

            set
            {
                devType = value;
            }
        }

        public const byte IP_CAPABLE_PERIPHERAL = 1;
        private byte authIndex = IP_CAPABLE_PERIPHERAL;
        public virtual byte AuthIndex
        {
            get
            {
                return authIndex;
            }

            set
            {
                authIndex = value;
            }
        }

        /// <summary>
        /// Starts as 8 zero bytes. encodeAuthValue and the setter replace the array reference
        /// itself, and Decode reads only as many bytes as the current array holds.
        /// </summary>
        byte[] encAuthValue = new byte[8];
        public virtual byte[] EncAuthValue
        {
            get
            {
                return encAuthValue;
            }

            set
            {
                encAuthValue = value;
            }
        }



        public XnlDevConReq()
        {
            // 12 equals what Encode writes after the base header when EncAuthValue is 8 bytes: 2
            // for the address, 1 each for the device type and auth index, and 8 for the value.
            PayloadLength = 12;
        }

        public XnlDevConReq(XnlAuthKeyReply akr)
        {
            PayloadLength = 12;
            
            encodeAuthValue(akr.ClearAuthValue);
        }

        public override void Encode(System.IO.Stream os)
        {
            base.Encode(os);
            ByteShift.PutUShortInBuff(this.preferredXnlAddress, os, ProcType.AIR181);
            os.WriteByte(this.devType);
            os.WriteByte(this.authIndex);
            os.Write(this.encAuthValue, 0, this.encAuthValue.Length);            
        }

        public override void Decode(System.IO.Stream ios)
        {
            base.Decode(ios);

            this.preferredXnlAddress = ByteShift.GetUShortFromBuff(ios, ProcType.AIR181);
            this.devType = (byte)ios.ReadByte();
            this.authIndex = (byte)ios.ReadByte();
            ios.Read(this.encAuthValue, 0, this.encAuthValue.Length);
        }

        public virtual void encodeAuthValue(byte[] clear)
        {
            Tea tea = new Tea();
            // The Tea result replaces encAuthValue whatever its length, and PayloadLength stays at
            // 12.
            this.encAuthValue = tea.Encrypt(clear);
        }
    }
}
