using System;

namespace Trident.Nts.Communications.Messages
{
	#region NtsBreakRouteRequest class Member Vars
	/// <summary>
	/// Asks the NTS to break a networked route. The payload is 4 bytes, with both site numbers
	/// big-endian.
	/// </summary>
	public class NtsBreakRouteRequest : ToNtsMsg
	{
		#region Constants
		private const int BODY_START_POS = 0;
		private const UInt16 MSG_LEN = 4;
		private const UInt16 CONNECTED_SITE_NUM_POS = 0;
		private const UInt16 ROUTER_SITE_NUM_POS = 2;
		#endregion
		#region Member Vars

		/// <summary>
		/// This property gets or sets the router site number.
		/// </summary>
		public UInt16 RouterSiteNumber
		{
			get { return routerSiteNumber; }
			set { routerSiteNumber = value; }
		}		// end RouterSiteNumber

		/// <summary>
		/// This property gets or sets the connected site number.
		/// </summary>
		public UInt16 ConnectedSiteNumber
		{
			get { return connectedSiteNumber; }
			set { connectedSiteNumber = value; }
		}		// end ConnectedSiteNumber

		private UInt16 routerSiteNumber = 0;
		private UInt16 connectedSiteNumber = 0;
		#endregion

		#region constructor
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public NtsBreakRouteRequest()
		{
		} // end NtsBreakRouteRequest

		/// <summary>
		/// Parameter Constructor.
		/// </summary>
		/// <param name="rtrSiteNum">The site number of the router site.</param>
		/// <param name="conSiteNum">The site number of the connected site.</param>
		public NtsBreakRouteRequest(UInt16 rtrSiteNum, UInt16 conSiteNum)
		{
			routerSiteNumber = rtrSiteNum;
			connectedSiteNumber = conSiteNum;
		}
		#endregion

		#region ToNtsBytes Method
		/// <summary>
		/// This method serailizes this object into an array of bytes which can be sent to the NTS.
		/// </summary>
		/// <returns>The array of bytes representing the object.</returns>
		public override byte[] ToNtsBytes()
		{
			// The connected site goes in bytes 0-1 and the router site in bytes 2-3, the reverse
			// of the constructor's argument order. Router 0x0102 with connected 0x0304 gives 03 04
			// 01 02.
			byte[] ret = new byte[NtsBreakRouteRequest.MSG_LEN];
			
			// The two fields do not overlap, so the order of these calls does not matter.
			ByteShift.PutUShortInBuff(ret, NtsBreakRouteRequest.ROUTER_SITE_NUM_POS, 
				routerSiteNumber, ProcType.BigEndian);
			ByteShift.PutUShortInBuff(ret, NtsBreakRouteRequest.CONNECTED_SITE_NUM_POS, 
				connectedSiteNumber, ProcType.BigEndian);
			return ret;
		}		// end ToNtsBytes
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
		public override string MsgTitle()
		{
			return "NTS Break Route Request";
		}		// end MsgTitle
		#endregion

		#region MsgDescription Method
		/// <summary>
		/// This method returns the description of this message.
		/// </summary>
		/// <returns>The message description.</returns>
		public override string MsgDescription()
		{
			return "Request to break networked route to remote NTS.  (Used when logging off of NTS)";
		}		// end MsgDescription
		#endregion
	}		// end NtsBreakRouteRequest class
	#endregion
}
