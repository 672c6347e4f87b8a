/*
 * Provides shared state and protected helpers for product-specific dongle handlers, which reach
 * the Keylok device only through GetKFUNC. GetKFUNC tries RalvotorKeylok64 first and falls back to
 * RalvotorKeylok32 when that library is not found. A check typically runs IsPresent, then
 * AuthorizeRead, then reads registers: the server key from register 0 upward, client counts from
 * 54 and 55 and a product id from 53. Every helper catches its own exceptions and returns a
 * neutral value such as false, 0, null or a default ExpirationData, so callers must treat those
 * values as failures.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralvotor
{
	/// <summary>
	/// Handles all communication to the dongle
	/// </summary>
	public abstract class KeylokDongle
	{
		#region KeylokDongle properties and fields
		protected string errorText;
		protected string infoText;
		/// <summary>
		/// clientLicences receives the counts read from registers 54 and 55; dummyClients holds the
		/// placeholder counts a subclass uses when a debugger is attached.
		/// </summary>
		protected  Clients clientLicences;
		protected  Clients dummyClients;
		protected DateTime errorTimestamp;
		/// <summary>
		/// Product id a subclass expects to find in register 53; SiteRunnerClientKeylok sets it in
		/// its constructor.
		/// </summary>
		protected ushort productId;

        #region Keylok Data Access
        /// <summary>
        /// Imports the keylok dynamic link library
        /// </summary>
        /// <exception cref="DllNotFoundException">Throws this exception is the KL2DLL32.DLL file cannot be found</exception>
        /// <exception cref="EntryPointNotFoundException">Throws this exception this dll does not have the KFUNC method</exception>
		[DllImport("KL2DLL32.DLL", CharSet = CharSet.Auto)]
		private static extern uint KFUNC(Int32 arg1, Int32 arg2, Int32 arg3, Int32 arg4);

        /// <summary>
        /// Sequences of 16-bit integers that construct the key validation uint32 keys
        /// </summary>
        static ushort ValidateCode1 = 0x3613, ValidateCode2 = 0x1E9A, ValidateCode3 = 0xB029;

        /// <summary>
        /// Sequences of 16-bit integers that construct the key validation uint32 keys
        /// </summary>
        static ushort ClientIDCode1 = 0xA062, ClientIDCode2 = 0xC67F;

        /// <summary>
        /// Sequences of 16-bit integers that construct the key validation uint32 keys
        /// </summary>
        static ushort ReadCode1 = 0x8F0C, ReadCode2 = 0xBC06, ReadCode3 = 0x05A7;

        /// <summary>
        /// Sequences of 16-bit integers that construct the key validation uint32 keys
        /// </summary>
        static ushort WriteCode1 = 0x4840, WriteCode2 = 0xA4F7, WriteCode3 = 0xB374;

        /// <summary>
        /// Codes related to the KF functions of the .dll
        /// </summary>
        static ushort KLCheck = 0x0001, ReadAuth = 0x0002, GetSN = 0x0003, GetVarWord = 0x0004, WriteAuth = 0x0005, 
            WriteVarWord = 0x0006, DecrementMem = 0x0007, GetExpDate = 0x0008, CkLeaseDate = 0x0009, SetExpDate = 0x000A;

        #endregion

        /// <summary>
        /// isInstalled is rewritten by every IsPresent call and may be overwritten again by a
        /// subclass after its own checks.
        /// </summary>
        protected bool isInstalled = false;
		protected string serverKey = null;

		/// <summary>
		/// failCode starts as NoKey, so nothing counts as valid until a check succeeds. lastFailure
		/// and isFirstRun let a subclass notice when the code changes between passes.
		/// </summary>
		protected FailureCode failCode = FailureCode.NoKey;
		protected FailureCode lastFailure = FailureCode.None;
		protected bool isFirstRun = true;
		#endregion

        #region Bitwise Operations
        #region RotateLeft
        /// <summary>
        /// Shifts bits to the left with wrap around
        /// </summary>
        /// <param name="val">16-bit value to rotate</param>
        /// <param name="n">Number of bits to rotate by</param>
        /// <returns>Rotated 16-bit value</returns>
        protected static ushort RotateLeft(ushort val, int n)
        {
            // Widens to int so the bits pushed past bit 15 survive, then ORs them back into the
            // low end. For example, 0x8001 rotated by 1 becomes 0x10002, giving 0x0002 | 0x1 =
            // 0x0003. n is expected to be from 0 to 16.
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
		protected static uint GetKFUNC( int check, int val1, int val2, int val3 )
		{
            uint kfunc;

            try
            {
                // Any exception other than DllNotFoundException, including one from the fallback
                // call, reaches the caller, so every caller wraps this in try/catch.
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
                // Two-step challenge: the 32-bit reply to the validate codes is split into a low
                // half (checkCode1) and a high half (checkCode2), and these seed the arguments of
                // the second call.
                uint compareCheck = GetKFUNC(KLCheck, ValidateCode1, ValidateCode2, ValidateCode3);
                ushort checkCode1 = (ushort)(compareCheck & 0xFFFF);
                ushort checkCode2 = (ushort)(compareCheck >> 16);

                // Each rotation amount comes from the opposite half, masked to 0-7 and 0-15. The
                // first argument is also XORed with ReadCode3 and the high half, computed as int.
                UInt32 Result2 = GetKFUNC(
                    RotateLeft(checkCode1, checkCode2 & 7) ^ ReadCode3 ^ checkCode2,
                    RotateLeft(checkCode2, checkCode1 & 15),
                    (ushort)(checkCode1 ^ checkCode2),
                    0);

                // The second reply is split the same way and must match ClientIDCode1 (low) and
                // ClientIDCode2 (high) exactly; any other reply or any exception leaves result
                // false.
                checkCode1 = (ushort)(Result2 & 0xFFFF);
                checkCode2 = (ushort)(Result2 >> 16);

                if (checkCode1 == ClientIDCode1 && checkCode2 == ClientIDCode2) result = true;
            }
            catch (Exception)
            {
                result = false;
            }

            // Written on every call, so a failed check clears isInstalled at once.
            isInstalled = result;

            return result;
        }
        #endregion

        #region Authentication
        #region Reset/Awaken device
        /// <summary>
        /// Revives the dongle to full operating status
        /// </summary>
        protected void Reset()  // wake and revive the key
        {
            try
            {
                // Sends KLCheck with zero arguments; the reply is discarded and failures are
                // ignored.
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
        protected void AuthorizeRead()
        {
            try
            {
                // The reply is ignored and failures are swallowed, so nothing here reports whether
                // read access was granted.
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
        protected void AuthWrite()
        {
            try
            {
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
        protected ushort ReadSerialNo()
        {
            try
            {
                uint Result = GetKFUNC(GetSN, 0, 0, 0);
                // Only the low 16 bits of the reply are kept. On failure 0 is returned, which a
                // caller cannot tell apart from a serial number of 0.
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
        protected ExpirationData ExpirationDate()
        {
            ExpirationData expiration = new ExpirationData();

            try
            {
                // The lease status is the reply taken as a signed int and divided by 65535. A
                // reply of 0xFFFD0000 (-196608) gives -3, and any non-negative reply below 65535
                // gives 0.
                expiration.ExpirationCode = (int)GetKFUNC(CkLeaseDate, 0, 0, 0) / 65535;
                UInt32 Result = GetKFUNC(GetExpDate, 0, 0, 0);

                int ExpDateVal = (int)Result;
                // Reply values above 32767 have 65535 subtracted to make them negative, which
                // yields a year before 1990 below.
                if (ExpDateVal > 32767)
                {
                    ExpDateVal -= 65535;
                }
                else if (ExpDateVal < -32767)
                {
                    ExpDateVal += 65535;
                }

                // Packed layout: the value divided by 512 is years after 1990, bits 5-8 hold the
                // month and bits 0-4 the day. For example, 1135 gives 1135 / 512 = 2 years, (1135
                // & 480) / 32 = 3 and 1135 & 31 = 15.
                int Year = (ExpDateVal / 512) + 1990;
                int Month = (ExpDateVal & 480) / 32;
                int Day = ExpDateVal & 31;
                // A zero month or day is raised to 1, but a month of 13-15 or a day past the
                // month's end still reaches the DateTime constructor.
                if (Month <= 0) Month = 1;
                if (Day <= 0) Day = 1;


                try
                {
                    expiration.ExpirationDate = new DateTime(Year, Month, Day);
                }
                catch
                {
                    // When the fields make DateTime throw, the date falls back to year 1990, month
                    // 1, day 1 rather than staying unset.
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

            // If a KFUNC call failed, the object comes back with only the fields set before the
            // failure.
            return expiration;

        }
        #endregion
        #endregion

        #region Program Access Date
        /// <summary>
        /// Computes the lease date value of the dongle
        /// </summary>
        /// <param name="expiration">DateTime one days has past</param>
        /// <returns>Boolean true on success, false on failure</returns>
        protected bool SetExpiration(System.DateTime expiration)
        {
            try
            {
                int Month = expiration.Month, Day = expiration.Day, Year = expiration.Year;
                int ExpDateVal = 0;
                // Inverse of the packing in ExpirationDate: 512 per year since 1990, plus 32 per
                // month, plus the day. Results above 32767 are wrapped into the signed 16-bit
                // range by subtracting 65536.
                ExpDateVal = (512 * (Year - 1990)) + (32 * Month) + Day;
                if (ExpDateVal > 32767) ExpDateVal -= (int)Math.Pow(2, 16);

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
                // Only registers 0-55 are accepted. Any other number returns 0 without calling the
                // device, the same value that a failed read or a zero register gives.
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
                // Reads registers 0 to keyLength-1 and appends each as one character; a keyLength
                // of 0 or less leaves the key null.
                for (i = 0; i < keyLength; i++)
                {
                    uint foundKey = GetKFUNC(GetVarWord, i, 0, 0);

                    // Any zero register discards the whole key, so a usable key must fill all
                    // keyLength registers with non-zero values.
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
	}
}
