/*
 * Client side of a request and response exchange with a server, covering login, device
 * authorization and logout. Each public call wraps a request in an NcTransaction, attaches a
 * private completion handler and queues it with Send; sending happens wherever waitingTransactions
 * is drained. When a transaction finishes, its handler reads the state and response, raises
 * LoggedIn or Authorized, lets a subclass react through OnLogin or OnAuth, and then updates
 * isLoggedIn and clientToken. Subscribers can set AllowLogin to false to stop that last step. On a
 * granted authorization the server key is also written to the Keylok device.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Ralvotor.NetCom.Messages;
using System.Threading;

namespace Ralvotor.NetCom
{
	public enum NcLoginResult { Granted, Denied, Timeout, Error, LoggedOut }
	public enum NcAuthResult { Granted, Denied, Error }

	public delegate void NcLoginHandler(NcLoginEventArgs args);
	public delegate void NcAuthHandler(NcAuthEventArgs args);

	public abstract class NcClient
	{
		public int maxRetries = 3;
		public int conTimeout = 10000;

		protected int seqNo = 0;
		protected object seqLock = new object();
		/// <summary>
		/// Shared by every caller of Send and locked on itself; requests only enter it here.
		/// </summary>
		protected Queue<NcTransaction> waitingTransactions = new Queue<NcTransaction>();

		protected bool isLoggedIn = false;
		/// <summary>
		/// Set from the server's token on a granted login or authorization, and replaced with a new
		/// random Guid on logout.
		/// </summary>
		protected Guid clientToken;
		
		public event NcLoginHandler LoggedIn;
		public event NcAuthHandler Authorized;

		protected NcClient()
		{
		}

		public int MaxRetries
		{
			get{return maxRetries;}
			set{maxRetries = value;}
		}

		public int ConTimeout
		{
			get{return conTimeout;}
			set{conTimeout = value;}
		}
	
		/// <summary>
		/// Hands out increasing numbers under seqLock and wraps to 0 instead of overflowing: with
		/// seqNo at MaxValue-1 it returns MaxValue-1, and the next call resets to 0 and returns 0,
		/// so MaxValue itself is never returned.
		/// </summary>
		protected int GetNextSeqNo()
		{
			int result = 0;
			lock(seqLock)
			{
				if(seqNo == Int32.MaxValue)
					seqNo = 0;
				result = seqNo++;
			}
			return result;
		}
	
		public virtual void Login(NcLoginRequest request)
		{
			NcTransaction loginT = new NcTransaction(request);
			loginT.TransactionResponse += new NcTransactionHandler(Login_TransactionResponse);
			Send(loginT);
		}

		/// <summary>
		/// Overload for authorization requests; the reply goes to Auth_TransactionResponse rather
		/// than the login handler.
		/// </summary>
		public virtual void Login(NcAuthRequest request)
		{
			NcTransaction loginT = new NcTransaction(request);
			loginT.TransactionResponse += new NcTransactionHandler(Auth_TransactionResponse);
			Send(loginT);
		}

		/// <summary>
		/// Maps the reply to Granted unless the server said Denied, raises Authorized, then calls
		/// OnAuth. If handlers leave AllowLogin true, it writes the server key to the device and
		/// sets the login state from the final response status.
		/// </summary>
		protected virtual void Auth_TransactionResponse(NcTransEventArgs args)
		{
			StringBuilder ls = new StringBuilder();


			if(args.State == NcTransState.Complete)
			{
				NcAuthResponse response = args.Response as NcAuthResponse;
				if(response != null)
				{
					NcAuthEventArgs loginArgs = null;
					string clientKey = null;

					// A null ServerKey leaves clientKey null, which later marks the result as
					// having no available licence.
					if(response.ServerKey != null) 
						clientKey = Crypto.Decrypt(response.ServerKey);

					NcAuthResult lr = NcAuthResult.Granted;
					if(response.Status == NcAuthStatus.Denied)
						lr = NcAuthResult.Denied;
					if(clientKey == null)
						loginArgs = new NcAuthEventArgs(lr,args.Response,"There was a problem authorizing the client.");
					else
						loginArgs = new NcAuthEventArgs(lr,args.Response);

					// Handlers run before the device is touched, so clearing AllowLogin here skips
					// both the key write and the login state update.
					if(this.Authorized != null)
						this.Authorized(loginArgs);

					OnAuth(args.Response);

					if(loginArgs.AllowLogin)
					{
						try
						{
							if(clientKey != null)
							{
								// The key is written only when the device reports no server key or
								// is unconfigured; with any other fail code, Status stays as the
								// server sent it.
								if(RalvotorKeylok.staticKeylok.FailCode == FailureCode.NoServerKey
									|| RalvotorKeylok.staticKeylok.FailCode == FailureCode.Unconfigured)
								{
									// waitCheck is raised for the span of the device read and
									// write sequence and lowered afterwards.
									RalvotorKeylok.staticKeylok.waitCheck = true;
									if (RalvotorKeylok.Present())
									{
										RalvotorKeylok.AuthRead();
										RalvotorKeylok.AuthWrite();
										RalvotorKeylok.WriteText(0, clientKey);
										RalvotorKeylok.WriteRegister(53, 2);
										// The status is only forced to Granted when the device was
										// found and written.
										response.Status = NcAuthStatus.Granted;
									}
									RalvotorKeylok.staticKeylok.waitCheck = false;
								}
							}
							else
							{
								// Without a key the response is marked Denied, so the check below
								// clears isLoggedIn, and a second Authorized event reports Error.
								response.Status = NcAuthStatus.Denied;
								loginArgs = new NcAuthEventArgs(NcAuthResult.Error,args.Response,"There are no available licenses on the server.");
								if(this.Authorized != null)
									this.Authorized(loginArgs);
							}
						}
						catch(Exception)
						{
							RalvotorKeylok.staticKeylok.IsRunning = true;
						}

						// This reads the possibly changed Status, so a device write can turn a
						// server reply into a login.
						if(response.Status == NcAuthStatus.Granted)
						{
							clientToken = response.Token;
							isLoggedIn = true;
						}
						else
						{
							isLoggedIn = false;
						}
					}
				}
			}
			else
			{
				// Failed transport states raise LoggedIn, not Authorized, so login subscribers
				// also see authorization timeouts and errors.
				if(args.State == NcTransState.Timeout)
				{
					ls.Append("Due to a communication's timeout the client could not authenticate with the server.");
					ErrLg.Write(ls.ToString());
					NcLoginEventArgs e = new NcLoginEventArgs(NcLoginResult.Timeout,null,"Timeout waiting on server to respond.");
					if(LoggedIn != null)
						LoggedIn(e);
				}
				else if(args.State == NcTransState.Error)
				{
					ls.Append("Due to a communication's error the client could not authenticate with the server.");
					ErrLg.Write(ls.ToString());
					NcLoginEventArgs e = new NcLoginEventArgs(NcLoginResult.Error,null,"There was an error while trying to contact the server.");
					if(LoggedIn != null)
						LoggedIn(e);
				}
			}
		}

		protected virtual void OnLogin(NcResponse response)
		{
		}
	
		protected virtual void OnAuth(NcResponse response)
		{
		}

		/// <summary>
		/// Same shape as the authorization handler, without the device step; a Denied reply raises
		/// the event but leaves isLoggedIn unchanged.
		/// </summary>
		private void Login_TransactionResponse(NcTransEventArgs args)
		{
			StringBuilder ls = new StringBuilder();

			if(args.State == NcTransState.Complete)
			{
				NcLoginResponse response = args.Response as NcLoginResponse;
				if(response != null)
				{
					NcLoginResult lr = NcLoginResult.Granted;
					if(response.Status == NcLoginStatus.Denied)
						lr = NcLoginResult.Denied;
					NcLoginEventArgs loginArgs = new NcLoginEventArgs(lr,args.Response);
					if(LoggedIn != null)
						LoggedIn(loginArgs);

					OnLogin(args.Response);

					// Token and state are set only when subscribers allow it and the server
					// granted access.
					if(loginArgs.AllowLogin)
					{
						if(response.Status == NcLoginStatus.Granted)
						{
							clientToken = response.Token;
							isLoggedIn = true;
						}
					}
				}
			}
			else if(args.State == NcTransState.Timeout)
			{
				ls.Append("Due to a communication's timeout the client could not log into the server.");
				ErrLg.Write(ls.ToString());
				NcLoginEventArgs e = new NcLoginEventArgs(NcLoginResult.Timeout,null,"Timeout waiting on server to respond.");
				if(LoggedIn != null)
					LoggedIn(e);
			}
			else if(args.State == NcTransState.Error)
			{
				ls.Append("Due to a communication's error the client could not log into the server.");
				ErrLg.Write(ls.ToString());
				NcLoginEventArgs e = new NcLoginEventArgs(NcLoginResult.Error,null,"There was an error while trying to contact the server.");
				if(LoggedIn != null)
					LoggedIn(e);
			}
		}
		
		public virtual void Logout(NcLogoutRequest request)
		{
			NcTransaction loginT = new NcTransaction(request);
			loginT.TransactionResponse += new NcTransactionHandler(Logout_TransactionResponse);
			Send(loginT);
		}

		/// <summary>
		/// State is cleared whatever the transaction outcome, but LoggedOut is reported only when a
		/// response came back.
		/// </summary>
		private void Logout_TransactionResponse(NcTransEventArgs args)
		{
			clientToken = Guid.NewGuid();
			isLoggedIn = false;
			NcLoginEventArgs logoutArgs = new NcLoginEventArgs();
			logoutArgs.Result = NcLoginResult.LoggedOut;
			if(args.Response != null)
			{
				if(LoggedIn != null)
					LoggedIn(logoutArgs);
			}
		}
	
		/// <summary>
		/// Only queues the transaction; no result is returned, and outcomes arrive through the
		/// transaction's event.
		/// </summary>
		public void Send(NcTransaction trans)
		{
			lock(waitingTransactions)
			{
				waitingTransactions.Enqueue(trans);
			}
		}

		/// <summary>
		/// Sends a request with no completion handler attached, so its reply raises no client
		/// event.
		/// </summary>
		public void Send(NcRequest request)
		{
			NcTransaction trans = new NcTransaction(request);
			Send(trans);
		}

		public bool IsLoggedIn
		{
			get{return isLoggedIn;}
		}
	}

	/// <summary>
	/// Result defaults to Denied and AllowLogin to true; handlers may set AllowLogin false to veto
	/// the login.
	/// </summary>
	public class NcLoginEventArgs : System.EventArgs
	{
		public NcLoginResult Result = NcLoginResult.Denied;
		public string StatusText = "";
		public NcResponse Response = null;
		public bool AllowLogin = true;

		public NcLoginEventArgs()
		{
		}

		public NcLoginEventArgs(NcLoginResult result, NcResponse response)
		{
			this.Result = result;
			Response = response;
		}

		public NcLoginEventArgs(NcLoginResult result, NcResponse response, string statusText)
		{
			this.Result = result;
			StatusText = statusText;
			Response = response;
		}
	}

	/// <summary>
	/// Same fields as NcLoginEventArgs, used for authorization replies.
	/// </summary>
	public class NcAuthEventArgs : System.EventArgs
	{
		public NcAuthResult Result = NcAuthResult.Denied;
		public string StatusText = "";
		public NcResponse Response = null;
		public bool AllowLogin = true;

		public NcAuthEventArgs()
		{
		}

		public NcAuthEventArgs(NcAuthResult result, NcResponse response)
		{
			this.Result = result;
			Response = response;
		}

		public NcAuthEventArgs(NcAuthResult result, NcResponse response, string statusText)
		{
			this.Result = result;
			StatusText = statusText;
			Response = response;
		}
	}
}
