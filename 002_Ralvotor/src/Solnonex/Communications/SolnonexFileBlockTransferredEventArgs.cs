/*
 * Event data reporting progress of a block file transfer: the index of the block just transferred
 * and the total byte count so far. ToString gives a short label, for example Transferred Block 7
 * for index 7.
 */
using System;
using Ralvotor.Solnonex.Communications;

namespace Ralvotor.Solnonex.Communications
{
    public class SolnonexFileBlockTransferredEventArgs : EventArgs
    {
        private ushort transferredBlockIndex = 0;
        private int totalTransferredBytes = 0;

        public ushort TransferredBlockIndex
        {
            get { return this.transferredBlockIndex; }
            set { this.transferredBlockIndex = value; }
        }

        public int TotalTransferredBytes
        {
            get { return this.totalTransferredBytes; }
            set { this.totalTransferredBytes = value; }
        }

        public SolnonexFileBlockTransferredEventArgs(ushort blockIndex, int totalTransBytes)
        {
            this.transferredBlockIndex = blockIndex;
            this.totalTransferredBytes = totalTransBytes;
        }

        public override string ToString()
        {
            return "Transferred Block " + this.transferredBlockIndex.ToString();
        }
    }
}
