using System;
using System.Text;

using Ralvotor.Solnonex.Communications;
using Ralvotor.Solnonex.Communications.Messages;

namespace Ralvotor.Solnonex.Data
{
	/// <summary>
	/// Cards of this type are identified by address alone, so the key, equality and hash code all
	/// derive from Address and stay consistent with one another.
	/// </summary>
	[Serializable]
	public class SolnonexMC : SolnonexCard
	{
		
		public SolnonexMC() : base()
		{
		}
		
		/// <summary>
		/// The key is "SolnonexMC:" followed by the address text.
		/// </summary>
		public override string GetKey() {
			StringBuilder sb = new StringBuilder();
			sb.Append("SolnonexMC:");
			sb.Append(Address.ToString());
			return sb.ToString();
		}
		
		public override bool Equals(object obj)
		{
			//Check for null and compare run-time types.
			if (obj == null || (GetType() != obj.GetType())) return false;
			else {
				SolnonexMC other = obj as SolnonexMC;
				if (other != null) {
					if (!Address.Equals(other.Address)) return false;
				} else {
					return false;
				}
				return true;
			}
		}
		
		public override int GetHashCode()
		{
			return Address.GetHashCode();
		}
	}
}
