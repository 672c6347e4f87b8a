namespace Neptune_Option_Board_CPS
{
	/// <summary>
	/// Call types of a contact, as the contacts table treats them.
	/// </summary>
	public enum CallType
	{
		GROUP_CALL = 0,
		MULTIGROUP_CALL = 2,
		RECEIVE_ONLY = 3,
		ALL_CALL = 4,
		SINGLE_CALL = 5
	}
}
