/*
 * Carries an assembled message holder, and the network message parsed from it, to handlers of the
 * packaged-message event. Both values are settable, and the parameterless constructor leaves them
 * null.
 */
using System;

namespace Ralvotor.Dalbenia.Networking
{
    /// <summary>
	/// Used by factory to handle the create of messages.
	/// </summary>
    public class DalbeniaNetMsgPackagedEventArgs : EventArgs
	{
        private DalbeniaNetMsgHolder msgHolder;
        public DalbeniaNetMsgHolder MsgHolder
        {
            get { return msgHolder; }
            set { msgHolder = value; }
        }

        private DalbeniaNetMsg packagedNetMsg = null;
        public DalbeniaNetMsg Message
        {
            get { return packagedNetMsg; }
            set { packagedNetMsg = value; }
        }
			
		public DalbeniaNetMsgPackagedEventArgs()
		{
		}
		
		public DalbeniaNetMsgPackagedEventArgs(DalbeniaNetMsgHolder inMsgHolder, DalbeniaNetMsg inPackagedMsg)
		{
            msgHolder = inMsgHolder;
			packagedNetMsg = inPackagedMsg;
		}
	}
}
