/*
 * Keeps the receive state of one TCP socket and splits buffered bytes into messages that each
 * start with a two-byte length. ProcessPacket reads that length from packetStore and, once that
 * many bytes follow, copies them into a fresh ReceivedMessage and prints them as hex.
 */
using System;
using System.Net.Sockets;
using System.IO;
using Trident;

namespace DorteVel
{
    public class SuTcpConnection
    {
        private const Int32 PACKET_SIZE = 256;

        public Socket Sock;

        public MemoryStream packetStore;
        public UInt16 expectSize;
        public MemoryStream ReceivedMessage;
        public MemoryStream MessageFragment;

        public byte[] packet = new byte[PACKET_SIZE];

        public bool ProcessPacket()
        {
            bool retVal = false;
            if (packetStore.Length - packetStore.Position >= 2)
            {
                expectSize = ByteShift.GetUShortFromBuff(packetStore, default(ProcType));

                // For example, with 5 bytes left after the prefix and a prefix of 3, the next 3
                // bytes become the message and the prefix is not part of it.
                if (expectSize <= packetStore.Length - packetStore.Position)
                {
                    byte[] data = new byte[expectSize];
                    packetStore.Read(data, 0, expectSize);
                    ReceivedMessage = new MemoryStream();
                    ReceivedMessage.Write(data, 0, expectSize);

                    Console.Write("<--");
                    for (int i = 0; i < expectSize; i++)
                    {
                        Console.Write(data[i].ToString("X2") + " ");
                    }
                    Console.WriteLine();
                    retVal = true;
                }
            }
            return retVal;
        }
    }
}
