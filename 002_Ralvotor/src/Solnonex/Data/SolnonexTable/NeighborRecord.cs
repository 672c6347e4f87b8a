/*
 * Table record pairing a near site number with a far site number, both 0 until set.
 * NEAR_SITE_PROP_STR holds the NearSite property's name as a string.
 */
using System.Xml.Schema;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Data.SolnonexTable
{
	/// <summary>
	/// Summary description for NeighborRecord.
	/// </summary>
	public class NeighborRecord:TableRecord
	{
		public static string NEAR_SITE_PROP_STR = "NearSite";
		private int nearSite = 0;
		private int farSite = 0;

		public NeighborRecord()
		{
		}

		public int NearSite
		{
			get{return nearSite;}
			set{nearSite = value;}
		}

		public int FarSite
		{
			get{return farSite;}
			set{farSite = value;}
		}
    }
}
