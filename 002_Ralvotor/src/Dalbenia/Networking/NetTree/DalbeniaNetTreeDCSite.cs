/*
 * Represents a dispatch console site in the network tree, holding the FHS nodes tied to it. Both
 * constructors hook the collection's item-added event. As a result, each FHS added is given this
 * site as its Parent.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Dalbenia.Networking.NetTree
{
    /// <summary>
    /// Dispatch console site
    /// </summary>
    public class DalbeniaNetTreeDCSite  : DalbeniaNetTreeSite
    {
        public SortableCollection<DalbeniaNetTreeFHS> AssociatedFHS = new SortableCollection<DalbeniaNetTreeFHS>();

        public DalbeniaNetTreeDCSite()
        {
            this.initializeSCHandlers();
        }

        public DalbeniaNetTreeDCSite(UInt16 inSiteNum) : base(inSiteNum)
        {
            this.initializeSCHandlers();
        }

        /// <summary>
        /// Each constructor calls this, so the Parent link holds however the site is created.
        /// </summary>
        private void initializeSCHandlers()
        {
            AssociatedFHS.OnItemAdded += new ItemHandler(this.associatedFHS_Added);
        }

        /// <summary>
        /// Items that are not DalbeniaNetTreeFHS are ignored.
        /// </summary>
        private void associatedFHS_Added(Object sender, Int32 index, Object validObject)
        {
            DalbeniaNetTreeFHS fhs = validObject as DalbeniaNetTreeFHS;

            if (fhs != null)
            {
                fhs.Parent = this;
            }
        }
    }
}
