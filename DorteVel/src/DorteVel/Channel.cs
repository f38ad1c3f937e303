/*
 * Holds one channel's transmit and receive frequencies, color code, a flag and an index as a
 * serializable record that Site copies one channel at a time.
 */
using System;

namespace DorteVel
{
    [Serializable]

    public class Channel : ICloneable
    {
        private double txFreq;                      // TX Frequency
        private double rxFreq;                      // RX Frequency

        public double TxFreq 
        { 
            get { return txFreq; }
            set { txFreq = value; }
        }

        public double RxFreq 
        { 
            get { return rxFreq; }
            set { rxFreq = value; }
        }

        private byte colorCode;                     // Channel color code

        public byte ColorCode
        {
            get { return colorCode; }
            set { colorCode = value; }
        }


        private bool isCc;

        public bool IsCc
        {
            get { return isCc; }
            set { isCc = value; }
        }

        private byte channelIndex;

        public byte ChannelIndex
        {
            get { return channelIndex; }
            set { channelIndex = value; }
        }

        /// <summary>
        /// MemberwiseClone gives an independent copy here because every field is a value type; a
        /// reference-type field added later would be shared between copies.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }   // Channel
}
