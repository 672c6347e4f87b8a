/*
 * Monitors a Keylok dongle on a background thread and publishes the outcome through properties and
 * a static StatusChanged event. Each constructor stores itself in the static staticKeylok, and the
 * static KeyCheckThread always works on that reference, so the most recently constructed instance
 * is the one being updated; checkRunning is likewise static and shared. Each pass checks presence,
 * authorizes reads, runs the product-specific checks, compares register 53 with the product id,
 * turns the resulting failCode into isInstalled and raises StatusChanged when the code differs
 * from the previous pass. The static helpers also allow direct register reads and writes without
 * the thread.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Ralvotor
{
	/// <summary>
	/// Provides access and checks to the KEYLOK II USB dongle validity 
	/// for the Ralvotor baseline library
	/// </summary>
	public class RalvotorKeylok
	{
		/// <summary>
		/// Decides which product-specific checks a pass runs, and its numeric value is compared
		/// with register 53.
		/// </summary>
		protected RalvotorProduct ralvotorProduct;
		protected ExpirationData expirationData;
		/// <summary>
		/// Set at the start of every device check pass, whether or not that pass finds an error.
		/// </summary>
		protected DateTime errorTimestamp;
		protected string errorText;
		protected string infoText;
		protected Clients clientLicences;

		#region General External Functions
        /// <summary>
        /// Returns whether the key object is currently running
        /// </summary>
        public bool IsRunning { get { return checkRunning; } set { checkRunning = value; } }

        /// <summary>
        /// Returns the current failure code
        /// </summary>
        public FailureCode FailCode { get { return failCode; } }

        /// <summary>
        /// Returns the expiration data read from the key
        /// </summary>
        public ExpirationData ExpirationData { get { return expirationData; } }

        /// <summary>
        /// Returns the time of the last key check
        /// </summary>
        public DateTime ErrorTimestamp { get { return errorTimestamp; } }

        /// <summary>
        /// Returns the error message as a string
        /// </summary>
        public string ErrorText { get { return errorText; } }

        /// <summary>
        /// Returns the information message as a string
        /// </summary>
        public string InfoText { get { return infoText; } }

        /// <summary>
        /// Returns whether a valid key is installed
        /// </summary>
        public bool IsInstalled { get { return isInstalled; } }

        /// <summary>
        /// Returns whether the available units were exceeded
        /// </summary>
        public bool ExceededUnits { get { return exceededUnits; } }

        /// <summary>
        /// Returns the error flag
        /// </summary>
        public bool Error { get { return error; } }
		#endregion

        #region StatusChange
        /// <summary>
        /// Delegate signature for the STATUS_CHANGE event.  This will happen when the key's status changes
        /// </summary>
        /// <remarks>You must implement a method with this signature and subscribe to this event
        /// in order to monitor key status changes</remarks>
        public delegate void StatusChange(RalvotorKeylok keylok);  // status change delegate

        /// <summary>
        /// StatusChange subscribers
        /// </summary>
        private static RalvotorKeylok.StatusChange statusChangeHandler;

        /// <summary>
        /// Publically available subscription to the event
        /// </summary>
        public static event RalvotorKeylok.StatusChange StatusChanged
        {
            // Synchronized on static accessors locks on the type, so concurrent subscribe and
            // unsubscribe calls run one at a time. Subscribed handlers are invoked on the check
            // thread.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                statusChangeHandler += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                statusChangeHandler -= value;
            }
        }
        #endregion

        /// <summary>
        /// Returns the ClientLicenses class object
        /// </summary>
        public Clients ClientLicenses { get { return clientLicences; } }

        /// <summary>
        /// Returns the encrypted server key
        /// </summary>
        public string ServerKey { get { return serverKey; } }

        /// <summary>
        /// Created per instance at construction. A Thread can be started only once, so a second
        /// Start on the same instance throws ThreadStateException.
        /// </summary>
        private Thread CheckThread = new Thread(new ThreadStart(KeyCheckThread));    // new check thread
        /// <summary>
        /// Pause between passes, also applied while waitCheck is set. It must be zero or positive:
        /// Thread.Sleep throws for negative values other than -1, and that call sits outside the
        /// loop's try block, so the thread would end.
        /// </summary>
        protected int keyCheckInterval = 500;   // key check every... milliseconds

        protected SolnonexConnectionFactory conFactory = null;  // required for database checks

        /// <summary>
        /// Forces one StatusChanged event after the first device check even when its result is
        /// FailureCode.None.
        /// </summary>
        protected bool isFirstRun = true;
        /// <summary>
        /// Starts as NoKey, so the instance reports no valid key until a pass succeeds.
        /// </summary>
        protected FailureCode failCode = FailureCode.NoKey;
        protected bool isInstalled = false;
        protected bool exceededUnits = false;
        protected bool databaseFailure = false;
        protected bool error = false;
        /// <summary>
        /// While true, the loop performs no checks but still sleeps, so every key field keeps its
        /// last value.
        /// </summary>
        public bool waitCheck = false;
        protected string serverKey = null;

        /// <summary>
        /// Shared by every instance. Clearing it through Stop or the IsRunning setter ends the
        /// single check loop after its current sleep.
        /// </summary>
        protected static bool checkRunning = false;  // start/stop check
        /// <summary>
        /// Set by every constructor, so the static thread and any static caller see only the last
        /// instance created.
        /// </summary>
        public static RalvotorKeylok staticKeylok = null;  // for internal static references

        #region Keylok Data Access
        /// <summary>
        /// Imports the keylok dynamic link library
        /// </summary>
        /// <exception cref="DllNotFoundException">Throws this exception is the KL2DLL32.DLL file cannot be found</exception>
        /// <exception cref="EntryPointNotFoundException">Throws this exception this dll does not have the KFUNC method</exception>
		[DllImport("KL2DLL32.DLL", CharSet = CharSet.Auto)]
		static extern uint KFUNC(Int32 arg1, Int32 arg2, Int32 arg3, Int32 arg4);

        /// <summary>
        /// Sequences of 16-bit integers that construct the key validation uint32 keys
        /// </summary>
        static ushort ValidateCode1 = 13843, ValidateCode2 = 7834, ValidateCode3 = 45097;

        /// <summary>
        /// Sequences of 16-bit integers that construct the key validation uint32 keys
        /// </summary>
        static ushort ClientIDCode1 = 41058, ClientIDCode2 = 50815;

        /// <summary>
        /// Sequences of 16-bit integers that construct the key validation uint32 keys
        /// </summary>
        static ushort ReadCode1 = 36620, ReadCode2 = 48134, ReadCode3 = 1447;

        /// <summary>
        /// Sequences of 16-bit integers that construct the key validation uint32 keys
        /// </summary>
        static ushort WriteCode1 = 18496, WriteCode2 = 42231, WriteCode3 = 45940;

        /// <summary>
        /// Codes related to the KF functions of the .dll
        /// </summary>
        static ushort KLCheck = 1, ReadAuth = 2, GetSN = 3, GetVarWord = 4, WriteAuth = 5,
            WriteVarWord = 6, DecrementMem = 7, GetExpDate = 8, CkLeaseDate = 9, SetExpDate = 10;


        #endregion

        #region Constructors
        /// <summary>
        /// Sets up a new instance of the RalvotorKeylok class 
        /// for customers utilizing the KeyLok system
        /// </summary>
        /// <param name="ConnectionFactory">Connection factory for the database connections</param>
        public RalvotorKeylok(SolnonexConnectionFactory ConnectionFactory)
        {
            // Must be assigned before Start, because the new thread reads staticKeylok straight
            // away. This constructor leaves ralvotorProduct at its default value.
            staticKeylok = this;  // set global reference
            conFactory = ConnectionFactory;  // procure connection factory
            Start();  // start threaded loop
        }

        /// <summary>
        /// Sets up a new instance of the class Ralvotor.RalvotorKeylok 
        /// and starts the checks for the site runner products
        /// </summary>
        /// <param name="SoftwareProduct">Software product being run</param>
        public RalvotorKeylok(RalvotorProduct SoftwareProduct)
        {
            staticKeylok = this;  // set global reference
            ralvotorProduct = SoftwareProduct;  // set product to be checked
			
			// With this constructor only the two SiteRunner products start the thread; for any
			// other product the caller must call Start.
			if ( SoftwareProduct == RalvotorProduct.SiteRunnerClient || SoftwareProduct == RalvotorProduct.SiteRunnerServer )
			{
				Start();  // start threaded loop
			}
        }

        /// <summary>
        /// Sets up a new instance of the RalvotorKeylok class 
        /// for customers utilizing the KeyLok system
        /// </summary>
        /// <param name="SoftwareProduct">Software product being run</param>
        /// <param name="CheckInterval">Integer time in milliseconds for checking the dongle</param>
        public RalvotorKeylok(RalvotorProduct SoftwareProduct, int CheckInterval)
        {
            staticKeylok = this;  // set global reference
            ralvotorProduct = SoftwareProduct;  // set product to be checked
            keyCheckInterval = CheckInterval;  // set check millisecond intervals
            Start();  // start threaded loop
        }

        /// <summary>
        /// Sets up a new instance of the RalvotorKeylok class 
        /// for customers utilizing the KeyLok system
        /// </summary>
        /// <param name="SoftwareProduct">Software product being run</param>
        /// <param name="CheckInterval">Integer time in milliseconds for checking the dongle</param>
        /// <param name="ConnectionFactory">Connection factory for the database connections</param>
        public RalvotorKeylok(RalvotorProduct SoftwareProduct, int CheckInterval, SolnonexConnectionFactory ConnectionFactory)
        {
            staticKeylok = this;  // set global reference
            ralvotorProduct = SoftwareProduct;  // set product to be checked
            keyCheckInterval = CheckInterval;  // set check millisecond intervals
            conFactory = ConnectionFactory;  // procure connection factory
            Start();  // start threaded loop
        }
        #endregion

        #region Start
        /// <summary>
        /// Starts the key checking thread
        /// </summary>
        public virtual void Start()  // start thread
        {
            // The flag is set before the thread starts so that the loop's first while test passes.
            checkRunning = true;  // boolean flag to run thread
            CheckThread.Start();  // starts thread
        }
        #endregion

        #region Stop
        /// <summary>
        /// Stops the key checking thread
        /// </summary>
        public virtual void Stop()  // stop thread
        {
            checkRunning = false;  // boolean flag to stop thread
            if (CheckThread != null)
            {
                // Join waits until the loop sees the cleared flag, which can take up to one
                // keyCheckInterval plus a pass. Stop must not be called from a StatusChanged
                // handler, because that handler runs on the check thread itself.
                if (CheckThread.IsAlive) CheckThread.Join();  // ends thread at safe point
            }
        }
        #endregion

		#region KeyCheckThread
		/// <summary>
		/// Threaded method checking the keylok every keyCheckInterval milliseconds (500 by default).
		/// </summary>
		private static void KeyCheckThread()  // run key checks threaded method
		{
            // Local to the thread and starting at None, so the previous pass's code is known only
            // here.
            FailureCode lastFailure = FailureCode.None;

			while (checkRunning)  // flag to stop thread
            {
                // A caller can pause checking through waitCheck without stopping the thread.
                if (!staticKeylok.waitCheck)
                {
                    // With a debugger attached the device is not queried; product-specific
                    // placeholder values are written and isInstalled is set true instead.
                    if (System.Diagnostics.Debugger.IsAttached)
                    {
                        // noChange is true when isInstalled was false before this pass, so the
                        // event below fires on the pass that switches it to true and not on later
                        // passes.
                        bool noChange = !staticKeylok.isInstalled;

                        if (staticKeylok.ralvotorProduct == RalvotorProduct.SiteRunnerClient || staticKeylok.ralvotorProduct == RalvotorProduct.SiteRunnerServer)
                        {
                            Clients dummyClients = new Clients();

                            switch (staticKeylok.ralvotorProduct)
                            {
                                // The server gets ushort.MaxValue as MaxClients and the client
                                // gets 0, both with no authorized clients.
                                case RalvotorProduct.SiteRunnerServer:
                                    dummyClients.AuthorizedClients = 0;
                                    dummyClients.MaxClients = ushort.MaxValue;
                                    break;
                                case RalvotorProduct.SiteRunnerClient:
                                    dummyClients.AuthorizedClients = 0;
                                    dummyClients.MaxClients = 0;
                                    break;
                            }

                            // A fixed string is passed through Crypto.Encrypt so that ServerKey
                            // has the same encrypted form as a key read from the device.
                            staticKeylok.serverKey = Crypto.Encrypt("SrServer4InternalUse");
                            staticKeylok.errorText = null;
                            staticKeylok.infoText = null;
                            staticKeylok.failCode = FailureCode.None;
                            staticKeylok.clientLicences = dummyClients;

                            staticKeylok.isInstalled = true;
                        }
                        else if (staticKeylok.ralvotorProduct == RalvotorProduct.DataServer)
                        {
                            ExpirationData dummyExpiration = new ExpirationData();
                            dummyExpiration.ExpirationCode = 0;
                            // The expiration is one day past today with code 0, which the
                            // DataServer switch below maps to no failure.
                            dummyExpiration.ExpirationDate = DateTime.Today.AddDays(1);

                            staticKeylok.serverKey = Crypto.Encrypt("DsServiceInternalUse");
                            staticKeylok.exceededUnits = false;
                            staticKeylok.errorText = null;
                            staticKeylok.infoText = null;
                            staticKeylok.failCode = FailureCode.None;
                            staticKeylok.expirationData = dummyExpiration;

                            staticKeylok.isInstalled = true;
                        }

                        if (statusChangeHandler != null && noChange) statusChangeHandler(staticKeylok);
                    }
                    else
                    {
                        
                        try
                        {
                            // Texts are cleared at the start of each pass, so only this pass's
                            // warnings remain.
                            staticKeylok.errorTimestamp = DateTime.Now;

                            staticKeylok.infoText = null;
                            staticKeylok.errorText = null;

                            // is it installed?
                            if (staticKeylok.IsPresent())  // key present
                            {
                                // is it authenticated?
                                staticKeylok.AuthorizeRead();

                                // check to see if this is a data client key
                                if (staticKeylok.ralvotorProduct == RalvotorProduct.DataServer)
                                {
                                    // ExpirationCode picks the failure: for example, -3 sets
                                    // SystemTimeTampered. Any value outside -2 to -6, including 0
                                    // from a non-negative reply, counts as no failure.
                                    staticKeylok.expirationData = staticKeylok.ExpirationDate();

                                    switch (staticKeylok.expirationData.ExpirationCode)
                                    {
                                        case -2:  // KF expiration expired
                                            staticKeylok.errorText = "WARNING: The lease associated with the use of this software has expired.";
                                            staticKeylok.failCode = FailureCode.LeaseExpired;
                                            break;
                                        case -3:  // Tampering, manual clock changes
                                            staticKeylok.errorText = "WARNING: The system clock has been tampered with.";
                                            staticKeylok.failCode = FailureCode.SystemTimeTampered;
                                            break;
                                        case -4:  // No expiration date
                                            staticKeylok.errorText = "WARNING: The USB dongle has not been programmed with a lease expiration date.";
                                            staticKeylok.failCode = FailureCode.NoLeaseDate;
                                            break;
                                        case -5:  // expiration date a past date
                                            staticKeylok.errorText = "WARNING: The programmed lease date is in the past.  Please reprogram with a future date.";
                                            staticKeylok.failCode = FailureCode.InvalidLeaseDate;
                                            break;
                                        case -6:  // System clock is buggered
                                            staticKeylok.errorText = "WARNING: The 'last system date' stored in the USB dongle is corrupt.";
                                            staticKeylok.failCode = FailureCode.CorruptSystemTime;
                                            break;
                                        default:
                                            staticKeylok.failCode = FailureCode.None;
                                            break;
                                    }
                                }
                                else if (staticKeylok.ralvotorProduct == RalvotorProduct.SiteRunnerServer)
                                {
                                    // The server key must fill registers 0-19. If any of them is
                                    // zero, GetServerKey returns null and the dongle is reported
                                    // as unassigned.
                                    string sKey = staticKeylok.GetServerKey(20);
                                    if (sKey != null)
                                    {
                                        staticKeylok.serverKey = Crypto.Encrypt(sKey);

                                        Clients dongleClients = new Clients();
                                        // Register 54 holds the authorized count and 55 the
                                        // maximum; both are read after AuthorizeRead above.
                                        dongleClients.AuthorizedClients = ReadRegister(54);
                                        dongleClients.MaxClients = ReadRegister(55);

                                        staticKeylok.clientLicences = dongleClients;

                                        // Exceeding is tested first: 5 authorized with a maximum
                                        // of 3 gives LicensesExceeded. Counts of 0 and 0 pass this
                                        // test and give NoLicenses below.
                                        if (staticKeylok.clientLicences.AuthorizedClients > staticKeylok.clientLicences.MaxClients)
                                        {
                                            staticKeylok.errorText = "WARNING: Licenses exceeded.";
                                            staticKeylok.failCode = FailureCode.LicensesExceeded;
                                        }
                                        else if (staticKeylok.clientLicences.MaxClients <= 0)
                                        {			
                                            staticKeylok.errorText = "WARNING: No licenses configured or not a server key.";
                                            staticKeylok.failCode = FailureCode.NoLicenses;
                                        }
                                        else
                                        {
                                            staticKeylok.failCode = FailureCode.None;
                                        }
                                    }
                                    else
                                    {
                                        staticKeylok.errorText = "WARNING: USB dongle is unassigned.";
                                        staticKeylok.failCode = FailureCode.NoServerKey;
                                    }
                                }
                                else if (staticKeylok.ralvotorProduct == RalvotorProduct.SiteRunnerClient)
                                {
                                    // Client products store the license counts but do not test
                                    // them; only the server key decides the code here.
                                    Clients dongleClients = new Clients();
                                    dongleClients.AuthorizedClients = ReadRegister(54);
                                    dongleClients.MaxClients        = ReadRegister(55);

                                    staticKeylok.clientLicences = dongleClients;

                                    string sKey = staticKeylok.GetServerKey(20);
                                    if ( sKey != null )
                                    {
                                        staticKeylok.serverKey = Crypto.Encrypt(sKey);
                                        staticKeylok.failCode = FailureCode.None;
                                    }
                                    else
                                    {
                                        staticKeylok.serverKey        = null;
                                        staticKeylok.errorText = "WARNING: USB dongle is unassigned.";
                                        staticKeylok.failCode  = FailureCode.NoServerKey;
                                    }
                                }

                                // check the product id

                                ushort productId = ReadRegister(53);
                                // Runs for every product after its own checks and overrides their
                                // failure code on a mismatch; a match leaves the code as set
                                // above.
                                if (productId != ((int)staticKeylok.ralvotorProduct))  // it is not for the correct software
                                {
									// A zero product id is reported as Unconfigured and any other
									// mismatch as WrongSoftware.
									if ( productId == 0 )  // unconfigured
									{
										staticKeylok.errorText = "WARNING: USB dongle is not configured for any software.";
										staticKeylok.failCode = FailureCode.Unconfigured;
									}
									else
									{
										staticKeylok.errorText = "WARNING: USB dongle is not for current software package.";
										staticKeylok.failCode = FailureCode.WrongSoftware;
									}
                                }
                            }
                            else  // key not present
                            {
                                // IsPresent has already cleared isInstalled; NoKey leads into the
                                // failure branch below.
                                staticKeylok.errorText = "WARNING: USB dongle not installed.";
                                staticKeylok.failCode = FailureCode.NoKey;
                                staticKeylok.isInstalled = false;
                            }

                            // after all the checks... (check for failure)
                            if (staticKeylok.failCode != FailureCode.None)  // there was a failure
                            {
                                // Any failure, including one from the product-id check, clears
                                // isInstalled even though IsPresent set it true.
                                staticKeylok.infoText = "INFO: Server will remain in a stopped state until the problem is addressed.";
                                staticKeylok.isInstalled = false;
                            }
                            else
                            {
                                staticKeylok.isInstalled = true;  // installed
                            }

                            // inform of any status change
                            if (lastFailure != staticKeylok.failCode || staticKeylok.isFirstRun)
                            {
                                // Events fire only on change, so subscribers see each transition
                                // once. The handler runs synchronously on this thread and delays
                                // the next pass.
                                lastFailure = staticKeylok.failCode;
                                if (statusChangeHandler != null) statusChangeHandler(staticKeylok);
                                staticKeylok.isFirstRun = false;
                            }
                        }
                        catch (Exception)  // any problems???
                        {
                            // lets just try it again...
                        }
                    }
                }

				// Sleeps after every pass, including paused and failed ones. An exception inside
				// the try is swallowed, and the checks are retried next pass, possibly with some
				// fields already updated.
				Thread.Sleep(staticKeylok.keyCheckInterval);
            }
		}
		#endregion

        #region Bitwise Operations
        #region RotateLeft
        /// <summary>
        /// Shifts bits to the left with wrap around
        /// </summary>
        /// <param name="val">16-bit value to rotate</param>
        /// <param name="n">Number of bits to rotate by</param>
        /// <returns>Rotated 16-bit value</returns>
        private static ushort RotateLeft(ushort val, int n)
        {
            // Same rotation as in KeylokDongle. For example, 0x00F0 rotated by 12 gives 0xF0000,
            // and then 0x0000 | 0xF = 0x000F.
            int longVal = (int) val << n;
            return (ushort) ((longVal & 0xFFFF) | (longVal >> 16));
        }
		#endregion
		#endregion
		
		#region Get KFUNC
		/// <summary>
		/// Automatically returns the appropriate KFUNC based on machine architecture
		/// </summary>
		/// <returns>Correct KFUNC based on machine arch</returns>
		private static uint GetKFUNC( int check, int val1, int val2, int val3 )
		{
            uint kfunc;

            try
            {
                // The library is chosen by falling back on DllNotFoundException, not by a direct
                // architecture test; any other exception reaches the caller.
                kfunc = RalvotorKeylok64.KFUNC(check, val1, val2, val3);
            }
            catch (DllNotFoundException)
            {
                kfunc = RalvotorKeylok32.KFUNC(check, val1, val2, val3);
            }
        
			return kfunc;
		}
		#endregion

        #region IsPresent Checks
        /// <summary>
        /// Checks for the presence of the key
        /// </summary>
        /// <returns>Boolean result</returns>
        protected bool IsPresent()
        {
            bool result = false;

            // Used to verify the software protection device is present
            try
            {
                // Same two-step challenge as Present below, except that this version also records
                // the outcome in isInstalled.
                uint compareCheck = GetKFUNC(KLCheck, ValidateCode1, ValidateCode2, ValidateCode3);
                ushort checkCode1 = (ushort)(compareCheck & 0xFFFF);
                ushort checkCode2 = (ushort)(compareCheck >> 16);

                UInt32 Result2 = GetKFUNC(
                    RotateLeft(checkCode1, checkCode2 & 7) ^ ReadCode3 ^ checkCode2,
                    RotateLeft(checkCode2, checkCode1 & 15),
                    (ushort)(checkCode1 ^ checkCode2),
                    0);

                checkCode1 = (ushort)(Result2 & 0xFFFF);
                checkCode2 = (ushort)(Result2 >> 16);

                if (checkCode1 == ClientIDCode1 && checkCode2 == ClientIDCode2) result = true;
            }
            catch (Exception)
            {
                result = false;
            }

            isInstalled = result;

            return result;
        }

        /// <summary>
        /// Checks for the presence of the key using static call
        /// </summary>
        /// <returns>Boolean result</returns>
        public static bool Present()
        {
            // Static form of IsPresent for callers without an instance; it leaves isInstalled
            // untouched.
            bool result = false;

            // Used to verify the software protection device is present
            try
            {
                // The low and high halves of the first reply seed the second call, whose own
                // halves must match ClientIDCode1 and ClientIDCode2.
                uint compareCheck = GetKFUNC(KLCheck, ValidateCode1, ValidateCode2, ValidateCode3);
                ushort checkCode1 = (ushort)(compareCheck & 0xFFFF);
                ushort checkCode2 = (ushort)(compareCheck >> 16);

                // Each rotation amount comes from the opposite half, masked to 0-7 and 0-15; the
                // XORs are computed as int and passed on unchanged.
                UInt32 Result2 = GetKFUNC(
                    RotateLeft(checkCode1, checkCode2 & 7) ^ ReadCode3 ^ checkCode2,
                    RotateLeft(checkCode2, checkCode1 & 15),
                    (ushort)(checkCode1 ^ checkCode2),
                    0);

                checkCode1 = (ushort)(Result2 & 0xFFFF);
                checkCode2 = (ushort)(Result2 >> 16);

                if (checkCode1 == ClientIDCode1 && checkCode2 == ClientIDCode2) result = true;
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }
        #endregion

        #region Authentication
        #region Reset/Awaken device
        /// <summary>
        /// Revives the dongle to full operating status
        /// </summary>
        private void Reset()  // wake and revive the key
        {
            try
            {
                // Sends KLCheck with zero arguments and ignores both the reply and any failure.
                uint Result = GetKFUNC(KLCheck, 0, 0, 0);
            }
            catch (Exception)
            {
                // no problem? Hmmmmm, again??
            }
        }
        #endregion

        #region AuthorizeRead
        /// <summary>
        /// Requests the ability to read the dongle memory
        /// </summary>
        public void AuthorizeRead()
        {
            try
            {
                // The reply is ignored, so read access is never confirmed here; the check thread
                // calls this after a successful presence check and before reading registers.
                GetKFUNC(ReadAuth, ReadCode1, ReadCode2, ReadCode3);

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Static call to authentication the keylok read process
        /// </summary>
        public static void AuthRead()
        {
            try
            {
                // Static twin of AuthorizeRead for callers that use the static register helpers.
                GetKFUNC(ReadAuth, ReadCode1, ReadCode2, ReadCode3);

            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region AuthorizeWrite
        /// <summary>
        /// Requests the ability to write to the dongle memory
        /// </summary>
        public static void AuthWrite()
        {
            try
            {
                // Sends the write authorization codes. The write helpers below do not call this
                // themselves.
                GetKFUNC(WriteAuth, WriteCode1, WriteCode2, WriteCode3);


            }
            catch (Exception)
            {

            }
        }
        #endregion
        #endregion

        #region Memory Access
        #region Read Serial Number
        /// <summary>
        /// Reads the Keylok serial number
        /// </summary>
        /// <returns>16-bit integer serial number</returns>
        public static ushort ReadSerialNo()
        {
            try
            {
                uint Result = GetKFUNC(GetSN, 0, 0, 0);
                // Only the low 16 bits are kept, and a failure also returns 0.
                return (ushort)Result;
            }
            catch (Exception)
            {
                return 0;
            }

        }
        #endregion

        #region Read Access Date
        /// <summary>
        /// Supplies the expiration date of the keylok
        /// </summary>
        /// <returns>DateTime expirationDate object</returns>
        public ExpirationData ExpirationDate()
        {
            ExpirationData expiration = new ExpirationData();

            try
            {
                // The signed reply is divided by 65535: 0xFFFE0000 (-131072) gives -2, which the
                // check thread reports as LeaseExpired.
                expiration.ExpirationCode = (int)GetKFUNC(CkLeaseDate, 0, 0, 0) / 65535;
                UInt32 Result = GetKFUNC(GetExpDate, 0, 0, 0);

                int ExpDateVal = (int)Result;
                // Values above 32767 have 65535 subtracted, which yields a year before 1990.
                if (ExpDateVal > 32767)
                {
                    ExpDateVal -= 65535;
                }
                else if (ExpDateVal < -32767)
                {
                    ExpDateVal += 65535;
                }

                // Years after 1990 are the value divided by 512, the month is in bits 5-8 and the
                // day in bits 0-4; for example, 1135 gives 2, 3 and 15.
                int Year = (ExpDateVal / 512) + 1990;
                int Month = (ExpDateVal & 480) / 32;
                int Day = ExpDateVal & 31;
                // Zero month or day becomes 1; a month above 12 or a day past the month's end
                // makes DateTime throw below.
                if (Month <= 0) Month = 1;
                if (Day <= 0) Day = 1;


                try
                {
                    expiration.ExpirationDate = new DateTime(Year, Month, Day);
                }
                catch
                {
                    // Invalid fields fall back to year 1990, month 1, day 1.
                    Year = 1990;
                    Month = 1;
                    Day = 1;
                    expiration.ExpirationDate = new DateTime(Year, Month, Day);
                }
            }
            catch (Exception)
            {
                // no problem
            }

            // After a failed KFUNC call, only the fields set before the failure are filled.
            return expiration;

        }
        #endregion

        #region Program Access Date
        /// <summary>
        /// Sets the lease date of the dongle
        /// </summary>
        /// <param name="expiration">DateTime one days has past</param>
        /// <returns>Boolean true on success, false on failure</returns>
        public static bool SetExpiration(System.DateTime expiration)
        {
            try
            {
                int Month = expiration.Month, Day = expiration.Day, Year = expiration.Year;
                int ExpDateVal = 0;
                // Encoding matches the decoding in ExpirationDate: a year offset of 2, month 3 and
                // day 15 give 1024 + 96 + 15 = 1135. Values above 32767 are wrapped into the
                // negative 16-bit range by subtracting 65536.
                ExpDateVal = (512 * (Year - 1990)) + (32 * Month) + Day;
                if (ExpDateVal > 32767) ExpDateVal -= (int)Math.Pow(2, 16);

                // The encoded value goes in the second argument with SetExpDate. The reply is not
                // checked, so true means only that no exception was thrown.
                UInt32 Result = GetKFUNC(SetExpDate, 0, ExpDateVal, 0);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region Read Register
        /// <summary>
        /// Reads a register and returns the 16-bit value
        /// </summary>
        /// <param name="reg">Register to read in the dongle</param>
        /// <returns>keylok register value as 16-bit integer</returns>
        public static ushort ReadRegister(int reg)
        {
            try
            {
                // Only registers 0-55 are read. Out-of-range numbers, failed calls and zero
                // registers all return 0.
                if (reg < 0 || reg > 55) return 0;
                uint Result = GetKFUNC(GetVarWord, reg, 0, 0);
                return (ushort)Result;
            }
            catch (Exception)
            {
                return 0;
            }
        }
        #endregion

        #region Get Server Key
        /// <summary>
        /// Loads the server key or null if it doesn't exist
        /// </summary>
        /// <param name="keyLength">Length of the key - first index is 0</param>
        /// <returns>String value of the server key or NULL on failure</returns>
        protected string GetServerKey(int keyLength)
        {
            string key = null;

            try
            {
                int i = 0;
                // Registers 0 to keyLength-1 each supply one character; a keyLength of 0 or less
                // leaves the key null.
                for (i = 0; i < keyLength; i++)
                {
                    uint foundKey = GetKFUNC(GetVarWord, i, 0, 0);

                    // A single zero register discards the whole key rather than returning the
                    // characters read so far.
                    if (foundKey != 0)
                        key += System.Convert.ToChar(foundKey).ToString();
                    else
                    {
                        key = null;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // Also reached when Convert.ToChar gets a reply above 0xFFFF and throws
                // OverflowException.
                key = null;
            }

            return key;
        }
        #endregion

        #region Read Register 32
        /// <summary>
        /// Returns a 32bit value of two consecutive 16bit registers read as Big Endian
        /// </summary>
        /// <param name="regstart">Start register</param>
        /// <param name="regcount">Number of registers to read consecutivly</param>
        /// <returns>32 bit integer value of 16bit registers</returns>
        public static int ReadRegister32(int regstart, int regcount)
        {
            // regcount is always replaced by 2, so the argument has no effect, and regstart must
            // be 0-54.
            regcount = 2;  // must only read two registers

            if (regstart < 0 || regstart > (56 - regcount)) return 0;

            ushort cInitial = 0, cFinal = 0;
            int foundValue = 0;

            try
            {
                // read the registers from the last to the first
                for (int i = regcount; i > 0; i--)
                {
                    int k = i - 1;
                    // The loop reads regstart+1 first into cInitial and then regstart into cFinal.
                    if (i == regcount)
                    {
                        cInitial = ReadRegister(regstart + k);
                    }
                    else
                    {
                        cFinal = ReadRegister(regstart + k);
                    }
                }

                // regstart supplies the high word and regstart+1 the low word, matching
                // WriteRegister32. For example, 0x0001 at regstart and 0x2345 next give
                // 0x00012345.
                foundValue = (int)cInitial | ((int)cFinal << 16);
                // A negative result has its sign bit cleared: 0x80000005 (-2147483643) becomes
                // 2147483647 - 2147483643 + 1 = 5. A failed register read gives 0 for that word
                // rather than an error.
                if (foundValue < 0) foundValue = Int32.MaxValue + foundValue + 1;
            }
            catch (Exception)
            {
                return 0;
            }

            return foundValue;
        }
        #endregion

        #region Write Register 32
        /// <summary>
        /// Writes a 32bit value in Big Endian ushorts to two registers starting as registry number
        /// </summary>
        /// <param name="regstart">Register number to start</param>
        /// <param name="val">Value to write as a 32bit integer</param>
        /// <returns>true on success, false on failure</returns>
        public static bool WriteRegister32(int regstart, int val)
        {
            int regCount = 2;  // must only write two registers

            if (regstart < 0 || regstart > (56 - regCount)) return false;

            ushort uInitial = 0, uFinal = 0;

            try
            {
                // The uint mask widens val to long, so the high word is taken correctly for
                // negative values too: -1 gives 0xFFFF in both words.
                long lval = val & 0xffff0000;
                uInitial = (ushort)(lval >> 16);
                lval = val & 0xffff;
                uFinal = (ushort)lval;

                // The high word goes to regstart and the low word to regstart+1, the order
                // ReadRegister32 expects. True is returned whenever regstart is in range, because
                // WriteRegister swallows its own failures.
                WriteRegister(regstart, uInitial);
                WriteRegister(regstart + 1, uFinal);

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region Write Register
        /// <summary>
        /// Writes a register with a value
        /// </summary>
        /// <param name="reg">Register to write to in dongle</param>
        /// <param name="val">16-bit integer value to be written</param>
        public static void WriteRegister(int reg, ushort val)
        {
            try
            {
                // Registers outside 0-55 are ignored silently. The reply is discarded, so a
                // refused write is not reported.
                if (reg < 0 || reg > 55) return;
                GetKFUNC(WriteVarWord, reg, val, 0);
            }
            catch (Exception)
            {
                // nothing to do
            }
        }
        #endregion

        #region Write Text
        /// <summary>
        /// Writes a string of text to the Dongle
        /// </summary>
        /// <param name="startReg">Init at startReg as the start number</param>
        /// <param name="text">Text to be written to dongle</param>
        public static void WriteText(int startReg, string text)
        {
            try
            {
                // Text fills registers startReg to startReg+Length-1 and is rejected when
                // startReg+Length exceeds 55. A null text throws here and is swallowed, so nothing
                // is written.
                int regMax = startReg + text.Length;
                if (regMax > 55)
                {
                    // beyond legal registers
                    return;
                }
                System.Text.ASCIIEncoding al = new System.Text.ASCIIEncoding();
                int j = 0;
                for (j = startReg; j < regMax; j++)
                {
                    // Each character is written as its ASCII code, one per register, so text
                    // written from register 0 is what GetServerKey reads back. Characters outside
                    // ASCII become the code of '?'.
                    string aChar = text.Substring(j - startReg, 1);
                    int aByte = (int)al.GetBytes(aChar)[0];
                    GetKFUNC(WriteVarWord, j, aByte, 0);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #endregion
	}
}
