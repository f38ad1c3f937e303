using System;
using System.Drawing;
using System.Windows.Forms;
using DorteVel.CodeplugArea;
using DorteVel.Localization;
using DorteVel.Util.Common.Config;

namespace DorteVel
{
    /// <summary>
    /// Edits one contact of a zone: alias, call ID and receive tone. The call type is chosen when
    /// the contact is added and is only shown here. The static members hold the contact rules that
    /// the contacts tab of ucZone uses too.
    /// </summary>
    public class ucContact : UserControl, IDisplayDetail
    {
        protected ComCodeplug contactCp;
        protected Form1 frm;
        protected CpZone selectedZone;
        protected CpContact selectedContact;
        /// <summary>
        /// The contact's ContactIndex, which is not always its position in the list (Form1
        /// SetContactIndex can leave a gap).
        /// </summary>
        private int contactIndex;
        private int zoneIndex;
        /// <summary>
        /// Set while values are written to the controls, so the handlers store nothing.
        /// </summary>
        protected bool loading;
        /// <summary>
        /// Top of the next field row in pnlContact.
        /// </summary>
        private int nextRowY = 10;
        private Label lblContact;
        private Panel pnlContact;
        private TextBox txtContactAlias;
        private Label lblContactCallType;
        private NumericUpDown numContactCallId;
        private CheckBox chkContactReceiveTone;

        public ucContact(int contactIndex, int zoneIndex)
        {
            this.contactIndex = contactIndex;
            this.zoneIndex = zoneIndex;
            InitializeComponent();
        }

        #region IDisplayDetail Members

        public void DisplayCodeplugDetail(ComCodeplug cp, Form1 fm)
        {
            contactCp = cp;
            frm = fm;
            this.Dock = DockStyle.Fill;

            if (zoneIndex >= contactCp.Zones.Count)
            {
                return;
            }
            selectedZone = contactCp.Zones[zoneIndex];
            selectedContact = FindContact(selectedZone, contactIndex);
            if (selectedContact == null)
            {
                return;
            }

            loading = true;
            UpdateContactDetail();
            loading = false;
        }

        public string DetailScreenName()
        {
            return "NodeContacts";
        }

        #endregion

        /// <summary>
        /// Fills the fields from selectedContact. A subclass adds its own fields after these.
        /// </summary>
        protected virtual void UpdateContactDetail()
        {
            lblContact.Text = selectedContact.ContactName;

            txtContactAlias = new TextBox();
            txtContactAlias.Name = "txtContactAlias";
            txtContactAlias.MaxLength = ComConfig.ALIAS_SIZE - 1;
            txtContactAlias.Text = selectedContact.ContactName;
            txtContactAlias.Leave += new EventHandler(txtContactAlias_Leave);
            AddField("Contact Alias", txtContactAlias);

            lblContactCallType = new Label();
            lblContactCallType.Name = "lblContactCallType";
            lblContactCallType.Text = CallTypeText(frm, selectedContact.CallType);
            AddField("Call Type", lblContactCallType);

            numContactCallId = CreateCallIdBox(selectedContact);
            numContactCallId.Name = "numContactCallId";
            numContactCallId.ValueChanged += new EventHandler(numContactCallId_ValueChanged);
            AddField("Call ID", numContactCallId);

            chkContactReceiveTone = new CheckBox();
            chkContactReceiveTone.Name = "chkContactReceiveTone";
            chkContactReceiveTone.Checked = selectedContact.CallReceiveTone;
            chkContactReceiveTone.CheckedChanged += new EventHandler(chkContactReceiveTone_CheckedChanged);
            AddField("Call Receive Tone", chkContactReceiveTone);
        }

        /// <summary>
        /// Adds a caption and its control as the next row of the field panel.
        /// </summary>
        protected void AddField(string caption, Control field)
        {
            Label lblCaption = new Label();
            lblCaption.Text = caption;
            lblCaption.Location = new Point(10, nextRowY + 3);
            lblCaption.Size = new Size(200, 20);
            field.Location = new Point(220, nextRowY);
            field.Width = 160;
            pnlContact.Controls.Add(lblCaption);
            pnlContact.Controls.Add(field);
            nextRowY += 30;
        }

        private void txtContactAlias_Leave(object sender, EventArgs e)
        {
            if (txtContactAlias.Text == selectedContact.ContactName)
            {
                return;
            }
            if (RenameContact(this, contactCp, frm, selectedZone, selectedContact, txtContactAlias.Text))
            {
                lblContact.Text = selectedContact.ContactName;
            }
            else
            {
                txtContactAlias.Text = selectedContact.ContactName;
            }
        }

        private void numContactCallId_ValueChanged(object sender, EventArgs e)
        {
            if (loading)
            {
                return;
            }
            if (!ChangeCallId(this, contactCp, frm, selectedZone, selectedContact, (uint)numContactCallId.Value))
            {
                loading = true;
                numContactCallId.Value = selectedContact.CallId;
                loading = false;
            }
        }

        private void chkContactReceiveTone_CheckedChanged(object sender, EventArgs e)
        {
            if (loading)
            {
                return;
            }
            frm.AddUndoList(true, false);
            selectedContact.CallReceiveTone = chkContactReceiveTone.Checked;
        }

        #region Contact rules

        /// <summary>
        /// The contact whose ContactIndex is prmIndex, else the contact at that list position, else
        /// null.
        /// </summary>
        internal static CpContact FindContact(CpZone zone, int prmIndex)
        {
            foreach (CpContact contact in zone.Contacts)
            {
                if (contact.ContactIndex == prmIndex)
                {
                    return contact;
                }
            }
            if (prmIndex < zone.Contacts.Count)
            {
                return zone.Contacts[prmIndex];
            }
            return null;
        }

        /// <summary>
        /// Form1.callTypeText holds the names of call types 0 to 5; other types show their number.
        /// </summary>
        internal static string CallTypeText(Form1 fm, ushort callType)
        {
            if (callType < fm.callTypeText.Length)
            {
                return fm.callTypeText[callType];
            }
            return callType.ToString();
        }

        /// <summary>
        /// Only group, private and dispatch calls take a call ID from the user. The multigroup ID
        /// comes from the network, and the all-call and receive-only IDs are fixed when Form1 adds
        /// the contact.
        /// </summary>
        internal static bool IsCallIdEditable(ushort callType)
        {
            return callType == (ushort)CommEnum.CallType.GROUP_CALL
                || callType == (ushort)CommEnum.CallType.PRIVATE_CALL
                || callType == (ushort)CommEnum.CallType.DISPATCH_CALL;
        }

        /// <summary>
        /// An editable call ID accepts 1 to NORMAL_MAX_CALL_ID; a fixed one is shown disabled.
        /// </summary>
        internal static NumericUpDown CreateCallIdBox(CpContact contact)
        {
            NumericUpDown numCallId = new NumericUpDown();
            if (IsCallIdEditable(contact.CallType))
            {
                numCallId.Minimum = 1;
                numCallId.Maximum = ComConfig.NORMAL_MAX_CALL_ID;
            }
            else
            {
                numCallId.Minimum = 0;
                numCallId.Maximum = uint.MaxValue;
                numCallId.Enabled = false;
            }
            numCallId.Value = contact.CallId;
            return numCallId;
        }

        /// <summary>
        /// Renames the contact when the name has 1 to 16 characters and no other contact of the
        /// zone has it, as Form1 and ucGeneralZoneParameters check names. The knob positions, scan
        /// entries and tree node that carry the old name follow. Returns false, after a message,
        /// when the name is refused.
        /// </summary>
        internal static bool RenameContact(Control owner, ComCodeplug cp, Form1 fm, CpZone zone, CpContact contact, string newName)
        {
            if (newName.Trim().Length == 0 || newName.Length > ComConfig.ALIAS_SIZE - 1)
            {
                MessageBox.Show(owner, ProjResourceMgrFact.GetString("@Form1_Text_Validate_Length_Error"));
                return false;
            }
            foreach (CpContact other in zone.Contacts)
            {
                if (other != contact && other.ContactName == newName)
                {
                    MessageBox.Show(owner, String.Format(ProjResourceMgrFact.GetString("@Form1_Text_Validate_Exist_Already"), newName));
                    return false;
                }
            }

            fm.AddUndoList(true, false);
            string oldName = contact.ContactName;
            contact.ContactName = newName;
            foreach (CpChannelSelection knob in zone.KnobAssignments)
            {
                if (knob.ContactName == oldName)
                {
                    knob.ContactName = newName;
                }
                if (knob.RegistrationGroupName == oldName)
                {
                    knob.RegistrationGroupName = newName;
                }
            }
            foreach (CpZone scanZone in cp.Zones)
            {
                foreach (CpChannelSelection scan in scanZone.ScanList)
                {
                    if (scan.ZoneIndex == zone.ZoneIndex && scan.ContactName == oldName)
                    {
                        scan.ContactName = newName;
                    }
                }
            }
            fm.UpdateContactTreeNode("NodeContacts" + zone.ZoneIndex.ToString(), newName, oldName);
            return true;
        }

        /// <summary>
        /// Sets a new call ID. A group call ID may not equal the multigroup ID of the zone's
        /// network, the rule ucNetwork applies from the other side. The knob positions, scan
        /// entries and one-touch calls that carry the old ID follow. Returns false, after a
        /// message, when the ID is refused.
        /// </summary>
        internal static bool ChangeCallId(Control owner, ComCodeplug cp, Form1 fm, CpZone zone, CpContact contact, uint newId)
        {
            if (contact.CallType == (ushort)CommEnum.CallType.GROUP_CALL)
            {
                foreach (CpNetwork network in cp.Networks)
                {
                    if (network.NetworkID == zone.ZoneNetworkID && network.MultiGroupId == newId)
                    {
                        MessageBox.Show(owner, ProjResourceMgrFact.GetString("@MultigroupID_Same_Group_CallID"), ProjResourceMgrFact.GetString("@Error"));
                        return false;
                    }
                }
            }

            fm.AddUndoList(true, false);
            uint oldId = contact.CallId;
            contact.CallId = newId;
            foreach (CpOneTouchCall otCall in cp.OneTouchCalls)
            {
                if (otCall.OneTouchCallZoneIndex == zone.ZoneIndex && otCall.OneTouchCallContactIndex == contact.ContactIndex &&
                    otCall.OneTouchCallContactType == contact.CallType && otCall.OneTouchCallContactCallId == oldId)
                {
                    otCall.OneTouchCallContactCallId = newId;
                }
            }
            foreach (CpChannelSelection knob in zone.KnobAssignments)
            {
                if (knob.ContactName == contact.ContactName)
                {
                    knob.ContactCallId = newId;
                }
                if (knob.RegistrationGroupName == contact.ContactName)
                {
                    knob.RegistrationGroupCallId = newId;
                }
            }
            foreach (CpZone scanZone in cp.Zones)
            {
                foreach (CpChannelSelection scan in scanZone.ScanList)
                {
                    if (scan.ZoneIndex == zone.ZoneIndex && scan.KnobPosition < zone.KnobAssignments.Length)
                    {
                        scan.RegistrationGroupCallId = zone.KnobAssignments[scan.KnobPosition].RegistrationGroupCallId;
                    }
                }
            }
            return true;
        }

        #endregion

        private void InitializeComponent()
        {
            this.lblContact = new Label();
            this.pnlContact = new Panel();
            this.SuspendLayout();
            // 
            // lblContact
            // 
            this.lblContact.BackColor = SystemColors.GradientActiveCaption;
            this.lblContact.ForeColor = SystemColors.ActiveCaptionText;
            this.lblContact.Dock = DockStyle.Top;
            this.lblContact.Height = 24;
            this.lblContact.TextAlign = ContentAlignment.MiddleLeft;
            this.lblContact.Name = "lblContact";
            // 
            // pnlContact
            // 
            this.pnlContact.AutoScroll = true;
            this.pnlContact.Dock = DockStyle.Fill;
            this.pnlContact.Name = "pnlContact";
            // 
            // ucContact
            // 
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.pnlContact);
            this.Controls.Add(this.lblContact);
            this.Name = "ucContact";
            this.ResumeLayout(false);
        }
    }
}
