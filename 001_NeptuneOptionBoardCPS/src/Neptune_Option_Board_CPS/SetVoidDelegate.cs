namespace Neptune_Option_Board_CPS
{
	/// <summary>
	/// Used to marshal a parameterless Form1 method onto the UI thread.
	/// </summary>
	public delegate void SetVoidDelegate();
}
