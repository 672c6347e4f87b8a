/*
 * Plain holder for a unit's hsid and id plus two in-range flags, which default to zero and false.
 */
namespace Ralvotor.Solnonex.Data
{
	public class SolnonexStatusDb
	{
		//database fields
		public int    UnitHsid			= 0;
		public int	  UnitId			= 0;
		public bool   InRange			= false;
		public bool	  MtmInRange		= false;
		public SolnonexStatusDb()
		{
		}
	}
}
