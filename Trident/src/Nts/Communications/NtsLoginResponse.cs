/*
 * Parses the NTS reply to a login: byte 0 becomes the login result, and a zero-terminated ASCII
 * site name of up to 20 bytes is read from offset 0x24. The alarm and firmware timeout values are
 * not read from the bytes and keep their defaults unless set through the properties. ToString
 * formats the result, the name and the alarms.
 */
using System;
using System.Text;

using Trident.Nts.Data;

namespace Trident.Nts.Communications
{
	public class NtsLoginResponse : FromNtsMsg
	{
		private const int VALID_POS = 0;
		private const int SITE_NAME_POS = 0x24;
		private const int MAJ_POS = 0x3a;
		private const int MIN_POS = 0x38;
		private const int FW_DIS_TO = 0x69;

		private NtsPasswordTypes valid;
		private String siteName = null;
		private SiteMajorAlarms majorAlarms = SiteMajorAlarms.NoAlarm;
		private SiteMinorAlarms minorAlarms = SiteMinorAlarms.NoAlarm;
		private int firmwareDisableTimeout = 0xff;

		public NtsLoginResponse()
		{
		}

		public NtsLoginResponse(byte [] fromNts)
		{
			ParseNtsBytes(fromNts);
		}

		public override void ParseNtsBytes(byte [] fromNts)
		{
			int i;

			// Stops at the first zero byte, so a name of "HQ" followed by a zero ends with i at 2.
			// With no zero in the 20 bytes, i is 20 and all 20 bytes form the name. The array must
			// reach every byte examined, or indexing throws.
			for (i = 0; i < 20; i++)
			{
				if (fromNts[SITE_NAME_POS + i] == 0)
				{
					break;
				}
			}

			System.Text.Encoding ascii = System.Text.Encoding.ASCII;

			siteName = ascii.GetString(fromNts, SITE_NAME_POS, i);
			// The raw byte value is stored directly as the enum.
			valid = (NtsPasswordTypes)fromNts[VALID_POS];
		}

		public String SiteName
		{
			get { return siteName; } set { siteName = value; }
		}

		public SiteMajorAlarms MajorAlarms
		{
			get { return majorAlarms; } set { majorAlarms = value; }
		}

		public SiteMinorAlarms MinorAlarms
		{
			get { return minorAlarms; } set { minorAlarms = value; }
		}

		public int FirmwareDisableTimeout
		{
			get { return firmwareDisableTimeout; } set { firmwareDisableTimeout = value; }
		}

		public NtsPasswordTypes Valid
		{
			get { return valid; } set { valid = value; }
		}

		#region IMessage Members
		public override string MsgTitle()
		{
			return "NTS Login Response";
		}

		public override string MsgDescription()
		{
			return "A response for a login request.";
		}
		#endregion

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("NTS Login Response:\r\n");
			sb.Append("\tLogin:");
			sb.Append(Valid);
			sb.Append("\n\tSite Name:");
			sb.Append(SiteName);
			sb.Append("\r\n\tMajor Alarms:");
			sb.Append(MajorAlarms.ToString());
			sb.Append("\r\n\tMinor Alarms:");
			sb.Append(MinorAlarms.ToString());
    
			return sb.ToString();
		}

		#region IMessage Members

		public override NtsMsgCategory Category
		{
			get
			{
				return NtsMsgCategory.Transaction;
			}
		}
    
		#endregion
	}
}
