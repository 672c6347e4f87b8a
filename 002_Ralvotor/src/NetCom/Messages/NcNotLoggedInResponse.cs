/*
 * A serializable response that adds nothing to NcResponse.
 */
namespace Ralvotor.NetCom.Messages
{
	[System.Serializable]
	public class NcNotLoggedInResponse : NcResponse
	{
		public NcNotLoggedInResponse() :
            base()
		{
		}
	}
}
