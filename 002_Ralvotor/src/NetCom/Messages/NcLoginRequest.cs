using System;

namespace Ralvotor.NetCom.Messages
{
	/// <summary>
	/// NetCom login request.
	/// </summary>
	[Serializable]
	public class NcLoginRequest : NcRequest
	{
		#region Construction
		
		/// <summary>
		/// Default constructor.
		/// </summary>
		public NcLoginRequest()
		{
		}

		#endregion
		/// <summary>
		/// Defaults to empty rather than null, so the alias can be used without a null check.
		/// </summary>
		private string clientAlias = "";
		
		#region Properties
		
		/// <summary>
		/// ClientAlias
		/// </summary>
		public string ClientAlias
		{
			get{return clientAlias;}
			set{clientAlias = value;}
		}

		#endregion
	}
}
