/*
 * Describes one validation problem found in a net tree: an error type, optional extra text, and
 * the tree node it belongs to. The node is set only through Parent, never by a constructor.
 * GetErrStr turns the type into a sentence, ToString returns that sentence, and CompareTo orders
 * errors by type.
 */
using System;
using System.Text;

namespace Trident.Iopt.Networking.NetTree
{
	public class IoptNetTreeError : IComparable
	{
		public NET_TREE_ERROR_TYPES ErrorType
		{
			get { return errType; }
			set { errType = value; }
		}

		public String AdditionalErrMsg
		{
			get { return addErrMsg; }
			set { addErrMsg = value; }
		}

		public IoptNetTreeObj Parent
		{
			get { return parent; }
			set { parent = value; }
		}

		/// <summary>
		/// Holds the enum's zero value when the parameterless constructor is used and nothing is
		/// assigned afterwards.
		/// </summary>
		NET_TREE_ERROR_TYPES errType;
		String addErrMsg;
		IoptNetTreeObj parent;

		public static string ERROR_TYPE_STR = "ErrorType";

		public IoptNetTreeError()
		{
		}

		public IoptNetTreeError(NET_TREE_ERROR_TYPES inErrType)
		{
			errType = inErrType;
		}

		public IoptNetTreeError(NET_TREE_ERROR_TYPES inErrType, String inAddErrMsg)
		{
			errType = inErrType;
			addErrMsg = inAddErrMsg;
		}

		#region Object Overrides

		public override string ToString()
		{
			return GetErrStr();
		}
		#endregion

		/// <summary>
		/// Picks the fixed sentence for the error type, then always appends a space and the extra
		/// message. A type with no case yields just that space plus the message, and a null extra
		/// message appends nothing, which leaves a trailing space.
		/// </summary>
		public virtual string GetErrStr()
		{
			StringBuilder sb = new StringBuilder();

			switch (errType)
			{
				case NET_TREE_ERROR_TYPES.DUPLICATE_SITE_NUMBER:
					sb.Append("The Site Number is duplicated with another Site in the network.");
					break;
				case NET_TREE_ERROR_TYPES.DUPLICATE_HSID:
					sb.Append("The Hardware ID is duplicated with another Hardware ID in the network.");
					break;
				case NET_TREE_ERROR_TYPES.DUPLCIATE_ASID:
					sb.Append("The ASID is duplicated with another HSID in the network.");
					break;
				case NET_TREE_ERROR_TYPES.MISSING_DC_SITE:
					sb.Append("A required Directly Connected Site node is missing from this Link node.");
					break;
				case NET_TREE_ERROR_TYPES.MISSING_ASID_HSID:
					sb.Append("A required Hardware ID node is missing from this Site node.");
					break;
				case NET_TREE_ERROR_TYPES.ORPHANED_LINK:
					sb.Append("This Link node is not attached to the Current Site node.");
					break;
				case NET_TREE_ERROR_TYPES.ORPHANED_SITE:
					sb.Append("This Site node is not attached to a Link or Directly Connected Site node.");
					break;
				case NET_TREE_ERROR_TYPES.OPRHANED_ASID_HSID:
					sb.Append("This Hardware ID node is not attached to a Site node.");
					break;
				case NET_TREE_ERROR_TYPES.MAX_LINKS_EXCEEDED:
					sb.Append("The maximum number of Link nodes for this network has been exceeded.");
					break;
				case NET_TREE_ERROR_TYPES.MAX_SITES_EXCEEDED_FOR_NETWORK:
					sb.Append("The maximum number of Site nodes for this network has been exceeded.");
					break;
				case NET_TREE_ERROR_TYPES.MAX_AHS_EXCEEDED_FOR_NETWORK:
					sb.Append("The maximum number of Hardware ID nodes for this network has been exceeded.");
					break;
				case NET_TREE_ERROR_TYPES.MAX_AHS_EXCEEDED_FOR_SITE:
					sb.Append("The maxium number of Hardware ID nodes for this Site has been exceeded.");
					break;
			}

			sb.Append(" ");
			sb.Append(addErrMsg);
			return sb.ToString();
		}

		#region IComparable Interface
		/// <summary>
		/// Orders by the enum's underlying value through Enum.CompareTo, so two errors of the same
		/// type compare as 0 whatever their message or parent; a null or non-error argument returns
		/// -1.
		/// </summary>
		public int CompareTo(object obj)
		{
			IoptNetTreeError compErr = obj as IoptNetTreeError;

			if (compErr != null)
			{
				return ((Enum)errType).CompareTo(compErr.ErrorType);
			}
			else
			{
				return -1;
			}
		}
		#endregion
	}
}
