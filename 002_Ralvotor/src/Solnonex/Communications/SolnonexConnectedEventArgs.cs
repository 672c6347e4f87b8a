using System;

namespace Ralvotor.Solnonex.Communications
{
	/// <summary>
	/// Same shape as CommConnectedEventArgs: ConnectArgs and the public connectArgs field share one
	/// value.
	/// </summary>
	public class SolnonexConnectedEventArgs : EventArgs
	{
		private string connectionSpeed = "";

		public string ConnectionSpeed
		{
			get 
			{
				return connectionSpeed;
			}
			set 
			{
				connectionSpeed = value;
			}
		}

		public object connectArgs = null;

		/// <summary>
		/// Additional information sent with the connected notification. For instance,
		/// Will return an integer IP address of a WSC client if this event is triggered
		/// from a server.
		/// </summary>
		public object ConnectArgs
		{
			get 
			{
				return connectArgs;
			}
			set 
			{
				connectArgs = value;
			}
		}

		public SolnonexConnectedEventArgs(string speed)
		{
			connectionSpeed = speed;
		}

		public SolnonexConnectedEventArgs(string speed, object connectionArgs)
		{
			connectionSpeed = speed;
			connectArgs = connectionArgs;
		}
	}
}
