/*
 * Groups a site's name, ID, index, bandwidth and list of Channel objects, and copies itself
 * deeply. Clone rebuilds the channel list and clones each Channel, so editing a copy's channels
 * leaves the source unchanged.
 */
using System;
using System.Collections.Generic;

namespace DorteVel
{
    [Serializable]

    public class Site : ICloneable
    {
        private string siteName = "";           // Site name

        public string SiteName
        { 
            get { return siteName; }
            set { siteName = value; }
        }

        /// <summary>
        /// New sites start with ID 1, not 0.
        /// </summary>
        private byte siteId = 1;                // Site ID

        public byte SiteId
        { 
            get { return siteId; }
            set { siteId = value; }
        }

        private int siteIndex;

        public int SiteIndex
        {
            get { return siteIndex; }
            set { siteIndex = value; }
        }

        private List<Channel> channels = new List<Channel>();

        /// <summary>
        /// There is no setter: callers add or remove channels on the returned list, but can't swap
        /// in another list.
        /// </summary>
        public List<Channel> Channels
        {
            get { return channels; }
        }

        /// <summary>
        /// Stays INVALID until a caller sets a real bandwidth.
        /// </summary>
        private Util.Common.Config.CommEnum.Bandwidth bandWidth = Util.Common.Config.CommEnum.Bandwidth.INVALID;

        public Util.Common.Config.CommEnum.Bandwidth BandWidth
        {
            get { return bandWidth; }
            set { bandWidth = value; }
        }

        public object Clone()
        {
            // Strings are immutable and the other fields are values, so only the channel list
            // needs rebuilding after this shallow copy.
            Site copy = (Site)this.MemberwiseClone();

            if (channels != null)
            {
                copy.channels = new List<Channel>();
                foreach (Channel channel in channels)
                {
                    // Null entries are copied as null, so the copy's indexes match the source's.
                    copy.channels.Add(channel == null ? null : (Channel)channel.Clone());
                }
            }

            return copy;
        }
    }   // Site
}
