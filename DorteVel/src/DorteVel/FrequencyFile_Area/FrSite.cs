/*
 * Holds one site of the frequency file: an index, a name, a byte id that starts at 1, a bandwidth
 * that starts at INVALID, and its channel list. Clone makes an independent copy by writing the
 * site out with a DataContractSerializer and reading it back.
 */
using System;
using System.Collections.Generic;
using System.IO ;
using DorteVel.Util.Common.Config ;
using System.Runtime.Serialization;

namespace DorteVel.FrequencyFile_Area
{
    [Serializable()]
    public class FrSite : ICloneable
    {
        private int siteIndex;
        private string siteName = "";
        public int SiteIndex
        {
            get { return siteIndex; }
            set { siteIndex = value; }
        }
        public string SiteName
        {
            get { return siteName; }
            set { siteName = value; }
        }

        private byte siteId = 1;
        public byte SiteId
        {
            get { return siteId; }
            set { siteId = value; }
        }

        /// <summary>
        /// The property has no setter, so callers change the channels by editing this list, not by
        /// replacing it.
        /// </summary>
        private List<FrChannel> channels = new List<FrChannel>();
        public List<FrChannel> Channels
        {
            get { return channels; }
        }

        private CommEnum.Bandwidth bandWidth = CommEnum.Bandwidth.INVALID;
        public CommEnum.Bandwidth BandWidth
        {
            get { return bandWidth; }
            set { bandWidth = value; }
        }
        #region ICloneable メンバ


        public object Clone()
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(FrSite));
            using (Stream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, this);
                // Rewinds the stream so that ReadObject starts at the bytes just written;
                // otherwise it would begin reading at the end.
                stream.Position = 0;
                return serializer.ReadObject(stream);
            }
        }

        #endregion
    }
}
