/*
 * Declares a parameterless void callback type, so its invocation carries no data beyond the call
 * itself.
 */
namespace Neptune_Option_Board_CPS
{
	public delegate void CpUploadCompleteHandler();
}
