/*
 * Declares a parameterless void callback type with no payload and no return value.
 */
namespace Neptune_Option_Board_CPS
{
	public delegate void UndoItemAddedHandler();
}
