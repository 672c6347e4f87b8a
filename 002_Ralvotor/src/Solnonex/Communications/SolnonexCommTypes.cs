using System;

namespace Ralvotor.Solnonex.Communications
{
	public delegate void MessageParsedHandler(SolnonexMessage msg);

	/// <summary>
	/// Message categories; a transaction subscribes to several at once, so they are bits.
	/// Confirm carries the Transaction bit, so a transaction waiting for an ACK hears it.
	/// </summary>
	[Flags]
	public enum SolnonexMsgCategory
	{
		Transaction = 0x001,
		Confirm = 0x003,
		Rtd = 0x004,
		RTD = Rtd,
		TableEntry = 0x008,
		Tables = TableEntry,
		UserEntry = 0x010,
		UserPref = UserEntry,
		PassThru = 0x020,
		MacroUpdate = 0x040,
		CardStatusMessage = 0x080,
		HeartbeatMessage = 0x100
	}

	/// <summary>
	/// Which framing a serial or socket link speaks.
	/// </summary>
	public enum SolnonexSerialConTarget
	{
		SolnonexModemPort,
		SolnonexPortalCard
	}

	public enum DialEventStatus
	{
		Dialing,
		Connect,
		Error,
		NoCarrier,
		Busy,
		NoModem
	}

	public enum SolnonexTableState
	{
		Idle,
		Downloading,
		Uploading,
		Success,
		Failure
	}

	public enum FILE_TRANSFER_STATUS
	{
		IDLE,
		REQUESTING_FILE_DOWNLOAD,
		REQUESTING_FILE_UPLOAD,
		DOWNLOADING_FILE,
		UPLOADING_FILE,
		ERROR_GENERIC,
		ERROR_ZERO_LENGTH_FILE,
		TIME_OUT,
		CANCELED,
		SUCCESSFUL
	}

	/// <summary>
	/// File type sent in a file request (see SolnonexFileUploadRequest).
	/// </summary>
	public enum FILE_TRANSFER_TYPE : ushort
	{
		FIRMWARE = 0x02
	}

	/// <summary>
	/// Outcome of a connection restart (ConnectionRestart).
	/// </summary>
	public enum RestartResult
	{
	}

	/// <summary>
	/// A message from a site controller that must be answered with an SrMsgAck.
	/// </summary>
	public interface ISrAckable
	{
		ushort FromSite { get; }
		byte[] MessageStamp { get; }
	}
}
