using System;
using System.Data.Common;
using SysData = System.Data;



namespace Trident.Nts.Data
{
    /// <summary>
    /// Contains NTS GPS data received from GetGpsData requests, and written to the database
    /// </summary>
    public class NtsGpsDb
    {
        public int UserHsid = 0;
        public int UserMin = 0;
        public double TrueLat = 0.0;
        public double TrueLon = 0.0;
        public int Heading = 0;
        public double Speed = 0.0;
        /// <summary>
        /// Defaults to the local clock at construction, so a record whose time is never set carries
        /// its creation time.
        /// </summary>
        public DateTime TimeStamp = DateTime.Now;
    }
}
