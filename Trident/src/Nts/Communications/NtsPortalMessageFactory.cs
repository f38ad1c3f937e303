/*
 * Frames and unframes portal serial messages. ParseRawData is a byte-at-a-time state machine whose
 * state lives in fields, so a frame may arrive spread over several calls. It hunts for four sync
 * bytes, collects the sequence number, frame kind, length and body into msgBuf, checks a
 * one's-complement checksum and hands the buffer to Build. Build looks up the message id in
 * MessageIds, creates that type and lets it parse its payload. ToNtsBytes does the reverse for
 * outgoing messages, using the same table through GetMsgId and the same checksum.
 */
using System;
using System.Collections.Generic;
using Trident.Nts.Communications.Messages;
using System.IO;

namespace Trident.Nts.Communications
{
    #region NtsPortalMessageFactory class Member Vars
    public class NtsPortalMessageFactory : NtsSerialFactory
    {
        #region Constants

        #endregion

        #region Protocol
        /// <summary>
        /// Four-byte pattern that starts every frame in both directions; it is left out of the
        /// checksum.
        /// </summary>
        public static readonly byte[] portalSync = new byte[] {(byte)0xEB, (byte)0x23, (byte)0x32, (byte)0xBE};
        private int mbi = 0;   //message buffer index
        private int mlen = 0;   //message length (doesn't include the 4 sync bytes)
        /// <summary>
        /// Per-frame layout: [0] sequence number, [1] frame kind, [2] length, [3] message id, then
        /// payload; Build reads the length and id at these positions.
        /// </summary>
        private byte[] msgBuf = new byte[512];
        private volatile bool isDupe = false;
        private byte msgLen = 0;
        private byte curMsgLen = 0;
        /// <summary>
        /// Sequence number of the last frame started; 0 means none yet, so the next number is
        /// always taken as new.
        /// </summary>
        private int lastSeqNum = 0;
        private int outSeqNum = 0;
        const int MSG_TYPE_POS = 0;
        private DateTime firstSyncSeen;

        /// <summary>
        /// Maps message types to wire ids in both directions. The ids 0x0D and 0x09 each appear
        /// twice, so on receipt Build takes the first matching entry it enumerates whose type
        /// creates a FromNtsMsg.
        /// </summary>
        private Dictionary<Type, int> MessageIds = new Dictionary<Type, int>();
        private volatile PortalRecStates recState = PortalRecStates.Sync1;
        #endregion

        #region constructor
        public NtsPortalMessageFactory()
        {
            MessageIds.Add(typeof(NtsAck), 0xFE);
            MessageIds.Add(typeof(NtsNak), 0xFF);
            MessageIds.Add(typeof(NtsGpsMsgTs), 0x51);
            MessageIds.Add(typeof(NtsGpsMsg), 0x03);
            MessageIds.Add(typeof(NtsSDMtransmit), 0x04);
            MessageIds.Add(typeof(NtsTextRecptMssg), 0x08);
            MessageIds.Add(typeof(ShortDataFactory), 0x05);
            MessageIds.Add(typeof(NtsAlarmStatusMsg), 0x0a);
            MessageIds.Add(typeof(NtsError), 0x0b);
            MessageIds.Add(typeof(NtsAlarmMsg), 0x0C);
            MessageIds.Add(typeof(NtsNetTableRequest), 0x0D);
            MessageIds.Add(typeof(SrNtsNetTableResponse), 0x0D);
            MessageIds.Add(typeof(ALinkTabReq), 0x09);
            MessageIds.Add(typeof(SrAlinkTabResp), 0x09);
            MessageIds.Add(typeof(NtsSrInfo), 0x0E);
            MessageIds.Add(typeof(NtsPortalPing), 0xFD);
            MessageIds.Add(typeof(SubsRangeStatusMssg), 0x06);
            MessageIds.Add(typeof(NtsSeqAck), 0xFFFF);
            MessageIds.Add(typeof(NtsRequestAlarmStatus), 0x0F);
            MessageIds.Add(typeof(NtsSiteUp), 0x10);
            MessageIds.Add(typeof(NtsAtbActive), 0x11);
            MessageIds.Add(typeof(NtsAtbInactive), 0x12);
            MessageIds.Add(typeof(SrMsgAck), 0xFC);
            MessageIds.Add(typeof(NtsTelemetryMsg), 0x50);
            MessageIds.Add(typeof(NtsGpsTelemetry), 0x52);
            MessageIds.Add(typeof(NtsSrEmergency), 0x13);
            MessageIds.Add(typeof(NtsSrT1Txpt), 0x14);

            MessageIds.Add(typeof(NtsBulkUploadRequest), 0x60);
            MessageIds.Add(typeof(NtsBulkUploadGrant), 0x61);
            MessageIds.Add(typeof(NtsBulkPacket), 0x62);
            MessageIds.Add(typeof(NtsBulkPacketResult), 0x63);
        }
        #endregion

        #region ParseRawData
        public override void ParseRawData(byte[] buf, int startIndex, int len)
        {
            for (int i=startIndex; i<len; i++)
            {
                switch(recState)
                {
                    #region Sync1 State
                    case PortalRecStates.Sync1:
                        // Any byte other than the first sync byte is dropped while hunting.
                        if (buf[i] == portalSync[0]) {
                            firstSyncSeen = DateTime.Now;
                            recState = PortalRecStates.Sync2;
                        }
                        break;
                    #endregion
                    #region Sync2 State
                    case PortalRecStates.Sync2:
                        if (buf[i] == portalSync[1]) {
                            recState = PortalRecStates.Sync3;
                        } else { //start over
                            recState = PortalRecStates.Sync1;
                        }
                        break;
                    #endregion
                    #region Sync3 State
                    case PortalRecStates.Sync3:
                        if (buf[i] == portalSync[2]) {
                            recState = PortalRecStates.Sync4;
                        } else {
                            recState = PortalRecStates.Sync1;
                        }
                        break;
                    #endregion
                    #region Sync4 State
                    case PortalRecStates.Sync4:
                        if (buf[i] == portalSync[3])
                        {
                            recState = PortalRecStates.SequenceNumber;
                            // A fresh buffer and zeroed counters for each frame keep bytes from an
                            // earlier or aborted frame out of this one.
                            msgBuf = new byte[512];
                            msgLen = curMsgLen = 0;
                            mbi = 0;
                        } else {
                            recState = PortalRecStates.Sync1;
                        }
                        break;
                    #endregion
                    #region CheckSequenceNumber State
                    case PortalRecStates.SequenceNumber:
                        // A frame whose sequence number equals the previous frame's is marked a
                        // duplicate; it is still collected and checksummed, but acknowledged with
                        // an NtsDummy instead of being built. lastSeqNum is updated here, before
                        // the checksum is known.
                        if (lastSeqNum == 0 || buf[i] != lastSeqNum)
                        {
                            lastSeqNum = buf[i];
                            isDupe = false;
                        }
                        else
                        {
                            isDupe = true;
                        }
                        msgBuf[mbi++] = buf[i];
                        recState = PortalRecStates.MessageType;
                        break;
                    #endregion
                    #region MessageType state
                    case PortalRecStates.MessageType:
                       
                        // Only frame kind 0x01 is accepted; any other value drops the frame and
                        // returns to sync hunting. ToNtsBytes writes 2 here for NtsSeqAck.
                        if (buf[i] == 0x01) {
                            msgBuf[mbi++] = buf[i];
                            recState = PortalRecStates.Length;
                        } else {
                            recState = PortalRecStates.Sync1;
                        }
                        break;
                    #endregion
                    #region Length State
                    case PortalRecStates.Length:                    
                        msgBuf[mbi++] = buf[i];
                        // The length counts the message id byte plus the payload, e.g. 3 for an id
                        // and a two-byte payload.
                        msgLen = buf[i];
                        recState = PortalRecStates.Body;
                        break;
                    #endregion
                    #region Body State
                    case PortalRecStates.Body:
                        msgBuf[mbi++] = buf[i];
                        curMsgLen++;
                        // Body collection ends once msgLen bytes are stored; the next byte is the
                        // checksum.
                        if (curMsgLen == msgLen) {
                            recState = PortalRecStates.CheckSum;
                        }
                        break;
                    #endregion
                    #region Checksum State
                    case PortalRecStates.CheckSum:
                        int chk = 0;
                        // Sums msgBuf[0] through msgBuf[msgLen + 2], that is the sequence number,
                        // frame kind, length and msgLen body bytes, the same set ChecksumMessage
                        // sums on the send side.
                        for (int j=0; j<msgLen + 3; j++) {
                            chk += msgBuf[j];
                        }
                        chk &= 0xff;
                        chk = ~chk;
                        chk &= 0xff;
                        
                        // A frame with a bad checksum yields no message and no acknowledgement;
                        // the state machine just goes back to sync hunting.
                        if ((chk) == buf[i]) {
                            if (! isDupe)
                            {
                                NtsMessage msg = Build(msgBuf);
                                if (msg != null)
                                {
                                    if (MessageParsed != null)
                                    {
                                        // Stamped with the frame's sequence number and flagged for
                                        // a sequence acknowledgement before it goes to
                                        // MessageParsed.
                                        msg.SequencNo = lastSeqNum;
                                        msg.RequireSeqAck = true;
                                        MessageParsed(msg);
                                    }
                                }
                                else
                                {
                                    // An id with no FromNtsMsg type, or a payload that fails to
                                    // parse, still produces an NtsDummy carrying the sequence
                                    // number so the frame is acknowledged.
                                    NtsDummy dummy = new NtsDummy();
                                    dummy.SequencNo = lastSeqNum;
                                    dummy.RequireSeqAck = true;
                                    MessageParsed(dummy);
                                }
                            }
                            else
                            {
                                // Duplicates are acknowledged again through a dummy but never
                                // built, so the same message is not delivered twice.
                                NtsDummy dummy = new NtsDummy();
                                dummy.SequencNo = lastSeqNum;
                                dummy.RequireSeqAck = true;
                                MessageParsed(dummy);
                            }
                        }
                        recState = PortalRecStates.Sync1;
                        break;
                    #endregion
                    default:
                        break;
                }
            }
        }	// end ParseRawData
        #endregion

        #region Build
        public override NtsMessage Build(byte[] msgBytes)
        {
			// Needs at least the sequence, kind, length and id bytes.
			if (msgBytes == null || msgBytes.Length < 4)
			{
				return null;
			}
			byte len = msgBytes[2];
			byte type = msgBytes[3];
			int headerAdj = 1;
			FromNtsMsg msg = null;
			// len includes the id byte. The payload copied is len - 1 bytes starting after the id,
			// so len 5 copies msgBytes[4] to msgBytes[7].
			if (len < headerAdj || msgBytes.Length < len - headerAdj + 4)
			{
				return null;
			}
			byte[] data = new byte[len - headerAdj];
			for (int i=0; i<len - headerAdj; i++)
			{
				data[i] = msgBytes[i + 4];
			}
			// The first entry whose value equals the id byte and whose type creates a FromNtsMsg
			// wins; for types that are not FromNtsMsg the as-cast gives null and the search goes
			// on.
			Dictionary<Type, int>.Enumerator ids = MessageIds.GetEnumerator();
			while(ids.MoveNext())
			{
				if (type == ids.Current.Value) {
					msg = Activator.CreateInstance(ids.Current.Key) as FromNtsMsg;
					if (msg != null)
					{
						if (data != null)
						{
							try
							{
                                msg.ParseNtsBytes(data);
							}
							catch(Exception)
							{
                                // Any exception from parsing is swallowed and the result becomes
                                // null, which ParseRawData turns into an acknowledged NtsDummy.
                                msg = null;
							}
						}
						break;
					}
				}
			}
			return msg;
		}   // end Build
        #endregion

		#region ToNtsBytes
        public override byte[] ToNtsBytes(ToNtsMsg msg)
        {
            MemoryStream s = new MemoryStream(256);

			// write the sync blocks
			s.Write(NtsPortalMessageFactory.portalSync, 0, NtsPortalMessageFactory.portalSync.Length);
            // Sequence acks echo the sequence number they acknowledge and use frame kind 2; every
            // other message carries outSeqNum and kind 1.
            if (msg is NtsSeqAck)
            {
                s.WriteByte((byte) ((NtsSeqAck) msg).outSeqNo);
                s.WriteByte(2);
            }
            else
            {
                s.WriteByte((byte) outSeqNum);
                s.WriteByte(1);
            }

            byte[] b = msg.ToNtsBytes();
            if (b != null)
            {
                // The length byte is the payload length plus one for the id byte; a null payload
                // gives length 1, an id with nothing after it.
                s.WriteByte((byte) (b.Length + 1));
            }
            else
            {
                s.WriteByte(1);
            }
            s.WriteByte(GetMsgId(msg));
            if (b != null)
            {
                s.Write(b, 0, b.Length);
            }
            // The checksum covers everything written so far and goes last. E.g.
            // NtsRequestAlarmStatus for site 5 with sequence 0 gives 00 01 03 0F 00 05 after sync,
            // which sums to 0x18, so the frame is EB 23 32 BE 00 01 03 0F 00 05 E7.
            s.WriteByte(ChecksumMessage(s.ToArray()));
            return s.ToArray();
        }
		#endregion

        #region GetMsgId
        private byte GetMsgId(ToNtsMsg msg)
        {
            byte ret = 0;
            if (MessageIds.ContainsKey(msg.GetType()))
            {
                ret = (byte) MessageIds[msg.GetType()];
            }
            else
            {
                // An outgoing type missing from MessageIds throws before any frame is returned.
                throw new Exception(String.Format("Could not find a message id for the outgoing message {0}.", msg.GetType().ToString()));
            }
            return ret;
        }
        #endregion

        #region ------ manage (calc) checksum - static
        public static byte ChecksumMessage(byte[] fullMsg)
        {
            int chk = 0;
            // Starts at index 4 to skip the sync bytes; the sum is cut to its low byte and
            // complemented, so bytes summing to 0x00 give a checksum of 0xFF.
            for (int i=4; i<fullMsg.Length; i++)
            {
                chk += fullMsg[i];
            }
            chk = chk & 0xFF;   // MOD 256
            
            // 1's compliment
            chk = ~chk;
            chk = chk & 0xFF;
            return (byte)chk;
        } // end ChecksumMessage
        #endregion
    }
    #endregion
}
