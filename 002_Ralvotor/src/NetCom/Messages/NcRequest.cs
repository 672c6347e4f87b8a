/*
 * Abstract serializable base for requests, adding a sequence number that starts at zero.
 */
using System;

namespace Ralvotor.NetCom.Messages
{
	[Serializable]
	public abstract class NcRequest : NcMessage
	{
		private int seqNo = 0;

		protected NcRequest()
		{
		}

		public int SeqNo
		{
			get{return seqNo;}
			set{seqNo = value;}
		}
	}
}
