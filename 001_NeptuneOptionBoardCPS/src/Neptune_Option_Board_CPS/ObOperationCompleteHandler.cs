/*
 * Declares a parameterless void callback type with no arguments and no result.
 */
namespace Neptune_Option_Board_CPS
{
	public delegate void ObOperationCompleteHandler();
}
