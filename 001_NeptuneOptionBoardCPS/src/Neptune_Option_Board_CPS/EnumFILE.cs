namespace Neptune_Option_Board_CPS
{
	/// <summary>
	/// Open state of a codeplug or frequency file, as kept in CODEFILE_OPEN_STATUS.
	/// </summary>
	public enum EnumFILE
	{
		CLOSED = 0,
		OPENED = 1
	}
}
