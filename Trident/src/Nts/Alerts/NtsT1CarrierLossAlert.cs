/*
 * Describes a T1 carrier-loss alert for one site and address, and keeps alerts in a string-keyed
 * dictionary. The alert renders itself three ways: as mail text, as an XML fragment, and as a key
 * string built from the site number and address text. The dictionary rejects non-string keys and
 * non-alert values inside the DictionaryBase hooks, and runs the optional validator before each
 * insert or replace. It raises the added, removing and removed callbacks around Add and Remove.
 * Sort copies the values into an array and orders it by repeated adjacent-swap passes, using
 * CustomCompare when set and CompareTo otherwise.
 */
using System;
using Trident.Nts.Data;

namespace Trident.Nts.Alerts
{
    [Serializable()]
    public class NtsT1CarrierLossAlert : NtsAlert, IAddressable
    {
        private NtsAddress address = null;
        /// <summary>
        /// Format slots: {0} is the site number, {1} the address XML and {2} the meta-info XML, so
        /// the meta information follows the address inside the root element.
        /// </summary>
        private string xml = "<NtsT1CarrierLossAlert><SiteNo>{0}</SiteNo>{1}{2}</NtsT1CarrierLossAlert>";

        /// <summary>
        /// Leaves the address null; MailString, XmlExport and GetKey all dereference it, so Address
        /// must be set before any of them is used.
        /// </summary>
        public NtsT1CarrierLossAlert()
        {
        }

        public NtsT1CarrierLossAlert(int siteNo, NtsAddress address)
        {
            this.siteNo = siteNo;
            this.address = address;
        }

        public NtsT1CarrierLossAlert(NtsT1CarrierLossAlert cloneParent)
        {
            // Copy clones the address, so the new alert never shares an NtsAddress instance with
            // its source.
            Copy(cloneParent);
        }

        #region Overridden Properties 

        public override string MailString
        {
            get 
            {
                string metaInfo = "";
                if(MetaInfo != null)
                {
                    // With meta info present, the mail text starts with the alias, a line break,
                    // then "Priority:" with the priority and its description; this prefix is
                    // joined to the sentence below with no separator.
                    metaInfo = String.Format("{0}\r\nPriority:{1} {2}",
                        MetaInfo.Alias, MetaInfo.Priority, MetaInfo.PriorityDescription);
                }
                // For site 7 and no meta info this yields "The T1 Card at Site 7, Address:"
                // followed by the address text and " has lost carrier".
                return String.Format("{2}The T1 Card at Site {0}, Address:{1} has lost carrier", siteNo, address.ToString(), metaInfo);
            }
        }
        #endregion

        public NtsAddress Address
        {
            get { return address; }
            set { address = value; }
        }

        #region IXmlStringFormattable Implementations

        public override string XmlExport()
        {
            string metaInfo = "";
            if(MetaInfo != null)
            {
                metaInfo = MetaInfo.XmlExport();
            }
            return String.Format(xml, siteNo, address.XmlExport(), metaInfo);
        }
        #endregion

        #region Overridden Properties

        public override string Name
        {
            get { return "NTS T1 Carrier Loss"; }
        }
        public override string Description
        {
            get { return "The T1 has lost carrier with the other end."; }
        }
        public override string GetKey
        {
            // Two alerts with the same site number and address text produce the same key, e.g.
            // "NtsT1CarrierLossAlert:Site:7:Address:" plus the address text, so they collide when
            // used as keys in the dictionary below.
            get { return String.Format("NtsT1CarrierLossAlert:Site:{0}:Address:{1}", siteNo, address.ToString()); }
        }
        #endregion

        #region Clone and Copy Methods

        /// <summary>
        /// Copies the site number, a clone of the address and the time stamp
        /// from another alert into this one.
        /// </summary>
        /// <param name="alert">The alert to copy from.</param>
        public void Copy(NtsT1CarrierLossAlert alert)
        {
            siteNo = alert.SiteNo;
            address = (NtsAddress)alert.Address.Clone();
            // Only the site number, address and time stamp are carried over; MetaInfo is not
            // copied here.
            TimeStamp = alert.TimeStamp;
        }

        public override object Clone()
        {
            return new NtsT1CarrierLossAlert(this);
        }
        #endregion
    }

    #region NtsAlertDictionary


    /// <summary>
    /// Values are held as object in the DictionaryBase table; the OnSet and OnInsert overrides
    /// check that keys are strings and values are NtsAlert before anything is stored.
    /// </summary>
    [Serializable()]
    public class NtsAlertDictionary : System.Collections.DictionaryBase
    {
        /// <summary>
        /// This delegate gets called right before an alert is added. The argument
        /// <code>isUpdate</code> is true and should be ignored if the alert's key
        /// already exists in this dictionary. In this case this method should do any
        /// cleanup or set up.
        /// </summary>
        public NtsAlertValidator ValidateAlert = null;
        public AlertAddedDelegate OnAlertAdded = null;
        public AlertRemovingDelegate OnAlertRemoving = null;
        public AlertRemovedDelegate OnAlertRemoved = null;
        public CompareDelegate CustomCompare = null;

        public NtsAlertDictionary()
            : base()
        {
        }

        public void Add(string key, NtsAlert alert)
        {
            // DictionaryBase runs OnInsert, and so ValidateAlert with isUpdate false, before
            // storing; a duplicate key then throws and OnAlertAdded is not raised.
            Dictionary.Add(key, alert);
            if (OnAlertAdded != null) OnAlertAdded(alert);
        }

        public bool Contains(string key)
        {
            return Dictionary.Contains(key);
        }

        /// <summary>
        /// This method ASSUMES nothing is contained within this collection that is not
        /// an NtsAlert
        /// </summary>
        /// <param name="sortAscending"></param>
        /// <returns></returns>
        public NtsAlert GetHighestPriorityAlert(bool sortAscending)
        {
            // "Highest" means first after sorting, so which end that is depends on sortAscending
            // and the comparer; an empty dictionary gives a zero-length array and indexing it
            // throws IndexOutOfRangeException.
            NtsAlert[] alerts = Sort(sortAscending);
            return alerts[0];
        }

        /// <summary>
        /// This method ASSUMES nothing is contained within this collection that is not
        /// an NtsAlert
        /// </summary>
        /// <param name="sortAscending"></param>
        /// <returns></returns>
        public NtsAlert[] Sort(bool sortAscending)
        {
            // The array is filled in the key enumeration order of the underlying table, and only
            // swaps change that order, so alerts that compare equal stay in that order.
            NtsAlert[] ret = new NtsAlert[this.Count];
            NtsAlert temp = null;
            int index = 0;
            // need to do some nasty conversion for the arrays first
            foreach (string key in Keys)
                ret[index++] = this[key];

            if (this.Count > 1)
            {
                bool testPass = false;
                // Repeats full passes until one makes no swap; e.g. ascending with values
                // comparing as 3, 1, 2, the first pass yields 1, 3, 2 and then 1, 2, 3, and a
                // second pass with no swaps ends the loop.
                while (!testPass)
                {
                    testPass = true;
                    for (index = 0; index < this.Count - 1; index++)
                    {
                        int result = 0;
                        if (CustomCompare != null)
                        {
                            result = CustomCompare(ret[index], ret[index + 1]);
                        }
                        else
                        {
                            result = ret[index].CompareTo(ret[index + 1]);
                        }

                        // Only a comparison result of exactly 1 (ascending) or exactly -1
                        // (descending) causes a swap; any other value leaves the pair in place.
                        if ((sortAscending && result == 1) ||
                            (!sortAscending && result == -1))
                        {
                            temp = ret[index];
                            ret[index] = ret[index + 1];
                            ret[index + 1] = temp;
                            testPass = false;
                        }
                    }
                }
            }

            return ret;
        }

        public void Swap(object one, object two)
        {
            object temp = one;
            one = two;
            two = temp;
        }

        public System.Collections.ICollection Keys
        {
            get { return Dictionary.Keys; }
        }

        public NtsAlert this[string key]
        {
            get
            {
                // ValidateValue lets only NtsAlert values in, so this cast holds for any stored
                // key; a missing key yields null from the underlying table.
                return (NtsAlert)Dictionary[key];
            }
            set
            {
                // Setting through the indexer goes through OnSet, so the value is validated but
                // none of the added or removed callbacks run.
                Dictionary[key] = value;
            }
        }

        public void Remove(string key)
        {
            NtsAlert alert = null;
            if (Dictionary.Contains(key))
            {
                alert = (NtsAlert)Dictionary[key];
                // The alert is read before removal so both the removing and removed callbacks
                // receive it; a missing key raises neither callback.
                if (OnAlertRemoving != null) OnAlertRemoving(alert);
            }
            Dictionary.Remove(key);
            if (alert != null && OnAlertRemoved != null)
                OnAlertRemoved(alert);
        }

        protected override void OnSet(object key, object oldValue, object newValue)
        {
            // validate the new alert being placed in the collection
            ValidateKey(key);
            // OnSet is reached through the indexer for both new and existing keys, so isUpdate
            // tells the validator whether an alert under this key is being replaced.
            bool isUpdate = Dictionary.Contains(key);
            ValidateValue(newValue, isUpdate);

            base.OnSet(key, oldValue, newValue);
        }

        protected override void OnInsert(object key, object value)
        {
            ValidateKey(key);
            ValidateValue(value, false);

            base.OnInsert(key, value);
        }

        private void ValidateKey(object key)
        {
            // Thrown before the table changes, so a rejected key or value leaves the dictionary as
            // it was.
            if (!(key is string))
                throw new ArgumentException("Alert key must be a string.", "key");
        }

        private void ValidateValue(object val, bool isUpdate)
        {
            if (val is NtsAlert)
            {
                NtsAlert alert = (NtsAlert)val;
                if (ValidateAlert != null)
                    ValidateAlert(alert, isUpdate);
            }
            else
                throw new ArgumentException("NtsAlertDictionary may only store NtsAlert objects.", "alert");
        }
    }
    #endregion
}
