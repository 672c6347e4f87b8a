/*
 * Declares a parameterless void callback type; any state must come from elsewhere.
 */
namespace Neptune_Option_Board_CPS
{
	public delegate void RemoveProgessEventHandler();
}
