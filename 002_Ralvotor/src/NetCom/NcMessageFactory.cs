/*
 * Routes each incoming request. Auth, login and logout requests are handled here, and every other
 * request goes to the subclass through HandleMessage. Auth and login ask the virtual OnAuth and
 * OnLogin hooks for client info: a non-null result is registered with the server and its Key
 * returned as the token, while null yields a Denied status. Logout looks the client up by token,
 * calls OnLogout, untracks the token and logs. Server must be set through the constructor or the
 * property before auth, login or logout requests arrive.
 */
using System;
using System.Net;

using Ralvotor.NetCom.Messages;

namespace Ralvotor.NetCom
{
	public abstract class NcMessageFactory
	{
        public NcMessageFactory()
        {
        }

		public NcMessageFactory(NcServer server)
		{
			this.server = server;
		}
		
		protected NcServer server = null;
        public virtual NcServer Server
		{
			set { server = value; }
			get { return server; }
		}
        
        public NcResponse ProcessRequest(NcRequest request, IPEndPoint endPt)
        {
            NcResponse ncResp = null;

            // Checks run in this order and the first matching type wins, so a request type derived
            // from one of these three would be taken by that branch.
            if (request is NcAuthRequest)
                ncResp = ProcessAuth((NcAuthRequest)request);
            else if (request is NcLoginRequest)
                ncResp = ProcessLogin((NcLoginRequest)request, endPt);
            else if (request is NcLogoutRequest)
                ncResp = ProcessLogout((NcLogoutRequest)request);
            else
                ncResp = HandleMessage(request);

            return ncResp;
        }

        private NcResponse ProcessAuth(NcAuthRequest request)
        {
            NcClientInfo ci = OnAuth(request);
            
            NcAuthResponse authResp = new NcAuthResponse();

            if (ci != null)
            {
                // The client is registered with the server before its Key is copied into the
                // response as the token.
                server.TrackLogin(ci);

                authResp.Status = NcAuthStatus.Granted;

                // Established common Keylok
                authResp.ServerKey = RalvotorKeylok.staticKeylok.ServerKey;

                // Assign Token
                authResp.Token = ci.Key;

                // Handle PassBack
                authResp.PassBack = ci.PassBack;
            }
            else
            {
                // Only Status is set on denial; the token, server key and passback are left unset.
                authResp.Status = NcAuthStatus.Denied;
            }

            return authResp;
        }
       
        private NcResponse ProcessLogin(NcLoginRequest request, IPEndPoint endPt)
        {
           
            NcClientInfo ci = OnLogin(request);

            NcLoginResponse loginResp = new NcLoginResponse();

            if (ci != null)
            {
                server.TrackLogin(ci);

                loginResp.Status = NcLoginStatus.Granted;

                // Assign Token
                loginResp.Token = ci.Key;
                
                // Handle PassBack
                loginResp.PassBack = ci.PassBack;

                // The endpoint is stored before logClient runs, because logClient reads
                // LastIPAddress and LastPort. Auth requests do not record an endpoint.
                ci.LastIPAddress = endPt.Address;
                ci.LastPort = endPt.Port;

                // Log client information
                logClient(ci, true);
            }
            else
            {
                loginResp.Status = NcLoginStatus.Denied;
            }
            
            return loginResp;
        }

        /// <summary>
        /// Writes a multi-line entry to ErrLg: the header, a blank line, then the local time, IP
        /// address and port, each on its own line. A null client writes nothing.
        /// </summary>
        protected void logClient(NcClientInfo ci, bool bAuthenticated)
        {
            // Log client information
            if (ci != null)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                if (bAuthenticated)
                    sb.Append("A new client has been authenticated.");
                else
                    sb.Append("A client has been logged off due to a log off request.");

                sb.Append(System.Environment.NewLine);
                sb.Append(System.Environment.NewLine);
                sb.Append("Date/Time: ");
                sb.Append(System.DateTime.Now.ToString());
                sb.Append(System.Environment.NewLine);
                sb.Append("IP Address: ");
                sb.Append(ci.LastIPAddress.ToString());
                sb.Append(System.Environment.NewLine);
                sb.Append("Port: ");
                sb.Append(ci.LastPort.ToString());
                sb.Append(System.Environment.NewLine);
                sb.Append(System.Environment.NewLine);
                ErrLg.Write(sb.ToString());
            }
        }

        private NcResponse ProcessLogout(NcLogoutRequest request)
        {
           
            NcSeqAck seqAck = new NcSeqAck();

            // The token comes from the request. OnLogout receives the looked-up client before
            // TrackLogout runs, so the hook still sees the client while it is tracked.
            NcClientInfo ci = server.GetClientInfo(request.Token); 

            OnLogout(ci);
            server.TrackLogout(request.Token);

            // Log client information
            logClient(ci, false);

            // Logout is acknowledged with an NcSeqAck, not with a dedicated logout response.
            return seqAck;
        }

        public virtual NcClientInfo OnLogin(NcLoginRequest loginRequest)
        {
            // The default returns a new NcClientInfo, so without an override every login is
            // granted; the same holds for OnAuth below.
            return new NcClientInfo();
        }

        public virtual NcClientInfo OnAuth(NcAuthRequest authRequest)
        {
            return new NcClientInfo();
        }

        public virtual void OnLogout(NcClientInfo logoutClient)
        {
            return;
        }

        /// <summary>
        /// Handles every request that is not auth, login or logout. ProcessRequest returns its
        /// result unchanged.
        /// </summary>
        protected abstract NcResponse HandleMessage(NcRequest request);
	}
}
