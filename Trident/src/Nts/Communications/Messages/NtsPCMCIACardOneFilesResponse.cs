using System.Collections;
using System.IO;

namespace Trident.Nts.Communications.Messages
{
    #region NtsPCMCIACardOneFilesResponse class
	/// <summary>
	/// This class describes the list of files stored in the NTS's PCMCIA card in slot 1.
	/// </summary>
	public class NtsPCMCIACardOneFilesResponse : FromNtsMsg
	{
		#region Constants
		private const int BODY_START_POS = 0;
		#endregion

		#region Member Vars
        /// <summary>
        /// Returns the live list, so changes made by a caller show up in this message.
        /// </summary>
        public ArrayList FileArrList
        {
            get { return fileArrList; }
        }
		private ArrayList fileArrList = new ArrayList();
		#endregion

		#region constructor
		/// <summary>
		/// The list stays empty until ParseNtsBytes runs.
		/// </summary>
		public NtsPCMCIACardOneFilesResponse()
		{
		} // end NtsPCMCIACardOneFilesResponse
 		#endregion

		#region parameter constructor
		/// <summary>
		/// This construcotr builds a NtsPCMCIACardOneFilesResponse object from an array of bytes.
		/// </summary>
		/// <param name="fromNts">The array of bytes.</param>
		public NtsPCMCIACardOneFilesResponse(byte[] fromNts)
		{
			ParseNtsBytes(fromNts);
		}	// end 
		#endregion

		#region ParseNtsBytes Method
		/// <summary>
		/// Each parse replaces the list rather than adding to it. File entries are read from offset
		/// 0 of the payload.
		/// </summary>
		public override void ParseNtsBytes(byte[] fromNts)
		{
			PCMCIAParser parser = new PCMCIAParser();
            fileArrList = parser.ParseFileBytesToList(fromNts, 0);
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

		#region MsgTitle Method
		/// <summary>
		/// This method returns the title of this message.
		/// </summary>
		/// <returns>The message title.</returns>
		public override string  MsgTitle()
		{
			return "NTS PCMCIA Card One File List Response";
		}		// end MsgTitle
		#endregion

		#region MsgDescription Method
		/// <summary>
		/// This method returns the description of this message.
		/// </summary>
		/// <returns>The message description.</returns>
		public override string MsgDescription()
		{
			return "A list of files stored on PCMCIA card one of the NTS.";
		}		// end MsgDescription

		#endregion
 	}		// end NtsPCMCIACardOneFilesResponse class
    #endregion
}
