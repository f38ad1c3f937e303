/*
 * Holds one failsoft entry: site, slot and color code bytes, transmit and receive frequencies, and
 * two flags. Its seven properties match the seven FailsoftItemIndex values in CodeplugEnum. The
 * class has no constructor, so a new instance starts with every field at zero or false.
 */
using System;

namespace DorteVel.CodeplugArea
{
    [Serializable]
    public class CpFailsoft : ICloneable
    {
        private byte siteID;
        private byte slotID;
        private byte colorCode;
        private double txFreq;
        private double rxFreq;
        private bool isCntBeacon;
        private bool isFailsoft;

        #region Implementation of ICloneable

        public byte SiteID
        {
            get { return siteID; }
            set { siteID = value; }
        }

        public byte SlotID
        {
            get { return slotID; }
            set { slotID = value; }
        }

        public byte ColorCode
        {
            get { return colorCode; }
            set { colorCode = value; }
        }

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

        public bool IsCntBeacon
        {
            get { return isCntBeacon; }
            set { isCntBeacon = value; }
        }

        public bool IsFailsoft
        {
            get { return isFailsoft; }
            set { isFailsoft = value; }
        }

        public Object Clone()
        {
            // All fields are value types, so the memberwise copy is fully independent of the
            // original.
            return this.MemberwiseClone();
        }
        #endregion
    }
}
