/*
 * Runs a single license check for the SiteRunner client product, started from Main, using the
 * protected helpers and fields inherited from KeylokDongle. With a debugger attached it fills
 * placeholder values. Otherwise it checks presence, authorizes reads, reads the client counts and
 * server key, compares register 53 with the id set in the constructor, and derives isInstalled
 * from the final failCode. No event is raised, so results stay in the inherited fields.
 */
using System;
using System.Diagnostics;

namespace Ralvotor
{
    /// <summary>
    /// Handles all communication to the dongle
    /// </summary>
    public class SiteRunnerClientKeylok : KeylokDongle
    {
        const int SizeBuff = 1024;     // 1K read buffer for files

        #region Constructors
        /// <summary>
        /// Creates a new client dongle handler for the site runner client product
        /// </summary>
        public SiteRunnerClientKeylok()
		{
			// Register 53 must hold the numeric value of RalvotorProduct.SiteRunnerClient for the
			// check to pass.
			productId = (ushort)RalvotorProduct.SiteRunnerClient;
		}
		#endregion

        #region Main
        /// <summary>
        /// Base static main method
        /// </summary>
        public static void Main()
        {
            SiteRunnerClientKeylok dkl = new SiteRunnerClientKeylok();

            dkl.Run();
        }
        #endregion

        #region Run
        /// <summary>
        /// Core of the Client Dongle.  Sets the dongle info for each authorized client
        /// </summary>
        private void Run()
		{
			// Under a debugger the device is skipped, and the client gets zero authorized and zero
			// maximum clients with failCode None.
			if (System.Diagnostics.Debugger.IsAttached)
			{
				if (dummyClients == null) dummyClients = new Clients();
				dummyClients.AuthorizedClients = 0;
				dummyClients.MaxClients = 0;

				serverKey = Crypto.Encrypt("SrServer4InternalUse");
				errorText = null;
				infoText = null;
				failCode = FailureCode.None;
				clientLicences = dummyClients;
				
				isInstalled = true;
			}
			else
			{
				try
				{
					errorTimestamp = DateTime.Now;
					infoText = null;
					errorText = null;

					// is it installed?
					if (IsPresent())  // key present
					{
						// is it authenticated?
						AuthorizeRead();
						// The counts from registers 54 and 55 are stored but not compared; only
						// the server key and the product id decide the outcome.
						if (clientLicences == null) clientLicences = new Clients();
						clientLicences.AuthorizedClients = KeylokDongle.ReadRegister(54);
						clientLicences.MaxClients = ReadRegister(55);

						string sKey = GetServerKey(20);
						if ( sKey != null )
						{
							serverKey = Crypto.Encrypt(sKey);
							failCode = FailureCode.None;
						}
						else
						{
							serverKey = null;
							errorText = "WARNING: USB dongle is unassigned.";
							failCode = FailureCode.NoServerKey;
						}
						// Checked after the server key, so a product-id mismatch replaces either a
						// NoServerKey or a None result.
						ushort dongleProductId = ReadRegister(53);
						if (dongleProductId != productId)  // it is not for the correct software
						{
							if ( dongleProductId == 0 )  // unconfigured
							{
								errorText = "WARNING: USB dongle is not configured for any software.";
								failCode = FailureCode.Unconfigured;
							}
							else
							{
								errorText = "WARNING: USB dongle is not for current software package.";
								failCode = FailureCode.WrongSoftware;
							}
						}

					}
					else  // key not present
					{
						errorText = "WARNING: USB dongle not installed.";
						failCode = FailureCode.NoKey;
						isInstalled = false;
					}

					// after all the checks... (check for failure)
					if (failCode != FailureCode.None)  // there was a failure
					{
						// Any failure clears isInstalled even when IsPresent set it true.
						infoText = "INFO: Server will remain in a stopped state until the problem is addressed.";
						isInstalled = false;
					}
					else
					{
						isInstalled = true;  // installed
					}

					// remember any status change
					if (lastFailure != failCode || isFirstRun)
					{
						// Only records the new code; since nothing is published here, the change
						// is visible only through the fields.
						lastFailure = failCode;
						isFirstRun = false;
					}

				}
				catch (Exception)  // any problems???
				{
				}
			}
		}
		#endregion
    }
}
