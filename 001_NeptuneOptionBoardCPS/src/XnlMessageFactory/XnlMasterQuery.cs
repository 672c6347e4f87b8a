/*
 * A query with no payload; the constructor zeros both addresses, the transaction id and the
 * length, so encoding sends only what XnlMessage writes.
 */
using Ralvotor;

namespace XnlMessageFactory
{ 
	public class XnlMasterQuery : XnlMessage
	{
		public	const	int	XNL_OPCODE				= 0x0003;

		public override ushort XnlOpCode
		{
			get 
			{ 
				return XNL_OPCODE; 
			}
		}

		public XnlMasterQuery()
		{
			DestinationAddress = 0x0000; 	
			SourceAddress = 0x0000;         	
			TransactionId = 0;           	
			PayloadLength = 0;
		} 


	}
}
