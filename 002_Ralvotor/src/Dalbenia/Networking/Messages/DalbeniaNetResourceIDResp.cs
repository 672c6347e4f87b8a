/*
 * Builds and reads the network-connection response with message ID 17, which answers an earlier
 * message. After the base header it holds a two-byte big-endian UMID at offset 5, then a remote
 * resource from offset 7 on. ParseBytes and ToBytes both run the base class first and then handle
 * those two fields in that order.
 */
#region Using

using System;

#endregion

namespace Ralvotor.Dalbenia.Networking.Messages {
	public class DalbeniaNetResourceIDResp: DalbeniaNetConnMsg, IRespondToNetMsgs {
		#region Fields

		protected UInt16 respToUMID = 0;
		private const int RESP_TO_UMID_POS = 5;
		private const int REMOTE_RESOURCE_POS = 7;
		private const int RESP_TO_UMID_LEN = 2;
		#endregion


		#region NetMsg Overrides
		public override UInt16 MsgID{get{return 17;}}
		public override DALBENIA_NET_MSG_CAT Category{get{return DALBENIA_NET_MSG_CAT.NET_CONN;}}
		#endregion

		#region Accessors
		public UInt16 RespToUMID{get{return respToUMID;} set{respToUMID = value;}}
		public DalbeniaRemoteResource RemoteResource {
			get {return remoteResource;}
			set {remoteResource = value;}
		}
		#endregion
    private DalbeniaRemoteResource remoteResource;

    #region Constructors
		public DalbeniaNetResourceIDResp() {
		}

		public DalbeniaNetResourceIDResp(DalbeniaRemoteResource inResource) {
			remoteResource = inResource;
		}
		#endregion

		#region Ralvotor.Dalbenia.Networking.Messages.DalbeniaNetConnMsg Overrides
		public override void ParseBytes(byte[] buff) {
			base.ParseBytes(buff);
			respToUMID = ByteShift.GetUShortFromBuff(buff, RESP_TO_UMID_POS, ProcType.BigEndian);
			remoteResource = new DalbeniaRemoteResource(buff, REMOTE_RESOURCE_POS);
		}

		public override byte[] ToBytes() {
			byte [] buff = null;
			if(remoteResource != null) {
				// The length grows by the resource's TotalLen plus the two UMID bytes before
				// base.ToBytes runs, because the body is then written into the buffer the base
				// returns. With no resource nothing is built and null is returned.
				this.msgLen += this.remoteResource.TotalLen + RESP_TO_UMID_LEN; 
				buff = base.ToBytes();
				ByteShift.PutUShortInBuff(buff, RESP_TO_UMID_POS, this.respToUMID, ProcType.BigEndian);
				remoteResource.PlaceBytes(buff, REMOTE_RESOURCE_POS);
			}
			return buff;
		}
		#endregion
	}
}
