/*
 * Records a radio emergency declared by a unit ID at its home site, together with a list of
 * involved site numbers. The ID and home site drive the mail text, the description and the key,
 * while the site list appears only in the XML export. Cloning runs through the copy constructor
 * and Copy, which fill a fresh alert from an existing one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Trident.Nts.Data;

namespace Trident.Nts.Alerts
{
    [Serializable]
    public class NtsEmergencyAlert : NtsAlert
    {
        #region Members
        const int MAX_EMG_SITES = 127;

        NtsId id;
        Int32 homeSiteNo = 0;
        /// <summary>
        /// Site numbers written by XmlExport as SiteNo elements; the list starts empty and can be
        /// replaced wholesale through HsidList.
        /// </summary>
        List<ushort> hsidList = new List<ushort>();

        #endregion Members

        #region Ctors

        public NtsEmergencyAlert()
            : base()
        {
        }

        public NtsEmergencyAlert(Int32 homeSiteNo, NtsId id)
            : base()
        {
            // Fills both the base siteNo and homeSiteNo with the same value; the key and the texts
            // read homeSiteNo.
            this.siteNo = homeSiteNo;
            this.homeSiteNo = homeSiteNo;
            this.id = id;
        }

        #endregion Ctors

        #region Overrides

        #region INtsAlert Overrides
        public override string MailString
        {
            get
            {
                string alert = "";

                if (MetaInfo != null)
                {
                    alert = String.Format("{0}\r\nPriority:{1} {2}", MetaInfo.Alias, MetaInfo.Priority, MetaInfo.PriorityDescription);
                }

                return String.Format("{2}The ID:{0} has declared an emergency home site {1}.", id.ToString(), this.homeSiteNo, alert);
            }
        }
        #endregion
        #region XML
        public override string XmlExport()
        {
            string xml = "<NtsEmergencyAlert>" +
                        "<HomeSite>{0}</HomeSite>" +
                        "<InvolvedSites>{1}</InvolvedSites>" +
                        "{2}{3}" +
                        "</NtsEmergencyAlert>";

            string siteIdRec = "<SiteNo>{0}</SiteNo>";
            StringBuilder bldr = new StringBuilder(256);

            // Example: a list holding 3 and 7 produces two SiteNo elements, 3 then 7, inside
            // InvolvedSites.
            for (int i = 0; i < hsidList.Count; i++)
            {
                bldr.Append(String.Format(siteIdRec, hsidList[i]));
            }

            string miXml = "";
            if (MetaInfo != null)
            {
                miXml = MetaInfo.XmlExport();
            }

            return String.Format(xml, homeSiteNo, bldr.ToString(), id.XmlExport(), miXml);
        }
        #endregion
        #region ICloneable Members
        public NtsEmergencyAlert(NtsEmergencyAlert alert)
            : base()
        {
            Copy(alert);
        }

        #endregion

        #endregion Overrides

        #region Properties

        public int HomeSiteNo { get { return homeSiteNo; } set { homeSiteNo = value; } }
        public NtsId Id { get { return id; } set { id = value; } }
        public List<ushort> HsidList { get { return hsidList; } set { hsidList = value; } }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Clears this alert's own list and adds the source's site numbers into it one by one,
        /// rather than taking over the source list object, while the NtsId reference itself is
        /// shared. The base siteNo and MetaInfo are not touched.
        /// </summary>
        public void Copy(NtsEmergencyAlert alert)
        {
            homeSiteNo = alert.HomeSiteNo;
            id = alert.Id;
            hsidList.Clear();

            foreach (ushort hsid in alert.HsidList)
                hsidList.Add(hsid);

            TimeStamp = alert.TimeStamp;
        }
        #endregion Public Methods

        #region Static Methods

        /// <summary>
        /// Static, so a key can be built without an alert instance; site 4 gives
        /// NtsEmergencyAlert:SiteNo:4:Unit: followed by the ID's Key.
        /// </summary>
        public static string BuildKey(int siteNo, NtsId id)
        {
            return "NtsEmergencyAlert:SiteNo:" + siteNo + ":Unit:" + id.Key;
        }
        #endregion Static Methods

        #region INtsAlert Members

        public override string Name
        {
            get
            {
                return "Emergency";
            }
        }

        public override string Description
        {
            get
            {
                return string.Format("Radio emergency declared at Site {0}, User {1}.", homeSiteNo, Id.ToString());
            }
        }

        /// <summary>
        /// Uses homeSiteNo rather than the base siteNo, so alerts are keyed by home site and unit
        /// ID.
        /// </summary>
        public override string GetKey
        {
            get
            {
                return BuildKey(homeSiteNo, id);
            }
        }
        #endregion

        #region ICloneable Members

        public override object Clone()
        {
            return new NtsEmergencyAlert(this);
        }

        #endregion
    } // end class NtsEmergencyAlert
} // namespace Trident.Nts.Alerts
