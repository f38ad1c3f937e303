/*
 * Models a net tree node that carries a hardware ID (HSID) and an ASID. Both are filled either
 * through the properties or by copying them from an AhsRecord in ParseAHSRec. Instances sort by
 * HSID first and ASID second, and ToString shows only the HSID.
 */
using System;
using System.Text;
using Trident.Nts.Data.NtsTable;

namespace Trident.Iopt.Networking.NetTree
{
	public class IoptNetTreeAHS : IoptNetTreeObj, IComparable
	{
		public static string HSID_PROP_STR = "HSID";
		public static string ASID_PROP_STR = "ASID";


		public int HSID
		{
			get { return hsid; }
			set { hsid = value; }
		}
          
		public int ASID
		{
			get { return asid; }
			set { asid = value; }
		}


		int hsid = 0;
		int asid = 0;

		public IoptNetTreeAHS()
		{
		}

		public void ParseAHSRec(AhsRecord rec)
		{
			asid = rec.Asid;
			hsid = rec.Hsid;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("Hardware ID: ");
			sb.Append(hsid.ToString());
			return sb.ToString();
		}

		#region IComparable Interface

		/// <summary>
		/// Example: HSID 5 with ASID 2 against HSID 5 with ASID 3 returns -1; a null or non-AHS
		/// argument also returns -1.
		/// </summary>
		public int CompareTo(object obj)
		{
			IoptNetTreeAHS ahs = obj as IoptNetTreeAHS;
			if (ahs != null)
			{
				if (hsid < ahs.HSID)
					return -1;
				else if (hsid > ahs.HSID)
					return 1;
				else
				{
					if (asid < ahs.ASID)
						return -1;
					else if (asid > ahs.ASID)
						return 1;
					else
						return 0;
				}

			}
			else
			{
				return -1;
			}
		}
		#endregion

	} // End class IoptNetTreeAHS
} // Namespace Trident.Iopt.Networking.NetTree
