/*
 * Tree node for a numbered site that holds at most two associated AHS nodes. Handlers hooked up in
 * the constructor check the limit before each add and set the added node's Parent to this site.
 * Sites print and sort by site number.
 */
using System;
using System.Text;

namespace Ralvotor.Dalbenia.Networking.NetTree
{
	/// <summary>
	/// Summary description for DalbeniaNetTreeSite.
	/// </summary>
	public class DalbeniaNetTreeSite : DalbeniaNetTreeObj, IComparable
	{
		private const int MAX_ASSOCIACTED_AHS = 2;
        public static string SITE_NUM_PROP_STR = "SiteNumber";

        protected ushort siteNum;
        public ushort SiteNumber
        {
            get { return siteNum; }
            set { siteNum = value; }
        }
        
		public SortableCollection<DalbeniaNetTreeAHS> AssociatedAHS = new SortableCollection<DalbeniaNetTreeAHS>();

		public DalbeniaNetTreeSite()
		{initializeDelegates(); }

		public DalbeniaNetTreeSite(ushort inSiteNum)
		{
			siteNum = inSiteNum;
			// Both constructors must hook up the handlers, or adds would skip the limit check and
			// the Parent link.
			initializeDelegates();
		}

		private void initializeDelegates()
		{
			this.AssociatedAHS.OnItemAdded += new ItemHandler( associatedAHS_Added );
			this.AssociatedAHS.OnBeforeItemAdd += new ItemHandler( associatedAHS_Validator );
		}

		private void associatedAHS_Added(object sender, int index, object value)
		{
			DalbeniaNetTreeAHS ahs = value as DalbeniaNetTreeAHS;
			if( ahs != null ) { ahs.Parent = this; }
		}

		private void associatedAHS_Validator(object sender, int index, object value)
		{
			DalbeniaNetTreeAHS ahs = value as DalbeniaNetTreeAHS;
			if( ahs != null ) 
			{ 
				// Example: with two AHS nodes present, 2 + 1 = 3 exceeds 2, so the third add
				// throws DalbeniaNetAHSMaxExceededException.
				if( (this.AssociatedAHS.Count+1) > MAX_ASSOCIACTED_AHS )
				{
 					throw new DalbeniaNetAHSMaxExceededException();
				}
			}
		}
        
        // determines if the max number of associated AHS has been exceeded
        public bool  IsMaxAHSExceeded()
        {
        	bool bIsExceeded = false;

            // True only when the list already holds more than two nodes, a state the validator
            // blocks for adds that go through it.
            if (this.AssociatedAHS.Count > MAX_ASSOCIACTED_AHS)
				bIsExceeded = true;

            return bIsExceeded;
        }
        
        
        public override string ToString()
        {
            StringBuilder desc = new StringBuilder();
            desc.Append( "Site " );
            desc.Append( this.siteNum.ToString() );
            return(desc.ToString());
        }
        
        
        public int CompareTo(object obj)
        {
            DalbeniaNetTreeSite castSite = obj as DalbeniaNetTreeSite;
            
            if(castSite != null)
            {
                // Example: site 3 compared with site 7 gives a negative value, so site 3 sorts
                // first.
                return this.siteNum.CompareTo( castSite.SiteNumber );
            }
            // Any object that is not a site, including null, makes this site sort first.
            return -1;
        }
        
	}
}
