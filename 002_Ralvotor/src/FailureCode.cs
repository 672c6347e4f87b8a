namespace Ralvotor
{
	/// <summary>
	/// General codes to the State change delegate
	/// </summary>
	public enum FailureCode { None=0, LeaseExpired=1, SystemTimeTampered=2, NoLeaseDate=3, InvalidLeaseDate=4,
		CorruptSystemTime=5, NoKey=6, UnitsExceeded=7, DatabaseConnection=8, NoServerKey=9, LicensesExceeded=10, NoLicenses=11,
		WrongSoftware=12, Unconfigured=13 };
}
