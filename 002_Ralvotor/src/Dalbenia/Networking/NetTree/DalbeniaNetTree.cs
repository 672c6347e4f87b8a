namespace Ralvotor.Dalbenia.Networking.NetTree {
	public class DalbeniaNetTree : DalbeniaNetTreeObj {
		
		#region Constants

		protected const int MAX_SITES = 127;
		protected const int MAX_AHS = 127;
		
		#endregion
		
		#region Fields

		protected DalbeniaNetTreeCurrentSite currentSite;

		// collections
		public SortableCollection<DalbeniaNetTreeObj> AllNetObjs = new SortableCollection<DalbeniaNetTreeObj>();
		public SortableCollection<DalbeniaNetTreeSite> AllSites = new SortableCollection<DalbeniaNetTreeSite>();
		public SortableCollection<DalbeniaNetTreeAHS> AllAHS = new SortableCollection<DalbeniaNetTreeAHS>();

		// orphans - for error marking
		public SortableCollection<DalbeniaNetTreeDCSite> OrphanedDCSites = new SortableCollection<DalbeniaNetTreeDCSite>();
		public SortableCollection<DalbeniaNetTreeFHS> OrphanedFHS = new SortableCollection<DalbeniaNetTreeFHS>();
		public SortableCollection<DalbeniaNetTreeAHS> OrphanedAHS = new SortableCollection<DalbeniaNetTreeAHS>();
		
		// events
		private ErrListChangedHandler bh;
		
		#endregion
		
		#region Event Subscriptions
		
		/// <summary>
		/// Adds an event to the collection of events used when an error is added to or removed from the tree
		/// </summary>
		public event ErrListChangedHandler ErrListChangedEvent {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				bh = (ErrListChangedHandler) System.Delegate.Combine(bh, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				bh = (ErrListChangedHandler) System.Delegate.Remove(bh, value);
			}
		}

		#endregion
		
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="currentSiteNum">The number of the current dalbeNia site</param>
		public DalbeniaNetTree(ushort currentSiteNum) : base() {
			// The current site is created before the delegates are wired, so adding it to AllSites
			// below still passes through the AllSites handlers and reaches AllNetObjs.
			currentSite = CreateCurrentSite();
			currentSite.SiteNumber = currentSiteNum;
			
			initializeValidationDelegates();
			
			// The tree itself is in AllNetObjs so network-wide errors, which are stored on it,
			// count in HasNetworkErrors.
			AllNetObjs.Add(this);
			AllSites.Add(currentSite);	// add current site to list
		}

		#endregion
		
		#region Position Information Methods
		
		private void initializeValidationDelegates() {
			// delegates for when a site, AHS or link are added or removed
			AllSites.OnItemAdded += new ItemHandler(subObj_NetObjAdded);
			AllAHS.OnItemAdded += new ItemHandler(subObj_NetObjAdded);
			// AllLinks reads currentSite, so this must follow its creation; replacing AllLinks
			// later drops these handlers.
			AllLinks.OnItemAdded += new ItemHandler(subObj_NetObjAdded);
			AllSites.OnItemRemoved += new ItemHandler(subObj_NetObjRemoved);
			AllAHS.OnItemRemoved += new ItemHandler(subObj_NetObjRemoved);
			AllLinks.OnItemRemoved += new ItemHandler(subObj_NetObjRemoved);
			
			// delegates for orphaned sites
			OrphanedDCSites.OnBeforeItemAdd += new ItemHandler(subSites_Validator);
			OrphanedDCSites.OnItemAdded += new ItemHandler(subSites_SiteAdded);
			OrphanedDCSites.OnItemRemoved += new ItemHandler(subSites_SiteRemoved);
			
			OrphanedFHS.OnBeforeItemAdd += new ItemHandler(subSites_Validator);
			OrphanedFHS.OnItemAdded += new ItemHandler(subSites_SiteAdded);
			OrphanedFHS.OnItemRemoved += new ItemHandler(subSites_SiteRemoved);
			
			OrphanedAHS.OnBeforeItemAdd += new ItemHandler(subAHS_Validator);
			OrphanedAHS.OnItemAdded += new ItemHandler(subAHS_AHSAdded);
			OrphanedAHS.OnItemRemoved += new ItemHandler(subAHS_AHSRemoved);
		}

		#endregion
		
		#region Database Table to Tree Methods

		public void ParseTables(System.Collections.Queue linkRecords,
			System.Collections.Queue neighborRecords, System.Collections.Queue ahsRecords) {
			
			// first, parse and build our links and sites
			parseLinkAndNeighborRecords(linkRecords, neighborRecords);

			// next, parse and build our ashs'
			parseAHSRecords(ahsRecords);
			
			// now, go through the net tree and mark for orphaned sites and ASH's
			MarkMissingChildren();
		}
		
		private void parseLinkAndNeighborRecords(System.Collections.Queue links, System.Collections.Queue neighbors) {
			// build a collection of near sites, and another collection of far sites
			// note that we need to be able to differentiate the sites that represent links ('1' in the nb table)
			// and the sites that are not (omitting the '1' rows in the nb table)
			// this is important, because sites that represent links may have a 'hsid' and 'cct' and
			// not simply be orphaned links
			
			// so, if near site in table == far site in table, we have a site that represents a link		
			Ralvotor.Solnonex.Data.SolnonexTable.NeighborRecord neighborRec;
			SortableCollection<Ralvotor.Solnonex.Data.SolnonexTable.NeighborRecord> siteNearLinkList = new SortableCollection<Ralvotor.Solnonex.Data.SolnonexTable.NeighborRecord>();
			SortableCollection<Ralvotor.Solnonex.Data.SolnonexTable.NeighborRecord> siteNotNearLinkList = new SortableCollection<Ralvotor.Solnonex.Data.SolnonexTable.NeighborRecord>();

			// Records with a near site of 0 or of another type are dropped; a near site equal to
			// the far site marks a link row, every other row maps a near site to a far site.
			while (neighbors.Count > 0) {
				neighborRec = neighbors.Dequeue() as Ralvotor.Solnonex.Data.SolnonexTable.NeighborRecord;

				// only process rows with near sites greater than 0
				// only process rows that haven't been processed yet
				
				if (neighborRec != null)
					if (neighborRec.NearSite > 0)
						if (neighborRec.NearSite == neighborRec.FarSite)	// near site is also the link site; this nb row will be used to add DC sites to Link objects
							siteNearLinkList.Add(neighborRec);
						else
							siteNotNearLinkList.Add(neighborRec);		// only these nb records will be used to map near sites to far sites

				
			}

			Ralvotor.Solnonex.Data.SolnonexTable.LinkRecord linkRec;
			DalbeniaNetTreeLink netLink;
			SortableCollection<Ralvotor.Solnonex.Data.SolnonexTable.NeighborRecord> siteList;
		
			while (links.Count > 0) {
				linkRec = links.Dequeue() as Ralvotor.Solnonex.Data.SolnonexTable.LinkRecord;
				
				// only process rows with site # greater than 0
				// since link records are created on every startup, it is possible that the mapped
				// site has not been defined yet
				
				if (linkRec != null)
					if (linkRec.SiteNo > 0) {
						// build the networktree link
						netLink = CreateLink();
						netLink.Address = linkRec.Address;
						
						AddLinktoCS(netLink);
						
						// now retrieve each DC site from the neighbors table
						// only retrieve from the collection that pertains to our link in the near site field
						siteList = siteNearLinkList.FindAll(Ralvotor.Solnonex.Data.SolnonexTable.NeighborRecord.NEAR_SITE_PROP_STR, linkRec.SiteNo);
						
						DalbeniaNetTreeDCSite dcSite;
						foreach (Ralvotor.Solnonex.Data.SolnonexTable.NeighborRecord siteRec in siteList) {
							// Removing a record here leaves only unclaimed rows behind, which
							// become orphans below. FindAll returns a separate collection, so
							// removing from the source while looping the result is allowed.
							siteNearLinkList.Remove(siteRec);
							
							dcSite = CreateDCSite();
							// The DC site takes the link record's site number, which the FindAll
							// filter also requires of the neighbour row's near site.
							dcSite.SiteNumber = (ushort) linkRec.SiteNo;
							
							AddDCSitetoLink(netLink, dcSite);
							
							// if the current site number in the neighbors table is the same as the near site
							// then for each matching far site, add it to the dcSite's collection of FHS
							SortableCollection<Ralvotor.Solnonex.Data.SolnonexTable.NeighborRecord> fhsCol = siteNotNearLinkList.FindAll(Ralvotor.Solnonex.Data.SolnonexTable.NeighborRecord.NEAR_SITE_PROP_STR, (int) dcSite.SiteNumber);
							DalbeniaNetTreeFHS fhs;
							foreach (Ralvotor.Solnonex.Data.SolnonexTable.NeighborRecord fhsRec in fhsCol) {
								siteNotNearLinkList.Remove(fhsRec);

								fhs = CreateFHSite();
								fhs.SiteNumber = (ushort) fhsRec.FarSite;
								
								AddFHStoDCSite(dcSite, fhs);
							}
						
						}
						
					}
			}
			
			// now go through the site list and add dc sites for any not in use
			// put in orphaned collection
			
			DalbeniaNetTreeDCSite orphanedDC;
			// Link rows whose near site matched no link record become orphaned DC sites, still
			// carrying any far sites mapped to them.
			foreach (Ralvotor.Solnonex.Data.SolnonexTable.NeighborRecord orphanedDCRec in siteNearLinkList) {
				orphanedDC = CreateDCSite();
				orphanedDC.SiteNumber = (ushort) orphanedDCRec.NearSite;

				AddNetDCSiteOrphan(orphanedDC);
				
				SortableCollection<Ralvotor.Solnonex.Data.SolnonexTable.NeighborRecord> fhsCol = siteNotNearLinkList.FindAll(Ralvotor.Solnonex.Data.SolnonexTable.NeighborRecord.NEAR_SITE_PROP_STR, (int) orphanedDC.SiteNumber);
				DalbeniaNetTreeFHS fhs;
				foreach (Ralvotor.Solnonex.Data.SolnonexTable.NeighborRecord orphanedFHSRec in fhsCol) {
					siteNotNearLinkList.Remove(orphanedFHSRec);
					
					fhs = CreateFHSite();
					fhs.SiteNumber = (ushort) orphanedFHSRec.FarSite;
					
					AddFHStoDCSite(orphanedDC, fhs);
				}
			}
			
			// now go through the site list and add fhs for any not in use
			// put in orphaned collection
			
			DalbeniaNetTreeFHS orphanedFHSRec1;
			// Far-site rows claimed by no DC site become orphaned FH sites; their near site is not
			// kept.
			foreach (Ralvotor.Solnonex.Data.SolnonexTable.NeighborRecord orphanedFHSRec in siteNotNearLinkList) {
				orphanedFHSRec1 = CreateFHSite();
				orphanedFHSRec1.SiteNumber = (ushort) orphanedFHSRec.FarSite;
				
				AddNetFHSOrphan(orphanedFHSRec1);
			}
		}
		
		private void parseAHSRecords(System.Collections.Queue ahsRecords) {
			// all_ahs table to TreeNetAHS connector
			
			while (ahsRecords.Count > 0) {
				Ralvotor.Solnonex.Data.SolnonexTable.AhsRecord ahsRec = ahsRecords.Dequeue() as Ralvotor.Solnonex.Data.SolnonexTable.AhsRecord;
							
				if (ahsRec != null) {
					if (ahsRec.Hsid > 0) {
						DalbeniaNetTreeAHS ahs = CreateAHS();
						ahs.ParseAHSRec(ahsRec);
						
						// An AHS whose site number exists anywhere in the tree attaches to that
						// site; otherwise a new FH site is made for it and marked as an orphan.
						DalbeniaNetTreeSite site = AllSites.Find(DalbeniaNetTreeSite.SITE_NUM_PROP_STR, (ushort) ahsRec.SiteNo);
						
						if (site != null) {
							AddAHSToNetSite(site, ahs);
						} else {
							// orphan
							DalbeniaNetTreeFHS fhSite = CreateFHSite();
							fhSite.SiteNumber = (ushort) ahsRec.SiteNo;
			
							AddAHSToNetSite(fhSite, ahs);
							
							AddNetFHSOrphan(fhSite);
						}					
					}
				}
			}
		}
		
		#endregion
		
		#region Safe Addition Methods for Child Objects

		public void AddLinktoCS(DalbeniaNetTreeLink netLink) {
			if (currentSite != null && netLink != null) {
				try {
					currentSite.AssociatedLinks.Add(netLink);
				} catch (DalbeniaNetLinkMaxExceededException) {
					// A rejected link is still added with the second argument true, so the tree
					// mirrors the table and the problem shows as an error instead of a lost row.
					currentSite.AssociatedLinks.Add(netLink, true);
					AddNetError(currentSite, NET_TREE_ERROR_TYPES.MAX_LINKS_EXCEEDED);
				} catch (DalbeniaNetLinkDuplicationException) {
					currentSite.AssociatedLinks.Add(netLink, true);
					MarkDupLinkError(netLink);
				} catch (System.Exception) {
					throw;
				}
			}
		}
		
		public void AddFHStoDCSite(DalbeniaNetTreeDCSite dcSite, DalbeniaNetTreeFHS fhSite) {
			if (dcSite != null && fhSite != null) {
				try {
					dcSite.AssociatedFHS.Add(fhSite);
				} catch (DalbeniaNetSiteMaxExceededException) {
					// The site is kept despite the failed check; the error goes on the tree
					// itself, not on the DC site, because the validator only tests the
					// network-wide count.
					dcSite.AssociatedFHS.Add(fhSite, true);
					AddNetError(this, NET_TREE_ERROR_TYPES.MAX_SITES_EXCEEDED);
				} catch (DalbeniaNetSiteMaxExceededForNetworkException) {
					dcSite.AssociatedFHS.Add(fhSite, true);
					AddNetError(this, NET_TREE_ERROR_TYPES.MAX_SITES_EXCEEDED_FOR_NETWORK);
				} catch (DalbeniaNetSiteDuplicationException) {
					dcSite.AssociatedFHS.Add(fhSite, true);
					MarkDupSiteError(fhSite);
				}
			}
 		}
		
		public void AddDCSitetoLink(DalbeniaNetTreeLink netLink, DalbeniaNetTreeDCSite dcSite) {
			if (netLink != null && dcSite != null) {
				try {
					netLink.AssociatedDCSites.Add(dcSite);
				} catch (DalbeniaNetSiteMaxExceededException) {
					netLink.AssociatedDCSites.Add(dcSite, true);
					AddNetError(netLink, NET_TREE_ERROR_TYPES.MAX_SITES_EXCEEDED);
				} catch (DalbeniaNetSiteMaxExceededForNetworkException) {
					netLink.AssociatedDCSites.Add(dcSite, true);
					AddNetError(this, NET_TREE_ERROR_TYPES.MAX_SITES_EXCEEDED_FOR_NETWORK);
				} catch (DalbeniaNetSiteDuplicationException) {
					netLink.AssociatedDCSites.Add(dcSite, true);
					MarkDupSiteError(dcSite);
				}
			}
		}
		
		public void AddAHSToNetSite(DalbeniaNetTreeSite netSite, DalbeniaNetTreeAHS netAHS) {
			try {
				netSite.AssociatedAHS.Add(netAHS);
			} catch (DalbeniaNetAHSMaxExceededException) {
				netSite.AssociatedAHS.Add(netAHS, true);
				AddNetError(netAHS, NET_TREE_ERROR_TYPES.MAX_AHS_EXCEEDED_FOR_SITE);
			} catch (DalbeniaNetAHSMaxExceededForNetworkException) {
				netSite.AssociatedAHS.Add(netAHS, true);
				AddNetError(netAHS, NET_TREE_ERROR_TYPES.MAX_AHS_EXCEEDED_FOR_NETWORK);
			} catch (DalbeniaNetAHSDuplicationException dupEx) {
				// The AHS is kept and flagged so duplicates stay visible; only the HSID case is
				// raised by the validator, but ASID and both are handled too.
				netSite.AssociatedAHS.Add(netAHS, true);
				MarkDupAHSError(dupEx, netAHS);
			}
		}

		public void AddNetDCSiteOrphan(DalbeniaNetTreeDCSite dcSite) {
			// The orphan error is added before the site enters the orphan collection, so the
			// error-changed notice fires even if the add then throws.
			AddNetError(dcSite, NET_TREE_ERROR_TYPES.ORPHANED_SITE);
			
			try {
				OrphanedDCSites.Add(dcSite);
			} catch (DalbeniaNetSiteMaxExceededForNetworkException) {
				OrphanedDCSites.Add(dcSite, true);
				AddNetError(this, NET_TREE_ERROR_TYPES.MAX_SITES_EXCEEDED_FOR_NETWORK);
			} catch (DalbeniaNetSiteDuplicationException) {
				OrphanedDCSites.Add(dcSite, true);
				MarkDupSiteError(dcSite);
			}
		}
		
		public void AddNetFHSOrphan(DalbeniaNetTreeFHS fhSite) {
			AddNetError(fhSite, NET_TREE_ERROR_TYPES.ORPHANED_SITE);
			
			try {
				OrphanedFHS.Add(fhSite);
			} catch (DalbeniaNetSiteMaxExceededForNetworkException) {
				OrphanedFHS.Add(fhSite, true);
				AddNetError(this, NET_TREE_ERROR_TYPES.MAX_SITES_EXCEEDED_FOR_NETWORK);
			} catch (DalbeniaNetSiteDuplicationException) {
				OrphanedFHS.Add(fhSite, true);
				MarkDupSiteError(fhSite);
			}
		}
		
		#endregion
		
		#region Network Error Methods
		
		public void MarkErrors() {	// does a basic push to set all of the errors
			MarkDuplicates();
			MarkMissingChildren();
			MarkMaxExceeded();
		}
		
		#region Duplicates

		public void MarkDuplicates() {
			MarkLinkDuplicates();
			MarkSiteDuplicates();
			MarkAHSDuplicates();
		}
		
		/// <summary>
		/// Adding an error type the object already has is ignored, so repeated marking raises no
		/// extra notice.
		/// </summary>
		public void AddNetError(DalbeniaNetTreeObj netObj, NET_TREE_ERROR_TYPES errorType) {
			if (netObj != null) {
				try {
					netObj.ErrorList.Add(new DalbeniaNetTreeError(errorType));
				} catch (DalbeniaNetErrorDuplicationException) {
					// nothing -- already in collection; do nothing
				}
			}
		}

		public void RemoveNetError(DalbeniaNetTreeObj netObj, NET_TREE_ERROR_TYPES errType) {
			DalbeniaNetTreeError netTreeErr =
				netObj.ErrorList.Find(DalbeniaNetTreeError.ERROR_TYPE_STR, errType);

			if (netTreeErr != null)
				netObj.ErrorList.Remove(netTreeErr);
		}
		
		
		
		public void MarkDupLinkError(DalbeniaNetTreeLink netLink) {
			if (netLink != null)
				MarkDupLinkError(netLink.Address);
		}
		
		public void MarkDupLinkError(Ralvotor.Solnonex.Data.SolnonexAddress address) {
			SortableCollection<DalbeniaNetTreeLink> linkList =
				AllLinks.FindAll(DalbeniaNetTreeLink.ADDRESS_PROP_STR, address);
			
			// Two or more links with the address are all marked; a single one has any old mark
			// cleared, so this also undoes a duplicate once one of the pair goes.
			if (linkList.Count > 1)	// found a duplicate
			{
				foreach (DalbeniaNetTreeLink link in linkList)
					AddNetError(link, NET_TREE_ERROR_TYPES.DUPLICATE_LINK_ADDRESS);
			} else {
				if (linkList.Count > 0)	// remove any errors -- no dup links
					RemoveNetError(linkList[0], NET_TREE_ERROR_TYPES.DUPLICATE_LINK_ADDRESS);
			}
		}
		
		public void MarkDupSiteError(DalbeniaNetTreeSite netSite) {
			if (netSite != null)
				MarkDupSiteError(netSite.SiteNumber);
		}
		
		public void MarkDupSiteError(ushort siteNum) {
			SortableCollection<DalbeniaNetTreeSite> siteList =
				AllSites.FindAll(DalbeniaNetTreeSite.SITE_NUM_PROP_STR, siteNum);
			
			if (siteList.Count > 1)	// found a duplicate
			{
				foreach (DalbeniaNetTreeSite site in siteList)
					AddNetError(site, NET_TREE_ERROR_TYPES.DUPLICATE_SITE_NUMBER);
			} else {
				if (siteList.Count > 0)	// remove any errors -- no dup sites
					RemoveNetError(siteList[0], NET_TREE_ERROR_TYPES.DUPLICATE_SITE_NUMBER);
			}
				
		}
		
		public void MarkDupAHSError(DalbeniaNetAHSDuplicationException ashDupEx, DalbeniaNetTreeAHS netAHS) {
			if (ashDupEx != null && netAHS != null) {
				if (ashDupEx.AHSExceptionType == AHS_DUP_EX_TYPE.ASID_DUPLICATION) {
					MarkDupASIDError(netAHS);
				} else if (ashDupEx.AHSExceptionType == AHS_DUP_EX_TYPE.HSID_DUPLICATION) {
					MarkDupHSIDError(netAHS);
				} else if (ashDupEx.AHSExceptionType == AHS_DUP_EX_TYPE.BOTH) {
					MarkDupASIDError(netAHS);
					MarkDupHSIDError(netAHS);
				}					
			}
			
		}

		public void MarkDupASIDError(DalbeniaNetTreeAHS netAHS) {
			if (netAHS != null) {
				MarkDupASIDError(netAHS.ASID);
			}
		}
		
		public void MarkDupASIDError(int asid) {
			SortableCollection<DalbeniaNetTreeAHS> ahsList =
				AllAHS.FindAll(DalbeniaNetTreeAHS.ASID_PROP_STR, asid);
			
			if (ahsList.Count > 1) {
				foreach (DalbeniaNetTreeAHS ahsObj in ahsList)
					AddNetError(ahsObj, NET_TREE_ERROR_TYPES.DUPLCIATE_ASID);
			} else {
				if (ahsList.Count > 0)
					RemoveNetError(ahsList[0], NET_TREE_ERROR_TYPES.DUPLCIATE_ASID);
			}
		}
		
		public void MarkDupHSIDError(DalbeniaNetTreeAHS netAHS) {
			if (netAHS != null) {
				MarkDupHSIDError(netAHS.HSID);
			}
		}

		public void MarkDupHSIDError(int hsid) {
			SortableCollection<DalbeniaNetTreeAHS> ahsList =
				AllAHS.FindAll(DalbeniaNetTreeAHS.HSID_PROP_STR, hsid);

			if (ahsList.Count > 1) {
				foreach (DalbeniaNetTreeAHS ahsObj in ahsList)
					AddNetError(ahsObj, NET_TREE_ERROR_TYPES.DUPLICATE_HSID);
			} else {
				if (ahsList.Count > 0)
					RemoveNetError(ahsList[0], NET_TREE_ERROR_TYPES.DUPLICATE_HSID);
			}
		}

		public void MarkLinkDuplicates() {
			foreach (DalbeniaNetTreeLink link in currentSite.AssociatedLinks)
				MarkDupLinkError(link);
		}
		
		public void MarkSiteDuplicates() {
			foreach (DalbeniaNetTreeSite site in AllSites)
				MarkDupSiteError(site);
		}
				
		/// <summary>
		/// Only HSID duplicates are swept here; ASID duplicates are marked only when an add reports
		/// them.
		/// </summary>
		public void MarkAHSDuplicates() {
			foreach (DalbeniaNetTreeAHS ahs in AllAHS)
				MarkDupHSIDError(ahs);
		}
		
		#endregion
		
		#region Missing Children
		
		public void MarkMissingDCSites(DalbeniaNetTreeLink netLink) {
			// marks a link's missing sites (if any)
			
			if (netLink != null) {
				if (netLink.AssociatedDCSites.Count == 0)
					AddNetError(netLink, NET_TREE_ERROR_TYPES.MISSING_DC_SITE);
				else
					RemoveNetError(netLink, NET_TREE_ERROR_TYPES.MISSING_DC_SITE);
			}
		}
		
		public void MarkMissingAHS(DalbeniaNetTreeSite netSite) {
			if (netSite != null) {
				if (netSite.AssociatedAHS.Count == 0)
					AddNetError(netSite, NET_TREE_ERROR_TYPES.MISSING_ASID_HSID);
				else
					RemoveNetError(netSite, NET_TREE_ERROR_TYPES.MISSING_ASID_HSID);
			}
		}
		
		public void MarkMissingChildren()	// sweep the tree to add missing children errors
		{
			foreach (DalbeniaNetTreeLink link in currentSite.AssociatedLinks)
				MarkMissingDCSites(link);
			
			foreach (DalbeniaNetTreeSite site in AllSites)
				MarkMissingAHS(site);
		}

		#endregion
		
		#region Maximum
		
		public void MarkMaxLinksExceeded() {
			if (currentSite != null) {
				if (currentSite.IsMaxLinksExceeded())
					AddNetError(currentSite, NET_TREE_ERROR_TYPES.MAX_LINKS_EXCEEDED);
				else
					RemoveNetError(currentSite, NET_TREE_ERROR_TYPES.MAX_LINKS_EXCEEDED);
			}
		}

		public void MarkMaxDCSitesExceeded(DalbeniaNetTreeLink netLink) {
			if (netLink != null) {
				if (netLink.IsMaxDCSitesExceeded())
					AddNetError(netLink, NET_TREE_ERROR_TYPES.MAX_SITES_EXCEEDED);
				else
					RemoveNetError(netLink, NET_TREE_ERROR_TYPES.MAX_SITES_EXCEEDED);
			}
		}
		
		public void MarkMaxSitesExceededForNet() {
			// The limit is exceeded above 127, matching the validator which refuses the 128th.
			if (AllSites.Count > MAX_SITES)
				AddNetError(this, NET_TREE_ERROR_TYPES.MAX_SITES_EXCEEDED_FOR_NETWORK);
			else
				RemoveNetError(this, NET_TREE_ERROR_TYPES.MAX_SITES_EXCEEDED_FOR_NETWORK);
		}
		
		public void MarkMaxAHSExceeded(DalbeniaNetTreeSite netSite) {
			if (netSite != null) {
				if (netSite.IsMaxAHSExceeded())
					AddNetError(netSite, NET_TREE_ERROR_TYPES.MAX_AHS_EXCEEDED_FOR_SITE);
				else
					RemoveNetError(netSite, NET_TREE_ERROR_TYPES.MAX_AHS_EXCEEDED_FOR_SITE);
			}
		}
				
		public void MarkMaxAHSExceededForNet() {
			if (AllAHS.Count > MAX_AHS)
				AddNetError(this, NET_TREE_ERROR_TYPES.MAX_AHS_EXCEEDED_FOR_NETWORK);
			else
				RemoveNetError(this, NET_TREE_ERROR_TYPES.MAX_AHS_EXCEEDED_FOR_NETWORK);
		}
		
		public void MarkMaxExceeded() {
			MarkMaxLinksExceeded();
				
			foreach (DalbeniaNetTreeLink link in AllLinks)
				MarkMaxDCSitesExceeded(link);

			foreach (DalbeniaNetTreeSite site in AllSites)
				MarkMaxAHSExceeded(site);
			
			MarkMaxSitesExceededForNet();
			MarkMaxAHSExceededForNet();
		}

		#endregion
		
		#endregion

		#region General Network Tree Methods

		public bool HasNetworkErrors {
			get {
				bool hasErr = false;
				
				foreach (DalbeniaNetTreeObj netObj in AllNetObjs) {
					if (netObj.ErrorList.Count > 0) {
						hasErr = true;
						break;
					}
				}
				
				return hasErr;
			}
		}

		public SortableCollection<DalbeniaNetTreeLink> AllLinks {
			get {
				if (currentSite != null)
					return currentSite.AssociatedLinks;
				else
					return null;
			}
			set {
				if (currentSite != null)
					currentSite.AssociatedLinks = value;
			}
		}
		
		public DalbeniaNetTreeCurrentSite CurrentSite {
			get { return currentSite; }
		}

		#endregion
		
		#region Database NeighborTable/LinkTable/AHSTable Methods

		public System.Collections.Queue GetLinkTable()
		{
			System.Collections.Queue links = new System.Collections.Queue();
			Ralvotor.Solnonex.Data.SolnonexTable.LinkRecord rec;
			
			// first, sort by address
			AllLinks.Sort(DalbeniaNetTreeLink.ADDRESS_PROP_STR);
			
			// first, generate our link table
			foreach (DalbeniaNetTreeLink link in AllLinks)
			{
				rec = new Ralvotor.Solnonex.Data.SolnonexTable.LinkRecord();
				rec.Address = link.Address;

				// there will always be 1 dc site
				if (link.AssociatedDCSites.Count > 0)
					rec.SiteNo = link.AssociatedDCSites[0].SiteNumber;
					
				links.Enqueue(rec);
			}
			
			// create a defining record
			Ralvotor.Solnonex.Data.SolnonexTable.LinkRecord emptyLink = new Ralvotor.Solnonex.Data.SolnonexTable.LinkRecord();
			emptyLink.Address = new Ralvotor.Solnonex.Data.SolnonexAddress();

			links.Enqueue(emptyLink);
			
			return links;
		}
							

		public System.Collections.Queue GetNeighborTable()
		{
			// in this method, we need to convert from our programs tree structure to the original
			// database's structure, which is that of the neighbor table
			
			// remember: the neighbor table is composed of rows of neighbors as defined from perspective
			// of the near site
			
			// when defining links (a site # == 1), the near site is the link's associated dc site, and
			// the far site is (and can only be) itself
					
			// for any other kind of site, the near site is the link's associated dc site, and
			// the far site num is the associated fh site
			
			System.Collections.Queue records = new System.Collections.Queue();
			Ralvotor.Solnonex.Data.SolnonexTable.NeighborRecord rec;

			// sort by site number so we go from lowest to highest
			currentSite.AssociatedLinks.Sort(DalbeniaNetTreeLink.SITE_NUM_PROP_STR);
			AllSites.Sort(DalbeniaNetTreeSite.SITE_NUM_PROP_STR);
			
			// first, generate our site table
			foreach (DalbeniaNetTreeLink link in currentSite.AssociatedLinks)
			{
				rec = new Ralvotor.Solnonex.Data.SolnonexTable.NeighborRecord();

				// there will always be 1 dc site
				if (link.AssociatedDCSites.Count > 0)
				{
					rec.NearSite = link.AssociatedDCSites[0].SiteNumber;
					rec.FarSite = link.AssociatedDCSites[0].SiteNumber;
					
					records.Enqueue(rec);
				}
			}
			
			// now for any DC site, set the neighbors
			// loop the site collection
			// for each dc, loop through its fhs, and add a neighbor record
			DalbeniaNetTreeDCSite dcSite;
			Ralvotor.Solnonex.Data.SolnonexTable.NeighborRecord siteNeighbor;
			
			foreach (DalbeniaNetTreeSite site in AllSites) {
				dcSite = site as DalbeniaNetTreeDCSite;
				
				if (dcSite != null)	// found a dc site
				{
					foreach (DalbeniaNetTreeFHS fhSite in dcSite.AssociatedFHS)
					{
						// make a neighbor record to reflect the dc and its fhs
						siteNeighbor = new Ralvotor.Solnonex.Data.SolnonexTable.NeighborRecord();
						siteNeighbor.NearSite = dcSite.SiteNumber;
						siteNeighbor.FarSite = fhSite.SiteNumber;
						
						records.Enqueue(siteNeighbor);
					}
				}
			
			}
			
			// create a defining record
			Ralvotor.Solnonex.Data.SolnonexTable.NeighborRecord emptyRec = new Ralvotor.Solnonex.Data.SolnonexTable.NeighborRecord();
			records.Enqueue(emptyRec);
			
			return records;
		}
		
		public System.Collections.Queue GetAHSTable()
		{
			System.Collections.Queue ashTable = new System.Collections.Queue();
			
			// setup the ash records for each site
			Ralvotor.Solnonex.Data.SolnonexTable.AhsRecord rec;

			foreach (DalbeniaNetTreeSite site in AllSites) {
				foreach (DalbeniaNetTreeAHS ashObj in site.AssociatedAHS) {
					rec = new Ralvotor.Solnonex.Data.SolnonexTable.AhsRecord();
					
					rec.SiteNo = site.SiteNumber;
					rec.Hsid = (ushort)ashObj.HSID;
					rec.Asid = ashObj.ASID;
					
					ashTable.Enqueue(rec);
				}
			}
			
			// create a defining record
			Ralvotor.Solnonex.Data.SolnonexTable.AhsRecord emptyRec = new Ralvotor.Solnonex.Data.SolnonexTable.AhsRecord();
			ashTable.Enqueue(emptyRec);
			
			return ashTable;
		}
		
		#endregion
		
		#region Object Creation Methods
		
		public DalbeniaNetTreeCurrentSite CreateCurrentSite() {
			DalbeniaNetTreeCurrentSite site = new DalbeniaNetTreeCurrentSite();
			setNetSiteHandlers(site);
			setNetObjErrHandlers(site);
			
			return site;
		}
		
		public DalbeniaNetTreeLink CreateLink() {
			DalbeniaNetTreeLink link = new DalbeniaNetTreeLink();
		
			link.AssociatedDCSites.OnBeforeItemAdd += new ItemHandler(subSites_Validator);
			link.AssociatedDCSites.OnItemAdded += new ItemHandler(subSites_SiteAdded);
			link.AssociatedDCSites.OnItemRemoved += new ItemHandler(subSites_SiteRemoved);
			
			setNetObjErrHandlers(link);
			
			return link;
		}
		
		public DalbeniaNetTreeDCSite CreateDCSite() {
			DalbeniaNetTreeDCSite site = new DalbeniaNetTreeDCSite();
			setNetSiteHandlers(site);
			
			site.AssociatedFHS.OnBeforeItemAdd += new ItemHandler(subSites_Validator);
			site.AssociatedFHS.OnItemAdded += new ItemHandler(subSites_SiteAdded);
			site.AssociatedFHS.OnItemRemoved += new ItemHandler(subSites_SiteRemoved);
			
			setNetObjErrHandlers(site);
			
			return site;
		}
		
		public DalbeniaNetTreeFHS CreateFHSite() {
			DalbeniaNetTreeFHS site = new DalbeniaNetTreeFHS();
			setNetSiteHandlers(site);
			setNetObjErrHandlers(site);
			
			return site;
		}
		
		public DalbeniaNetTreeAHS CreateAHS() {
			DalbeniaNetTreeAHS ahs = new DalbeniaNetTreeAHS();
			setNetObjErrHandlers(ahs);
			
			return ahs;
		}
		
		private void setNetObjErrHandlers(DalbeniaNetTreeObj netObj) {
			netObj.ErrorList.OnItemAdded += new ItemHandler(errList_ErrAdded);
			netObj.ErrorList.OnItemRemoved += new ItemHandler(errList_ErrRemoved);
		}
		
		private void setNetSiteHandlers(DalbeniaNetTreeSite netSite) {
			netSite.AssociatedAHS.OnBeforeItemAdd += new ItemHandler(subAHS_Validator);
			netSite.AssociatedAHS.OnItemAdded += new ItemHandler(subAHS_AHSAdded);
			netSite.AssociatedAHS.OnItemRemoved += new ItemHandler(subAHS_AHSRemoved);
		}
		#endregion
		
		#region Delegates -- Associated Child Event Handling

		/// <summary>
		/// Determines if a site is a duplicate or exceeds max
		/// </summary>
		/// <remarks>
		/// Currently does no handle situation whereby sites are switched by FHS and DCSITE
		/// (i.e. DCSites on TreeNetAHS are in the AllDCSites list but not the AssociatedDCSites list,
		/// or vice versa)
		/// </remarks>
		private void subSites_Validator(object sender, int index, object validObject) {
			DalbeniaNetTreeSite site = validObject as DalbeniaNetTreeSite;
			
			if (site != null) {
				// The check runs before the add, so AllSites.Count + 1 is the count after it; with
				// MAX_SITES 127 the 128th site throws. The current site is already in AllSites, so
				// it counts toward the limit.
				if (AllSites.Count + 1 > MAX_SITES)	// max sites exceeded for network
					throw new DalbeniaNetSiteMaxExceededForNetworkException();
				
				// Site numbers are checked across the whole network, not just the target
				// collection, so the same number under two different links is a duplicate.
				if (AllSites.Find(DalbeniaNetTreeSite.SITE_NUM_PROP_STR, site.SiteNumber) != null)
					throw new DalbeniaNetSiteDuplicationException();
			}
		}

		private void subAHS_Validator(object sender, int index, object validObject) {
			// determines if an AHS is a duplicate or exceeds max AHS
			// both at the network and at the site level
			
			DalbeniaNetTreeAHS ahs = validObject as DalbeniaNetTreeAHS;

			if (ahs != null) {
				if (AllAHS.Count + 1 > MAX_AHS)
					throw new DalbeniaNetAHSMaxExceededForNetworkException();
				
				if (AllAHS.Find(DalbeniaNetTreeAHS.HSID_PROP_STR, ahs.HSID) != null)
					throw new DalbeniaNetAHSDuplicationException(AHS_DUP_EX_TYPE.HSID_DUPLICATION);

			}
		}
		
		private void subObj_NetObjAdded(object sender, int index, object obj) {
			DalbeniaNetTreeObj netObj = obj as DalbeniaNetTreeObj;
			
			if (netObj != null)
				AllNetObjs.Add(netObj);
		}
		
		private void subObj_NetObjRemoved(object sender, int index, object obj) {
			DalbeniaNetTreeObj netObj = obj as DalbeniaNetTreeObj;
			
			if (netObj != null)
				AllNetObjs.Remove(netObj);
		}
		
		private void subLinks_LinkAdded(object sender, int index, object obj) {
			DalbeniaNetTreeLink link = obj as DalbeniaNetTreeLink;
			
			if (link != null)
			{
				AllLinks.Add(link);
				
				// update links errors
				MarkMaxLinksExceeded();
				MarkMissingDCSites(link);
				MarkDupLinkError(link);
			}
		}
		
		private void subLinks_LinkRemoved(object sender, int index, object obj) {
			DalbeniaNetTreeLink link = obj as DalbeniaNetTreeLink;
			
			if (link != null)
			{
				AllLinks.Remove(link);

				// update links errors
				MarkMaxLinksExceeded();
				MarkDupLinkError(link);
			}
		}

		private void subSites_SiteAdded(object sender, int index, object obj)
		{
			DalbeniaNetTreeSite site = obj as DalbeniaNetTreeSite;
			
			if (site != null)
			{
				// update sites and site errors
				AllSites.Add(site);
				
				DalbeniaNetTreeDCSite dcSite = site as DalbeniaNetTreeDCSite;
				if (dcSite != null)
				{
					// update DCSite errors
					MarkMissingDCSites(dcSite.Parent as DalbeniaNetTreeLink);
					MarkMaxDCSitesExceeded(dcSite.Parent as DalbeniaNetTreeLink);
				}
				
				MarkMissingAHS(site);

				MarkMaxSitesExceededForNet();

				MarkDupSiteError(site);
			}
		}

		private void subSites_SiteRemoved(object sender, int index, object obj)
		{
			DalbeniaNetTreeSite site = obj as DalbeniaNetTreeSite;
			
			if (site != null)
			{
				// update sites and site errors
				AllSites.Remove(site);
				
				// all AHS objects need to be removed/destroyed
				for (int i = site.AssociatedAHS.Count - 1; i >= 0; i--)
					site.AssociatedAHS.RemoveAt(i);
				
				// FHS and DC Sites associated with Link objects will need to be removed/destroyed
				// Sites associated with network tree collection (i.e. orphans), will be
				// removed by calling code
				
				DalbeniaNetTreeDCSite dcSite = site as DalbeniaNetTreeDCSite;
				if (dcSite != null)
				{
					// remove all associated FHS sites
					for (int i = dcSite.AssociatedFHS.Count - 1; i >= 0; i--)
						dcSite.AssociatedFHS.RemoveAt(i);
					
					// update DCSite errors
					MarkMissingDCSites(dcSite.Parent as DalbeniaNetTreeLink);
					MarkMaxDCSitesExceeded(dcSite.Parent as DalbeniaNetTreeLink);
				}
				
				// only update max sites, since space freed
				MarkMaxSitesExceededForNet();

				// don't need to update missing DC sites (since DC site is removed)
				// or FHS (since remove all FHS is not exclusive to this method)
				
				MarkDupSiteError(site);
			}
		}
		
		private void subAHS_AHSAdded(object sender, int index, object obj)
		{
			DalbeniaNetTreeAHS ahs = obj as DalbeniaNetTreeAHS;
			
			if (ahs != null)
			{
				AllAHS.Add(ahs);
				
				MarkMaxAHSExceeded(ahs.Parent as DalbeniaNetTreeSite);
				
				MarkMissingAHS(ahs.Parent as DalbeniaNetTreeSite);

				MarkDupHSIDError(ahs);
			}
			
			// The network AHS limit is rechecked even when the added item is not an AHS.
			MarkMaxAHSExceededForNet();	
		}
		
		private void subAHS_AHSRemoved(object sender, int index, object obj)
		{
			DalbeniaNetTreeAHS ahs = obj as DalbeniaNetTreeAHS;
			
			if (ahs != null)
			{
				AllAHS.Remove(ahs);
				
				MarkMaxAHSExceeded(ahs.Parent as DalbeniaNetTreeSite);
				
				MarkMissingAHS(ahs.Parent as DalbeniaNetTreeSite);
				
				MarkDupHSIDError(ahs);
			}
			
			MarkMaxAHSExceededForNet();
		}

		private void errList_ErrAdded(object sender, int index, object obj)
		{
			raiseErrListChangedEvent(obj);
		}
		
		private void errList_ErrRemoved(object sender, int index, object obj)
		{
			raiseErrListChangedEvent(obj);
		}
		
		#endregion
		
		#region Delegates -- Custom Event Handling
		
		private void raiseErrListChangedEvent(object changedObj)
		{
			// The argument holds the error that was added or removed, or null if the item was not
			// an error.
			if (bh != null)
				bh(this, new ErrListChgEventArgs(changedObj as DalbeniaNetTreeError));
		}
		
		#endregion
	}
}
