/*
 * Serializable record for one channel: transmit and receive frequencies (ucRepeater stores these
 * in hertz), a color code, a control-channel flag and a channel index, each exposed through a
 * plain get/set property.
 */
using System;
using System.Xml.Serialization;

namespace DorteVel.FrequencyFile_Area
{
  
    [Serializable]
    public class FrChannel:ICloneable
    {
        //Member Variables
        private double txFreq; 
        private double rxFreq;
        private byte colorCode;
        private bool isCc;
        private byte channelIndex;
        public double TxFreq
        {
            get{ return txFreq; }
            set{ txFreq=value; } 
        }
        public double RxFreq
        {
            get{ return rxFreq; }
            set{ rxFreq=value; }
        }
        public byte ColorCode
        {
            get{ return colorCode; }
            set{ colorCode=value; }
        }
        public bool IsCc
        {
            get{ return isCc; }
            set{ isCc=value; }
        }
        public byte ChannelIndex
        {
            get{ return channelIndex; }
            set{ channelIndex=value; }
        }
        // This is ICloneable version
        public object Clone()
        {
            // Shallow copy; since every field is a value type, the copy is fully independent of
            // the original.
            return this.MemberwiseClone();
        }
    }
}
