using System;

namespace Ralvotor.NetCom.Messages
{
    public enum NcLoginStatus { Granted, Denied }

    [Serializable]
    public class NcLoginResponse : NcResponse
    {
        #region Fields

        //UserID field is inherited.  It must be set to 0 because it is not set by client yet.
        public Guid     Token;
        /// <summary>
        /// Status starts as Denied, so a response sent without setting it never reports success.
        /// </summary>
        public NcLoginStatus    Status = NcLoginStatus.Denied;
        public object           PassBack = null;

        #endregion Fields
    }
}
