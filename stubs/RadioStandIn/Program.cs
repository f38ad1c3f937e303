// Stand-in for the radio and its option board, for tests and tries; no part of the program.
// It listens on 127.0.0.1 only and answers DorteVel's Device menu with the program's own
// message classes (see XnlEngine.cs for the data session functions it serves):
//   mono RadioStandIn.exe <port> <model number> <serial number> [data frames before it cuts the link]
// It starts with the codeplug of a radio that was never programmed (a 2048-byte M image, version
// 8205, or 0x2401 for the Paradise models M28/H56/H81, button durations the program's screens
// take, no zones, no networks), keeps what is written to it while it runs and returns it when read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using com.pritatro.xcmp;
using DorteVel;
using Trident;
using XnlMessageFactory;
using Gob = XnlMessageFactory.XcmpDataSessionBroadcast.GobFlashMessageType;

namespace RadioStandIn
{
    class Program
    {
        const ushort MASTER_ADDRESS = 0x0001;
        const ushort TEMP_ADDRESS = 0xFFFE;
        const ushort DEVICE_ADDRESS = 0x0002;
        const byte OPTION_BOARD_CODEPLUG_FILE = 0x09;   // session id of the codeplug (ComConfig)
        const byte READ_BEGIN = 1, READ_BLOCK = 2, WRITE_BEGIN = 3, WRITE_BLOCK = 4;

        static string model, serial;
        static int cutAfter = -1;
        // Objects written by the program, by session id << 16 | key (network id; 0 for the codeplug).
        static Dictionary<int, byte[]> store = new Dictionary<int, byte[]>();
        static byte boardApp;   // app type the option board was last loaded with

        // State of one link.
        SuTcpConnection conn = new SuTcpConnection();
        byte[] clear = new byte[8];
        ushort lastTransactionId;
        List<XnlMessage> lastAnswers;
        int dataFrames;
        bool closing;
        byte[] reading, writing;
        int writeKey, written;
        byte app;
        Dictionary<byte, MemoryStream> images = new Dictionary<byte, MemoryStream>();
        Dictionary<byte, uint> declared = new Dictionary<byte, uint>();

        static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            model = args[1];
            serial = args[2];
            if (args.Length > 3) cutAfter = int.Parse(args[3]);
            byte[] cp = new byte[2048];
            bool paradise = model.StartsWith("M28") || model.StartsWith("H56") || model.StartsWith("H81");
            ByteShift.PutUShortInBuff(cp, 0, (ushort)(paradise ? 0x2401 : 8205), ProcType.BIG_ENDIAN);     // CodeplugVersion
            ByteShift.PutUShortInBuff(cp, 2, 0x3800, ProcType.BIG_ENDIAN);   // FirmwareVersion
            ByteShift.PutUShortInBuff(cp, 24, 1000, ProcType.BIG_ENDIAN);    // LongPressDuration (1000-3750 ms)
            ByteShift.PutUShortInBuff(cp, 1499, 100, ProcType.BIG_ENDIAN);   // ErShortPressDuration (50-750 ms), after the 10 text messages of 138 bytes
            store[OPTION_BOARD_CODEPLUG_FILE << 16] = cp;
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Radio stand-in " + model + " " + serial + " listening on 127.0.0.1:" + port);
            while (true)
            {
                using (Socket s = listener.AcceptSocket())
                {
                    new Program().Serve(s);
                }
            }
        }

        void Serve(Socket s)
        {
            Console.WriteLine("Connected");
            conn.Sock = s;
            conn.packetStore = new MemoryStream();
            try
            {
                Send(MasterStatus());
                int n;
                while (!closing && (n = s.Receive(conn.packet)) > 0)
                {
                    conn.packetStore.Position = conn.packetStore.Length;
                    conn.packetStore.Write(conn.packet, 0, n);
                    conn.packetStore.Position = 0;
                    long start = 0;
                    while (!closing && conn.ProcessPacket())
                    {
                        OnFrame(conn.ReceivedMessage);
                        start = conn.packetStore.Position;
                    }
                    conn.packetStore.Position = start;
                    MemoryStream rest = new MemoryStream();
                    conn.packetStore.CopyTo(rest);
                    conn.packetStore = rest;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Link error: " + ex.Message);
            }
            Console.WriteLine("Disconnected");
        }

        void OnFrame(MemoryStream f)
        {
            f.Position = 0;
            if (ByteShift.GetUShortFromBuff(f) == XnlDevSysmapReq.XNL_OPCODE)
            {
                Send(Sysmap());   // DecodeXnlStream does not know this request
                return;
            }
            f.Position = 0;
            XnlMessage msg = XnlMessage.DecodeXnlStream(f);
            if (msg is XnlMasterQuery)
            {
                Send(MasterStatus());
            }
            else if (msg is XnlAuthKeyRequest)
            {
                XnlAuthKeyReply r = new XnlAuthKeyReply();
                r.TempXnlAddress = TEMP_ADDRESS;
                new Random().NextBytes(clear);
                clear.CopyTo(r.ClearAuthValue, 0);
                Send(Answer(r, msg));
            }
            else if (msg is XnlDevConReq)
            {
                XnlDevConReply r = new XnlDevConReply();
                byte[] expected = new Tea().Encrypt(clear);
                r.Result = XnlDevConReply.RESULT_SUCCESS;
                for (int i = 0; i < 8; i++)
                {
                    if (((XnlDevConReq)msg).EncAuthValue[i] != expected[i]) r.Result = XnlDevConReply.RESULT_FAILURE;
                }
                r.XnlAddress = DEVICE_ADDRESS;
                Send(Answer(r, msg));
                if (r.Result != XnlDevConReply.RESULT_SUCCESS)
                {
                    closing = true;
                    return;
                }
                Send(Sysmap());
                Send(DevInit(XcmpDevInitStatus.DEV_INIT_STATUS));
            }
            else if (msg != null && msg.XnlOpCode == XcmpMessage.XNL_OPCODE)
            {
                OnXcmp(msg, f);
            }
        }

        void OnXcmp(XnlMessage msg, MemoryStream f)
        {
            XnlDataMsgAck ack = new XnlDataMsgAck(msg.xnlFlags, msg.SourceAddress, msg.TransactionId);
            ack.SourceAddress = MASTER_ADDRESS;
            Send(ack);
            if (msg.TransactionId == lastTransactionId && lastAnswers != null)
            {
                lastAnswers.ForEach(Send);   // a request sent again gets the same answers again
                return;
            }
            f.Position = 12;
            ushort opcode = ByteShift.GetUShortFromBuff(f);
            f.Position = 2;
            if ((opcode == XcmpDataSessionRequest.XCMP_OPCODE || opcode == XcmpDataSessionBroadcast.XCMP_OPCODE)
                && cutAfter >= 0 && ++dataFrames > cutAfter)
            {
                Console.WriteLine("Cutting the link after " + cutAfter + " data frames");
                closing = true;
                return;
            }
            List<XnlMessage> answers = new List<XnlMessage>();
            switch (opcode)
            {
                case XcmpDevInitStatus.XCMP_OPCODE:
                    answers.Add(DevInit(XcmpDevInitStatus.DEV_INIT_COMPLETE));
                    break;
                case XcmpRadioStatusRequest.XCMP_OPCODE:
                {
                    XcmpRadioStatusRequest q = new XcmpRadioStatusRequest();
                    q.Decode(f);
                    XcmpRadioStatusReply r = new XcmpRadioStatusReply();
                    r.Condition = q.Condition;
                    r.Status = q.Condition == XcmpRadioStatusRequest.MODEL_NUMBER ? model
                             : q.Condition == XcmpRadioStatusRequest.SERIAL_NUMBER ? serial : "";
                    r.Result = (byte)(r.Status.Length > 0 ? 0 : 1);
                    r.PayloadLength = (ushort)(4 + r.Status.Length);
                    answers.Add(r);
                    break;
                }
                case XcmpVersionInfoRequest.XCMP_OPCODE:
                {
                    XcmpVersionInfoReply r = new XcmpVersionInfoReply();
                    r.Value = "R01.00.00";
                    r.PayloadLength = (ushort)(3 + r.Value.Length);
                    answers.Add(r);
                    break;
                }
                case XcmpShutdownRequest.XCMP_OPCODE:
                {
                    XcmpShutdownRequest q = new XcmpShutdownRequest();
                    q.Decode(f);
                    XcmpShutdownReply r = new XcmpShutdownReply();
                    r.Operation = q.Operation;
                    r.PayloadLength = 4;
                    answers.Add(r);
                    closing = true;
                    break;
                }
                case XcmpDataSessionRequest.XCMP_OPCODE:
                {
                    XcmpDataSessionRequest q = new XcmpDataSessionRequest();
                    q.Decode(f);
                    DataSession(q, answers);
                    break;
                }
                case XcmpDataSessionBroadcast.XCMP_OPCODE:
                    OptionBoard((XcmpDataSessionBroadcast)msg, answers);
                    break;
            }
            foreach (XnlMessage a in answers)
            {
                Send(Answer(a, msg));
            }
            lastTransactionId = msg.TransactionId;
            lastAnswers = answers;
        }

        void DataSession(XcmpDataSessionRequest q, List<XnlMessage> answers)
        {
            MemoryStream p = new MemoryStream(q.DataPayload);
            MemoryStream b = new MemoryStream();
            byte result = 0;
            switch (q.Function)
            {
                case READ_BEGIN:
                    if (!store.TryGetValue(q.SessionId << 16 | ByteShift.GetUShortFromBuff(p, ProcType.RADIO), out reading))
                    {
                        reading = new byte[0];
                    }
                    ByteShift.PutUIntInBuff((uint)reading.Length, b, ProcType.RADIO);
                    answers.Add(Broadcast(q.SessionId, b.ToArray()));
                    return;
                case READ_BLOCK:
                {
                    int offset = (int)ByteShift.GetUIntFromBuff(p, ProcType.RADIO);
                    int count = Math.Max(0, Math.Min(ByteShift.GetUShortFromBuff(p, ProcType.RADIO), reading.Length - offset));
                    b.Write(reading, offset, count);
                    answers.Add(Broadcast(q.SessionId, b.ToArray()));
                    return;
                }
                case WRITE_BEGIN:
                    writeKey = q.SessionId << 16 | ByteShift.GetUShortFromBuff(p, ProcType.RADIO);
                    writing = new byte[ByteShift.GetUIntFromBuff(p, ProcType.RADIO)];
                    written = 0;
                    break;
                case WRITE_BLOCK:
                {
                    int offset = (int)ByteShift.GetUIntFromBuff(p, ProcType.RADIO);
                    int count = (int)(p.Length - p.Position);
                    if (writing == null || offset + count > writing.Length)
                    {
                        result = 1;
                        break;
                    }
                    p.Read(writing, offset, count);
                    written += count;
                    break;
                }
                default:
                    result = 1;
                    break;
            }
            if (writing != null && written == writing.Length)
            {
                store[writeKey] = writing;
                Console.WriteLine("Stored " + writing.Length + " bytes, session " + (writeKey >> 16) + ", key " + (writeKey & 0xFFFF));
                writing = null;
            }
            XcmpDataSessionReply r = new XcmpDataSessionReply();
            r.Result = result;
            r.Function = q.Function;
            r.SessionId = q.SessionId;
            r.PayloadLength = 5;
            answers.Add(r);
        }

        void OptionBoard(XcmpDataSessionBroadcast b, List<XnlMessage> answers)
        {
            switch ((Gob)b.DataPayload[0])
            {
                case Gob.QUERY_APP_TYPE:
                    answers.Add(GobMessage(Gob.QUERY_APP_TYPE_RSP, boardApp));
                    break;
                case Gob.UNLOCK_PAGE:
                    images.Clear();
                    declared.Clear();
                    answers.Add(GobMessage(Gob.UNLOCK_PAGE_ACK));
                    break;
                case Gob.UPDATE_APP_BEGIN_ADDR:
                    app = b.DataPayload[1];
                    declared[app] = ByteShift.GetUIntFromBuff(b.DataPayload, 2, ProcType.AIR181);
                    images[app] = new MemoryStream();
                    answers.Add(GobMessage(Gob.UPDATE_APP_BEGIN_ADDR_ACK));
                    break;
                case Gob.HEX_DATA:
                    images[app].Write(b.DataPayload, 1, b.DataLength - 1);   // answered by the XNL ack
                    break;
                case Gob.LOCK_PAGE:
                    answers.Add(GobMessage(Gob.LOCK_PAGE_ACK));
                    bool ok = images.Count > 0;
                    foreach (byte a in images.Keys)
                    {
                        Console.WriteLine("Option board app type " + a + ": " + images[a].Length + " of " + declared[a] + " bytes");
                        ok = ok && images[a].Length == declared[a];
                    }
                    if (ok) boardApp = app;
                    answers.Add(GobMessage(ok ? Gob.FLASH_SUCCESS : Gob.FLASH_FAIL));
                    break;
            }
        }

        static XcmpDataSessionBroadcast GobMessage(Gob type, params byte[] data)
        {
            byte[] payload = new byte[data.Length + 1];
            payload[0] = (byte)type;
            data.CopyTo(payload, 1);
            return Broadcast(0, payload);
        }

        static XcmpDataSessionBroadcast Broadcast(byte session, byte[] payload)
        {
            XcmpDataSessionBroadcast b = new XcmpDataSessionBroadcast();
            b.SessionId = session;
            b.DataPayload = payload;
            b.DataLength = (ushort)payload.Length;
            b.PayloadLength = (ushort)(6 + payload.Length);
            return b;
        }

        static XnlMasterStatusBroadcast MasterStatus()
        {
            XnlMasterStatusBroadcast m = new XnlMasterStatusBroadcast();
            m.MajorXnlVersion = 1;
            m.MasterLogicalId = 1;
            m.SourceAddress = MASTER_ADDRESS;
            m.PayloadLength = 7;
            return m;
        }

        static XnlDevSysmapBroadcast Sysmap()
        {
            XnlDevSysmapBroadcast m = new XnlDevSysmapBroadcast();
            m.Elements.Add(new XnlDevSysmapBroadcast.SysMapElement { LogicalId = 1, XnlAddress = MASTER_ADDRESS });
            m.Elements.Add(new XnlDevSysmapBroadcast.SysMapElement { LogicalId = 2, XnlAddress = DEVICE_ADDRESS, AuthIndex = XnlDevConReq.IP_CAPABLE_PERIPHERAL });
            m.SysMapSize = (ushort)m.Elements.Count;
            m.SourceAddress = MASTER_ADDRESS;
            m.PayloadLength = (ushort)(2 + 5 * m.Elements.Count);
            return m;
        }

        static XcmpDevInitStatus DevInit(byte type)
        {
            XcmpDevInitStatus m = new XcmpDevInitStatus();
            m.DeviceInitType = type;
            m.DeviceType = 0;
            m.SourceAddress = MASTER_ADDRESS;
            m.DestinationAddress = DEVICE_ADDRESS;
            return m;
        }

        static XnlMessage Answer(XnlMessage a, XnlMessage request)
        {
            a.xnlFlags.Counter = request.xnlFlags.Counter;
            a.DestinationAddress = request.SourceAddress;
            a.SourceAddress = MASTER_ADDRESS;
            a.TransactionId = request.TransactionId;
            return a;
        }

        void Send(XnlMessage msg)
        {
            MemoryStream body = new MemoryStream();
            msg.Encode(body);
            MemoryStream frame = new MemoryStream();
            ByteShift.PutUShortInBuff((ushort)body.Length, frame);
            body.WriteTo(frame);
            conn.Sock.Send(frame.ToArray());
        }
    }
}
