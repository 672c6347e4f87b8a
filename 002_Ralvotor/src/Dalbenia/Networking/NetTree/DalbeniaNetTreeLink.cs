/*
 * Tree node for a link, identified by a Solnonex address and holding at most one associated DC
 * site. Handlers hooked up in the constructor reject a site before it is added if the link already
 * has one, and set each added site's Parent to this link. SiteNumber reads the first site in the
 * list, and CompareTo orders links by address.
 */
using System;

namespace Ralvotor.Dalbenia.Networking.NetTree
{
	/// <summary>
	/// Summary description for DalbeniaNetTreeLink.
	/// </summary>
	public class DalbeniaNetTreeLink : DalbeniaNetTreeObj, IComparable
	{
		private const int MAX_DC_SITES = 1;

		/// <summary>
		/// Name strings that match the Address and SiteNumber properties.
		/// </summary>
		public static string ADDRESS_PROP_STR = "Address";
        public static string SITE_NUM_PROP_STR = "SiteNumber";

        protected Ralvotor.Solnonex.Data.SolnonexAddress address = new Ralvotor.Solnonex.Data.SolnonexAddress();

        public Ralvotor.Solnonex.Data.SolnonexAddress Address
        {
            get { return address; }
            set { address = value; }
        }

		public SortableCollection<DalbeniaNetTreeDCSite> AssociatedDCSites = new SortableCollection<DalbeniaNetTreeDCSite>();

		/// <summary>
		/// The number of the link's DC site, 0 while it has none.
		/// </summary>
		public ushort SiteNumber
		{
			get { return (AssociatedDCSites.Count > 0) ? AssociatedDCSites[0].SiteNumber : (ushort)0; }
		}
		
		public DalbeniaNetTreeLink()
		{ initializeDCSiteDels(); }
	
		private void initializeDCSiteDels()
		{
			// The add handler sets Parent, and the before-add handler enforces the limit, so a
			// rejected site never gets this link as its parent.
			this.AssociatedDCSites.OnItemAdded += new ItemHandler( AssociatedDCSites_Added );
			this.AssociatedDCSites.OnBeforeItemAdd += new ItemHandler( AssociatedDCSites_Validator );
		}
		
		private void AssociatedDCSites_Added(object sender, int index, object valObj)
		{
			DalbeniaNetTreeDCSite site = valObj as DalbeniaNetTreeDCSite;
			if( site != null ) { site.Parent = this; }
		}

		private void AssociatedDCSites_Validator(object sender, int index, object valObj)
		{
			DalbeniaNetTreeDCSite site = valObj as DalbeniaNetTreeDCSite;
			if( site != null ) 
			{ 
				// Example: with one site present, 1 + 1 = 2 exceeds the limit of 1 and the add
				// throws; an empty list admits the first site.
				if( (this.AssociatedDCSites.Count+1) > MAX_DC_SITES )
				{
					throw new DalbeniaNetSiteMaxExceededException();
				}
			}
		}

		// determines if the max number of allowed DC Sites is exceeded
		public bool IsMaxDCSitesExceeded()
		{
		    bool bDCMaxExceeded = false;
		    
		    // Uses a plain greater-than test, unlike the +1 test in the validator, so it reports
		    // true only when the list already holds more than one site.
		    if (this.AssociatedDCSites.Count > MAX_DC_SITES)
                bDCMaxExceeded = true;
            
            return bDCMaxExceeded;
		}

        public override string ToString()
        {
            System.Text.StringBuilder desc = new System.Text.StringBuilder();
            desc.Append( "Link: | " );
            // The address is formatted by DalbeniaCardHelper, after a fixed "Link: | " prefix.
            desc.Append(Ralvotor.Dalbenia.Data.DalbeniaCardHelper.GetSolnonexAddressAsDalbeniaStr(this.address));
            return(desc.ToString());
        }

		public int CompareTo(object obj)
		{
			DalbeniaNetTreeLink link = obj as DalbeniaNetTreeLink;

			if(link != null) { return (this.Address.CompareTo( link.Address )); }
			// Any object that is not a link, including null, makes this link sort first.
			return -1;
		}

	}
}
