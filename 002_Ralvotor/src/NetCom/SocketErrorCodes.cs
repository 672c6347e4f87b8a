namespace Ralvotor.NetCom.Transactions
{
	/// <summary>
	/// Windows socket error codes, as SocketException.ErrorCode gives them.
	/// </summary>
	public enum SocketErrorCodes
	{
		ConnectionTimedOut = 10060,
		/// <summary>
		/// Mono reports a receive time-out of a blocking socket under this code.
		/// </summary>
		OperationWouldBlock = 10035
	}
}
