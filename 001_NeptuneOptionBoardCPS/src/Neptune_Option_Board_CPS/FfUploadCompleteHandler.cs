/*
 * Declares a parameterless void callback type; handlers receive no arguments and return nothing.
 */
namespace Neptune_Option_Board_CPS
{
	public delegate void FfUploadCompleteHandler();
}
