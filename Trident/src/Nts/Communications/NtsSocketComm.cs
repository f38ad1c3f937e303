using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;

namespace Trident.Nts.Communications
{
    /// <summary>
    /// TCP transport that runs one writer thread and one reader thread for its whole lifetime, both
    /// started by the constructor.
    /// </summary>
    public class NtsSocketComm : NtsComm
    {
        /// <summary>
        /// Poll interval in milliseconds, shared by both the reader loop and the writer loop.
        /// </summary>
        private const int POLL_DELAY = 10;
        private NtsSerialFactory factory = null;

        private volatile bool qWriterDie = false;
        private volatile bool qReaderDie = false;
        private Thread writerThread = null;
        private Thread readerThread = null;

        private System.Net.Sockets.Socket sock = null;

        public NtsSocketComm(NtsSerialConTarget target)
        {
            switch (target)
            {
                case NtsSerialConTarget.NtsModemPort:
                    factory = new NtsMessageFactory();
                    break;
                case NtsSerialConTarget.NtsPortalCard:
                    factory = new NtsPortalMessageFactory();
                    break;
                default:
                    factory = new NtsMessageFactory();
                    break;
            }
            // Hook up the handler before the threads start, so the first parsed bytes already
            // reach MessageHandler.
            factory.MessageParsed += this.MessageHandler;
            // start threads
            writerThread = new Thread(this.Writer);
            writerThread.Start();
            readerThread = new Thread(this.Reader);
            readerThread.Start();
        }

        /// <summary>
        /// The first IPv4 address that DNS returns for host, since the socket is IPv4, or the
        /// first address when there is none.
        /// </summary>
        private static IPAddress GetHostAddress(string host)
        {
            IPAddress[] addresses = System.Net.Dns.GetHostAddresses(host);
            IPAddress address = Array.Find(addresses, delegate(IPAddress a) { return a.AddressFamily == AddressFamily.InterNetwork; });
            return address ?? addresses[0];
        }

        public override void Connect(object args)
        {
            SocketConnectionArgs connectArgs = args as SocketConnectionArgs;
            if (connectArgs != null)
            {
                try
                {
                    this.sock = new Socket(AddressFamily.InterNetwork,
                        SocketType.Stream, ProtocolType.Tcp);
                    IPAddress dnsEntry = GetHostAddress(connectArgs.host);
                    // Half the configured timeout, rounded up; a timeout of 5 gives 3 ms.
                    sock.ReceiveTimeout = (int)System.Math.Ceiling(connectArgs.timeout / 2d);
                    sock.Connect(dnsEntry, connectArgs.port);

                    this.FireConnected(this, new NtsConnectedEventArgs("TCP",connectArgs));
                    return;
                    
                }
                catch (SocketException e)
                {
                    Console.WriteLine("Error Connecting:" + e.ToString());
                    // Socket errors with codes not listed here disconnect, so the caller sees
                    // Disconnected.
                    switch (e.ErrorCode)
                    {
                        case 10054:	//Connection reset by peer.
                            Disconnect(null);
                            break;
                        case 10058:
                            Disconnect(null);
                            break;
                        case 10060:
                            Disconnect(null);
                            ErrLg.Write("Could not connect because host was down." + e.ToString());
                            break;
                        case 10061:	//Refused.
                            Disconnect(null);
                            ErrLg.Write("Connection refused!\r\n" + e.ToString());
                            break;
                        case 10064:
                            Disconnect(null);
                            ErrLg.Write("Could not connect because host was down." + e.ToString());
                            break;
                        case 10059:
                            break;
                        case 10062:
                            break;
                        case 10063:
                            break;
                        default:
                            Disconnect(null);
                            break;
                    }
                }
            }
            else
            {
                throw (new ArgumentException("NtsSocketComm can only accept SocketConnectionArgs for connect."));
            }
        }

		/// <summary>
		/// Attempts to connect to an endpoint.  
		/// </summary>
		/// <param name="args">SocketConnectionArgs.  
		/// Note:  SocketConnectionArgs will accept a string, but it would have
		/// to be properly formatted, and represent an existing host to connect 
		/// too.  That is a definate no-no.</param>
		public override string TryConnect(object args)
		{
			// Stays null on success and on the codes below that set nothing; the other failures
			// return text to show.
			string retStr = null;
			SocketConnectionArgs connectArgs = args as SocketConnectionArgs;
			if (connectArgs != null)
			{
				try
				{
					this.sock = new Socket(AddressFamily.InterNetwork,
						SocketType.Stream,ProtocolType.Tcp);
					IPAddress dnsEntry = GetHostAddress(connectArgs.host);
					sock.ReceiveTimeout = (int)System.Math.Ceiling(connectArgs.timeout / 2d);
					sock.Connect(dnsEntry,connectArgs.port);

					this.FireConnected(this, new NtsConnectedEventArgs("TCP", connectArgs));
				}
				catch (SocketException e)
				{
					Console.WriteLine("Error Connecting:" + e.ToString());
					switch(e.ErrorCode)
					{
						case 10054:	//Connection reset by peer.
							Disconnect(null);
							break;
						case 10058:
							Disconnect(null);
							break;
						case 10060:
							Disconnect(null);
							ErrLg.Write("Could not connect because host was down." + e.ToString());
							retStr = string.Format("Could not connect because host {0}:{1} was down.", connectArgs.host,connectArgs.port);
							break;
						case 10061:	//Refused.
							Disconnect(null);
							ErrLg.Write("Connection refused!\r\n" + e.ToString());
							retStr = string.Format("Connection refused at {0}:{1}", connectArgs.host, connectArgs.port);
							break;
						case 10064:
							Disconnect(null);
							ErrLg.Write("Could not connect because host was down." + e.ToString());
							retStr = string.Format("Could not connect because host {0}:{1} was down.", connectArgs.host,connectArgs.port);
							break;
						case 10059:
							break;
						case 10062:
							break;
						case 10063:
							break;
						default:
							Disconnect(null);
							retStr = e.Message;
							break;
					}
				}
			}
			else
			{
				throw(new ArgumentException("NtsSocketComm can only accept SocketConnectionArgs for connect."));
			}
			return retStr;
		}//End of TryConnect

		/// <summary>
		/// Raises Disconnected even when no socket exists, so callers can see it more than once.
		/// </summary>
		public override void Disconnect(object args)
		{
			if (sock != null)
			{
				if (sock.Connected)
				{
					try
					{
						sock.Shutdown(SocketShutdown.Both);
						sock.Close();
					}
					catch (Exception e)
					{
						ErrLg.Write("Error closing connection:" + e.ToString());
					}
				}
				// The reader and writer threads check for null before use, but they can still see
				// this change in the middle of a loop.
				sock = null;
			}
			FireDisconnected(this, null);
		}

		/// <summary>
		/// The reader stops before the writer so that no more acks get queued once the writer has
		/// stopped; each Join waits up to one poll interval.
		/// </summary>
		public override void Dispose()
		{
			qReaderDie = true;
			readerThread.Join();
			qWriterDie = true;
			writerThread.Join();
		}

		public override bool IsPortOpen
		{
			get
			{
				bool retVal = false;
				if (sock != null)
				{
					retVal = sock.Connected;
				}
				return retVal;
			}
		}

        public override void OnConnected()
        {
            base.OnConnected();
        }

		/// <summary>
		/// Called when the connection is closed.
		/// </summary>
		public override void OnDisconnected()
		{
			base.OnDisconnected();
		}

		/// <summary>
		/// Runs on the reader thread through the factory's MessageParsed event.
		/// </summary>
		private void MessageHandler(NtsMessage m)
		{
            // if message requires it, ack it (and send a store/receive ack
            // when the message is ackable).
            if (m.RequireSeqAck)
            {
                lock (outMsgQ)
                {
                    // sent ack
                    NtsSeqAck a = new NtsSeqAck(m.SequencNo);
                    // The sequence ack goes ahead of the store/receive ack, and both are queued
                    // under one lock so that they stay next to each other.
                    outMsgQ.Enqueue(a);
                    if (m is ISrAckable)
                    {
                        SrMsgAck sraMsg = new SrMsgAck((ISrAckable)m);
                        outMsgQ.Enqueue(sraMsg);
                    }
                    // Wakes any thread waiting on the queue; this class's own writer polls instead
                    // of waiting.
                    Monitor.PulseAll(outMsgQ);
                }
            }
            // if not a Dummy message, queue it up
            if (!(m is NtsDummy))
            {
                lock (inMsgQ)
                {
                    // record new message
                    inMsgQ.Enqueue(m);
                    msgsReceived++;
                }
                // send notifications
                this.FireReceive(this, null);
                // FireReceive is raised outside the lock so that handlers can read inMsgQ without
                // a deadlock.
                this.FireNewMessage(this, new NtsMessageReceivedArgs(m));
            }//End of if
		}

		private void Writer()
		{
			while(!qWriterDie)
			{
				if(sock != null)
				{
					if(sock.Connected)
					{
						while(sock != null && outMsgQ.Count > 0)
						{
							try
							{
								// Peek, then Dequeue only after Send succeeds, so a message whose
								// send failed is tried again on the next pass.
								ToNtsMsg msg;
								lock (outMsgQ) { msg = (ToNtsMsg)outMsgQ.Peek(); }
								byte[] buf = factory.ToNtsBytes(msg);
								sock.Send(buf);
								lock (outMsgQ) { outMsgQ.Dequeue(); }
							}
							catch (SocketException e)
							{
								Console.WriteLine("Error Connecting:" + e.ToString());
								switch(e.ErrorCode)
								{
									case 10054:	//Connection reset by peer.
										Disconnect(null);
										break;
									case 10058:
										Disconnect(null);
										break;
									case 10060:
										break;
									case 10061:	//Refused.
										Disconnect(null);
										ErrLg.Write("Connection refused!\r\n" + e.ToString());
										break;
									case 10064:
										Disconnect(null);
										ErrLg.Write("Could not connect because host was down." + e.ToString());
										break;
									case 10059:
										break;
									case 10062:
										break;
									case 10063:
										break;

								}
								// Leave the inner loop so the outer loop sleeps and checks the stop flag.
								break;
							}//End of try/catch
						}//End of while(outMsg.Count > 0
					}//End f connect
				}//End of closed
				System.Threading.Thread.Sleep(POLL_DELAY);
			}
		}//End of Writer

		private void Reader()
		{
			// Receive takes at most 256 bytes at a time, so the factory has to put together
			// messages that arrive split across reads.
			byte[] buf = new byte[256];
			while(!qReaderDie)
			{
				Socket s = this.sock;
				if(s != null)
				{
					if(s.Connected)
					{
						try
						{
							int availableBytes = 0;
							while((availableBytes = s.Available) != 0)
							{
								int readCnt = s.Receive(buf);
								//We've received some data!!!
								factory.ParseRawData(buf,0,readCnt);
								// Counts reads, not bytes.
								bytesReceived++;
							}
						}
						catch (SocketException e)
						{
							Console.WriteLine("Error Reading:" + e.ToString());
							switch(e.ErrorCode)
							{
								case 10054:	//Connection reset by peer.
									Disconnect(null);
									break;
								case 10058:
									Disconnect(null);
									break;
								case 10060:
									break;
								case 10061:	//Refused.
									Disconnect(null);
									ErrLg.Write("Connection refused!\r\n" + e.ToString());
									break;
								case 10064:
									Disconnect(null);
									ErrLg.Write("Could not connect because host was down." + e.ToString());
									break;
								case 10059:
									break;
								case 10062:
									break;
								case 10063:
									break;
							}
						}
						catch (ObjectDisposedException)
						{
							// The socket was closed by Disconnect; the next pass sees the change.
						}
					}						
				}//End of port open.
				System.Threading.Thread.Sleep(POLL_DELAY);
			}//End of outer while.
		}//End of Reader
    } // End of class

	/// \class SocketConnectionArgs
	/// This class defines the connection parmeters for sockets connections.  It's used
	/// to make the conncetion code more defensive.
    public class SocketConnectionArgs : ICloneable
    {
        public string host = null;
        public int port = 0;
        public int timeout = 0;

        #region ICloneable Members

        /// <summary>
        /// Deep copy, so that a clone kept for a reconnect is not changed when the caller reuses
        /// its arguments.
        /// </summary>
        public object Clone()
        {
            SocketConnectionArgs retObj = new SocketConnectionArgs();
            if (this.host != null) retObj.host = (string)this.host.Clone();
            retObj.port = this.port;
            retObj.timeout = this.timeout;
            return retObj;
        }

        #endregion
    }//End of class
} // End of namespace
