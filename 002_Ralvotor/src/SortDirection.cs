namespace Ralvotor
{
	/// <summary>
	/// Sort order of SCComparer. Its Compare compares y with x, so ascending flips that result.
	/// </summary>
	public enum SortDirection
	{
		ASC = -1,
		DESC = 1
	}
}
