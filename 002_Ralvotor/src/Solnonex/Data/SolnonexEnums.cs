using System;

namespace Ralvotor.Solnonex.Data
{
	/// <summary>
	/// Framing of a T1 span; travels as a big-endian ushort (validators allow 0..1).
	/// </summary>
	public enum T1Type
	{
		D4 = 0,
		ESF = 1
	}

	/// <summary>
	/// Major alarm bits of a site, read from a big-endian ushort.
	/// </summary>
	[Flags]
	public enum SiteMajorAlarms
	{
		NoAlarm = 0,
		NoTime = 0x0001,
		UnauthVersion = 0x0002
	}

	/// <summary>
	/// Minor alarm bits of a site, read from a big-endian ushort.
	/// </summary>
	[Flags]
	public enum SiteMinorAlarms
	{
		NoAlarm = 0,
		FirmwareCardFull = 0x0001,
		IncorrectCard = 0x0002,
		LoggingCardFull = 0x0004,
		MasterClock = 0x0008,
		PcmciaOneGone = 0x0010,
		PcmciaOneIncorrect = 0x0020,
		PcmciaOneWriteProtected = 0x0040,
		PcmciaTwoGone = 0x0080,
		PcmciaTwoIncorrect = 0x0100,
		PcmciaTwoWriteProtected = 0x0200,
		RepeaterFail = 0x0400,
		SlaveClock = 0x0800
	}

	/// <summary>
	/// Protocol byte of a repeater status; no value is named by the code.
	/// </summary>
	public enum ProtocolTypes
	{
	}

	/// <summary>
	/// Channel status byte of a repeater status; no value is named by the code.
	/// </summary>
	public enum ChannelStatus
	{
	}

	/// <summary>
	/// Password level byte of a login response; no value is named by the code.
	/// </summary>
	public enum SolnonexPasswordTypes
	{
	}

	/// <summary>
	/// File type of a PCMCIA record (big-endian ushort); the order follows
	/// SolnonexPCMCIAFile's name table. An empty slot reads as NULL_REC.
	/// </summary>
	public enum PCMCIA_FILE_TYPE
	{
		CARD_INFO = 0,
		FIRMWARE = 1,
		SPEECH = 2,
		LOGGING = 3,
		HW_CONFIG = 4,
		NET_CONFIG = 5,
		SYS_CONFIG = 6,
		USER_REGISTRY = 7,
		NVRAM = 8,
		NULL_REC = 0xFFFF
	}

	/// <summary>
	/// Language byte of a speech file; the order follows SolnonexPCMCIASpeechFile's name table.
	/// </summary>
	public enum PCMCIA_SPEECH_FILE_LANG
	{
		English = 0,
		Spanish = 1,
		French = 2,
		Dutch = 3,
		Russian = 4,
		English2 = 5
	}
}

namespace Ralvotor.Solnonex.Data.SolnonexTable
{
	/// <summary>
	/// Network table kind; one byte on the wire.
	/// </summary>
	public enum NetRowType
	{
		Ahs = 0,
		Link = 1,
		Neighbor = 2,
		System = 3
	}
}

namespace Ralvotor.Solnonex.Communications.Messages
{
	/// <summary>
	/// Device type byte of a card record, as the card parsers write it.
	/// </summary>
	public enum CardTypes
	{
		MasterCard = 0,
		ChannelCard = 1,
		TelcoCard = 2,
		DigitalConsoleCard = 3,
		XtendCard = 4,
		T1Card = 5,
		AConCard = 6,
		iOPTCPUCard = 128,
		dalbeNiaNetworkLinkCard = 133,
		dalbeNiaDualDSPIOCard = 134,
		Any = 255
	}

	/// <summary>
	/// Hemispheres of a GPS position, stored as one byte.
	/// </summary>
	[Flags]
	public enum GpsDir
	{
		North = 0x01,
		South = 0x02,
		East = 0x04,
		West = 0x08
	}

	/// <summary>
	/// Status bits of a subscriber range message (one byte).
	/// </summary>
	[Flags]
	public enum RangeStatus
	{
		IN_RANGE = 0x01,
		MTM_IN_RANGE = 0x02,
		STATUS_REQUEST = 0x04,
		PING_REQUEST = 0x08
	}

	/// <summary>
	/// Kind of a site info message (big-endian ushort).
	/// </summary>
	public enum SrInfoMsgType
	{
		None = 0,
		T1AtbOn = 1,
		T1AtbOff = 2
	}
}

namespace Ralvotor.Dalbenia.Networking.NetTree
{
	/// <summary>
	/// Which id of an AHS record is duplicated.
	/// </summary>
	public enum AHS_DUP_EX_TYPE
	{
		ASID_DUPLICATION,
		HSID_DUPLICATION,
		BOTH
	}
}
