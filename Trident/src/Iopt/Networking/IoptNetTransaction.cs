/*
 * Sends one network message and reports how it ended. The message is split into parts by the
 * engine's factory, and each part goes out as a synchronous serial pass-through transaction that
 * expects an NtsAck. When every part has that serial ack, a timer is started. The transaction then
 * waits for a network ack of every part and, if ExpectedMsgTypes is not empty, for a reply tied to
 * the message's UMID. A serial failure, timer expiry past the retry limit, or a matching ack or
 * reply sets the flags and raises TransactionComplete. Set MsgToSend and ExpectedMsgTypes before
 * Transact, because the handlers read them from event and timer threads.
 */
using System;
using System.Threading;

using Trident.Nts.Communications;

using Trident.Iopt.Communications.Messages;
using Trident.Iopt.Networking.Messages;

namespace Trident.Iopt.Networking
{
    /// <summary>
    /// Summary description for IoptNetTransaction.
    /// </summary>
    public class IoptNetTransaction : IDisposable
    {
        protected IoptNetMsgEngine netMsgEngine;
        protected IoptNetMsg msgToSend;
        protected IoptNetMsg msgReceived;
        /// <summary>
        /// Holds Type objects. Each entry needs a parameterless constructor, because the hook and
        /// unhook methods create an instance of it to read its Category.
        /// </summary>
        protected System.Collections.ArrayList expectedMsgTypes = new System.Collections.ArrayList();

        protected System.Threading.Timer tmr;
        /// <summary>
        /// Rebuilt on every Transact, including retries. It is keyed by part number, which the
        /// serial transaction Tag and the network ack's AckedMsgPart both refer to. Its UMID is
        /// compared with a reply's RespToUMID.
        /// </summary>
        protected IoptNetMsgHolder partsHolder;

        /// <summary>
        /// Scaled by the part count to give the network timeout; for example 3 parts give 15000 ms.
        /// </summary>
        protected int timeOutMsPerPart = 5000;
        /// <summary>
        /// Counts timer expiries. With maxNetRetries at 0, the first expiry ends the transaction as
        /// a net timeout.
        /// </summary>
        protected int netRetries = 0;
        protected int maxNetRetries = 0;

        protected string description = "";
        protected bool bIsComNak = false;
        protected bool bIsComTimeout = false;
        protected bool bIsNetTimeout = false;
        protected bool bIsComplete = false;

        public event IoptNetTransEventHandler TransactionComplete;

        public int TimeOutMsPerPart
        {
            get
            {
                return this.timeOutMsPerPart;
            }
            set
            {
                this.timeOutMsPerPart = value;
            }
        }

        public int MaxNetRetries
        {
            get
            {
                return this.maxNetRetries;
            }
            set
            {
                this.maxNetRetries = value;
            }
        }

        public string Description
        {
            get
            {
                return this.description;
            }
        }
        public bool IsComNak
        {
            get
            {
                return this.bIsComNak;
            }
        }
        public bool IsComTimeout
        {
            get
            {
                return this.bIsComTimeout;
            }
        }
        public bool IsNetTimeout
        {
            get
            {
                return this.bIsNetTimeout;
            }
        }
        public bool IsComplete
        {
            get
            {
                return this.bIsComplete;
            }
        }
        /// <summary>
        /// A transaction that ended by net timeout or serial NAK has IsComplete true but IsSuccess
        /// false, so check IsSuccess for the outcome.
        /// </summary>
        public bool IsSuccess
        {
            get
            {
                return (!(this.bIsComNak || this.bIsComTimeout || this.bIsNetTimeout ) && this.bIsComplete);
            }
        }

        public IoptNetMsg MsgToSend
        {
            get
            {
                return this.msgToSend;
            }
            set
            {
                this.msgToSend = value;
            }
        }
        public IoptNetMsg MsgReceived
        {
            get
            {
                return this.msgReceived;
            }
        }
        public System.Collections.ArrayList ExpectedMsgTypes
        {
            get
            {
                return this.expectedMsgTypes;
            }
            set
            {
                this.expectedMsgTypes = value;
            }
        }

        public IoptNetTransaction(IoptNetMsgEngine inNetMsgEngine)
        {
            this.netMsgEngine = inNetMsgEngine;
        }
        /// <summary>
        /// When MsgToSend is null this does nothing and no completion event is raised. Any
        /// exception is logged and rethrown to the caller; on a retry, that caller is tmr_Tick.
        /// </summary>
        public void Transact()
        {
            try
            {
                if (this.msgToSend != null)
                {
                    IoptNetMsgFactory netFactory = this.netMsgEngine.NetMsgFactory;
                    partsHolder = netFactory.WrapNetMsg(this.msgToSend);
                    // The ack and reply handlers are subscribed before any part is sent, so an
                    // answer that arrives during sending is not lost.
                    this.hookupAckEvent();
                    this.hookupExpectedMsgEvents();
                    foreach (System.Collections.Generic.KeyValuePair<int, IoptNetMsgPart> de in partsHolder.MsgParts)
                    {
                        IoptNetMsgPart lclNetMsgPart = de.Value;
                        NtsTransaction comTrans = this.netMsgEngine.ComMsgEngine.CreateTransaction();
                        IoptPassThruSend pts = new IoptPassThruSend(lclNetMsgPart.ToBytes());
                        pts.DestHSID = lclNetMsgPart.DestHSID;
                        comTrans.MessageToSend = pts;
                        // The part's key travels as the Tag so the completion handler can mark the
                        // right part as serially acked.
                        comTrans.Tag = de.Key;
                        comTrans.ExpectMessageTypes.Add(typeof(Trident.Nts.Communications.Messages.NtsAck));
                        comTrans.TransactionComplete += this.comTrans_TransactionComplete;
                        comTrans.SyncronousTransact();
                    }
                }
            }
            catch (Exception exc)
            {
                ErrLg.Write(exc.ToString());
                throw;
            }
        }

        /// <summary>
        /// Each serial transaction's completion removes this handler from that transaction. A
        /// successful one marks its part serially acked and may start the network timer. A failed
        /// one ends the whole network transaction.
        /// </summary>
        protected void comTrans_TransactionComplete(object sender, Trident.Nts.Communications.NtsTransactionEventArgs args)
        {
            if (args.NtsTransaction != null)
            {
                args.NtsTransaction.TransactionComplete -= this.comTrans_TransactionComplete;
                if (args.NtsTransaction.IsSuccess)
                {
                    if (!this.bIsComplete)
                    {
                        // Just in case they send them out of order...  verify the tag
                        // of the completed transaction is still in the parts collection.
                        int pKey = (int)args.NtsTransaction.Tag;
                        IoptNetMsgPart partNetMsg = null;
                        if (this.partsHolder.MsgParts.TryGetValue(pKey, out partNetMsg))
                        {
                            partNetMsg.IsComAcked = true;
                        }

                        // Example: 4 parts at the default 5000 ms give a 20000 ms timeout that
                        // covers all network acks and any reply.
                        if (partsHolder.IsAllPartsComAcked())
                        {
                            // Start the net time out once all parts were sent.
                            int timeOut = timeOutMsPerPart * partsHolder.MsgParts.Count;
                            // The period equals the due time, but tmr_Tick disposes the timer
                            // first thing, so it acts as a single expiry.
                            this.tmr = new System.Threading.Timer(new System.Threading.TimerCallback(this.tmr_Tick), new object(), timeOut, timeOut);
                        }
                    }
                }
                else
                {
                    // On a serial failure the NAK and timeout flags are copied from the serial
                    // transaction. Both the ack and reply handlers are removed before completion
                    // is raised.
                    this.description = "Serial Communications: " + args.NtsTransaction.Description;
                    this.bIsComNak = (args.NtsTransaction.IsNak | args.NtsTransaction.IsNetNak);
                    this.bIsComTimeout = args.NtsTransaction.IsTimeout;
                    this.unHookAckEvent();
                    this.unhookExpectedMsgEvents();
                    this.bIsComplete = true;

                    this.raiseTransComplete();
                }
            }
        }//End Private Sub comTrans_TransactionComplete
        /// <summary>
        /// Runs on a timer thread when the network acks or reply did not arrive in time.
        /// </summary>
        private void tmr_Tick(object dat)
        {
            try
            {
                this.disposeTimer();
                // The post-increment compares the old count. With maxNetRetries 2, the expiries
                // seen at counts 0 and 1 resend the message, and the third gives a net timeout, so
                // there are three attempts in all.
                if (this.netRetries++ >= this.maxNetRetries)
                {
                    this.description = "Net Timeout";
                    this.bIsNetTimeout = true;
                    this.unHookAckEvent();
                    this.unhookExpectedMsgEvents();
                    this.bIsComplete = true;

                    this.raiseTransComplete();
                }
                else
                {
                    // The handlers are removed before resending because Transact subscribes them
                    // again. Without this step each retry would add another subscription.
                    this.unHookAckEvent();
                    this.unhookExpectedMsgEvents();
                    this.Transact();
                }
            }
            catch (Exception exc)
            {
                // A failure in a resend, such as an exception rethrown by Transact, is reported as
                // a net timeout carrying the exception's message.
                ErrLg.Write(exc.ToString());
                this.unHookAckEvent();
                this.unhookExpectedMsgEvents();
                this.description = exc.Message;
                this.bIsNetTimeout = true;
                this.bIsComplete = true;
                this.raiseTransComplete();
            }
        }
        /// <summary>
        /// Does nothing when no timer exists, so the completion paths and Dispose can all call it.
        /// </summary>
        private void disposeTimer()
        {
            if (this.tmr != null)
            {
                this.tmr.Dispose();
                this.tmr = null;
            }
        }
        #region INetTransEvent Members
        /// <summary>
        /// The transaction itself is passed in the event args. With no subscribers, nothing is
        /// raised.
        /// </summary>
        protected void raiseTransComplete()
        {
            if (this.TransactionComplete != null)
            {
                this.TransactionComplete(this, new IoptNetTransEventArgs(this));
            }
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Subscribes only when an engine was given. A null engine leaves network acks unhandled.
        /// </summary>
        protected void hookupAckEvent()
        {
            if (this.netMsgEngine != null)
            {
                this.netMsgEngine.AckNakReceived += this.netMsgEngine_AckNakReceived;
            }
        }
        protected void unHookAckEvent()
        {
            if (this.netMsgEngine != null)
            {
                this.netMsgEngine.AckNakReceived -= this.netMsgEngine_AckNakReceived;
            }
        }
        /// <summary>
        /// Types that do not produce an IoptNetMsg, and messages of other categories, subscribe
        /// nothing. Only the NET_CONN category hooks the engine's NetConnMsgReceived event.
        /// </summary>
        protected void hookupExpectedMsgEvents()
        {
            bool bNetConnHandled = false;
            if (this.expectedMsgTypes != null)
            {
                foreach (Type tp in this.expectedMsgTypes)
                {
                    IoptNetMsg netMsg = System.Activator.CreateInstance(tp) as IoptNetMsg;
                    if (netMsg != null)
                    {
                        // bNetConnHandled keeps the handler from being subscribed more than once
                        // when several NET_CONN types are in the list.
                        if (netMsg.Category == IOPT_NET_MSG_CAT.NET_CONN && !bNetConnHandled)
                        {
                            bNetConnHandled = true;
                            this.netMsgEngine.NetConnMsgReceived += this.netMsgEngine_NetConnMsgReceived;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Removes the handler once for each NET_CONN type in the list. Removing a delegate that is
        /// no longer subscribed has no effect, so extra removals are harmless.
        /// </summary>
        protected void unhookExpectedMsgEvents()
        {
            if (this.expectedMsgTypes != null)
            {
                foreach (Type tp in this.expectedMsgTypes)
                {
                    IoptNetMsg netMsg = System.Activator.CreateInstance(tp) as IoptNetMsg;
                    if (netMsg != null)
                    {
                        if (netMsg.Category == IOPT_NET_MSG_CAT.NET_CONN)
                        {
                            this.netMsgEngine.NetConnMsgReceived -= this.netMsgEngine_NetConnMsgReceived;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A reply is accepted only when three conditions hold. Its exact runtime type must be in
        /// ExpectedMsgTypes, since Contains compares Type objects. It must implement
        /// IRespondToNetMsgs. Its RespToUMID must equal the UMID of the current parts holder. Any
        /// other NET_CONN message is ignored and the timer keeps running.
        /// </summary>
        private void netMsgEngine_NetConnMsgReceived(object sender, IoptNetMsgPackagedEventArgs e)
        {
            if (e.Message != null && this.expectedMsgTypes != null)
            {
                if (this.expectedMsgTypes.Count > 0)
                {
                    if (expectedMsgTypes.Contains(e.Message.GetType()))
                    {
                        Trident.Iopt.Networking.Messages.IRespondToNetMsgs netMsgResp = e.Message as Trident.Iopt.Networking.Messages.IRespondToNetMsgs;
                        if (netMsgResp != null)
                        {
                            if (this.partsHolder.UMID == netMsgResp.RespToUMID)
                            {
                                this.msgReceived = e.Message;
                                this.disposeTimer();
                                this.unhookExpectedMsgEvents();
                                this.description = "Net Msg Completed";
                                this.bIsComplete = true;
                                this.raiseTransComplete();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Only IoptNetAck messages are handled; other messages fail the cast and are ignored. An
        /// ack counts only when its part number exists and its UMID matches that part's UMID.
        /// </summary>
        protected void netMsgEngine_AckNakReceived(object sender, IoptNetMsgPackagedEventArgs e)
        {
            IoptNetAck netAck = e.Message as IoptNetAck;
            if (netAck != null && this.msgToSend != null)
            {
                IoptNetMsgPart partNetMsg = null;
                if (this.partsHolder.MsgParts.TryGetValue(netAck.AckedMsgPart, out partNetMsg))
                {
                    if (netAck.AckdUMID == partNetMsg.UMID)
                    {
                        partNetMsg.IsNetAcked = true;
                    }
                }
                // Once every part is network-acked, the ack handler is removed. The transaction
                // completes here only when no reply is expected; otherwise the timer keeps running
                // until a reply arrives.
                if (this.partsHolder.IsAllPartsNetAcked())
                {
                    this.unHookAckEvent();
                    if (this.expectedMsgTypes.Count == 0)
                    {
                        this.disposeTimer();
                        this.description = "Net Msg Completed";
                        this.bIsComplete = true;
                        this.raiseTransComplete();
                    }
                }
            }
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Stops only the timer; any engine subscriptions that are still active are left in place.
        /// </summary>
        public void Dispose()
        {
            this.disposeTimer();
        }
        #endregion
    }
}
