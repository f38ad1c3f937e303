/*
 * Holds one network's codeplug settings: network ID, multigroup ID, revert zone and contact
 * indices, a per-site failsoft list and revert group combo items. The constructor fills in
 * defaults, including one failsoft entry per site. Networks sort by network ID through CompareTo.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DorteVel.Util.Common.Config;
using System.Resources;
using DorteVel.Util.Common.Control;

namespace DorteVel.CodeplugArea
{
    [Serializable]
    public class CpNetwork : IComparable<CpNetwork>, ICloneable
    {
        /// <summary>
        /// Holds one entry per site, which the constructor creates with site IDs 1 to
        /// MAX_SITE_NUMBER (70). The list is exposed only by reference, so callers edit its entries
        /// in place.
        /// </summary>
        private List<CpFailsoft> failsoftList = new List<CpFailsoft>();

        private ushort networkID;
        private uint multiGroupId;
        private byte revertZoneIndex;
        private byte revertContactIndex;
        private byte revertSortedContactIndex;
        private List<ComboBoxItems> erRevertGroupItem = new List<ComboBoxItems>();

        public CpNetwork()
        {
            networkID = 0;
            multiGroupId = ComConfig.DEFAULT_MULTIGROUP_ID;
            revertZoneIndex = ComConfig.REVERT_ZONE_NONE;
            revertContactIndex = 0;
            revertSortedContactIndex = 0;

            // Clearing the list before SetFailsoftDefault keeps it at exactly MAX_SITE_NUMBER
            // entries.
            failsoftList.Clear();
            SetFailsoftDefault();
            erRevertGroupItem.Clear();
        }

        /// <summary>
        /// Set Network Failsoft Default
        /// </summary>
        private void SetFailsoftDefault()
        {
            for (int i = 0; i < ComConfig.MAX_SITE_NUMBER; i++)
            {
                CpFailsoft failsoft = new CpFailsoft();
                // Site IDs start at 1: i = 0 gives site 1 and i = 69 gives site 70, which fits in
                // a byte.
                failsoft.SiteID = (byte)(i + 1);
                failsoft.IsFailsoft = false;
                failsoftList.Add(failsoft);
            }
        }

        /// <summary>
        /// NetworkID
        /// </summary>
        public ushort NetworkID
        {
            get { return networkID; }
            set { networkID = value; }
        }

        /// <summary>
        /// MultiGroupId
        /// </summary>
        public uint MultiGroupId
        {
            get { return multiGroupId; }
            set { multiGroupId = value; }
        }

        public byte RevertZoneIndex
        {
            get { return revertZoneIndex; }
            set { revertZoneIndex = value; }
        }

        /// <summary>
        /// RevertContactIndex
        /// </summary>
        public byte RevertContactIndex
        {
            get { return revertContactIndex; }
            set { revertContactIndex = value; }
        }

        /// <summary>
        /// FailsoftList
        /// </summary>
        public List<CpFailsoft> FailsoftList
        {
            get { return failsoftList; }
        }

        public byte RevertSortedContactIndex
        {
            get { return revertSortedContactIndex; }
            set { revertSortedContactIndex = value; }
        }

        public List<ComboBoxItems> ErRevertGroupItem
        {
            get { return erRevertGroupItem; }
        }

        /// <summary>
        /// CompareTo Func
        /// </summary>
        public int CompareTo(CpNetwork net)
        {
            // Orders networks by ascending network ID, so ID 3 sorts before ID 12. A null argument
            // throws NullReferenceException.
            return this.networkID.CompareTo(net.networkID);
        }

        public object Clone()
        {
            // This is a shallow copy, so the clone shares the same failsoft and revert group lists
            // and changes to their contents show in both.
            return this.MemberwiseClone();
        }
    }
}
