using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;

#region Doxygen Comments

/// \cond

#endregion

namespace Trident.Nts.Communications.Messages
{
    /// Overall class for short data messages.
    [Serializable]
    public class ShortDataFactory : FromNtsMsg, ICompoundMessage
    {
        // Operation code positions
        public const int OP_BYTE_POS = 4;
        /// <summary>
        /// Operation codes of 0x80 and above mark GPS or telemetry records; anything lower is a
        /// text message.
        /// </summary>
        public const int GPS_DATA_ONLY = 0x80;
        public const int GPS_TEL_EIGHT = 0x81;
        public const int GPS_TEL_SIXTEEN = 0x82;
        public const int TEL_SIXTEEN = 0x83;
        public const int GPS_DATA_LEN = 19;
        public const int TEL_EIGHT_LEN = 8;
        public const int TEL_SIXTEEN_LEN = 16;

        // List of message to return                // Message types added to the list:
        private List<NtsMessage> messageList = new List<NtsMessage>();  // FromNtsMsg: NtsSdmReceive; 
        // NtsGpsMgsTs (it is FromNtsMsg and NtsMessage), 
        // NtsGpsTelemetry (it is FromNtsMsg and NtsMessage), 
        // NtsTelemetryMsg (it is FromNtsMsg and NtsMessage).

        /// Translate byte buffer into an object.
        public override void ParseNtsBytes(byte[] fromNts)
        {
            // Replaces the list from any earlier parse, so each call gives only the messages from
            // that buffer.
            this.messageList = ProcShortDataMsg(fromNts);
        } /// End public override void ParseNtsBytes(byte[] fromNts)

        /// Message list accessor.
        public List<NtsMessage> MessageList()
        {
            return this.messageList;
        } /// End public List<NtsMessage> MessageList()

        /// Takes apart a short data message from a byte array and creates a
        ///   list of messages from it.
        /// Parameters:
        /// * fromNts - Byte array from where messages will be built.
        /// @return List<NtsMessage> - A list of messages from a byte array.
        private List<NtsMessage> ProcShortDataMsg(byte[] fromNts)
        {
            List<NtsMessage> retList = new List<NtsMessage>();
            // Operation code is below 0x80 for Text Message only
            if (fromNts[OP_BYTE_POS] < GPS_DATA_ONLY)
            {
                NtsSDMreceive sdm = new NtsSDMreceive(fromNts);
                retList.Add(sdm);
            } // End if
            // Operation code is 0x80 or greater for GPS data, Telemetry or both.
            else
            {
                // Keeps the ID bytes.
                byte[] idBytes = new byte[4];
                MemoryStream f = new MemoryStream(fromNts);
                // Copies the 4 bytes of ID in MS5 format.
                f.Read(idBytes, 0, idBytes.Length);
                int nextByte;
                // Each pass reads one opcode byte and then its record; the record readers move the
                // stream forward by the record length.
                while ((nextByte = f.ReadByte()) != -1)
                {
                    switch (nextByte)
                    {
                        case GPS_DATA_ONLY:
                            retList.Add(this.ReadGpsMsg(idBytes, f));
                            break;
                        case GPS_TEL_EIGHT:
                            // The 8-byte telemetry that follows takes the GPS timestamp, so the
                            // GPS part has to be read first.
                            NtsGpsMsgTs gpsTse = this.ReadGpsMsg(idBytes, f);
                            retList.Add(gpsTse);
                            retList.Add(this.ReadTelemetryEight(idBytes, gpsTse.Timestamp, f));
                            break;
                        case GPS_TEL_SIXTEEN:
                            NtsGpsTelemetry gpsTsx = this.ReadGpsTelMsg(idBytes, f);
                            retList.Add(gpsTsx);
                            // The telemetry comming is the same than
                            //   comming inside the gps packet.
                            break;
                        // The 16 telemetry bytes after the opcode are skipped, so they are not
                        // read as opcodes.
                        case TEL_SIXTEEN:
                            // Telemetry only is ignored.
                            f.Position += TEL_SIXTEEN_LEN;
                            break;
                        // Unknown bytes are skipped one at a time until a known opcode or the end
                        // of the stream.
                        default:
                            break;
                    } // End switch
                } // End while
            } // End else
            return retList;
        } /// End private List<NtsMessage> ProcShortDataMsg(byte[] fromNts)

        /// Read Gps message data from stream.
        private NtsGpsMsgTs ReadGpsMsg(byte[] idBytes, Stream s)
        {
            // Builds a buffer of the 4 ID bytes plus 19 GPS bytes, 23 in all, in the layout that
            // NtsGpsMsgTs expects.
            MemoryStream f = new MemoryStream();
            f.Write(idBytes, 0, idBytes.Length);

            for (int i = 0; i < GPS_DATA_LEN; i++)
                f.WriteByte((byte)s.ReadByte());
            f.Flush();
            NtsGpsMsgTs gpsMgs = new NtsGpsMsgTs();
            gpsMgs.ParseNtsBytes(f.ToArray());
            return gpsMgs;
        } /// End private NtsGpsMsgTs ReadGpsMsg(byte[] idBytes, Stream s)

        /// Read Gps Telemetry message data from stream.
        private NtsGpsTelemetry ReadGpsTelMsg(byte[] idBytes, Stream s)
        {
            MemoryStream f = new MemoryStream();
            f.Write(idBytes, 0, idBytes.Length);

            // Writing gps 35 bytes, then 48 bytes of padding.
            for (int i = 0; i < 35; i++) f.WriteByte((byte)s.ReadByte());
            for (int i = 0; i < 48; i++) f.WriteByte((byte)0);
            f.Flush();
            NtsGpsTelemetry gPackedSmx = new NtsGpsTelemetry();
            gPackedSmx.ParseNtsBytes(f.ToArray());
            return gPackedSmx;

        } /// End private NtsGpsTelemetry ReadGpsTelMsg(byte[] idBytes, Stream s)

        /// Reads an 8-byte packeted telemetry after a Gps packet.
        private FromNtsMsg ReadTelemetryEight(byte[] idBytes, DateTime tsInsert, Stream s)
        {
            MemoryStream gPacked8 = new MemoryStream();
            // 8 read bytes plus 56 zero bytes gives the 64-byte block that ParseShortBytes takes.
            for (int i = 0; i < TEL_EIGHT_LEN; i++) gPacked8.WriteByte((byte)s.ReadByte());
            for (int i = 0; i < 56; i++) gPacked8.WriteByte((byte)0);
            gPacked8.Flush();
            NtsTelemetryMsg tmc = new NtsTelemetryMsg();
            tmc.ParseShortBytes(idBytes, tsInsert, gPacked8.ToArray());
            return tmc;
        } /// End private NtsTelemetryMsg ReadTelemetryEight...

        /// Reads a 16-byte packeted telemetry after a Gps packet.
        private FromNtsMsg ReadTelemetrySixteen(byte[] idBytes, DateTime tsInsert, Stream s)
        {
            MemoryStream gPacked16 = new MemoryStream();
            // 16 read bytes plus 48 zero bytes also gives 64 bytes.
            for (int i = 0; i < TEL_SIXTEEN_LEN; i++) gPacked16.WriteByte((byte)s.ReadByte());
            for (int i = 0; i < 48; i++) gPacked16.WriteByte((byte)0);
            gPacked16.Flush();
            NtsTelemetryMsg tmc = new NtsTelemetryMsg();
            tmc.ParseShortBytes(idBytes, tsInsert, gPacked16.ToArray());
            return tmc;
        } /// End private NtsTelemetryMsg ReadTelemetrySixteen...

        #region OVERRIDES

        /// Returns category.
        public override NtsMsgCategory Category
        {
            get
            {
                return NtsMsgCategory.Rtd;
            }
        } /// End public override NtsMsgCategory Category

        /// Message description.
        public override string MsgDescription()
        {
            return "Short Data Message.";
        } /// End public override string MsgDescription()

        /// Message Title.
        public override string MsgTitle()
        {
            return "Short Data Message";
        } /// End public override string MsgTitle()

        #endregion
    } /// End public class ShortDataFactory...

    /// <summary>
    /// This class repersents a short data message.
    /// </summary>
    [Serializable]
    public class NtsSDMtransmit : ToNtsMsg, ITinyBinFormattable
    {
        // Positons of message parts.
        private const int ATT_POS = 0;
        /// <summary>
        /// Offsets in the outgoing layout: a 1-byte attempts count, a 2-byte MIN, a 2-byte HSID,
        /// then the status byte at offset 5.
        /// </summary>
        private const int MIN_POS = 1;
        private const int HSID_POS = 3;
        private const int STAT_POS = 5;
        private const int SUBJ_POS = 6;
        private const int TEXT_POS = 25;

        /// Length Definitions.
        private const int BODY_LEN = 140;
        private const int MSSG_LEN = 130;

        /// Defines for the mssgStatus byte.
        private const int STAT_READ_RCPT_POS = 0;
        private const int STAT_DELV_RCPT_POS = 1;

        /// <summary>
        /// Always written as the first byte of the message, and it starts at 2.
        /// </summary>
        private byte sendAttempts = 2;
        private byte mssgStatus = 0;
        // Destination minitor ID.
        private int unitMin = 0;
        private int unitHsid = 0;
        // Messae body.
        private string msgBody = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        public NtsSDMtransmit()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public NtsSDMtransmit(int min, int hsid, byte status, string mssg)
        {
            unitMin = min;
            unitHsid = hsid;
            mssgStatus = status;
            msgBody = mssg;
        }

        #region PROPERTIES

        /// Minitor id for this message.
        public int Min
        {
            get
            {
                return (unitMin);
            }
            set
            {
                unitMin = value;
            }
        }

        /// HSID id for this message.
        public int Hsid
        {
            get
            {
                return unitHsid;
            }
            set
            {
                unitHsid = value;
            }
        }// End of public int Hsid

        /// Text for this message.
        public string Body
        {
            get
            {
                return (msgBody);
            }
            set
            {
                msgBody = value;
            }
        }

        /// Request a read receipt.
        public bool RequestReadRcpt
        {
            get
            {
                // Bit 0 of the status byte is the read receipt request and bit 1 is the delivery
                // receipt request; the top 3 bits hold the priority.
                return ((mssgStatus & 0x01) == 0x01);
            }
            set
            {
                if (value == true)
                {
                    mssgStatus |= 1;
                }
                else
                {
                    mssgStatus &= 0xfe;
                }

            }
        }

        /// Request an acknowledgement from sender that the message was delivered.
        public bool RequestDelvRcpt
        {
            get
            {
                return ((mssgStatus & 0x02) == 0x02);
            }
            set
            {
                if (value == true)
                {
                    mssgStatus |= 2;
                }
                else
                {
                    mssgStatus &= 0xfd;
                }
            }
        }

        /// Priority for this message.
        public int Priority
        {
            get
            {
                // Moves message over by 5 bits.
                return (mssgStatus >> 5);
            }
            set
            {
                // Clear the upper 3 bits (0x1F = 00011111).
                mssgStatus &= 0x1F;

                // Place it in those 3 bits.
                // To place the 3-bit value in the first 3 bits, we shift it over 5 spaces.
                mssgStatus |= (byte)(value << 5);
            }
        }

        #endregion

        /// <summary>
        /// Translates this object into an array of bytes
        /// that write out MS-5 data.
        /// </summary>
        public override byte[] ToNtsBytes()
        {
            Encoding asci = Encoding.ASCII;
            MemoryStream s = new MemoryStream(256);

            /// Place the attempts code into the stream.
            s.WriteByte(this.sendAttempts);

            /// Place the minitor id and the HSID into the stream.
            /// MS-5 has the HSID as a 3 byte value.  It is written as a ushort,
            /// real HSIDs should never over flow 65,535, 16-bits.
            s.Write(ByteShift.ToUshortBuf((ushort)unitMin), 0, 2);
            // Values over 65535 are cut down to their low 16 bits.
            s.Write(ByteShift.ToUshortBuf((ushort)unitHsid), 0, 2);

            /// Place the message status into the stream.
            s.WriteByte(mssgStatus);

            /// Place the body.  MS-5 is different here, MS-5 always sends a full
            /// 130 bytes with blank space at the end, but, we can fix this because
            /// the message length written in the <USER UNIT MSG RCV> messages
            /// is correct in MS-5.
            s.Write(asci.GetBytes(msgBody), 0, msgBody.Length);

            return (s.ToArray());
        }

        /// <summary>
        /// Nts message category.
        /// </summary>
        public override NtsMsgCategory Category
        {
            get
            {
                return (NtsMsgCategory.Rtd);
            }
        }

        /// <summary>
        /// Message title.
        /// </summary>
        /// <returns>Title.</returns>
        public override string MsgTitle()
        {
            return "SDM send request.";
        }

        /// <summary>
        /// Message description.
        /// </summary>
        /// <returns>Description.</returns>
        public override string MsgDescription()
        {
            return "SDM send request.";
        }
        
        #region ITinyBinFormattable Members

        /// <summary>
        /// Tiny binary serialization.
        /// </summary>
        /// <returns>Byte buffer.</returns>
        public override byte[] TinySeralize()
        {
            MemoryStream msi = new MemoryStream(256);
            BinaryWriter bw = new BinaryWriter(msi);
            // The base fields come first; TinyDeseralize has to read them back in this same order.
            bw.Write(base.TinySeralize());
            bw.Write(this.sendAttempts);
            bw.Write(this.mssgStatus);
            bw.Write(this.unitMin);
            bw.Write(this.unitHsid);
            bw.Write(this.msgBody);
            return msi.ToArray();
        }

        /// <summary>
        /// Tiny binary desierialization.
        /// </summary>
        /// <param name="s">Stream.</param>
        public override void TinyDeseralize(System.IO.Stream s)
        {
            // The BinaryReader reads from the same stream after the base has read from it, so the
            // base's reads must leave the stream right after its own fields.
            BinaryReader br = new BinaryReader(s);
            base.TinyDeseralize(s);
            this.sendAttempts = br.ReadByte();
            this.mssgStatus = br.ReadByte();
            this.unitMin = br.ReadInt32();
            this.unitHsid = br.ReadInt32();
            this.msgBody = br.ReadString();
        }

        /// <summary>
        /// Tiny binary desierialization.
        /// </summary>
        /// <param name="buf">Buffer.</param>
        public override void TinyDeseralize(byte[] buf)
        {
            this.TinyDeseralize(new MemoryStream(buf));
        }
        
        /// <summary>
        /// Tiny binary desierialization.
        /// </summary>
        /// <param name="buf">Buffer.</param>
        /// <param name="start">Start position in the buffer.</param>
        public override void TinyDeseralize(byte[] buf, int start)
        {
            this.TinyDeseralize(new System.IO.MemoryStream(buf, start, buf.Length - start));
        }
        #endregion
    }//End of class
} /// End public namespace Trident.Nts.Communications.Messages

/// \endcond
