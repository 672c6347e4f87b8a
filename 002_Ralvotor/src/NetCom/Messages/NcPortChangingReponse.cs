/*
 * Serializable response whose only payload is the port number given at construction.
 */
using System;

namespace Ralvotor.NetCom.Messages
{
	/// <summary>
	/// A response carrying a new port number.
	/// </summary>
	[Serializable]
	public class NcPortChangingReponse : NcResponse
	{
		public int NewPort;

		public NcPortChangingReponse( int newPort )
		{
			NewPort = newPort;
		}
	}
}
