/*
 * Talks to a USB dongle through the native KFUNC entry point and keeps the resulting license
 * state. Every constructor stores itself in the static staticKeylok, and the static check loop
 * reads and writes state only through that reference. While checkRunning is set, the loop runs
 * every keyCheckInterval milliseconds. On each pass it probes for the key, authorizes reads, reads
 * the server key and client license registers for the configured product, and compares register 53
 * with the product. It then sets failCode, isInstalled and the message texts, and raises
 * StatusChanged when failCode changes. The static helpers each send single KFUNC requests for the
 * serial number, registers, expiration and text.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Ralvotor
{
	public class Keylok
	{
		//*********************************************************
		//							  static constructs and methods for information in and out of Keylok 2.
		//*********************************************************
		#region KFUNCs
		[DllImport("KL2DLL32.DLL", EntryPoint = "KFUNC", CharSet = CharSet.Auto)]
		private static extern uint KFUNC(int arg1, int arg2, int arg3, int arg4);
		#endregion
		// KFUNC service requests.
		private static ushort ValidateCode1 = 13843;    // User Dependent Validation Code
		private static ushort ValidateCode2 = 7834;     // Magic number to place holder for
		private static ushort ValidateCode3 = 45097;
		/// <summary>
		/// IsPresent and Present report the key only when the low and high halves of the second
		/// handshake reply equal these two values.
		/// </summary>
		private static ushort ClientIDCode1 = 41058;    // User-Dependent
		private static ushort ClientIDCode2 = 50815;    // Magic number to match for
		private static ushort ReadCode1 = 36620;        // User Dependent
		private static ushort ReadCode2 = 48134;        // Magic number to match for
		private static ushort ReadCode3 = 1447;         // Magic number to match for
		private static ushort WriteCode1 = 18496;       // User Dependent
		private static ushort WriteCode2 = 42231;       // Magic number to match for
		private static ushort WriteCode3 = 45940;       // Magic number to match for

		/// <summary>
		/// The first KFUNC argument selects the service. The meaning of the other three arguments
		/// depends on which service is chosen.
		/// </summary>
		private static ushort KLCheck = 1;     // check if protocol key installed
		private static ushort ReadAuth = 2;     // authorize read access
		private static ushort GetSN = 3;     // read serial # (doesn't need auth)

		private static ushort GetVarWord = 4;     // read word from variable space
		private static ushort WriteAuth = 5;     // authorize write access
		private static ushort WriteVarWord = 6;     // write word to variable space

		private static ushort DecrementMem = 7;
		private static ushort GetExpDate = 8;     // read expiration date
		private static ushort CkLeaseDate = 9;     // fetch the leased flag
		private static ushort SetExpDate = 10;    // set the expiration date
		// End KFUNC service requests.


		// Delegates, Properties, Events.
		public delegate void StatusChange(Keylok keylok);
		//event management
		public static event Keylok.StatusChange StatusChanged;

		//thread management
		private Thread CheckThread = new Thread(new ThreadStart(KeyCheckThread));
		/// <summary>
		/// Static, so it is shared by every instance. Stop on any instance ends the loop, which
		/// always checks the most recently constructed instance.
		/// </summary>
		protected static bool checkRunning = false;
		/// <summary>
		/// Milliseconds to sleep between passes of the check loop.
		/// </summary>
		protected int keyCheckInterval = 500;


		protected RalvotorProduct ralvotorProduct;
		protected ExpirationData expirationData;
		protected DateTime errorTimestamp;
		protected string errorText;
		protected string infoText;
		/// <summary>
		/// Stored by two constructors. None of the code here reads it.
		/// </summary>
		protected SolnonexConnectionFactory conFactory = null;

		/// <summary>
		/// Makes the first completed pass raise StatusChanged even when failCode has not changed.
		/// </summary>
		protected bool isFirstRun = true;
		protected FailureCode failCode = FailureCode.NoKey;
		protected bool isInstalled = false;
		protected bool exceededUnits = false;
		protected bool databaseFailure = false;
		protected bool error = false;
		protected Clients clientLicences;

		//providing a mechanism for the server to surpress keylok operations while running the setup screen.
		//public for user spec required development purpose. should not be used for SOLNONEX written software.
		public bool waitCheck = false;

		/// <summary>
		/// Overwritten by every constructor, so only the newest instance is checked and updated by
		/// the thread.
		/// </summary>
		public static Keylok staticKeylok = null;

		// The server key used to generate client keys.
		protected string serverKey = null;

		public Clients ClientLicenses
		{
			get { return clientLicences; }
		}

		public string ServerKey
		{
			get { return serverKey; }
		}

		public bool IsRunning
		{
			get { return checkRunning; }
			set { checkRunning = value; }
		}

		public FailureCode FailCode
		{
			get { return failCode; }
		}

		public ExpirationData ExpirationData
		{
			get
			{
				return expirationData;
			}
		}

		public DateTime ErrorTimestamp
		{
			get
			{
				return errorTimestamp;
			}
		}

		public string ErrorText
		{
			get { return errorText; }
		}

		public string InfoText
		{
			get { return infoText; }
		}

		public bool IsInstalled
		{
			get { return isInstalled; }
		}

		public bool ExceededUnits
		{
			get { return exceededUnits; }
		}

		public bool Error
		{
			get { return error; }
		}

		/// <summary>
		/// Starts the thread without setting a product, so ralvotorProduct keeps its default value
		/// during checks.
		/// </summary>
		public Keylok(SolnonexConnectionFactory ConnectionFactory)
		{
			staticKeylok = this;
			//fetching the required information from the factory
			this.conFactory = ConnectionFactory;
			this.Start();
		}

		/// <summary>
		/// Starts the check thread only for the two SiteRunner products. For other products, all
		/// state keeps its initial values until Start is called.
		/// </summary>
		public Keylok(RalvotorProduct SoftwareProduct)
		{
			staticKeylok = this;
			ralvotorProduct = SoftwareProduct;

			//for singleton pattern
			if (SoftwareProduct == RalvotorProduct.SiteRunnerClient ||
				SoftwareProduct == RalvotorProduct.SiteRunnerServer
				)
			{
				Start(); //starting keylok status thread
			}
		}

		/// <summary>
		/// Starts the thread whatever the product is.
		/// </summary>
		public Keylok(RalvotorProduct SoftwareProduct, int CheckInterval)
		{
			staticKeylok = this;
			this.ralvotorProduct = SoftwareProduct;
			this.keyCheckInterval = CheckInterval;
			this.Start();
		}

		public Keylok(RalvotorProduct SoftwareProduct, int CheckInterval, SolnonexConnectionFactory ConnectionFactory)
		{
			staticKeylok = this;
			this.ralvotorProduct = SoftwareProduct;
			this.keyCheckInterval = CheckInterval;
			this.conFactory = ConnectionFactory;
			this.Start();
		}

		/// <summary>
		/// CheckThread is created once per instance, and Thread.Start throws if called a second
		/// time, so Start can succeed only once per instance.
		/// </summary>
		public virtual void Start()
		{
			checkRunning = true;
			CheckThread.Start();
		}

		public virtual void Stop()
		{
			// The loop notices the cleared flag only after its current sleep ends, so Join can
			// wait up to one interval plus any pass in progress.
			checkRunning = false;
			if (CheckThread != null)
			{
				if (CheckThread.IsAlive) CheckThread.Join();
			}
		}

		#region Thread Management	-- Networking

		private static void KeyCheckThread()
		{
			// Starts at None. A first pass that ends in failure counts as a change, and a first
			// pass that succeeds still raises the event through isFirstRun.
			FailureCode lastFailCode = FailureCode.None;
			while (Keylok.checkRunning)
			{
				if (!Keylok.staticKeylok.waitCheck)
				{

					//disable the checks while we're debugging.
					if (System.Diagnostics.Debugger.IsAttached)
					{
						// With a debugger attached, no KFUNC calls are made. The fields get fixed
						// values for the product, and StatusChanged fires only if isInstalled was
						// false before this pass.
						bool isInsChange = !Keylok.staticKeylok.isInstalled;
						if (
							Keylok.staticKeylok.ralvotorProduct == RalvotorProduct.SiteRunnerClient ||
							Keylok.staticKeylok.ralvotorProduct == RalvotorProduct.SiteRunnerServer)
						{
							Clients licenses = new Clients();
							switch (Keylok.staticKeylok.ralvotorProduct)
							{
								case RalvotorProduct.SiteRunnerServer:
									licenses.AuthorizedClients = 0;
									licenses.MaxClients = 65535;
									break;
								case RalvotorProduct.SiteRunnerClient:
									licenses.AuthorizedClients = 0;
									licenses.MaxClients = 0;
									break;
							}
							Keylok.staticKeylok.serverKey	= Crypto.Encrypt("SrServer4InternalUse");
							Keylok.staticKeylok.errorText	= null;
							Keylok.staticKeylok.infoText	= null;
							Keylok.staticKeylok.failCode	= FailureCode.None;
							Keylok.staticKeylok.clientLicences = licenses;
							Keylok.staticKeylok.isInstalled = true;
						}
						else if (Keylok.staticKeylok.ralvotorProduct == RalvotorProduct.DataServer)
						{
							ExpirationData expData	= new ExpirationData();
							expData.ExpirationCode	= 0;
							expData.ExpirationDate	= DateTime.Today.AddDays(1);
							Keylok.staticKeylok.serverKey		= Crypto.Encrypt("DsServiceInternalUse");
							Keylok.staticKeylok.exceededUnits	= false;
							Keylok.staticKeylok.errorText		= null;
							Keylok.staticKeylok.infoText		= null;
							Keylok.staticKeylok.failCode		= FailureCode.None;
							Keylok.staticKeylok.expirationData	= expData;
							Keylok.staticKeylok.isInstalled		= true;
						}
						if (Keylok.StatusChanged != null && isInsChange) Keylok.StatusChanged(Keylok.staticKeylok);
					}
					else
					{

						//turn everything off for the next bunch of queries.
						try
						{
							// The timestamp is refreshed on every pass, not only when an error
							// occurs.
							Keylok.staticKeylok.errorTimestamp = DateTime.Now;
							Keylok.staticKeylok.infoText = null;
							Keylok.staticKeylok.errorText = null;

							//check to see if the dongle is installed.


							if (Keylok.staticKeylok.IsPresent())
							{
								//authorize the read so ReadRegister works. Don't know why we're having to do this every time, but there ya go.
								Keylok.staticKeylok.AuthorizeRead();


								// No registers are read for DataServer. failCode is not reset at
								// the start of a pass, so only the register 53 check below can
								// change it here.
								if (Keylok.staticKeylok.ralvotorProduct == RalvotorProduct.DataServer)
								{
									//nothing to do here. Data server does not care about Keylok
								}
								else if (Keylok.staticKeylok.ralvotorProduct == RalvotorProduct.SiteRunnerServer)
								{
									//this is necessary as AuthorizeRead requires the last word read to not be blank
									string serverKey = Keylok.staticKeylok.GetServerKey(20);
									// GetServerKey returns null when any of the first 20 words is
									// zero or a call fails. That null is the "unassigned" case.
									if (serverKey != null)
									{
										Keylok.staticKeylok.serverKey = Crypto.Encrypt(serverKey);

										Clients licenses	= new Clients();
										licenses.AuthorizedClients	= Keylok.ReadRegister(54); //variable register that holds the client licenses
										licenses.MaxClients			= Keylok.ReadRegister(55);

										Keylok.staticKeylok.clientLicences = licenses;


										// The order of checks matters. For example, 3 authorized
										// against a maximum of 2 reports LicensesExceeded, and 0
										// against 0 reports NoLicenses.
										if (Keylok.staticKeylok.clientLicences.AuthorizedClients > Keylok.staticKeylok.clientLicences.MaxClients)
										{
											Keylok.staticKeylok.errorText = "WARNING: Licenses exceeded.";
											Keylok.staticKeylok.failCode = FailureCode.LicensesExceeded;
										}
										else if (Keylok.staticKeylok.clientLicences.MaxClients <= 0)
										{
											Keylok.staticKeylok.errorText = "WARNING: No licenses configured or not a server key.";
											Keylok.staticKeylok.failCode = FailureCode.NoLicenses;
										}
										else
										{
											Keylok.staticKeylok.failCode = FailureCode.None;
										}
									}
									else
									{
										Keylok.staticKeylok.errorText = "WARNING: USB dongle is unassigned.";
										Keylok.staticKeylok.failCode = FailureCode.NoServerKey;
									}
								}
								else if (Keylok.staticKeylok.ralvotorProduct == RalvotorProduct.SiteRunnerClient)
								{
									// The client reads and stores the license counts before
									// reading the server key, so the counts are kept even when the
									// key is unassigned.
									Clients licenses = new Clients();
									licenses.AuthorizedClients = Keylok.ReadRegister(54); //variable register that holds the client licenses
									licenses.MaxClients = Keylok.ReadRegister(55);


									Keylok.staticKeylok.clientLicences = licenses;

									string serverKey = Keylok.staticKeylok.GetServerKey(20);
									if (serverKey != null)
									{
										Keylok.staticKeylok.serverKey = Crypto.Encrypt(serverKey);
										Keylok.staticKeylok.failCode = FailureCode.None;
									}
									else
									{
										Keylok.staticKeylok.serverKey = null;
										Keylok.staticKeylok.errorText = "WARNING: USB dongle is unassigned.";
										Keylok.staticKeylok.failCode = FailureCode.NoServerKey;
									}
								}

								// Runs for every product after the branches above. It overrides
								// failCode whenever register 53 holds a different product number,
								// and 0 means the dongle holds no product.
								ushort progType = Keylok.ReadRegister(53);
								if (progType != (ushort)Keylok.staticKeylok.ralvotorProduct)
								{
									if (progType == 0)
									{
										Keylok.staticKeylok.errorText = "WARNING: USB dongle is not configured for any software.";
										Keylok.staticKeylok.failCode = FailureCode.Unconfigured;
									}
									else
									{
										Keylok.staticKeylok.errorText = "WARNING: USB dongle is not for current software package.";
										Keylok.staticKeylok.failCode = FailureCode.WrongSoftware;
									}
								}
							}
							else
							{
								Keylok.staticKeylok.errorText = "WARNING: USB dongle not installed.";
								Keylok.staticKeylok.failCode = FailureCode.NoKey;
								Keylok.staticKeylok.isInstalled = false;
							}

							// isInstalled follows failCode, so a key that is present but has any
							// failure is reported as not installed.
							if (Keylok.staticKeylok.failCode != FailureCode.None)
							{
								Keylok.staticKeylok.infoText = "INFO: Server will remain in a stopped state until the problem is addressed.";
								Keylok.staticKeylok.isInstalled = false;
							}
							else
								Keylok.staticKeylok.isInstalled = true;

							// The event fires only on a change in failCode, or on the first
							// completed pass. An exception inside the try skips the event
							// entirely.
							if (lastFailCode != Keylok.staticKeylok.failCode || Keylok.staticKeylok.isFirstRun)
							{
								//trigger the event
								lastFailCode = Keylok.staticKeylok.failCode;
								if (Keylok.StatusChanged != null) Keylok.StatusChanged(Keylok.staticKeylok);
								Keylok.staticKeylok.isFirstRun = false;
							}
						}
						catch (Exception)
						{
							//do nothing.
						}
					}
				}
				// The loop sleeps even while waitCheck pauses the checks, so it keeps polling the
				// flag at the same interval.
				Thread.Sleep(Keylok.staticKeylok.keyCheckInterval);
			}
		}

		#endregion

		/// <summary>
		/// Rotates a 16-bit value left by n bits, with n from 0 to 16. Bits pushed past bit 15
		/// return at the bottom. For example, 0x8001 rotated by 1: 0x10002 masked gives 0x0002, the
		/// carried bit gives 1, and together they make 0x0003.
		/// </summary>
		private static ushort RotateLeft(ushort val, int n)
		{
			int s = val << n;
			return (ushort)((s & 0xffff) | (s >> 16));
		}

		#region Commands

		// Check if HASP4 protocol key is installed. (High Speed Protocol key)

		public bool IsPresent()
		{
			// Two-step handshake. The first reply is split into 16-bit halves, which are rotated
			// and mixed with ReadCode3 to build the second request. Any exception, such as a
			// missing DLL, is reported as absent.
			bool found = false;
			try
			{
				uint rc = KFUNC(KLCheck, ValidateCode1, ValidateCode2, ValidateCode3);

				ushort u16 = (ushort)(rc & 0xffff);
				ushort u32 = (ushort)(rc >> 16);

				rc = KFUNC(RotateLeft(u16, u32 & 7) ^ ReadCode3 ^ u32,
						RotateLeft(u32, u16 & 15),
						(ushort)(u16 ^ u32),
						0);

				u16 = (ushort)(rc & 0xffff);
				u32 = (ushort)(rc >> 16);

				if (u16 == ClientIDCode1 && u32 == ClientIDCode2)
					found = true;
			}

			catch (Exception)
			{
				found = false;
			}

			// Only this method updates isInstalled. Present below runs the same handshake without
			// touching instance state.
			isInstalled = found;
			return found;
		}


		// Check if HASP4 protocol key is installed. (High Speed Protocol key)
		public static bool Present()
		{
			// Static version of IsPresent with the same handshake. It changes no fields.
			bool found = false;
			try
			{
				uint rc = KFUNC(KLCheck, ValidateCode1, ValidateCode2, ValidateCode3);

				ushort u16 = (ushort)(rc & 0xffff);
				ushort u32 = (ushort)(rc >> 16);

				rc = KFUNC(RotateLeft(u16, u32 & 7) ^ ReadCode3 ^ u32,
					RotateLeft(u32, u16 & 15),
					(ushort)(u16 ^ u32),
					0);

				u16 = (ushort)(rc & 0xffff);
				u32 = (ushort)(rc >> 16);

				if (u16 == ClientIDCode1 && u32 == ClientIDCode2)
					found = true;
			}

			catch (Exception)
			{
				found = false;
			}

			return found;
		}


		// Release all authorizations.
		private void Reset()
		{
			try
			{
				uint rc = KFUNC(KLCheck, 0, 0, 0);
			}
			catch (Exception)
			{
			}
		}


		// Authorize read access.  Once authorized all read request are successful
		// until a reset is issued or unit is removed.
		public void AuthorizeRead()
		{
			try
			{
				// Errors are swallowed, so a failed authorization shows up only as later reads
				// returning zero.
				KFUNC(ReadAuth, ReadCode1, ReadCode2, ReadCode3);
			}
			catch (Exception)
			{
			}
		}


		// Authorize read access.  Once authorized all read request are successful
		// until a reset is issued or unit is removed.
		public static void AuthRead()
		{
			try
			{
				KFUNC(ReadAuth, ReadCode1, ReadCode2, ReadCode3);
			}
			catch (Exception)
			{
			}
		}


		// Authorize write access.  Once authorized all write requests are successful 
		// until a reset is issued or unit is removed.
		public static void AuthWrite()
		{
			try
			{
				KFUNC(WriteAuth, WriteCode1, WriteCode2, WriteCode3);
			}
			catch (Exception)
			{
			}
		}


		// Return the factory assigned HASP4 serial number.
		public static ushort ReadSerialNo()
		{
			try
			{
				uint rc = KFUNC(GetSN, 0, 0, 0);
				// Keeps only the low 16 bits of the reply. A failure also returns 0, which cannot
				// be told apart from a serial number of 0.
				return (ushort)rc;
			}
			catch (Exception)
			{
				return 0;
			}
		}


		// Fetch the expiration date from the HASP4 protocol key.
		// Date is valid only if FuncStatus is KF_NO_ERROR and IsLeased is TRUE.
		public ExpirationData ExpirationDate()
		{
			ExpirationData retData = new ExpirationData();
			try
			{
				// Divides the reply by 65535 with integer division. For example, a reply of 65535
				// gives 1, and any smaller reply gives 0.
				retData.ExpirationCode = ((int)KFUNC(CkLeaseDate, 0, 0, 0)) / ((int)ushort.MaxValue);

				// Folds the reply into a signed range around zero. For example, 40000 becomes
				// 40000 - 65535 = -25535.
				int hascpDate = (int)KFUNC(GetExpDate, 0, 0, 0);
				if (hascpDate > 32767)
					hascpDate = hascpDate - 65535;
				else if (hascpDate < -32767)
					hascpDate = hascpDate + 65535;

				// Day is bits 0 to 4, month bits 5 to 8, and the year offset from 1990 is in the
				// rest. For example, 12345 = 24*512 + 1*32 + 25 gives year offset 24, month 1, day
				// 25.
				int year = (hascpDate / 512) + 1990;
				int month = (hascpDate & (15 << 5)) / 32;
				int day = hascpDate & 31;
				// A month or day of zero becomes 1. Values that DateTime still rejects, such as
				// month 13, fall back to the fixed year, month and day set in the catch.
				if (month <= 0) month = 1;
				if (day <= 0) day = 1;
				try
				{
					retData.ExpirationDate = new DateTime(year, month, day);
				}
				catch
				{
					year = 1990;
					month = 1;
					day = 1;
					retData.ExpirationDate = new DateTime(year, month, day);
				}
			}
			catch (Exception)
			{
			}
			return retData;
		}


		// Set the expiration date.  The KeyLok HASP4 protocol key may
		// not be used after this date.  This is a write once function.
		// It will fail if the expiration has already been set. 
		// The date is immediately set into the key.  It is not written
		// immediatly to flash memory.
		public static bool SetExpiration(DateTime expiration)
		{
			try
			{
				int mo = expiration.Month;
				int da = expiration.Day;
				int yr = expiration.Year;
				int code = 0;

				// Uses the same layout that ExpirationDate decodes: 512 per year after 1990, 32
				// per month, plus the day. A code above 32767 has 65536 subtracted so it becomes
				// negative. The method returns true whenever KFUNC does not throw, whatever rc
				// holds.
				code = (512 * (yr - 1990)) + (32 * mo) + da;
				if (code > 32767)
					code -= (int)(Math.Pow(2, 16));

				uint rc = KFUNC(SetExpDate, 0, code, 0);
				return true;
			}
			catch
			{
				return false;
			}
		}


		// Return the contents of a single variable HASP4 word.
		public static ushort ReadRegister(int reg)
		{
			try
			{
				// Only registers 0 to 55 are read. Any other number, or any failure, returns 0,
				// which callers cannot tell apart from a stored 0.
				if (reg < 0 || reg > 55) return 0;

				uint rc = KFUNC(GetVarWord, reg, 0, 0);
				return (ushort)rc;
			}
			catch (Exception)
			{
				return 0;
			}
		}

		/// <summary>
		/// Reads words 0 to keyLength-1 and turns each one into a character. Returns null if any
		/// word is zero, or if a call or char conversion throws, so a partly written key counts as
		/// missing.
		/// </summary>
		protected string GetServerKey(int keyLength)
		{
			string retValue = null;
			try
			{
				int i = 0;
				for (i = 0; i < keyLength; i++)
				{
					uint rc = KFUNC(GetVarWord, i, 0, 0);

					if (rc != 0)
					{
						retValue += Convert.ToChar(rc).ToString();
					}
					else
					{
						retValue = null;
						break;
					}
				}
			}
			catch (Exception)
			{
				retValue = null;
			}
			return retValue;
		}

		// Return the contents of a double variable HASP4 word.
		public static int ReadRegister32(int regstart, int regcount)
		{
			// Overwrites the regcount argument with 2, so only regstart matters. Valid starts run
			// from 0 to 54.
			regcount = 2; //hardcoded for by 2 variable registers
			if (regstart < 0 || regstart > 56 - regcount) return 0;

			int cur = 0;
			ushort retMSW = 0;
			ushort retLSW = 0;
			int ret = 0;
			try
			{
				int i = 0;
				for (i = regcount; i > 0; i--)
				{
					int regnum = i - 1;
					if (i == regcount)
					{
						retMSW = Keylok.ReadRegister(regstart + regnum);
					}
					else
					{
						retLSW = Keylok.ReadRegister(regstart + regnum);
					}
					cur++;
				}
				// Whatever the variable names say, the word at regstart ends up in the upper 16
				// bits and the word at regstart+1 in the lower 16, matching WriteRegister32. For
				// example, words 0x0001 and 0x0002 give 0x00010002.
				ret = retMSW | retLSW << 16;
				// When the upper word's top bit is set, the int is negative. Adding int.MaxValue +
				// 1 clears that bit without overflow: -1 becomes 2147483646 + 1 = int.MaxValue.
				if (ret < 0) ret = int.MaxValue + ret + 1;
			}
			catch (Exception)
			{
				return 0;
			}
			return ret;
		}


		// Return the contents of a double variable HASP4 word.
		public static bool WriteRegister32(int regstart, int val)
		{
			// Writes the upper 16 bits of val to regstart and the lower 16 to regstart+1. For
			// example, 0x00010002 stores 1 and then 2. WriteRegister swallows its own errors, so
			// this returns true once both calls return.
			int regcount = 2; //hardcoded for by 2 variable registers
			if (regstart < 0 || regstart > 56 - regcount) return false;
			ushort msw = 0;
			ushort lsw = 0;

			try
			{
				long msb = val & 0xFFFF0000;
				msw = (ushort)(msb >> 16);

				msb = val & 0xFFFF;
				lsw = (ushort)msb;

				Keylok.WriteRegister(regstart, msw);
				Keylok.WriteRegister(regstart + 1, lsw);
				return true;
			}
			catch
			{
				return false;
			}
		}


		// Write to designated HASP4 variable word.
		public static void WriteRegister(int reg, ushort val)
		{
			try
			{
				// Uses the same 0 to 55 range as ReadRegister. A write outside that range is
				// dropped without any signal.
				if (reg < 0 || reg > 55) return;
				KFUNC(WriteVarWord, reg, val, 0);
			}
			catch (Exception)
			{
			}
		}


		// Read/Write Text
		public static void WriteText(int startReg, string text)
		{
			try
			{
				// Writes one ASCII code per register, starting at startReg. The whole text is
				// skipped when startReg plus its length exceeds 55. For example, 10 characters
				// starting at register 46 would end at 56, so nothing is written. Non-ASCII
				// characters are written as the encoder's replacement byte.
				int textLen = text.Length;
				int endReg = startReg + text.Length;
				if ((endReg) > 55)
				{
					return;
				}
				System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
				int idx = 0;
				for (idx = startReg; idx < endReg; idx++)
				{
					string entry = text.Substring(idx - startReg, 1);
					int ascii = encoding.GetBytes(entry)[0];
					KFUNC(WriteVarWord, idx, ascii, 0);
				}
			}
			catch (Exception)
			{
			}
		}
		#endregion
	} /*Keylok*/
}
