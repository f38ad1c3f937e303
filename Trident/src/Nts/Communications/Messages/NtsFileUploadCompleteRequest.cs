/*
 * Request message with ID 0x0026 that signals the end of a file upload; it carries no payload, so
 * ToNtsBytes returns null instead of a byte array.
 */
namespace Trident.Nts.Communications.Messages
{
	public class NtsFileUploadCompleteRequest : ToNtsMsg
	{
		public const ushort ID	= 0x0026;
		private const int MSG_LEN = 0;

		public NtsFileUploadCompleteRequest()
		{
		}

		#region ToNtsMsg Overrides
    
		#region ToFromNtsMsg
		public override byte[] ToNtsBytes()
		{
			return null;
		}
		#endregion

		public override NtsMsgCategory Category
		{
			get
			{
				return NtsMsgCategory.Transaction;
			}
		}
    
		#region IMessage Members
		public override string MsgTitle()
		{
			return "NTS File Upload Complete Request";
		}

		public override string MsgDescription()
		{
			return "A request to indicate a file upload has completed.";
		}
		#endregion
    
		#endregion
	}
}
