/*
 * Holds a device type byte and a device number byte, with no behavior of its own.
 */
namespace XnlMessageFactory
{
    public class ObXnlId
    {
        public byte DevType;
        public byte DevNumber;
    }
}
