/*
 * Represents the local site in the net tree, which can hold at most eight links. Two handlers on
 * the link collection enforce this. Before an add, the validator throws if the new link would push
 * the count past eight or if its Address matches a link already present. After the add, the link's
 * Parent is set to this site.
 */
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Dalbenia.Networking.NetTree
{
	public class DalbeniaNetTreeCurrentSite : DalbeniaNetTreeSite 
	{
		protected const int MAX_ASSOC_LINKS = 8;

		public SortableCollection<DalbeniaNetTreeLink> AssociatedLinks = new SortableCollection<DalbeniaNetTreeLink>();

		public DalbeniaNetTreeCurrentSite()
		{
			initializeCSDelegates();
		}

		public DalbeniaNetTreeCurrentSite(ushort inSiteNum) : base (inSiteNum)
		{
			initializeCSDelegates();
		}


		#region Callbacks

		private void initializeCSDelegates()
		{
			// Both constructors call this, so any link added through AssociatedLinks passes the
			// validator and then gets its parent set.
			AssociatedLinks.OnItemAdded += new ItemHandler(assocLinks_Added);
			//add prior to the item being inserted. If something bad happens here if the debugger won't catch it.
			AssociatedLinks.OnBeforeItemAdd += new ItemHandler(assocLinks_Validator);
		}

		// Called when an item is added to the associated links. Sets the parent for the selected link.
		private void assocLinks_Added(object sender, int index, object validObject)
		{
			DalbeniaNetTreeLink treeLink = validObject as DalbeniaNetTreeLink;
			if (treeLink != null)
			{
				treeLink.Parent = this;
			}
		}

		//called before an item is inserted into the associated links. Handles any processing of bad data.
		private void assocLinks_Validator(object sender, int index, object validObject)
		{
			DalbeniaNetTreeLink treeLink = validObject as DalbeniaNetTreeLink;
			if (treeLink != null)
			{
				// Count does not yet include the incoming link. With eight links present, adding a
				// ninth gives 9 > 8 and throws.
				if ((AssociatedLinks.Count + 1) > MAX_ASSOC_LINKS)
				{
					throw new DalbeniaNetLinkMaxExceededException();
				}
				if (AssociatedLinks.Find(DalbeniaNetTreeLink.ADDRESS_PROP_STR, treeLink.Address) != null)
				{
					throw new DalbeniaNetLinkDuplicationException();
				}
			}
		}
		#endregion

		
		public bool IsMaxLinksExceeded ()
		{
			bool ret = false;
			// True only when there are more than eight links, a count the validator blocks for
			// additions made through the collection.
			if (AssociatedLinks.Count > MAX_ASSOC_LINKS) ret = true;
			return ret;
		}
	}
}
