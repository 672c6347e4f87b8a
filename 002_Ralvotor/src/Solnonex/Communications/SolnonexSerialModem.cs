using System;
using System.Text;
using System.Threading;
using System.Runtime;
using System.ComponentModel.Design;

using Ralvotor.Solnonex.Data;

namespace Ralvotor.Solnonex.Communications
{
	/// <summary>
	/// A subclass of the abstract SolnonexSerialComm that automates the operation of a modem at an SOLNONEX site.
	///	</summary>
	public class SolnonexSerialModem : SolnonexSerialComm
	{
		#region Delegates / Events
		/// <summary>
		/// Overridable delegate and event signiture.
		/// </summary>
		public event DialEventHandler DialEvent;
		#endregion

		#region Private/Protected Members
		private System.Threading.Thread dialThread;
		/// <summary>
		/// Ten seconds is the limit while checking that the modem answers "at". DialWorker raises
		/// it before dialing.
		/// </summary>
		private System.Timers.Timer askTimeout = new System.Timers.Timer(10000.0);
		private volatile bool timeOut;
		private string dialCommand = "ATDT";
		private bool isSp = false;
		private string spSend = null;
		private string spExpect = null;
		private int spDelay = 0;
		private SolnonexSerialModemConnectArgs smca = null;
		private string dialNumber;
		private string[] dialExpect = new string[] { "CONNECT", "NO CARRIER", "BUSY", "ERROR" };
		#endregion
		
		#region Construction
		/// <summary>
		/// Creates a new SolnonexSerialModem instance.
		/// </summary>
		/// <param name="target"></param>
		public SolnonexSerialModem(SolnonexSerialConTarget target)
			: base(target)
		{
			askTimeout.Elapsed += new System.Timers.ElapsedEventHandler(askTimeout_Elapsed);
		}
		#endregion

		#region Events
		/// <summary>
		/// Runs on a timer thread. The flag is volatile so the loop in Ask sees the change.
		/// </summary>
		private void askTimeout_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			timeOut = true;	// Inform the WaitForConnection thread that is is time to stop waiting.
		}
		#endregion

		#region Methods
		/// <summary>
		/// Overriden from SolnonexSerialComm.Connect.
		/// </summary>
		/// <param name="args"></param>
		public override void Connect(object args)
		{
			// Keeps the base class from raising Connected when the port opens. Connected is raised
			// only after the dial succeeds.
			supressConnectedEvent = true;
			smca = args as SolnonexSerialModemConnectArgs;
			if (smca != null)
			{
				dialNumber = smca.DialNumber;
				isSp = smca.IsSwitchPort;
				spDelay = smca.SwitchPortDelay;
				if (isSp)
				{
					if (smca.SwitchPortSend != null)
					{
						spSend = smca.SwitchPortSend;
						spExpect = smca.SwitchPortExpect;
					}
					else isSp = false;
				}
				base.Connect(args);
				// DTR is raised, then there is a 500 ms pause before checking the port, to give
				// the modem time to become ready.
				DtrEnable = true;
				Thread.Sleep(500);
				if (IsPortOpen)
				{
					dialThread = new Thread(new ThreadStart(DialWorker));
					dialThread.Start();
				}
			}
			else
				throw (new ArgumentException("SolnonexSerialModem received the wrong connection arguments."));
		}

		/// <summary>
		/// Overriden from SolnonexSerialComm.Disconnect.
		/// </summary>
		/// <param name="args"></param>
		public override void Disconnect(object args)
		{
			DtrEnable = false;
			base.Disconnect(args);
		}

		#region Threads
		private void DialWorker() 
		{
			textMode = true;

			string dialResponse;
			// Three empty lines are sent before the modem is checked with "at".
			for (int i = 0; i < 3; i++)
				WriteLineToPort("");
			Thread.Sleep(100);
			if (Ask("at", "OK") != null)
			{
				// Dialing may take up to 60 seconds. The longer limit also applies to the switch
				// port exchange that follows.
				askTimeout.Interval = 60000;
				if ((dialResponse = Ask(dialCommand + dialNumber, dialExpect)) != null)
				{
					switch (dialResponse)
					{
						case "CONNECT":
							timeOut = false;
							askTimeout.Start();
							while (!CdHolding && !timeOut) Thread.Sleep(50);
							askTimeout.Stop();
							if (!CdHolding)
							{
								FireDialEvent(DialEventStatus.NoCarrier);
								break;
							}
							if (isSp)
							{
								if (spExpect != null)
								{
									// Tries up to five times. The connection is reported whether
									// or not the expected reply arrived.
									for (int i = 0; i < 5; i++)
									{
										if(Ask(spSend, spExpect) != null) break;
									}
								}
								else WriteToPort(spSend);
								if (spDelay != 0) Thread.Sleep(spDelay);
							}
							FireDialEvent(DialEventStatus.Connect);
							FireConnected(this, new SolnonexConnectedEventArgs(port.BaudRate.ToString(), smca));
							textMode = false;
							break;

						case "ERROR":
							FireDialEvent(DialEventStatus.Error);
							break;

						case "NO CARRIER":
							FireDialEvent(DialEventStatus.NoCarrier);
							break;

						case "BUSY":
							FireDialEvent(DialEventStatus.Busy);
							break;
					}
				}
				else
				{
					FireDialEvent(DialEventStatus.Error);
				}
			}
			else
			{
				FireDialEvent(DialEventStatus.NoModem);
			}
			// Text mode is turned off on every exit path, including failures.
			textMode = false;
		}
		#endregion

		#region Serial Port Utilities
		private string Ask(string send, string expect)
		{
			return Ask(send, new string[] { expect });
		}

		private string Ask(string send, string[] expect)
		{
			string retStr = null;
			// Each exchange starts with a fresh buffer, so replies to earlier commands cannot
			// match. FireDialEvent reports only the text from the last exchange.
			inTextBuf = new StringBuilder(TEXT_BUF_LEN);
			WriteLineToPort(send);
			timeOut = false;
			askTimeout.Start();
			while (!timeOut)
			{
				lock (inTextBuf)
				{
					for (int i = 0; i < expect.Length; i++)
					{
						// Matching is case-insensitive and looks for the text anywhere in the
						// reply. If several entries match, the first one in the expect list wins.
						if (inTextBuf.ToString().ToUpper().Contains(expect[i].ToUpper()))
						{
							retStr = expect[i];
							break;
						}
					}
					if (retStr != null) break;
					else System.Threading.Monitor.Wait(inTextBuf, 100);
				}						
			}
			askTimeout.Stop();

			return retStr;
		}
		#endregion

		#region Local Events
		/// <summary>
		/// This is called for each dial event.
		/// </summary>
		/// <param name="status"></param>
		protected void FireDialEvent(DialEventStatus status)
		{
			DialEventArgs dea = new DialEventArgs();

			dea.FromModem = inTextBuf.ToString();
			dea.Status = status;

			if (DialEvent != null)
				DialEvent(this, dea);
		}
		#endregion
		#endregion

		#region Property Overrides
		/// <summary>
		/// Dial Method AT command.
		/// </summary>
		public string DialCommand 
		{
			get { return dialCommand; }
			set { dialCommand = value; }
		}
		#endregion
	}

	/// <summary>
	/// Arguments from the modems dial event.
	/// </summary>
	public class DialEventArgs: EventArgs
	{
		/// <summary>
		/// The event status.
		/// </summary>
		public DialEventStatus Status = DialEventStatus.Dialing;

		/// <summary>
		/// The modem's textual response to the dial.
		/// </summary>
		public string FromModem = null;
	}

	/// <summary>
	/// Modem connecting arguments.
	/// </summary>
	public class SolnonexSerialModemConnectArgs : SolnonexSerialConnectionArgs, ICloneable
	{
		#region Fields
		/// <summary>
		/// The number to dial to establish the communication channel.
		/// </summary>
		public string DialNumber;
		/// <summary>
		/// Specifies that this modem is a switch port modem.
		/// </summary>
		public bool IsSwitchPort;
		/// <summary>
		/// The special send string that should trigger the other site to switch from modem to this modem
		/// in order to use the dedicated dialup port for transactions.
		/// </summary>
		public string SwitchPortSend = null;
		/// <summary>
		/// The reponse expected from the other site (in respose to the Switch Port Send) before switching
		/// to the SDM for SDM transactions.
		/// </summary>
		public string SwitchPortExpect = null;
		/// <summary>
		/// A time to wait node to node commuincations are activated before initiating a switch port
		/// modem transaction.
		/// </summary>
		public int SwitchPortDelay = 0;
		#endregion

		#region ICloneable Members

		/// <summary>
		/// Create a complete copy of this instance.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			SolnonexSerialModemConnectArgs clone = new SolnonexSerialModemConnectArgs();

			// Null strings are left null in the copy.
			if (DialNumber != null)
				clone.DialNumber = (string)DialNumber.Clone();
			if (SwitchPortSend != null)
				clone.SwitchPortSend = (string)SwitchPortSend.Clone();
			if (SwitchPortExpect != null)
				clone.SwitchPortExpect = (string)SwitchPortExpect.Clone();
			clone.IsSwitchPort = IsSwitchPort;
			clone.SwitchPortDelay = SwitchPortDelay;
			return clone;
		}

		#endregion
	}
}
