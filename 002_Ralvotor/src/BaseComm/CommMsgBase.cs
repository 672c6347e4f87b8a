/*
 * Declares an empty public base class whose only member is a parameterless constructor.
 */
namespace Ralvotor.BaseComm
{
    public class CommMsgBase
    {
        public CommMsgBase()
        {
        }
    }    
}
