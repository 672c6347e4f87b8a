/*
 * Declares a parameterless void callback type, invoked without arguments or result.
 */
namespace Neptune_Option_Board_CPS
{
	public delegate void UpdateProgressEventHandler();
}
