namespace Neptune_Option_Board_CPS
{
	/// <summary>
	/// Shows a message box from a worker thread; the message is passed as an object.
	/// </summary>
	public delegate void ShowMessageHandler(object message);
}
