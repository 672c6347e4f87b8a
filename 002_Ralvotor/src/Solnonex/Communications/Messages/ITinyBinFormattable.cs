using System.IO;

namespace Ralvotor.Solnonex.Communications.Messages {

	/// <summary>
	/// This interface enables the Communication Service to Serialize and Deserialize SolnonexMsg objects
	/// to and from a Stream. This is the quick and dirty serialization method.
	/// </summary>
	public interface ITinyBinFormattable {
		
		/// <summary>
		/// A compact binary form for moving messages through the Communication Service. Each
		/// deserialize overload must read exactly what TinySeralize writes, in the same order.
		/// </summary>
		byte[] TinySeralize();
		
		void TinyDeseralize(Stream s);
		
		void TinyDeseralize(byte[] buf);
		
		void TinyDeseralize(byte[] buf, int start);
		
	}
}
