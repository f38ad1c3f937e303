/*
 * Acknowledges a site-runner message by echoing back its source site and message stamp, taken from
 * an ISrAckable or passed in directly.
 */
using Trident.Nts.Communications;
using Trident.Nts.Data;

namespace Trident.Nts.Communications.Messages
{
	public class SrMsgAck : ToNtsMsg
	{
		private const int TO_SITE_POS = 0;
		private const int SIG_POS = 2;

		private ushort toSite;
		byte [] msgSignature;

		public SrMsgAck(ISrAckable msg)
		{
			this.toSite = msg.FromSite;
			this.msgSignature = msg.MessageStamp;
		}

		public SrMsgAck(ushort toSite, byte [] msgSignature)
		{
			this.toSite = toSite;
			this.msgSignature = msgSignature;
		}

		#region SrMsg Overrides

		#region ToNtsMsg Overrides
    
		#region IMessage Members

		public override NtsMsgCategory Category
		{
			get
			{
				return NtsMsgCategory.Confirm;
			}
		}

		#endregion

		#region IMessage Members

		public override string MsgDescription()
		{
			return "Site Runner Message Ack.";
		}

		public override string MsgTitle()
		{
			return "Site Runner Message Ack";
		}

		#endregion

		#endregion

		#region ToFromNtsMsg
		/// <summary>
		/// Writes the site as a big-endian ushort in bytes 0-1, then the signature from byte 2.
		/// Site 0x0102 with a 4-byte signature gives 6 bytes starting 01 02. A null signature
		/// throws here on Length.
		/// </summary>
		public override byte[] ToNtsBytes()
		{
			byte [] b = new byte[SIG_POS + msgSignature.Length];

			ByteShift.PutUShortInBuff(b, TO_SITE_POS, toSite, ProcType.BigEndian);
			ByteShift.PutBytesInBuff(b, SIG_POS, msgSignature, msgSignature.Length);
			return b;
		}
		#endregion

		#endregion
	}
}
