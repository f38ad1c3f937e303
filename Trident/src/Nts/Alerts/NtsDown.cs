/*
 * Reports that the NTS at a site no longer answers pings, with fixed name and description text and
 * a mail string that names the site.
 */
using System;

using Trident.Nts.Data;

namespace Trident.Nts.Alerts
{
    [Serializable]
    public class NtsDown : NtsAlert
    {
        #region INtsAlert Members

        public override string Name
        {
            get
            {
                return "NTS Down";
            }
        }

        public override string Description
        {
            get
            {
                return "The NTS has stopped responding to ping requests.";
            }
        }

        public override string MailString
        {
            get
            {
                return string.Format("The NTS, site {0} is down.  It is not responding to ping requests.", this.SiteNo);
            }
        }

        /// <summary>
        /// Keyed only by site number, so site 12 always gives NTS_DOWN(12) and repeated down alerts
        /// for one site share a key.
        /// </summary>
        public override string GetKey
        {
            get
            {
                return string.Format("NTS_DOWN({0})", this.SiteNo);
            }
        }
        #endregion

        #region XML
        /// <summary>
        /// Emits only the site number and, when MetaInfo is set, its XML; no priority or time stamp
        /// is written.
        /// </summary>
        public override string XmlExport()
        {
            string xml = "<NtsDown>" +
                        "<SiteNumber>{0}</SiteNumber>{1}" +
                        "</NtsDown>";

            string miXml = "";
            if (MetaInfo != null)
            {
                miXml = MetaInfo.XmlExport();
            }

            return String.Format(xml, SiteNo, miXml);
        }
        #endregion
        #region ICloneable Members

        public override object Clone()
        {            
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
