/*
 * TryConnect opens a socket and starts a ReadFrames thread; Handle, on that thread, runs the XNL
 * handshake, acknowledges each XCMP frame and queues the frames jobs wait for in that link's
 * inbox. Jobs run one at a time through RunJob under jobLock and reach the radio through
 * ReadObject, WriteObject or LoadOptionBoard, which build requests with DataSession or SendGob.
 * Each request ends in Transact, which marks it pending, sends it and takes frames until one
 * matches, while OnXnlEngTimer resends it and finally queues a null to end the wait. Transact
 * answers null until the handshake has reached DONE.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DorteVel.CodeplugArea;
using DorteVel.FrequencyFile_Area;
using DorteVel.Util.Common.Config;
using Trident;
using XnlMessageFactory;

namespace DorteVel
{
    public delegate void CpUploadCompleteHandler();
    public delegate void FfUploadCompleteHandler();
    public delegate void MultiFfUploadCompleteHandler(List<FrequencyFile> files);
    /// <summary>
    /// RunJob raises this with true after every job, failed or not, and before any ResultDisplay.
    /// </summary>
    public delegate void ObOperationCompleteHandler(bool enable);
    public delegate void ParadiseCpUploadCompleteHandler();

    /// <summary>
    /// Talks to the radio and its option board over TCP, at the RadioAddress and RadioPort of the
    /// config file's appSettings. TryConnect blocks until the XNL connection and the XCMP device
    /// init are done; every other job returns at once and finishes on a worker thread, one job at
    /// a time, with ObOperationCompleteEvent(true).
    /// Codeplugs and frequency files travel as XcmpDataSessionRequest blocks answered by
    /// XcmpDataSessionReply (write) or XcmpDataSessionBroadcast (read); the option board images
    /// travel as GobFlashMessageType messages in XcmpDataSessionBroadcast.
    /// </summary>
    public class XnlEngine
    {
        /// <summary>
        /// IDLE after TcpDisconnect or when the current link ends, CONNECTING while the handshake
        /// runs, DONE once Handle sees the closing device init message; Transact refuses to send in
        /// any state but DONE.
        /// </summary>
        public enum ConMgmtState
        {
            IDLE,
            CONNECTING,
            DONE
        }

        // Data session functions. The payload of each, MSB first:
        // READ_BEGIN key(2) -> broadcast length(4); READ_BLOCK offset(4) count(2) -> broadcast bytes;
        // WRITE_BEGIN key(2) length(4) -> reply; WRITE_BLOCK offset(4) bytes -> reply. The key is the
        // network id of a frequency file and 0 for the codeplug; the radio keeps a written object
        // once its last byte has arrived.
        private const byte DATA_SESSION_READ_BEGIN = 0x01;
        private const byte DATA_SESSION_READ_BLOCK = 0x02;
        private const byte DATA_SESSION_WRITE_BEGIN = 0x03;
        private const byte DATA_SESSION_WRITE_BLOCK = 0x04;
        /// <summary>
        /// Bytes per data session block and per HEX_DATA message cut by Split: a 2500-byte object
        /// goes as blocks at offsets 0, 1024 and 2048, the last one 452 bytes long.
        /// </summary>
        private const int BLOCK_SIZE = 1024;

        /// <summary>
        /// Milliseconds TryConnect waits for the handshake; a link that is not DONE by then is
        /// closed again.
        /// </summary>
        private const int CONNECT_WAIT_TIME = 5000;
        // A request not answered is sent again on every tick, and given up after MAX_RETRIES.
        private const int XNL_ENG_TIMER_PERIOD = 1000;
        /// <summary>
        /// OnXnlEngTimer raises Retries on each tick: ticks one to three resend, the fourth gives
        /// up, so an unanswered request waits about three to four seconds.
        /// </summary>
        private const int MAX_RETRIES = 3;

        /// <summary>
        /// Written by TryConnect, TcpDisconnect, ReadFrames when its link ends, and Handle when the
        /// device init finishes.
        /// </summary>
        public ConMgmtState conMgmtState = ConMgmtState.IDLE;
        /// <summary>
        /// Device type the radio gave in its device init status; set by ReadModelNumber.
        /// </summary>
        public byte deviceEnum;
        /// <summary>
        /// Progress steps of the running job; each job sets it before form.StartProgress and calls
        /// form.UpdateProgress once per block.
        /// </summary>
        public uint blockCount;
        /// <summary>
        /// binData and bootData are cut into BLOCK_SIZE blocks by Split when a flash or erase job
        /// runs; each entry of hexDataPayloads is sent as one HEX_DATA message as it stands.
        /// </summary>
        public byte[] binData;
        public byte[] bootData;
        public List<byte[]> hexDataPayloads = new List<byte[]>();

        public event CpUploadCompleteHandler CpUploadCompleteEvent;
        public event FfUploadCompleteHandler FfUploadCompleteEvent;
        public event MultiFfUploadCompleteHandler MultiFfUploadCompleteEvent;
        public event ObOperationCompleteHandler ObOperationCompleteEvent;
        public event ParadiseCpUploadCompleteHandler PcpUploadCompleteEvent;

        private Form1 form;
        private SuTcpConnection conn;
        /// <summary>
        /// Replaced by TryConnect for each link, so a reader of an older link adds only to its own
        /// queue and never to the one a new job waits on.
        /// </summary>
        private BlockingCollection<XnlMessage> inbox = new BlockingCollection<XnlMessage>();
        private Timer xnlEngTimer;
        /// <summary>
        /// The request the timer retries; set and cleared by Transact and read by OnXnlEngTimer,
        /// always under transactionLock.
        /// </summary>
        private XnlTransaction pending;
        /// <summary>
        /// masterAddress comes from the master status broadcast and xnlAddress from the device
        /// connection reply; Address and Handle use them for every later frame.
        /// </summary>
        private ushort masterAddress;
        private ushort xnlAddress;
        private byte radioDeviceType;
        private byte txCounter;
        private ushort txTransactionId;
        /// <summary>
        /// sendLock keeps the counter and transaction id increments atomic and keeps frames from
        /// the job, timer and reader threads from interleaving on the socket; jobLock keeps jobs
        /// and the status reads one at a time.
        /// </summary>
        private readonly object sendLock = new object();
        private readonly object transactionLock = new object();
        private readonly object jobLock = new object();

        public XnlEngine(Form1 form)
        {
            this.form = form;
            // The timer is created stopped; TryConnect starts it only after the handshake is DONE,
            // so retries never run without a link.
            xnlEngTimer = new Timer(OnXnlEngTimer, null, Timeout.Infinite, Timeout.Infinite);
        }

        public bool IsSockConnected
        {
            // Socket.Connected tells the state as of the socket's last operation, so a link that
            // has just dropped can still read as connected.
            get { return conn != null && conn.Sock.Connected; }
        }

        /// <summary>
        /// Opens a new link and waits up to CONNECT_WAIT_TIME for the handshake, which the reader
        /// thread runs: master status, auth key, device connection, device init.
        /// </summary>
        public ConMgmtState TryConnect()
        {
            // Any earlier link is closed first, which stops the timer and ends that link's reader.
            TcpDisconnect();
            try
            {
                SuTcpConnection c = new SuTcpConnection();
                c.packetStore = new MemoryStream();
                c.Sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // A missing or malformed RadioAddress or RadioPort throws here; the catch logs it
                // and the link is left IDLE and closed below.
                c.Sock.Connect(IPAddress.Parse(ConfigurationManager.AppSettings["RadioAddress"]),
                               int.Parse(ConfigurationManager.AppSettings["RadioPort"]));
                // Each link gets its own queue and completion event; the reader captures c, box
                // and done, so it keeps working on its own link even after conn and inbox are
                // replaced.
                BlockingCollection<XnlMessage> box = new BlockingCollection<XnlMessage>();
                ManualResetEvent done = new ManualResetEvent(false);
                conn = c;
                inbox = box;
                conMgmtState = ConMgmtState.CONNECTING;
                Thread reader = new Thread(() => ReadFrames(c, box, done));
                reader.IsBackground = true;
                reader.Start();
                // Handle sets done when the device init finishes or the device connection is
                // refused, and ReadFrames when the link ends; the result is then judged by
                // conMgmtState, not by whether WaitOne timed out.
                done.WaitOne(CONNECT_WAIT_TIME);
            }
            catch (Exception ex)
            {
                ErrLg.Write("Exception in TryConnect: " + ex.Message);
                Console.WriteLine("Exception in TryConnect: " + ex.Message);
            }
            if (conMgmtState == ConMgmtState.DONE)
            {
                xnlEngTimer.Change(XNL_ENG_TIMER_PERIOD, XNL_ENG_TIMER_PERIOD);
            }
            else
            {
                TcpDisconnect();
            }
            return conMgmtState;
        }

        /// <summary>
        /// Setting IDLE before closing means a Transact woken by the null its reader queues at the
        /// link's end sees the state is not DONE and returns null.
        /// </summary>
        public void TcpDisconnect()
        {
            StopXnlEngTimer();
            conMgmtState = ConMgmtState.IDLE;
            if (conn != null)
            {
                conn.Sock.Close();
                conn = null;
            }
        }

        public void StopXnlEngTimer()
        {
            xnlEngTimer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Clears Form1's model and serial number and fills them from the radio's status replies,
        /// on a worker thread; callers wait RADIO_STATUS_VER_INFO_WAIT_TIME. No answer leaves "".
        /// </summary>
        public void ReadModelNumber()
        {
            Form1.ConnectedRadioModelNumber = "";
            Form1.ConnectedRadioSerialNumber = "";
            // deviceEnum copies the device type the handshake has recorded; the model and serial
            // number follow later on the worker thread.
            deviceEnum = radioDeviceType;
            Thread t = new Thread(() =>
            {
                // Taking jobLock makes the two status requests wait for a running job and keeps a
                // job from starting between them; with no link each request yields "".
                lock (jobLock)
                {
                    Form1.ConnectedRadioModelNumber = ReadRadioStatus(XcmpRadioStatusRequest.MODEL_NUMBER);
                    Form1.ConnectedRadioSerialNumber = ReadRadioStatus(XcmpRadioStatusRequest.SERIAL_NUMBER);
                }
            });
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// Decodes the radio's codeplug into the Form1.Cp of the moment of the call.
        /// </summary>
        public void ReadCodeplug(bool isParadise)
        {
            ComCodeplug cp = Form1.Cp;
            RunJob(() =>
            {
                // The codeplug is read with key 0, the key the data session uses for it.
                byte[] data = ReadObject(ComConfig.OPTION_BOARD_CODEPLUG_FILE, 0);
                // null means the transfer failed; an empty array, the radio holding no codeplug,
                // is passed on to Decode.
                if (data == null)
                {
                    return "Reading the codeplug from the radio failed.";
                }
                cp.Decode(new MemoryStream(data), true);
                // Both events are raised on the worker thread, before ObOperationCompleteEvent;
                // returning null shows no ResultDisplay text.
                if (isParadise)
                {
                    PcpUploadCompleteEvent?.Invoke();
                }
                else
                {
                    CpUploadCompleteEvent?.Invoke();
                }
                return null;
            });
        }

        /// <summary>
        /// Sends the streams of cp.Encode(b), one after another, as one object.
        /// </summary>
        public void WriteCodeplug(ComCodeplug cp, bool b)
        {
            RunJob(() =>
            {
                MemoryStream image = new MemoryStream();
                foreach (MemoryStream ms in cp.Encode(b))
                {
                    // WriteTo copies each stream's whole contents whatever its Position, so the
                    // streams are joined end to end into one object.
                    ms.WriteTo(image);
                }
                // blockCount matches WriteObject's block loop: a 3000-byte image counts 3 steps,
                // and an empty image still counts 1 though no block is sent.
                blockCount = Blocks(image.Length);
                form.StartProgress();
                return WriteObject(ComConfig.OPTION_BOARD_CODEPLUG_FILE, 0, image.ToArray())
                    ? "The codeplug was written to the radio."
                    : "Writing the codeplug to the radio failed.";
            });
        }

        /// <summary>
        /// From codeplug version 8204 on, reads one file per nonzero Cp.NetworkIDs entry and hands
        /// the list to MultiFfUploadCompleteEvent; before it, the file of Cp.NetworkId becomes
        /// Form1.FreqFile. A network without a file in the radio is left out.
        /// </summary>
        public void ReadFrequencyFile()
        {
            // The network ids are taken from Form1.Cp on the calling thread, before the job
            // starts.
            bool multi = Form1.Cp.CodeplugVersion >= ComConfig.CODEPLUG_VERSION_ONE_DOT_THREE;
            List<ushort> ids = new List<ushort>();
            if (multi)
            {
                // Entries of 0 or less are skipped, so a codeplug with no networks set sends no
                // request and hands an empty list to MultiFfUploadCompleteEvent.
                foreach (int id in Form1.Cp.NetworkIDs)
                {
                    if (id > 0)
                    {
                        ids.Add((ushort)id);
                    }
                }
            }
            else
            {
                ids.Add(Form1.Cp.NetworkId);
            }
            RunJob(() =>
            {
                List<FrequencyFile> files = new List<FrequencyFile>();
                foreach (ushort id in ids)
                {
                    // ReadObject sets blockCount and starts the progress again for each file, so
                    // progress runs per file, not over the whole list.
                    byte[] data = ReadObject(ComConfig.FREQUENCY_FILE_TYPE, id);
                    FrequencyFile ff = new FrequencyFile();
                    // A failed transfer, or bytes that DecodeFromSavedOTA rejects, fail the whole
                    // job; an empty array only means that network has no file.
                    if (data == null || (data.Length > 0 && !ff.DecodeFromSavedOTA(new MemoryStream(data))))
                    {
                        return "Reading the frequency files from the radio failed.";
                    }
                    if (data.Length > 0)
                    {
                        files.Add(ff);
                    }
                }
                // In multi mode the event is raised even when the list is empty, and no
                // ResultDisplay text is shown.
                if (multi)
                {
                    MultiFfUploadCompleteEvent?.Invoke(files);
                }
                else if (files.Count > 0)
                {
                    Form1.FreqFile = files[0];
                    FfUploadCompleteEvent?.Invoke();
                }
                else
                {
                    return "The radio holds no frequency file for network " + ids[0] + ".";
                }
                return null;
            });
        }

        public void WriteFrequencyFile(FrequencyFile ff)
        {
            WriteMultipleFrequencyFiles(new List<FrequencyFile> { ff });
        }

        /// <summary>
        /// Sends each file's .tfn bytes (EncodeForOTA) under its NetworkId.
        /// </summary>
        public void WriteMultipleFrequencyFiles(List<FrequencyFile> list)
        {
            RunJob(() =>
            {
                List<byte[]> files = new List<byte[]>();
                // blockCount is summed over all files before StartProgress, so one progress run
                // covers every file: files of 1500 and 500 bytes give 2 + 1 = 3 steps.
                blockCount = 0;
                foreach (FrequencyFile ff in list)
                {
                    MemoryStream ms = new MemoryStream();
                    ff.EncodeForOTA(ms);
                    files.Add(ms.ToArray());
                    blockCount += Blocks(ms.Length);
                }
                form.StartProgress();
                // The files are sent in list order and the job stops at the first failure; files
                // before it have already been sent in full.
                for (int i = 0; i < files.Count; i++)
                {
                    if (!WriteObject(ComConfig.FREQUENCY_FILE_TYPE, list[i].NetworkId, files[i]))
                    {
                        return "Writing the frequency files to the radio failed.";
                    }
                }
                return "The frequency files were written to the radio.";
            });
        }

        /// <summary>
        /// Connects, then loads bootData as GOB_BOOTLOADER, hexDataPayloads as OB_INIT_APP and
        /// binData as OB_FULL_APP.
        /// </summary>
        public void FlashCPOB(bool isParadise)
        {
            // Split runs when the job starts, so the images held at that moment are sent; types[i]
            // names images[i].
            RunJob(() => LoadOptionBoard(
                new XcmpDataSessionBroadcast.AppType[] { XcmpDataSessionBroadcast.AppType.GOB_BOOTLOADER, XcmpDataSessionBroadcast.AppType.OB_INIT_APP, XcmpDataSessionBroadcast.AppType.OB_FULL_APP },
                new List<byte[]>[] { Split(bootData), hexDataPayloads, Split(binData) })
                ? "The option board was flashed."
                : "Flashing the option board failed.");
        }

        /// <summary>
        /// Connects, then loads hexDataPayloads as FACTORY_TEST_APP, binData as GOB_BOOTLOADER and
        /// bootData as OB_ERASE_APP.
        /// </summary>
        public void EraseCPOB()
        {
            RunJob(() => LoadOptionBoard(
                new XcmpDataSessionBroadcast.AppType[] { XcmpDataSessionBroadcast.AppType.FACTORY_TEST_APP, XcmpDataSessionBroadcast.AppType.GOB_BOOTLOADER, XcmpDataSessionBroadcast.AppType.OB_ERASE_APP },
                new List<byte[]>[] { hexDataPayloads, Split(binData), Split(bootData) })
                ? "The option board was erased."
                : "Erasing the option board failed.");
        }

        /// <summary>
        /// Runs job on a worker thread; job returns the text for ResultDisplay, or null for none.
        /// </summary>
        private void RunJob(Func<string> job)
        {
            Thread t = new Thread(() =>
            {
                string result;
                // Jobs started together each wait here for the lock, so only one talks to the
                // radio at a time.
                lock (jobLock)
                {
                    try
                    {
                        result = job();
                    }
                    catch (Exception ex)
                    {
                        ErrLg.Write("Exception in XnlEngine job: " + ex.ToString());
                        Console.WriteLine("Exception in XnlEngine job: " + ex.ToString());
                        result = "The radio operation failed.";
                    }
                }
                // These run outside the lock and after every job, so the progress is removed and
                // the event raised even when the job failed.
                form.RemoveProgress();
                ObOperationCompleteEvent?.Invoke(true);
                if (result != null)
                {
                    form.ResultDisplay(result);
                }
            });
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// QUERY_APP_TYPE, UNLOCK_PAGE, for each image UPDATE_APP_BEGIN_ADDR (app type, length) and
        /// its HEX_DATA blocks, LOCK_PAGE, then FLASH_SUCCESS from the board and a reset.
        /// </summary>
        private bool LoadOptionBoard(XcmpDataSessionBroadcast.AppType[] types, List<byte[]>[] images)
        {
            // The link is reconnected when it is not DONE or the socket reads as down; a failed
            // reconnect returns false before any progress is started.
            if ((conMgmtState != ConMgmtState.DONE || !IsSockConnected) && TryConnect() != ConMgmtState.DONE)
            {
                return false;
            }
            // One step more than the blocks: boot 3 blocks, 5 hex payloads and 10 bin blocks give
            // blockCount 19.
            blockCount = 1;
            foreach (List<byte[]> image in images)
            {
                blockCount += (uint)image.Count;
            }
            form.StartProgress();
            // Each step sends a broadcast and needs the board's answer type in the first payload
            // byte of the reply; UNLOCK_PAGE is sent only after QUERY_APP_TYPE succeeds.
            bool ok = GobStep(XcmpDataSessionBroadcast.GobFlashMessageType.QUERY_APP_TYPE, new byte[0], XcmpDataSessionBroadcast.GobFlashMessageType.QUERY_APP_TYPE_RSP)
                && GobStep(XcmpDataSessionBroadcast.GobFlashMessageType.UNLOCK_PAGE, new byte[0], XcmpDataSessionBroadcast.GobFlashMessageType.UNLOCK_PAGE_ACK);
            for (int i = 0; ok && i < images.Length; i++)
            {
                MemoryStream begin = new MemoryStream();
                // The begin payload is the app type byte followed by the image length as 4 bytes
                // in AIR181 order; the length is the sum of the block lengths.
                begin.WriteByte((byte)types[i]);
                uint length = 0;
                foreach (byte[] block in images[i])
                {
                    length += (uint)block.Length;
                }
                ByteShift.PutUIntInBuff(length, begin, ProcType.AIR181);
                ok = GobStep(XcmpDataSessionBroadcast.GobFlashMessageType.UPDATE_APP_BEGIN_ADDR, begin.ToArray(), XcmpDataSessionBroadcast.GobFlashMessageType.UPDATE_APP_BEGIN_ADDR_ACK);
                foreach (byte[] block in images[i])
                {
                    // HEX_DATA has no answer of its own: the XNL acknowledgement is waited for.
                    ok = ok && SendGob(XcmpDataSessionBroadcast.GobFlashMessageType.HEX_DATA, block, XnlDataMsgAck.XNL_OPCODE) != null;
                    form.UpdateProgress();
                }
            }
            ok = ok && GobStep(XcmpDataSessionBroadcast.GobFlashMessageType.LOCK_PAGE, new byte[0], XcmpDataSessionBroadcast.GobFlashMessageType.LOCK_PAGE_ACK);
            // The board reports the result by itself after the LOCK_PAGE_ACK.
            XcmpDataSessionBroadcast result = ok ? Transact(null, XcmpDataSessionBroadcast.XCMP_OPCODE) as XcmpDataSessionBroadcast : null;
            ok = result != null && result.DataPayload[0] == (byte)XcmpDataSessionBroadcast.GobFlashMessageType.FLASH_SUCCESS;
            if (ok)
            {
                // Sent only after FLASH_SUCCESS; the reset counts as done only when its reply has
                // Result 0.
                XcmpShutdownRequest reset = new XcmpShutdownRequest();
                reset.Operation = XcmpShutdownRequest.RESET;
                reset.PayloadLength = 4;
                XcmpShutdownReply reply = Transact(reset, XcmpShutdownReply.XCMP_OPCODE) as XcmpShutdownReply;
                ok = reply != null && reply.Result == 0;
            }
            // The link is closed whether the board was loaded or not, so a following
            // LoadOptionBoard connects anew, while data session jobs would get null from Transact
            // until TryConnect is called.
            TcpDisconnect();
            return ok;
        }

        private bool GobStep(XcmpDataSessionBroadcast.GobFlashMessageType type, byte[] data, XcmpDataSessionBroadcast.GobFlashMessageType answer)
        {
            XcmpDataSessionBroadcast b = SendGob(type, data, XcmpDataSessionBroadcast.XCMP_OPCODE) as XcmpDataSessionBroadcast;
            // DataLength > 0 is checked first so an empty broadcast payload is never indexed.
            return b != null && b.DataLength > 0 && b.DataPayload[0] == (byte)answer;
        }

        /// <summary>
        /// Sends a broadcast whose payload is the message type followed by data.
        /// </summary>
        private XnlMessage SendGob(XcmpDataSessionBroadcast.GobFlashMessageType type, byte[] data, ushort opcodeExpected)
        {
            XcmpDataSessionBroadcast b = new XcmpDataSessionBroadcast();
            b.DataPayload = new byte[data.Length + 1];
            b.DataPayload[0] = (byte)type;
            data.CopyTo(b.DataPayload, 1);
            b.DataLength = (ushort)b.DataPayload.Length;
            // A 1024-byte HEX_DATA block gives DataLength 1025 and PayloadLength 1031.
            b.PayloadLength = (ushort)(6 + b.DataLength);
            return Transact(b, opcodeExpected);
        }

        private string ReadRadioStatus(byte condition)
        {
            XcmpRadioStatusRequest req = new XcmpRadioStatusRequest();
            req.Condition = condition;
            XcmpRadioStatusReply reply = Transact(req, XcmpRadioStatusReply.XCMP_OPCODE) as XcmpRadioStatusReply;
            // A missing reply or a nonzero Result both give "", as ReadModelNumber's callers
            // expect.
            return (reply != null && reply.Result == 0) ? reply.Status : "";
        }

        /// <summary>
        /// The object's bytes (empty if the radio has none), or null if the transfer failed.
        /// </summary>
        private byte[] ReadObject(byte session, ushort key)
        {
            MemoryStream p = new MemoryStream();
            ByteShift.PutUShortInBuff(key, p, ProcType.RADIO);
            XcmpDataSessionBroadcast b = DataSession(DATA_SESSION_READ_BEGIN, session, p, XcmpDataSessionBroadcast.XCMP_OPCODE) as XcmpDataSessionBroadcast;
            // The READ_BEGIN reply must carry exactly the 4-byte object length; anything else is a
            // failed transfer.
            if (b == null || b.DataLength != 4)
            {
                return null;
            }
            // A length of 0 gives an empty array: the block loop does not run, though progress is
            // started with one step.
            byte[] data = new byte[ByteShift.GetUIntFromBuff(b.DataPayload, 0, ProcType.RADIO)];
            blockCount = Blocks(data.Length);
            form.StartProgress();
            for (int offset = 0; offset < data.Length; offset += BLOCK_SIZE)
            {
                ushort count = (ushort)Math.Min(BLOCK_SIZE, data.Length - offset);
                p = new MemoryStream();
                ByteShift.PutUIntInBuff((uint)offset, p, ProcType.RADIO);
                ByteShift.PutUShortInBuff(count, p, ProcType.RADIO);
                b = DataSession(DATA_SESSION_READ_BLOCK, session, p, XcmpDataSessionBroadcast.XCMP_OPCODE) as XcmpDataSessionBroadcast;
                // Each block reply must carry exactly the count asked for; a short or long one
                // fails the whole read.
                if (b == null || b.DataLength != count)
                {
                    return null;
                }
                Array.Copy(b.DataPayload, 0, data, offset, count);
                form.UpdateProgress();
            }
            return data;
        }

        private bool WriteObject(byte session, ushort key, byte[] data)
        {
            MemoryStream p = new MemoryStream();
            ByteShift.PutUShortInBuff(key, p, ProcType.RADIO);
            ByteShift.PutUIntInBuff((uint)data.Length, p, ProcType.RADIO);
            XcmpDataSessionReply r = DataSession(DATA_SESSION_WRITE_BEGIN, session, p, XcmpDataSessionReply.XCMP_OPCODE) as XcmpDataSessionReply;
            // The loop stops at the first missing reply or nonzero Result, and the return value is
            // judged by the last reply, so an empty object succeeds on the WRITE_BEGIN reply
            // alone.
            for (int offset = 0; r != null && r.Result == 0 && offset < data.Length; offset += BLOCK_SIZE)
            {
                p = new MemoryStream();
                ByteShift.PutUIntInBuff((uint)offset, p, ProcType.RADIO);
                p.Write(data, offset, Math.Min(BLOCK_SIZE, data.Length - offset));
                r = DataSession(DATA_SESSION_WRITE_BLOCK, session, p, XcmpDataSessionReply.XCMP_OPCODE) as XcmpDataSessionReply;
                form.UpdateProgress();
            }
            return r != null && r.Result == 0;
        }

        private XnlMessage DataSession(byte function, byte session, MemoryStream payload, ushort opcodeExpected)
        {
            XcmpDataSessionRequest req = new XcmpDataSessionRequest();
            req.Function = function;
            req.SessionId = session;
            req.DataPayload = payload.ToArray();
            req.DataLength = (ushort)req.DataPayload.Length;
            // A full WRITE_BLOCK has 4 offset bytes plus 1024 data bytes, so DataLength 1028 and
            // PayloadLength 1039.
            req.PayloadLength = (ushort)(11 + req.DataLength);
            return Transact(req, opcodeExpected);
        }

        private static uint Blocks(long length)
        {
            // Ceiling division with a minimum of 1: 0 and 1024 bytes give 1 block, 1025 bytes give
            // 2.
            return (uint)Math.Max(1, (length + BLOCK_SIZE - 1) / BLOCK_SIZE);
        }

        private static List<byte[]> Split(byte[] data)
        {
            List<byte[]> blocks = new List<byte[]>();
            // Every block is BLOCK_SIZE long but the last, which holds the rest; an empty array
            // gives an empty list.
            for (int offset = 0; offset < data.Length; offset += BLOCK_SIZE)
            {
                byte[] block = new byte[Math.Min(BLOCK_SIZE, data.Length - offset)];
                Array.Copy(data, offset, block, 0, block.Length);
                blocks.Add(block);
            }
            return blocks;
        }

        /// <summary>
        /// Sends msg (none: only waits) and returns the first frame with opcodeExpected (the XCMP
        /// opcode of XCMP frames) and, when msg is given, its transaction id; null when the link is
        /// down, drops, or the timer gives up.
        /// </summary>
        private XnlMessage Transact(XnlMessage msg, ushort opcodeExpected)
        {
            if (conMgmtState != ConMgmtState.DONE)
            {
                return null;
            }
            // The queue of the current link is taken once, so the wait stays on this link's queue
            // even if a reconnect replaces inbox.
            BlockingCollection<XnlMessage> box = inbox;
            XnlTransaction tr = new XnlTransaction();
            tr.MsgSent = msg;
            tr.MsgOpcodeExpected = opcodeExpected;
            if (msg != null)
            {
                // The message gets its counter and transaction id before it becomes pending, so
                // every retry sends it unchanged, with the same id the reply must carry.
                Address(msg, xnlAddress);
            }
            lock (transactionLock)
            {
                // pending is set before the first send so the timer counts retries from then on;
                // with no message the timer only counts, which ends a plain wait after MAX_RETRIES
                // ticks.
                pending = tr;
            }
            if (msg != null)
            {
                Send(conn, msg);
            }
            XnlMessage answer;
            while (true)
            {
                answer = box.Take();
                if (answer == null)
                {
                    // A null left by an earlier transaction is skipped while the link is up.
                    if (tr.Retries > MAX_RETRIES || conMgmtState != ConMgmtState.DONE)
                    {
                        break;
                    }
                }
                else if ((answer is XcmpMessage ? ((XcmpMessage)answer).XcmpId : answer.XnlOpCode) == opcodeExpected
                    && (msg == null || answer.TransactionId == msg.TransactionId))
                {
                    break;
                }
            }
            lock (transactionLock)
            {
                // Clearing pending stops further retries of this request.
                pending = null;
            }
            return answer;
        }

        private void OnXnlEngTimer(object state)
        {
            lock (transactionLock)
            {
                if (pending == null)
                {
                    return;
                }
                // On the fourth tick the request is dropped and a null queued to wake Transact,
                // which sees Retries above MAX_RETRIES and returns null.
                if (++pending.Retries > MAX_RETRIES)
                {
                    pending = null;
                    inbox.Add(null);
                }
                else if (pending.MsgSent != null)
                {
                    try
                    {
                        // A failing resend is only logged; the next tick counts another retry.
                        Send(conn, pending.MsgSent);
                    }
                    catch (Exception ex)
                    {
                        ErrLg.Write("Exception in XnlEngine retry: " + ex.Message);
                    }
                }
            }
        }

        private XnlMessage Address(XnlMessage msg, ushort source)
        {
            lock (sendLock)
            {
                msg.xnlFlags.Counter = txCounter;
                // The counter runs 0 to 7 and wraps, 7 becoming 0; the transaction id wraps from
                // 65535 to 0 in the default unchecked context.
                txCounter = (byte)((txCounter + 1) & 0x07);
                msg.TransactionId = ++txTransactionId;
            }
            // The destination is always the master's address; the source is 0 for the auth key
            // request, the temporary address for the device connection, and xnlAddress afterwards.
            msg.DestinationAddress = masterAddress;
            msg.SourceAddress = source;
            return msg;
        }

        /// <summary>
        /// Writes msg with its u16 length prefix.
        /// </summary>
        private void Send(SuTcpConnection c, XnlMessage msg)
        {
            MemoryStream body = new MemoryStream();
            msg.Encode(body);
            MemoryStream frame = new MemoryStream();
            // The frame is the encoded body's length in 2 bytes followed by the body.
            ByteShift.PutUShortInBuff((ushort)body.Length, frame);
            body.WriteTo(frame);
            lock (sendLock)
            {
                c.Sock.Send(frame.ToArray());
            }
        }

        /// <summary>
        /// Reader thread of one link: splits the stream into frames and hands each to Handle.
        /// When the link ends, waiting jobs get null.
        /// </summary>
        private void ReadFrames(SuTcpConnection c, BlockingCollection<XnlMessage> box, ManualResetEvent done)
        {
            try
            {
                int n;
                // Receive returns 0 when the radio closes the link, and throws when the socket is
                // closed here; both end the loop.
                while ((n = c.Sock.Receive(c.packet)) > 0)
                {
                    // New bytes are appended after any part-frame left from the last read, then
                    // parsing starts again from the beginning.
                    c.packetStore.Position = c.packetStore.Length;
                    c.packetStore.Write(c.packet, 0, n);
                    c.packetStore.Position = 0;
                    long start = 0;
                    // While ProcessPacket returns true, ReceivedMessage holds one complete frame,
                    // and start records the position just after it.
                    while (c.ProcessPacket())
                    {
                        c.ReceivedMessage.Position = 0;
                        XnlMessage msg = XnlMessage.DecodeXnlStream(c.ReceivedMessage);
                        if (msg != null)
                        {
                            Handle(c, box, done, msg);
                        }
                        start = c.packetStore.Position;
                    }
                    // ProcessPacket has already consumed the length of a frame not complete yet.
                    c.packetStore.Position = start;
                    // Bytes after the last complete frame are moved into a new store, so a frame
                    // split across reads is completed by the next Receive.
                    MemoryStream rest = new MemoryStream();
                    c.packetStore.CopyTo(rest);
                    c.packetStore = rest;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("XnlEngine link closed: " + ex.Message);
            }
            // Only the current link resets the state, so an old reader ending after a reconnect
            // does not mark the new link IDLE.
            if (conn == c)
            {
                conMgmtState = ConMgmtState.IDLE;
            }
            // The null wakes any Transact waiting on this link's queue, and done keeps TryConnect
            // from waiting the full time.
            box.Add(null);
            done.Set();
        }

        private void Handle(SuTcpConnection c, BlockingCollection<XnlMessage> box, ManualResetEvent done, XnlMessage msg)
        {
            // Handshake order: the master status broadcast gives masterAddress and brings the auth
            // key request, sent from address 0; its reply brings the device connection request,
            // sent from the temporary address it gives.
            if (msg is XnlMasterStatusBroadcast)
            {
                masterAddress = msg.SourceAddress;
                Send(c, Address(new XnlAuthKeyRequest(), 0));
            }
            else if (msg is XnlAuthKeyReply)
            {
                Send(c, Address(new XnlDevConReq((XnlAuthKeyReply)msg), ((XnlAuthKeyReply)msg).TempXnlAddress));
            }
            else if (msg is XnlDevConReply)
            {
                // A refused connection ends TryConnect's wait at once with the state still
                // CONNECTING, so TryConnect closes the link.
                if (((XnlDevConReply)msg).Result != XnlDevConReply.RESULT_SUCCESS)
                {
                    done.Set();
                }
                xnlAddress = ((XnlDevConReply)msg).XnlAddress;
            }
            else if (msg.XnlOpCode == XcmpMessage.XNL_OPCODE)
            {
                // Each XCMP frame, device init included, is acknowledged with its own flags and
                // transaction id before it is looked at.
                XnlDataMsgAck ack = new XnlDataMsgAck(msg.xnlFlags, msg.SourceAddress, msg.TransactionId);
                ack.SourceAddress = xnlAddress;
                Send(c, ack);
                XcmpDevInitStatus init = msg as XcmpDevInitStatus;
                if (init == null)
                {
                    box.Add(msg);
                }
                else if (init.DeviceInitType == XcmpDevInitStatus.DEV_INIT_STATUS)
                {
                    radioDeviceType = init.DeviceType;
                    Send(c, Address(new XcmpDevInitStatus(), xnlAddress));
                }
                else
                {
                    conMgmtState = ConMgmtState.DONE;
                    done.Set();
                }
            }
            else if (msg is XnlDataMsgAck)
            {
                // Acknowledgements are queued for the HEX_DATA blocks, which wait on the XNL
                // acknowledgement; other frames are ignored.
                box.Add(msg);
            }
        }
    }
}
