/*
 * Abstract base for serial factories: Build turns bytes into a message, ToSolnonexBytes serializes
 * outgoing ones, and ParseRawData consumes raw input slices.
 */
namespace Ralvotor.Solnonex.Communications
{
	//must support  serial interface
	public abstract class SolnonexSerialFactory
	{
		public MessageParsedHandler		MessageParsed;

		public abstract SolnonexMessage		Build(byte[] msgBytes);
		public abstract byte[]			ToSolnonexBytes(ToSolnonexMsg msg);
		public abstract void			ParseRawData(byte[] fromSolnonex, int startIndex, int Len);

		protected						SolnonexSerialFactory() { }
	}
}
