/*
 * Holds one macro resource as an address plus a ushort MIN value, and can be serialized and
 * cloned. Equals requires an exact type match, then compares both the address and MIN. GetHashCode
 * combines only the address's cage, card and channel. Clone gives the copy its own address object
 * from SolnonexAddress.Clone instead of sharing the reference.
 */
using System;
using Ralvotor.Solnonex.Data;

namespace Ralvotor.Dalbenia.Data
{
	/// <summary>
	/// Summary description for DalbeniaMacroResource.
	/// </summary>
	[Serializable]
	public class DalbeniaMacroResource : ICloneable
	{
		private SolnonexAddress address;
		private ushort min;

		public static string MACRO_RESOURCE_ADDRESS_PROP_STR = "Address";
		public static ushort MACRO_RESOURCE_LEN = 4;

		public DalbeniaMacroResource()
		{
		}

		public DalbeniaMacroResource(SolnonexAddress inAddress, ushort inMIN)
		{
			address = inAddress;
			min = inMIN;
		}

		public SolnonexAddress Address
		{
			get{ return address;}
			set{ address = value;}
		}

		public ushort MIN
		{
			get{ return min;}
			set{ min = value;}
		}

		public override int GetHashCode()
		{
			int hashCagePart = 0;
			int hashCardPart = 0;
			int hashChannelPart = 0;
			int retVal = 0;

			if(address != null)
			{
				hashCagePart = address.Cage;
				hashCardPart = address.Card;
				hashChannelPart = address.Channel;
			}

			// Combines the three parts with XOR. For example, cage 1, card 2, channel 3 gives
			// 1^2^3 = 0, so different addresses can share a hash. A null address also hashes to 0.
			retVal = hashCagePart ^ hashCardPart ^ hashChannelPart;

			return retVal;
		}

		public override bool Equals(object obj)
		{
			if(null == obj)
				return false;

			// Because exact runtime types must match, an instance of a subclass never equals a
			// base-class instance, even with the same address and MIN.
			if(GetType() != obj.GetType())
				return false;

			DalbeniaMacroResource resource = obj as DalbeniaMacroResource;

			if(null != resource)
			{
				// Compares Address on both sides, so a null Address on either side is handled
				// without throwing.
				if(!object.Equals(resource.Address, address))
					return false;
				if(!resource.MIN.Equals(min))
					return false;

				return true;

			}
			else
			{
				return false;
			}
            
		}

		#region ICloneable Members

		public object Clone()
		{
			DalbeniaMacroResource resource = new DalbeniaMacroResource();
			// A null address stays null in the copy instead of throwing.
			resource.Address = (address != null) ? (SolnonexAddress)address.Clone() : null;
			resource.MIN = min;

			return resource;
		}

		#endregion
	}
}
