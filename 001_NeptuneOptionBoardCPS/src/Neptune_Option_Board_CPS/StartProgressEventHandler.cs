/*
 * Declares a parameterless void callback type, carrying only the fact it fired.
 */
namespace Neptune_Option_Board_CPS
{
	public delegate void StartProgressEventHandler();
}
