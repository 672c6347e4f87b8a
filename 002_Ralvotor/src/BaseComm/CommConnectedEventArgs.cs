using System;

namespace Ralvotor.BaseComm
{
	/// <summary>
	/// ConnectArgs and the public connectArgs field share one value, so a write through either is
	/// seen by the other.
	/// </summary>
	public class CommConnectedEventArgs : EventArgs
	{
		private string connectionSpeed = "";

		public string ConnectionSpeed
		{
			get {return connectionSpeed;}
			set {connectionSpeed = value;}
		}

		public object connectArgs = null;

		/// <summary>
		/// Additional information sent with the connected notification. For instance,
		/// Will return an integer IP address of a WSC client if this event is triggered
		/// from a server.
		/// </summary>
		public object ConnectArgs
		{
			get {return connectArgs;}
			set {connectArgs = value;}
		}

		/// <summary>
		/// Leaves ConnectArgs null.
		/// </summary>
		public CommConnectedEventArgs(string connectionSpeed)
		{
			this.connectionSpeed = connectionSpeed;
		}

		public CommConnectedEventArgs(string speed, object connectionArgs)
		{
			connectionSpeed = speed;
			connectArgs = connectionArgs;
		}
	}
}
