using System;
using Ralvotor.NetCom.Messages;

namespace Ralvotor.NetCom
{
    /// <summary>
    /// The states a NetCom transaction ends in.
    /// </summary>
    public enum NcTransState { None, Complete, Timeout, Error }

    /// <summary>
    /// Handles a NetCom transaction response.
    /// </summary>
    public delegate void NcTransactionHandler(NcTransEventArgs args);

    /// <summary>
    /// Encapsulates details of NetCom transactions.
    /// </summary>
    public class NcTransaction
    {
        /// <summary>
        /// A transaction response ready for processing.
        /// </summary>
        public event NcTransactionHandler TransactionResponse;
    
        /// <summary>
        /// The originating request.
        /// </summary>
        public NcRequest Request = null;

        /// <summary>
        /// The server's response.
        /// </summary>
        private NcResponse response = null;

        /// <summary>
        /// The error object if an error occurred.
        /// </summary>
        public Exception error = null;

        /// <summary>
        /// Constructs a NetCom transaction from a given originating request.
        /// </summary>
        /// <param name="request">The associated request.</param>
        public NcTransaction(NcRequest request)
        {
            Request = request;
        }

        /// <summary>
        /// Sets the transaction state to completed and returns the transaction.
        /// </summary>
        public NcResponse Response
        {
            get { return response; }
            set 
            { 
                // The state becomes Complete before handlers run, so they see the finished state
                // and the response.
                response = value;
                State = NcTransState.Complete;
                if (TransactionResponse != null)
                {
                    // Handlers run on the thread that sets Response.
                    TransactionResponse(new NcTransEventArgs(NcTransState.Complete, response));
                }
            }
        }

        /// <summary>
        /// Sets the transaction result to the given reason why it did not complete.
        /// </summary>
        /// <param name="why">The state the transaction ended in.</param>
        public void Incomplete(NcTransState why)
        {
            // The event args carry no response, so handlers get Response as null.
            State = why;
            if (TransactionResponse != null)
            {
                TransactionResponse(new NcTransEventArgs(why));
            }
        }

        /// <summary>
        /// The transaction's state.
        /// </summary>
        public NcTransState State = NcTransState.None;
        /// <summary>
        /// The transaction retry count.
        /// </summary>
        public int Retries = 0;
    }

    /// <summary>
    /// Passes a NetCom transaction response back to the client.
    /// </summary>
    public class NcTransEventArgs : EventArgs
    {
		/// <summary>
		/// Default Constructor
		/// </summary>
        public NcTransEventArgs()
        {
        }

        /// <summary>
        /// Constructs transaction event args with a particular state and response.
        /// </summary>
        /// <param name="state">The transaction state.</param>
        /// <param name="response">The transaction response.</param>
        public NcTransEventArgs(NcTransState state, NcResponse response)
        {
            State = state;
            Response = response;
        }

        /// <summary>
        /// Constructs transaction event args with a particular state.
        /// </summary>
        /// <param name="state">The transaction state.</param>
        public NcTransEventArgs(NcTransState state)
        {
            // Response stays null for transactions that did not complete.
            State = state;
        }
        /// <summary>
        /// State
        /// </summary>
        public NcTransState State = NcTransState.None;
        /// <summary>
        /// Response
        /// </summary>
        public NcResponse Response = null;
    }
}
