/*
 * Reports that a loaner card at a given site and address has expired. The address starts null, so
 * XmlExport, MailString and GetKey need it set first, through the two-argument constructor,
 * Address or Copy. Clone builds a new alert via Copy, which clones the source address.
 */
using System;
using Trident.Nts.Data;
using Trident.Nts.Communications;

namespace Trident.Nts.Alerts
{
	[Serializable]
	public class NtsLoanerCardExpiredAlert : NtsAlert, IAddressable
	{
		NtsAddress address = null;

		/// <summary>
		/// Template filled by XmlExport with the site number, the address XML and the meta-info
		/// XML, in that order.
		/// </summary>
		private string xml = 
			"<NtsLoanerCardExpiredAlert>" +
			"<SiteNo>{0}</SiteNo>{1}{2}" +
			"</NtsLoanerCardExpiredAlert>";

		public NtsLoanerCardExpiredAlert() : base()
		{
		}

		public override string XmlExport()
		{
			string priorityInfo = "";
			if (MetaInfo != null)
			{
				priorityInfo = MetaInfo.XmlExport();
			}

			return String.Format(xml, SiteNo, address.XmlExport(), priorityInfo);
		}

		public NtsLoanerCardExpiredAlert(int siteNo, NtsAddress address) : base()
		{
			this.siteNo		= siteNo;
			this.address	= address;
		}

		#region INtsAlert Overrides
		public override string MailString
		{
			get 
			{ 
				string alert = "";

				if (MetaInfo != null)
				{
					alert = String.Format("{0}\r\nPriority:{1} {2}", 
							MetaInfo.Alias, 
							MetaInfo.Priority, 
							MetaInfo.PriorityDescription
							);
				}

				return String.Format("{2}The Loaner Card at Site {0}, Address:{1} has expired.",
										SiteNo, address.ToString(), alert);
			}
		}
		#endregion

		#region ICloneable Members
		public NtsLoanerCardExpiredAlert(NtsLoanerCardExpiredAlert cloneParent): base()
		{
			Copy(cloneParent);
		}

		public NtsAddress Address
		{
			get { return address; } set { address = value; }
		}

		/// <summary>
		/// Copies the site number, a cloned address and the time stamp; MetaInfo is not copied.
		/// </summary>
		public void Copy(NtsLoanerCardExpiredAlert copyFrom)
		{
			siteNo		= copyFrom.SiteNo;
			address		= (NtsAddress)copyFrom.Address.Clone(); 	// Total Copy!
			TimeStamp	= copyFrom.TimeStamp;
		}
		#endregion

		#region INtsAlert Members
		public override string Name
		{
			get { return "Loaner Card Time Expired"; }
		}

		public override string Description
		{
			get 
			{ 
				return "A Loaner Card in this system has expired.  Please return the card to Example Radio Co.";
			}
		}

		public override string GetKey
		{
			get
			{
				// Example: site 2 gives NtsLoanerCardExpired:Site:2:Address: followed by the
				// address text.
				return "NtsLoanerCardExpired:Site:" + siteNo + ":Address:" + address.ToString();
			}
		}
		#endregion

		public override object Clone()
		{
			return new NtsLoanerCardExpiredAlert(this);
		}
	}
}
