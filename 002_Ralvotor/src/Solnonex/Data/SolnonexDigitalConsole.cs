using System;
using System.Text;

namespace Ralvotor.Solnonex.Data
{
	/// <summary>
	/// This class is the in memory representation of a digital console. It can represent a MACon, NACP
	/// AIK or AConRF.
	/// </summary>
	[Serializable]
	public class SolnonexDigitalConsole : SolnonexCard, ILinkable, IStateNotifier
	{
		#region Field Members

		private SolnonexSystem system = null;
		private int port = 0;
		private T1Type t1Type = T1Type.D4;
		private bool isB8zs = false;
		private int t1RunLength = 0;
		/// <summary>
		/// The default of one data slot applies until a value is assigned.
		/// </summary>
		private int t1DataSlots = 1;
		private int pcmBus = 0;
		private int ncControl = 0;
		private int cnConnection = 0;
		private int ncHeartBeat = 0;
		private int networkMax = 0;
		private bool errorReporting = false;
		private int queryTime = 0;
		private int silentTime = 0;
		private int transpondAttempts = 0;
		private int redirAttempts = 0;
		private int stunAttempts = 0;
		private int minRoamTime = 0;
		private int transpondInterval = 0;
		private int esnAttempts = 0;
		private int apmAttempts = 0;
		private bool emergencyPriGroup = false;

		#endregion

		#region Constructors
		#endregion

		#region Properties

		/// <summary>
		/// The parenting SolnonexSystem.
		/// </summary>
		public SolnonexSystem System
		{
			get { return system; }
			set { system = value; }
		}

		/// <summary>
		/// The Serial port connecting the NACP to the Solnonex.
		/// </summary>
		public int Port
		{
			get { return port; }
			set { port = value; }
		}

		/// <summary>
		/// The carrier type related to this console's PCM Bus.
		/// </summary>
		public T1Type T1Type
		{
			get { return t1Type; }
			set { t1Type = value; }
		}

		/// <summary>
		/// Zero bit supression.
		/// </summary>
		public bool IsB8ZS
		{
			get { return isB8zs; }
			set { isB8zs = value; }
		}

		/// <summary>
		/// Length of the run supression in use;
		/// </summary>
		public int T1RunLength
		{
			get { return t1RunLength; }
			set { t1RunLength = value; }
		}

		/// <summary>
		/// Number of data slots activated.
		/// </summary>
		public int T1DataSlots
		{
			get { return t1DataSlots; }
			set { t1DataSlots = value; }
		}

		/// <summary>
		/// Pcm Bus
		/// </summary>
		public int PcmBus
		{
			get { return pcmBus; }
			set { pcmBus = value; }
		}
		
		/// <summary>
		/// Network Control
		/// </summary>
		public int NcControl
		{
			get { return ncControl; }
			set { ncControl = value; }
		}

		/// <summary>
		/// Console Node connection
		/// </summary>
		public int CnControl
		{
			get { return cnConnection; }
			set { cnConnection = value; }
		}

		/// <summary>
		/// The settings from here down are stored exactly as assigned, with no range checks in this
		/// class.
		/// </summary>
		public int NcHeartBeat
		{
			get { return ncHeartBeat; }
			set { ncHeartBeat = value; }
		}

		public int NetworkMax
		{
			get { return networkMax; }
			set { networkMax = value; }
		}

		public bool ErrorReporting
		{
			get { return errorReporting; }
			set { errorReporting = value; }
		}
		
		public int QueryTime
		{
			get { return queryTime; }
			set { queryTime = value; }
		}

		public int SilentTime
		{
			get { return silentTime; }
			set { silentTime = value; }
		}

		public int TranspondAttempts
		{
			get { return transpondAttempts; }
			set { transpondAttempts = value; }
		}

		public int RedirAttempts
		{
			get { return redirAttempts; }
			set { redirAttempts = value; }
		}

		public int StunAttempts
		{
			get { return stunAttempts; }
			set { stunAttempts = value; } 
		}

		public int MinRoamTime
		{
			get { return minRoamTime; }
			set { minRoamTime = value; } 
		}

		public int TranspondIterval
		{
			get { return transpondInterval; }
			set { transpondInterval = value; } 
		}

		public int EsnAttempts
		{
			get { return esnAttempts; }
			set { esnAttempts = value; }
		}

		public int ApmAttempts
		{
			get { return apmAttempts; }
			set { apmAttempts = value; } 
		}

		public bool EmergencyPriGroup
		{
			get { return emergencyPriGroup; }
			set { emergencyPriGroup = value; } 
		}

		#endregion

		#region Method Overloads

		/// <summary>
		/// The key combines a fixed prefix with the card address, so two consoles with the same
		/// Address produce the same key.
		/// </summary>
		public override string GetKey()
		{
			StringBuilder keyBld = new StringBuilder();

			keyBld.Append("NTSDIGICONSOLE:");
			keyBld.Append(Address.ToString());
			
			return keyBld.ToString();
		}
		#endregion


		#region ILinkable Implementation
		#region Delegates
		#endregion

		#region Methods
		/// <summary>
		/// Creates a link between this class instance and another object instance.
		/// </summary>
		/// <param name="linkPartner"></param>
		/// <returns>True if successful, false otherwise.</returns>
		public bool CreateLink(ILinkable linkPartner)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public bool RemoveLink()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion

		#region Properties
		public ILinkable Link
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		public LinkCondition Condition
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
		}
		}

		public SolnonexObject LinkContext
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		public Ralvotor.Solnonex.Alerts.SolnonexAlertDictionary LinkAlerts
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}
		#endregion


		#endregion
	}
}
