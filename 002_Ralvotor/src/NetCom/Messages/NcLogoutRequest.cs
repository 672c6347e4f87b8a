/*
 * Serializable request that NcClient.Logout wraps in a transaction; it adds only a constant.
 */
using System;

namespace Ralvotor.NetCom.Messages
{
	[Serializable]
	public class NcLogoutRequest : NcRequest
	{
		public const int LOGOUT = 1;

		public NcLogoutRequest()
		{
		}
	}
}
