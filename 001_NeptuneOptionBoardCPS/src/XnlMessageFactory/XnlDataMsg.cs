/*
 * Adds no fields to XnlMessage and overrides neither Encode nor Decode; it only reports opcode
 * 0x000B.
 */
using Ralvotor;

namespace XnlMessageFactory
{
    public class XnlDataMsg : XnlMessage
    {
	    public	const	ushort	XNL_OPCODE				= 0x000B;

	    public override ushort XnlOpCode
	    {
		    get 
		    { 
			    return XNL_OPCODE; 
		    }
	    }

        public XnlDataMsg()
        {
           
        }

    }
}
