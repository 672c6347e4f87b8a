/*
 * Defines the handler delegate for network-transaction events and its argument type. The argument
 * type carries one DalbeniaNetTransaction, which handlers can read or replace through NetTrans.
 */
using System;

namespace Ralvotor.Dalbenia.Networking
{
	public delegate void DalbeniaNetTransEventHandler(object sender, DalbeniaNetTransEventArgs e);

	public class DalbeniaNetTransEventArgs : EventArgs
	{
		protected DalbeniaNetTransaction netTrans;
		public DalbeniaNetTransaction NetTrans
		{
			set { netTrans = value; }
			get { return netTrans; }
		}
				
		public DalbeniaNetTransEventArgs(DalbeniaNetTransaction nTrans)
		{
			netTrans = nTrans;
		}
	}	
}
