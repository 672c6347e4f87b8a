namespace Ralvotor.Dalbenia.Networking.NetTree
{
	/// <summary>
	/// The kinds of fault the net tree marks on its elements.
	/// </summary>
	public enum NET_TREE_ERROR_TYPES
	{
		ORPHANED_SITE,
		MISSING_DC_SITE,
		MISSING_ASID_HSID,
		DUPLICATE_LINK_ADDRESS,
		DUPLICATE_SITE_NUMBER,
		DUPLCIATE_ASID,
		DUPLICATE_HSID,
		MAX_LINKS_EXCEEDED,
		MAX_SITES_EXCEEDED,
		MAX_SITES_EXCEEDED_FOR_NETWORK,
		MAX_AHS_EXCEEDED_FOR_SITE,
		MAX_AHS_EXCEEDED_FOR_NETWORK
	}

	public delegate void ErrListChangedHandler(object sender, ErrListChgEventArgs e);

	/// <summary>
	/// One fault marked on a net tree element; Parent is the element it is marked on.
	/// </summary>
	public class DalbeniaNetTreeError
	{
		public static string ERROR_TYPE_STR = "ErrorType";

		protected NET_TREE_ERROR_TYPES errorType;
		protected DalbeniaNetTreeObj parent = null;

		public NET_TREE_ERROR_TYPES ErrorType
		{
			get { return errorType; }
		}

		public DalbeniaNetTreeObj Parent
		{
			get { return parent; }
			set { parent = value; }
		}

		public DalbeniaNetTreeError(NET_TREE_ERROR_TYPES inErrorType)
		{
			errorType = inErrorType;
		}
	}
}
