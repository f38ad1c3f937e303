using System;
using System.Windows.Forms;
using DorteVel.CodeplugArea;

namespace DorteVel
{
    /// <summary>
    /// The contact screen of a Paradise codeplug: the fields of ucContact plus the ring style.
    /// </summary>
    public class ucParadiseContact : ucContact
    {
        /// <summary>
        /// Highest ring style offered. The files do not give the radio's number of ring styles.
        /// </summary>
        private const int MAX_RING_STYLE = 10;
        private NumericUpDown numContactRingStyle;

        public ucParadiseContact(int contactIndex, int zoneIndex)
            : base(contactIndex, zoneIndex)
        {
        }

        protected override void UpdateContactDetail()
        {
            base.UpdateContactDetail();

            numContactRingStyle = new NumericUpDown();
            numContactRingStyle.Name = "numContactRingStyle";
            numContactRingStyle.Minimum = CpContact.RING_STYLE_TONE_NO_STYLE;
            numContactRingStyle.Maximum = MAX_RING_STYLE;
            numContactRingStyle.Value = selectedContact.RingStyle;
            numContactRingStyle.ValueChanged += new EventHandler(numContactRingStyle_ValueChanged);
            AddField("Ring Style", numContactRingStyle);
        }

        private void numContactRingStyle_ValueChanged(object sender, EventArgs e)
        {
            if (loading)
            {
                return;
            }
            frm.AddUndoList(true, false);
            selectedContact.RingStyle = (ushort)numContactRingStyle.Value;
        }
    }
}
