/*
 * Lists three states of an operation: still working, done, or timed out.
 */
namespace XnlMessageFactory
{
	internal enum XnlTs
	{
		/// <summary>
		/// Default enum value, so an uninitialized field of this type reads as WORKING.
		/// </summary>
		WORKING,
		DONE,
		TIMEOUT
	}
}
