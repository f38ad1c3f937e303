/*
 * Network connection message that answers a connection request with an accept flag and a member
 * record. ParseBytes lets the base read its header, then reads the accept byte at offset 5 and the
 * member record from offset 6. ToBytes enlarges msgLen for those fields before the base builds the
 * buffer, then writes them into it.
 */
using System;

using Trident.Iopt.Communications.Messages;

using ZENDAVONetNavIO.Chat.Exchange;

namespace Trident.Iopt.Networking.Messages
{
    /// <summary>
    /// Summary description for IoptNetConnReqResp.
    /// </summary>
    public class IoptNetConnReqResp : IoptNetConnMsg
    {
        /// <summary>
        /// Fixed byte offsets used by both ParseBytes and ToBytes. The member record follows
        /// directly after the one-byte accept flag.
        /// </summary>
        protected const int CHAT_ACC_POS = 5;
        protected const int CHAT_MEMBER_POS = 6;

        private bool bChatAccepted;
        private IoptNetConnMember chatMember;

        public override ushort MsgID
        {
            get
            {
                return (ushort)IOPT_NET_CONN_MSG_TYPE.NET_CONN_REQ_RESP;
            }
        }
        public override IOPT_NET_MSG_CAT Category
        {
            get
            {
                return IOPT_NET_MSG_CAT.NET_CONN;
            }
        }
        public bool ChatAccepted
        {
            get
            {
                return this.bChatAccepted;
            }
            set
            {
                this.bChatAccepted = value;
            }
        }
        public IoptNetConnMember ChatMember
        {
            get
            {
                return this.chatMember;
            }
            set
            {
                this.chatMember = value;
            }
        }
        public IoptNetConnReqResp() : base(){}
        public IoptNetConnReqResp(byte[] buff)
        {
            this.ParseBytes(buff);
        }
		public override void ParseBytes(byte [] buff)
        {
            base.ParseBytes(buff);
            // Any nonzero byte is read as accepted.
            this.bChatAccepted  = Convert.ToBoolean(buff[IoptNetConnReqResp.CHAT_ACC_POS]);
            this.chatMember     = new IoptNetConnMember(buff, IoptNetConnReqResp.CHAT_MEMBER_POS);
        }
		public override byte[] ToBytes()
        {

            // Without a ChatMember nothing is built and an empty array is returned.
            byte[] retBytes = new byte[0];
            if (this.chatMember != null)
            {
                // The extra length is the member's TotalLen plus one for the accept flag. For
                // example, a TotalLen of 10 adds 11.
                this.msgLen += (ushort)(this.chatMember.TotalLen + 1);
                retBytes = base.ToBytes();
                retBytes[IoptNetConnReqResp.CHAT_ACC_POS]       = Convert.ToByte(this.bChatAccepted ? 1 : 0);
                this.chatMember.PlaceBytes(retBytes, IoptNetConnReqResp.CHAT_MEMBER_POS);
            }
            return retBytes;
        }
	}
}
