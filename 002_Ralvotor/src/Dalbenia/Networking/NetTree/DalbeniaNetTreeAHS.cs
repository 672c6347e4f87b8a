/*
 * A tree node for one hardware ID (HSID) and its ASID. It is filled from an AhsRecord, displays
 * only the HSID, and sorts by HSID and then ASID.
 */
#region MyRegion
using System;
using System.Text;
using System.Windows.Forms;

using Ralvotor.Solnonex;
using Ralvotor.Solnonex.Data;

using Ralvotor.Solnonex.Data.SolnonexTable;
#endregion

namespace Ralvotor.Dalbenia.Networking.NetTree
{
    public class DalbeniaNetTreeAHS : DalbeniaNetTreeObj, IComparable
    {
        #region HSID Property
        public static string HSID_PROP_STR = "HSID";
        private int hsid = 0;
        public int HSID
        {
            get { return this.hsid; }
            set { this.hsid = value; }
        }
        #endregion

        #region ASID Property
        public static string ASID_PROP_STR = "ASID";
        private int asid = 0;
        public int ASID
        {
            get { return this.asid; }
            set { this.asid = value; }
        }
        #endregion

        #region constructors
        public DalbeniaNetTreeAHS()
        {
        }

        /// <summary>
        /// Copies only the two IDs from the record. If this is never called, both IDs stay 0.
        /// </summary>
        public void ParseAHSRec(AhsRecord rec)
        {
            this.asid = rec.Asid;
            this.hsid = rec.Hsid;
        }
        #endregion

        /// <summary>
        /// Only the HSID appears, so two nodes that differ only in ASID show the same text.
        /// </summary>
        public override string ToString()
        {
            StringBuilder txt = new StringBuilder();
            txt.Append("Hardware ID: ");
            txt.Append(hsid.ToString());
            return txt.ToString();
        }

        #region IComparable Members

        /// <summary>
        /// Anything that is not an DalbeniaNetTreeAHS, null included, sorts before this node, so
        /// mixing types gives an ordering that is not symmetric.
        /// </summary>
        public int CompareTo(object obj)
        {
            // The as cast gives null for both null and any other type, and both take the final
            // else branch.
            DalbeniaNetTreeAHS ahsObj = obj as DalbeniaNetTreeAHS;
            if (ahsObj != null)
            {
                // HSID decides the order and ASID only breaks ties. For example, (HSID 5, ASID 9)
                // sorts before (HSID 6, ASID 1), and (HSID 5, ASID 2) sorts before (HSID 5, ASID
                // 3).
                if (hsid < ahsObj.HSID)
                    return -1;
                else if (hsid > ahsObj.HSID)
                    return 1;
                else if (asid < ahsObj.ASID)
                    return -1;
                else if (asid > ahsObj.ASID)
                    return 1;
                else
                   return 0;
            }
            else
                return -1;
        }
        #endregion
    }
}
