/*
 * Represents a latching channel card alert B tied to one site and one card address; every
 * constructor and Copy set isLatchingOnly to true. Clone goes through the copy constructor, which
 * calls Clone on the source address instead of sharing it. MailString, Description, GetKey and
 * XmlExport all build their text from the site number and the address.
 */
using System;
using Trident.Nts.Communications;
using Trident.Nts.Data;

namespace Trident.Nts.Alerts
{
	[Serializable]
	public class NtsChnlAlertB : NtsAlert, IAddressable
	{
		string	userDescription = null;
		/// <summary>
		/// Starts as a new address so an alert made with the parameterless constructor can still be
		/// formatted.
		/// </summary>
		NtsAddress address = new NtsAddress();

		public NtsChnlAlertB() : base()
		{
			isLatchingOnly = true;
		}

		public NtsChnlAlertB(NtsAddress address, int siteNo) : base()
		{
			// Stores the caller's address object itself; unlike Copy, nothing is cloned here.
			this.address	= address;
			this.siteNo		= siteNo;
			isLatchingOnly	= true;
		}

		#region ICloneable Members
		public NtsChnlAlertB(NtsChnlAlertB alert): base()
		{
			Copy(alert);
			isLatchingOnly = true;
		}

		public void Copy(NtsChnlAlertB alert)
		{
			siteNo = alert.SiteNo;
			address = (NtsAddress)alert.Address.Clone();
			userDescription = alert.UserDescription;
			TimeStamp = alert.TimeStamp;
			isLatchingOnly = true;
		}
		#endregion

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

				// When MetaInfo is present, its alias and priority are placed in front of the
				// sentence; otherwise the prefix is empty.
				return String.Format("{2}A Channel Card Alert B (Latching) has been generated at Site {0}, Address:{1}.",
									SiteNo, address.ToString(), alert);
			}
		}

		#region INtsAlert Members
		public override string Name
		{
			get { return "Channel Card Alert B"; }
		}

		public override string Description
		{
			get 
			{ 
				return "Channel Card Alert B (Latching) has occured on Site " + siteNo + 
						" at Address " + address.ToString() + ".";
			}
		}
		#endregion

		#region INtsChannelCardAlert Members
		public string UserDescription	{ get { return userDescription; } set { userDescription = value; } }
		#endregion

		#region INtsAlert Members
		public override string GetKey
		{
		   get
		   {
			   return "NtsChnlAlertB:Site:" + siteNo + ":Address:" + address.ToString();
		   }
		}
		public override string XmlExport()
		{
			string xml = "<NtsChnlAlertB>" +
				"<SiteNo>{0}</SiteNo>{1}<Priority>{2}</Priority><Time>{3}</Time>" + 
				"{4}</NtsChnlAlertB>";

			// Priority falls back to 0, and the meta-info element to empty text, when MetaInfo is
			// null.
			int priority = 0;
			if (MetaInfo != null) priority = MetaInfo.Priority;

			string miXml = "";
			if (MetaInfo != null)
			{
				miXml = MetaInfo.XmlExport();
			}
			return String.Format(xml, SiteNo, address.XmlExport(), priority, TimeStamp, miXml);
		}

		#endregion
		#endregion

		#region IAddressable Members

		public NtsAddress Address
		{
			get
			{
				 return address; 
			}
			set 
			{
				address = value; 
			}
	   	}

		#endregion

		#region ICloneable Members

		public override object Clone()
		{
			return new NtsChnlAlertB(this);
		}

		#endregion
	}
}
