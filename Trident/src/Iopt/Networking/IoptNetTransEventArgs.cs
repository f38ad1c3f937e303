/*
 * Event data passed to TransactionComplete handlers. It carries the transaction that finished, so
 * a handler can read its outcome flags, description and received reply. The setter lets a handler
 * swap that reference.
 */
using System;

using Trident.Nts.Communications;

using Trident.Iopt.Communications.Messages;
using Trident.Iopt.Networking.Messages;

namespace Trident.Iopt.Networking
{
    /// <summary>
    /// Summary description for IoptNetTransEventArgs.
    /// </summary>
    public class IoptNetTransEventArgs : EventArgs
    {
        protected IoptNetTransaction netTrans;

        public IoptNetTransaction NetTrans
        {
            get
            {
                return this.netTrans;
            }
            set
            {
                this.netTrans = value;
            }
        }
        public IoptNetTransEventArgs(IoptNetTransaction nTrans)
        {
            this.netTrans = nTrans;
        }
    }
}
