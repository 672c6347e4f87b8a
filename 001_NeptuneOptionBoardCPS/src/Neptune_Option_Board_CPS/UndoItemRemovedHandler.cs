/*
 * Declares a parameterless void callback type; handlers get no arguments back.
 */
namespace Neptune_Option_Board_CPS
{
	public delegate void UndoItemRemovedHandler();
}
