using System.Text;

namespace Trident.Nts.Communications.Messages
{
    #region NtsPCMCIAFormatResponse class
	/// <summary>
	/// This class describes an NTS's response to a PCMCIA card format request.
	/// </summary>
	public class NtsPCMCIAFormatResponse : FromNtsMsg
	{
		#region Constants
		private const int BODY_START_POS = 0;
		private const int NAK_CODE_POS = 0;
		private const int STATUS_TEXT_POS = 1;
		private const int STATUS_TEXT_LEN = 80;
		#endregion

		private Encoding ascii = Encoding.ASCII;

		#region Member Vars
		private int nakCode = 0;
		private string statusText = "";
		#endregion

		#region constructor
		/// <summary>
		/// This is the default constructor.
		/// </summary>
		public NtsPCMCIAFormatResponse()
		{
		} // end NtsPCMCIAFormatResponse
 		#endregion

		#region parameter constructor
		/// <summary>
		/// This constructor builds an NtsPCMCIaFormatResponse object from an array of bytes.
		/// </summary>
		/// <param name="msg">The array of bytes.</param>
		public NtsPCMCIAFormatResponse(byte[] msg)
		{
			ParseNtsBytes(msg);
		}	// end NtsPCMCIAFormatResponse
		#endregion

		#region NakCode Property
		/// <summary>
		/// A return code from the NTS.
		/// </summary>
		public int NakCode
		{
			get {return nakCode;}
			set {nakCode = value;}
		}	// end NakCode
		#endregion

		#region NtsStatusText Property
		/// <summary>
		/// A message status string, presumably for display to end-user on receipt of
		/// response message.
		/// </summary>
		public string StatusText
		{
			get {return statusText;}
			set {statusText = value;}
		}	// end NtsStatusText
		#endregion

		#region ParseNtsBytes Method
		/// <summary>
		/// This method builds an NtsPCMCIAFormatResponse object from an array of bytes.
		/// </summary>
		/// <param name="fromNts">The array of bytes.</param>
		public override void ParseNtsBytes(byte[] fromNts)
		{
			// The payload needs at least 81 bytes, or GetString throws. Byte 0 is the code, from 0
			// to 255.
			nakCode = fromNts[NAK_CODE_POS];
			// The text is a fixed 80 bytes and is not trimmed, so trailing padding stays in
			// StatusText. ASCII decoding turns bytes above 0x7F into '?'.
			statusText = ascii.GetString(fromNts, STATUS_TEXT_POS, STATUS_TEXT_LEN);
		}		// end ParseNtsBytes
		#endregion

		#region Category Property
		/// <summary>
		/// This property returns the category of this message type (from the NtsMsgCategory Enumeration).
		/// </summary>
		public override NtsMsgCategory Category
		{
			get
			{
				return NtsMsgCategory.Transaction;
			}
		}		// end Category
		#endregion

		#region MsgDescription Method
		/// <summary>
		/// This method returns the description of this message.
		/// </summary>
		/// <returns>The message description.</returns>
		public override string MsgDescription()
		{
			return "Format PCMCIA Return Status.";
		}		// end MsgDescription
		#endregion

		#region MsgTitle Method
		/// <summary>
		/// This method returns the title of this message.
		/// </summary>
		/// <returns>The message title.</returns>
		public override string  MsgTitle()
		{
			return "Format PCMCIA Response";
		}		// end MsgTitle
		#endregion
 	}		// end NtsPCMCIAFormatResponse class
    #endregion
}
