#region Using Directives

using System;
using System.IO;

#endregion

#region Doxygen File Header

/// \file
/// 
/// This file contains implementation of the
/// Trident.Nts.Communications.Messages.SrNtsNetTableResponse class.

/// \namespace Trident.Nts.Communications.Messages
/// This class is a response from the client modem to a query
/// of net table information.

/// \nclass Trident.Nts.Communications.Messages.SrNtsNetTableResponse
/// This class is a response from the client modem to a query
/// of net table information.

#endregion

/// <summary>
/// This class repersents a network table response message.
/// </summary>
namespace Trident.Nts.Communications.Messages
{
	/// <summary>
	/// Response to a net table query that also carries the sender's site, send time and message
	/// stamp ahead of the base net table body.
	/// </summary>
	public class SrNtsNetTableResponse : NtsNetTableResponse, ISrAckable
	{
		ushort fromSite = 0;			//Who was this message from?
		DateTime timeSent;				//The time this message was sent.
		uint ticks;
		/// <summary>
		/// Holds 11 bytes copied from offset 2, so it spans the time fields and the 4-byte tick
		/// count (offsets 2 through 12).
		/// </summary>
		protected byte[] msgStamp = new byte[11];				//Sender's message stamp.
		private const int FROM_SITE_POS = 0;
		private const int TIME_STAMP_POS = 2;

		private const int TIME_HR = 2;
		private const int TIME_MIN = 3;
		private const int TIME_SEC = 4;
		private const int TIME_MON = 5;
		private const int TIME_DAY = 6;
		private const int TIME_YEAR = 7;
		private const int TIME_TICKS = 9;	
	
		/// <summary>
		/// Offsets work out to 13 for the data length byte and 14 for the data, since the tick
		/// count takes bytes 9 to 12.
		/// </summary>
		private const int DATA_LEN_POS = TIME_TICKS + 4;
		protected const int DATA_POS = DATA_LEN_POS + 1;

		/// <summary>
		/// Constructor.
		/// </summary>
		public SrNtsNetTableResponse()
		{
			// Tells the base parser to start the net table body at offset 14, after this header.
			this.BODY_START_POS = DATA_POS;
		}

		/// <summary>
		/// Site this message was sent from.
		/// </summary>
		public ushort FromSite
		{
			get
			{
				return fromSite;
			}
		} /// End public ushort FromSite

		/// <summary>
		/// Time message was sent.
		/// </summary>
		public DateTime TimeSent
		{
			get
			{
				return timeSent;
			}
		} /// End public DateTime TimeSent

		/// <summary>
		/// Get this messages stamp.
		/// </summary>
		public byte[] MessageStamp
		{
			get
			{
				return this.msgStamp;
			}
		} /// End public byte[] MessageStamp

		/// <summary>
		/// Reads the header first and then lets the base class parse the body from BODY_START_POS;
		/// the buffer must hold at least 14 bytes or the indexing throws.
		/// </summary>
		public override void ParseNtsBytes(byte[] fromNts)
		{
            fromSite = ByteShift.GetUShortFromBuff(fromNts, FROM_SITE_POS, ProcType.BigEndian);
            int year = (int)ByteShift.GetUShortFromBuff(fromNts, TIME_YEAR, ProcType.BigEndian);
            int month = (int)fromNts[TIME_MON];
            int day = (int)fromNts[TIME_DAY];
			int hr = (int)fromNts[TIME_HR];
			int min = (int)fromNts[TIME_MIN];
			int sec = (int)fromNts[TIME_SEC];
			// Throws ArgumentOutOfRangeException if the received fields do not form a valid date,
			// for example a month of 0.
			timeSent = new DateTime(year,month,day,hr,min,sec);
			ticks = ByteShift.GetUIntFromBuff(fromNts, TIME_TICKS, ProcType.BigEndian);

			for(int i = 0; i < this.msgStamp.Length; i++)
			{
				this.msgStamp[i] = fromNts[TIME_STAMP_POS + i];
			}
			base.ParseNtsBytes(fromNts);
		}
	}//End of class
}//End of namespace
