/*
 * Shows and edits one zone of the codeplug. DisplayCodeplugDetail stores the codeplug and Form1,
 * clamps the zone index and builds the first tab. Each tab switch then goes through ShowTab, which
 * throws away the page's controls and builds new ones from the live CpZone objects, with loading
 * set so that filling the controls stores nothing. Handlers call frm.AddUndoList and then write
 * straight into the zone, its contacts, knob positions and scan entries. The contact rules come
 * from the static members of ucContact. Knob and scan changes also update the scan entries of
 * other zones that point at this zone's knob positions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DorteVel.CodeplugArea;
using DorteVel.Localization;
using DorteVel.Util.Common.Config;
using DorteVel.Util.Common.Control;
using DorteVel.Zones;

namespace DorteVel
{
    /// <summary>
    /// One zone in five tabs, in the order of ZoneSelection: general (ucGeneralZoneParameters),
    /// contacts, channel selection (a UserControlKnobPosition row per knob position), emergency and
    /// scan. A tab's controls are built each time the tab is shown, so a tab always shows what the
    /// other tabs changed. Each edit records an undo step and writes the zone at once.
    /// </summary>
    public class ucZone : UserControl, IDisplayDetail
    {
        /// <summary>
        /// Set by DisplayCodeplugDetail; every read of Zone and every scan-list walk goes through
        /// it, so nothing else may run before that call.
        /// </summary>
        private ComCodeplug zoneCp;
        private Form1 frm;
        /// <summary>
        /// Position in zoneCp.Zones. As on the general tab it falls back to 0 when it is outside
        /// the list.
        /// </summary>
        private int selectedZoneIndex;
        /// <summary>
        /// Tab to open first, read as a ZoneSelection value; after the first display the tab
        /// control's own SelectedIndex takes over.
        /// </summary>
        private int selectedTab;
        /// <summary>
        /// Set while a tab is built or a handler writes to a control, so the handlers store
        /// nothing.
        /// </summary>
        private bool loading;
        /// <summary>
        /// The contact name of a knob position without a contact.
        /// </summary>
        private string unassigned;
        /// <summary>
        /// Its page index equals the ZoneSelection value, which is why ShowTab can cast the index
        /// straight to ZoneSelection.
        /// </summary>
        private TabControl tabZone;

        /// <summary>
        /// Only stores the indexes; no codeplug is known until DisplayCodeplugDetail runs.
        /// </summary>
        public ucZone(int zoneIndex, int tab)
        {
            selectedZoneIndex = zoneIndex;
            selectedTab = tab;
            InitializeComponent();
        }

        /// <summary>
        /// Looked up again on each access rather than cached, so it needs a non-empty zone list,
        /// which DisplayCodeplugDetail checks before any tab is built.
        /// </summary>
        private CpZone Zone
        {
            get { return zoneCp.Zones[selectedZoneIndex]; }
        }

        #region IDisplayDetail Members

        public void DisplayCodeplugDetail(ComCodeplug cp, Form1 fm)
        {
            zoneCp = cp;
            frm = fm;
            this.Dock = DockStyle.Fill;
            // Read once per display and used both as the first entry of the knob contact lists and
            // as the name that IsAssigned compares against.
            unassigned = ProjResourceMgrFact.GetString("@Unassigned");

            // A stale index is clamped, for example index 7 with 3 zones shows zone 0.
            if (selectedZoneIndex >= zoneCp.Zones.Count)
            {
                selectedZoneIndex = 0;
            }
            // With no zones even index 0 is invalid, so the pages stay empty and no tab handler is
            // attached.
            if (zoneCp.Zones.Count == 0)
            {
                return;
            }

            // The index is set before the handler is attached so this change does not build the
            // tab a second time. ShowTab is called directly because selecting tab 0, which is
            // already selected, raises no event.
            tabZone.SelectedIndex = selectedTab;
            ShowTab(selectedTab);
            // From here on, every tab switch rebuilds the tab being entered from the current zone
            // data.
            tabZone.SelectedIndexChanged += new EventHandler(tabZone_SelectedIndexChanged);
        }

        public string DetailScreenName()
        {
            return "NodeZone";
        }

        #endregion

        private void tabZone_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passes the page index, which ShowTab reads as a ZoneSelection value.
            ShowTab(tabZone.SelectedIndex);
        }

        /// <summary>
        /// Rebuilds the controls of one tab from the zone.
        /// </summary>
        private void ShowTab(int tab)
        {
            TabPage page = tabZone.TabPages[tab];
            // The old controls are copied out first because disposing a control detaches it from
            // its parent and would change page.Controls while it is being enumerated.
            List<Control> oldControls = new List<Control>();
            foreach (Control c in page.Controls)
            {
                oldControls.Add(c);
            }
            // Clearing and then disposing removes the old rows and their handlers, so only the
            // newly built controls write to the zone.
            page.Controls.Clear();
            foreach (Control c in oldControls)
            {
                c.Dispose();
            }

            // The general tab is one self-contained control built from the zone index and
            // codeplug. It skips the flow panel and the loading flag used by the other tabs.
            if ((ZoneSelection)tab == ZoneSelection.ZONE)
            {
                page.Controls.Add(new ucGeneralZoneParameters(selectedZoneIndex, zoneCp, frm));
                return;
            }

            // Rows are stacked top-down without wrapping, one per line, and AutoScroll adds a
            // scroll bar when the rows outgrow the page.
            FlowLayoutPanel flp = new FlowLayoutPanel();
            flp.Name = "flpZoneTab" + tab.ToString();
            flp.AutoScroll = true;
            flp.Dock = DockStyle.Fill;
            flp.FlowDirection = FlowDirection.TopDown;
            flp.WrapContents = false;
            // Layout is held until all rows are added and is resumed once before the panel joins
            // the page.
            flp.SuspendLayout();

            Label lblZoneAlias = new Label();
            lblZoneAlias.Name = "lblZoneAlias";
            lblZoneAlias.Size = new Size(900, 24);
            lblZoneAlias.BackColor = SystemColors.GradientActiveCaption;
            lblZoneAlias.TextAlign = ContentAlignment.MiddleLeft;
            // Every flow-panel tab starts with the zone alias, formatted into the localized header
            // text.
            lblZoneAlias.Text = String.Format(ProjResourceMgrFact.GetString("@Zone_General_Zone_N"), Zone.ZoneAlias);
            flp.Controls.Add(lblZoneAlias);

            // While the new controls take their stored values, any change event that fires stores
            // nothing and records no undo step.
            loading = true;
            // ZONE was handled above, so any other value gets only the alias header.
            switch ((ZoneSelection)tab)
            {
                case ZoneSelection.CONTACTS:
                    ShowContacts(flp);
                    break;
                case ZoneSelection.CHANNEL_SELECTION:
                    ShowChannelSelections(flp);
                    break;
                case ZoneSelection.EMERGENCY:
                    ShowEmergency(flp);
                    break;
                case ZoneSelection.SCAN:
                    ShowScan(flp);
                    break;
            }
            loading = false;

            flp.ResumeLayout();
            page.Controls.Add(flp);
        }

        #region Layout helpers

        /// <summary>
        /// Each row is a 900 by 30 panel with no margin, so rows sit exactly 30 pixels apart in the
        /// flow panel.
        /// </summary>
        private Panel NewRow(FlowLayoutPanel flp)
        {
            Panel row = new Panel();
            row.Size = new Size(900, 30);
            row.Margin = new Padding(0);
            flp.Controls.Add(row);
            return row;
        }

        /// <summary>
        /// Vertical offset 5 roughly centers a 20-pixel label in the 30-pixel row.
        /// </summary>
        private Label AddText(Control row, string text, int x, int width)
        {
            Label lbl = new Label();
            lbl.Text = text;
            lbl.Location = new Point(x, 5);
            lbl.Size = new Size(width, 20);
            row.Controls.Add(lbl);
            return lbl;
        }

        /// <summary>
        /// A captioned check box that stores its state through store.
        /// </summary>
        private CheckBox AddCheck(FlowLayoutPanel flp, string name, string caption, bool value, Action<bool> store)
        {
            // Caption from x 5, 300 wide, with the control at x 310. AddNumber and AddCombo use
            // the same two columns, so the emergency fields line up.
            Panel row = NewRow(flp);
            AddText(row, caption, 5, 300);
            CheckBox chk = new CheckBox();
            chk.Name = name;
            chk.Location = new Point(310, 4);
            // The state is set before the handler is attached, so the stored value is not written
            // back when the row is built.
            chk.Checked = value;
            chk.CheckedChanged += delegate
            {
                if (loading)
                {
                    return;
                }
                // An undo step is recorded before the value is stored, the same order every
                // handler in this file keeps.
                frm.AddUndoList(true, false);
                store(chk.Checked);
            };
            row.Controls.Add(chk);
            return chk;
        }

        /// <summary>
        /// A captioned NumericUpDown limited to min..max that stores its value through store.
        /// </summary>
        private NumericUpDown AddNumber(FlowLayoutPanel flp, string name, string caption, decimal min, decimal max, decimal value, Action<decimal> store)
        {
            Panel row = NewRow(flp);
            AddText(row, caption, 5, 300);
            NumericUpDown num = new NumericUpDown();
            num.Name = name;
            num.Location = new Point(310, 2);
            num.Width = 100;
            // The limits are set before Value because NumericUpDown rejects a value outside its
            // current range. For example, a stored 200 would fail against the default maximum of
            // 100.
            num.Minimum = min;
            num.Maximum = max;
            num.Value = value;
            num.ValueChanged += delegate
            {
                if (loading)
                {
                    return;
                }
                frm.AddUndoList(true, false);
                // The caller's store casts the decimal back to the field's type. The limits passed
                // in match that type's range, so the cast always fits.
                store(num.Value);
            };
            row.Controls.Add(num);
            return num;
        }

        /// <summary>
        /// A captioned drop-down list whose item index is the stored value.
        /// </summary>
        private ComboBox AddCombo(FlowLayoutPanel flp, string name, string caption, string[] items, int value, Action<int> store)
        {
            Panel row = NewRow(flp);
            AddText(row, caption, 5, 300);
            ComboBox cmb = new ComboBox();
            cmb.Name = name;
            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb.Location = new Point(310, 2);
            cmb.Width = 260;
            cmb.Items.AddRange(items);
            // A stored value past the last item selects nothing. For example, emergency type 4
            // with four items shows a blank box and keeps 4 until the user picks an item.
            cmb.SelectedIndex = value < items.Length ? value : -1;
            cmb.SelectedIndexChanged += delegate
            {
                // A cleared selection (-1) is not stored.
                if (loading || cmb.SelectedIndex < 0)
                {
                    return;
                }
                frm.AddUndoList(true, false);
                store(cmb.SelectedIndex);
            };
            row.Controls.Add(cmb);
            return cmb;
        }

        #endregion

        #region Contacts

        private void ShowContacts(FlowLayoutPanel flp)
        {
            // The header x positions (5, 40, 210, 370, 490) match the positions of the controls in
            // each contact row below.
            Panel header = NewRow(flp);
            AddText(header, "#", 5, 30);
            AddText(header, "Contact Alias", 40, 160);
            AddText(header, "Call Type", 210, 150);
            AddText(header, "Call ID", 370, 110);
            AddText(header, "Call Receive Tone", 490, 150);

            // One row per contact in list order, numbered from 1. The number is the list position,
            // not ContactIndex.
            for (int i = 0; i < Zone.Contacts.Count; i++)
            {
                CpContact contact = Zone.Contacts[i];
                Panel row = NewRow(flp);
                AddText(row, (i + 1).ToString(), 5, 30);

                TextBox txtAlias = new TextBox();
                txtAlias.Name = "txtContactAlias" + i.ToString();
                // Same length limit that ucContact.RenameContact checks, so a typed name cannot
                // exceed it.
                txtAlias.MaxLength = ComConfig.ALIAS_SIZE - 1;
                txtAlias.Text = contact.ContactName;
                txtAlias.Location = new Point(40, 2);
                txtAlias.Width = 160;
                // Each control carries its contact in Tag, so one handler serves every row.
                txtAlias.Tag = contact;
                txtAlias.Leave += new EventHandler(contactAlias_Leave);
                row.Controls.Add(txtAlias);

                // The call type is shown only as text, since it is fixed when the contact is
                // added.
                AddText(row, ucContact.CallTypeText(frm, contact.CallType), 210, 150);

                // CreateCallIdBox limits editable types to 1 to NORMAL_MAX_CALL_ID and disables
                // fixed IDs.
                NumericUpDown numCallId = ucContact.CreateCallIdBox(contact);
                numCallId.Name = "numContactCallId" + i.ToString();
                numCallId.Location = new Point(370, 2);
                numCallId.Width = 110;
                numCallId.Tag = contact;
                numCallId.ValueChanged += new EventHandler(contactCallId_ValueChanged);
                row.Controls.Add(numCallId);

                CheckBox chkReceiveTone = new CheckBox();
                chkReceiveTone.Name = "chkContactReceiveTone" + i.ToString();
                chkReceiveTone.Location = new Point(490, 4);
                chkReceiveTone.Checked = contact.CallReceiveTone;
                chkReceiveTone.Tag = contact;
                chkReceiveTone.CheckedChanged += new EventHandler(contactReceiveTone_CheckedChanged);
                row.Controls.Add(chkReceiveTone);
            }
        }

        /// <summary>
        /// Runs when focus leaves the box. An unchanged name does nothing. A refused name is put
        /// back, and an accepted rename also updates knob positions, scan entries and the tree
        /// node.
        /// </summary>
        private void contactAlias_Leave(object sender, EventArgs e)
        {
            TextBox txtAlias = (TextBox)sender;
            CpContact contact = (CpContact)txtAlias.Tag;
            if (txtAlias.Text != contact.ContactName &&
                !ucContact.RenameContact(this, zoneCp, frm, Zone, contact, txtAlias.Text))
            {
                txtAlias.Text = contact.ContactName;
            }
        }

        private void contactCallId_ValueChanged(object sender, EventArgs e)
        {
            if (loading)
            {
                return;
            }
            NumericUpDown numCallId = (NumericUpDown)sender;
            CpContact contact = (CpContact)numCallId.Tag;
            // ChangeCallId refuses a group call ID equal to the multigroup ID of the zone's
            // network and shows a message.
            if (!ucContact.ChangeCallId(this, zoneCp, frm, Zone, contact, (uint)numCallId.Value))
            {
                // The old value is put back under loading so that the restore does not call
                // ChangeCallId a second time.
                loading = true;
                numCallId.Value = contact.CallId;
                loading = false;
            }
        }

        private void contactReceiveTone_CheckedChanged(object sender, EventArgs e)
        {
            if (loading)
            {
                return;
            }
            frm.AddUndoList(true, false);
            ((CpContact)((CheckBox)sender).Tag).CallReceiveTone = ((CheckBox)sender).Checked;
        }

        /// <summary>
        /// First contact of the zone with exactly this name, else null. The knob handlers read null
        /// as the Unassigned entry or as a name that belongs to no contact.
        /// </summary>
        private CpContact FindContactByName(string name)
        {
            foreach (CpContact contact in Zone.Contacts)
            {
                if (contact.ContactName == name)
                {
                    return contact;
                }
            }
            return null;
        }

        #endregion

        #region Channel Selection

        /// <summary>
        /// Both spellings mark a knob position without a contact, as Form1.CheckRegGroupName reads
        /// them.
        /// </summary>
        private bool IsAssigned(CpChannelSelection knob)
        {
            return knob.ContactName != unassigned && knob.ContactName != "Unassigned";
        }

        /// <summary>
        /// A group or multigroup call is its own registration group; other call types take the
        /// group chosen in the row.
        /// </summary>
        private static bool TakesOwnGroup(uint callType)
        {
            // Takes uint so both the ushort CallType of a contact and a knob's ContactCallType can
            // be passed.
            return callType == (uint)CommEnum.CallType.GROUP_CALL || callType == (uint)CommEnum.CallType.MULTIGROUP_CALL;
        }

        private void ShowChannelSelections(FlowLayoutPanel flp)
        {
            // The header scales like the UserControlKnobPosition rows (same AutoScaleDimensions),
            // so its labels stay over the row's columns on any font.
            UserControl header = new UserControl();
            header.SuspendLayout();
            header.AutoScaleDimensions = new SizeF(8F, 16F);
            header.AutoScaleMode = AutoScaleMode.Font;
            header.Size = new Size(909, 31);
            header.Margin = new Padding(0);
            // Column x positions meant to sit above the matching columns of
            // UserControlKnobPosition at the same scaling.
            AddText(header, "Position", 5, 60);
            AddText(header, "Contact", 69, 190);
            AddText(header, "Call ID", 264, 75);
            AddText(header, "Registration Group", 343, 230);
            AddText(header, "Group ID", 575, 95);
            AddText(header, "RX Only", 670, 80);
            header.ResumeLayout(false);
            flp.Controls.Add(header);

            // Every contact but a site all call text can sit on a knob position; group,
            // multigroup and site all call voice contacts can be registration groups.
            List<string> contactNames = new List<string>();
            List<string> groupNames = new List<string>();
            // The unassigned name is added first, so it heads every row's contact list.
            contactNames.Add(unassigned);
            foreach (CpContact contact in Zone.Contacts)
            {
                if (contact.CallType != (ushort)CommEnum.CallType.SITE_ALL_CALL_TEXT)
                {
                    contactNames.Add(contact.ContactName);
                }
                // A site all call voice contact can be chosen as a group but, unlike group and
                // multigroup, does not make itself the group of its knob position.
                if (TakesOwnGroup(contact.CallType) || contact.CallType == (ushort)CommEnum.CallType.SITE_ALL_CALL_VOICE)
                {
                    groupNames.Add(contact.ContactName);
                }
            }

            // One row per knob position. The row is numbered k + 1, and the handlers subtract 1 to
            // get back the array index.
            for (int k = 0; k < Zone.KnobAssignments.Length; k++)
            {
                CpChannelSelection knob = Zone.KnobAssignments[k];
                UserControlKnobPosition row = new UserControlKnobPosition(k + 1);
                row.Name = "knobRow" + k.ToString();
                row.Margin = new Padding(0);
                row.ContactNamesItemList(contactNames);
                // A stored group name that is no contact (the all-call fallback of
                // UpdateFromFile) is added to this row's list so that it shows.
                List<string> rowGroupNames = new List<string>(groupNames);
                if (!String.IsNullOrEmpty(knob.RegistrationGroupName) && !rowGroupNames.Contains(knob.RegistrationGroupName))
                {
                    rowGroupNames.Add(knob.RegistrationGroupName);
                }
                row.RegistrationGroupsItemList(rowGroupNames);

                // Only an assigned position copies its contact, group and RX-only values into the
                // row.
                if (IsAssigned(knob))
                {
                    row.ContactName(knob.ContactName);
                    row.ContactCallId(knob.ContactCallId);
                    row.RegistrationGroupName(knob.RegistrationGroupName, knob.ContactCallType);
                    // The group choice is locked when the contact is its own group.
                    row.cbKnobRegistrationGroup.Enabled = !TakesOwnGroup(knob.ContactCallType);
                    row.RegistrationGroupCallId(knob.RegistrationGroupCallId);
                    row.RxOnly(knob.RxOnly);
                }
                else
                {
                    // An unassigned position shows only the unassigned name and call ID 0; the
                    // group and RX-only columns keep the row's defaults.
                    row.ContactName(unassigned);
                    row.ContactCallId(0);
                }

                // Handlers are attached only after the row holds its values, so filling the row
                // never reaches them.
                row.AddKnobPositionEventHandlers(new EventHandler(knobContact_SelectedIndexChanged),
                    new EventHandler(knobGroup_SelectedIndexChanged), new EventHandler(knobRxOnly_CheckedChanged));
                flp.Controls.Add(row);
            }
        }

        /// <summary>
        /// A new contact on a knob position: a group or multigroup call becomes its own
        /// registration group, another call type waits for a group to be chosen, and Unassigned
        /// clears the position as Form1.DeleteContact does. Scan entries of the position are
        /// removed because they pointed at the old contact.
        /// </summary>
        private void knobContact_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading)
            {
                return;
            }
            // The sender's parent is taken as the row, which gives the knob position of the
            // changed combo.
            UserControlKnobPosition row = (UserControlKnobPosition)((Control)sender).Parent;
            int k = row.KnobPosition() - 1;
            CpChannelSelection knob = Zone.KnobAssignments[k];
            // Null when Unassigned was picked.
            CpContact contact = FindContactByName(row.ContactName());

            frm.AddUndoList(true, false);
            // Scan entries are removed before the knob changes. They match on this zone's
            // ZoneIndex and the array index k.
            RemoveScanEntries(k);

            // Updating the row's other controls below would raise their handlers, so they are
            // muted until the knob is written.
            loading = true;
            // The knob stores its position counted from 1, unlike a scan entry. For example, the
            // third row gets KnobPosition 3, while its scan entries use 2.
            knob.KnobPosition = (byte)(k + 1);
            if (contact == null)
            {
                knob.ContactName = unassigned;
                knob.ContactIndex = 0;
                knob.ContactCallId = 0;
                // Unassigned clears every contact, group and RX-only field, so IsAssigned sees the
                // position as free.
                knob.ContactCallType = ComConfig.UNASSIGNED;
                knob.RegistrationGroupName = "";
                knob.RegistrationGroupCallId = 0;
                knob.RegistrationGroupCallType = 0;
                knob.RxOnly = false;
                row.RegistrationGroupName("");
                row.RegistrationGroupCallId(0);
                row.RxOnly(false);
                row.ContactCallId(0);
            }
            else
            {
                knob.ContactName = contact.ContactName;
                knob.ContactIndex = (byte)contact.ContactIndex;
                knob.ContactCallId = contact.CallId;
                knob.ContactCallType = contact.CallType;
                if (TakesOwnGroup(contact.CallType))
                {
                    knob.RegistrationGroupName = contact.ContactName;
                    knob.RegistrationGroupCallId = contact.CallId;
                    knob.RegistrationGroupCallType = contact.CallType;
                }
                else
                {
                    // A contact that is not its own group starts with no group. Its call ID and
                    // name stay empty until the user picks one in knobGroup_SelectedIndexChanged.
                    knob.RegistrationGroupName = "";
                    knob.RegistrationGroupCallId = 0;
                    knob.RegistrationGroupCallType = 0;
                }
                row.ContactCallId(contact.CallId);
                row.RegistrationGroupName(knob.RegistrationGroupName, contact.CallType);
                row.cbKnobRegistrationGroup.Enabled = !TakesOwnGroup(contact.CallType);
                row.RegistrationGroupCallId(knob.RegistrationGroupCallId);
                row.RxOnly(knob.RxOnly);
            }
            loading = false;
        }

        private void knobGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading)
            {
                return;
            }
            UserControlKnobPosition row = (UserControlKnobPosition)((Control)sender).Parent;
            int k = row.KnobPosition() - 1;
            CpChannelSelection knob = Zone.KnobAssignments[k];
            // A name that is no contact, such as an added all-call fallback name, is ignored and
            // leaves the stored group unchanged.
            CpContact group = FindContactByName(row.RegistrationGroupName());
            if (group == null)
            {
                return;
            }

            frm.AddUndoList(true, false);
            knob.RegistrationGroupName = group.ContactName;
            knob.RegistrationGroupCallId = group.CallId;
            knob.RegistrationGroupCallType = group.CallType;
            // The call ID column is updated under loading so that writing to the row stores
            // nothing more.
            loading = true;
            row.RegistrationGroupCallId(group.CallId);
            loading = false;

            // Every zone's scan entries that point at this knob position take the new group call
            // ID, matched by ZoneIndex and array index k.
            foreach (CpZone scanZone in zoneCp.Zones)
            {
                foreach (CpChannelSelection scan in scanZone.ScanList)
                {
                    if (scan.ZoneIndex == Zone.ZoneIndex && scan.KnobPosition == k)
                    {
                        scan.RegistrationGroupCallId = group.CallId;
                    }
                }
            }
        }

        private void knobRxOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (loading)
            {
                return;
            }
            UserControlKnobPosition row = (UserControlKnobPosition)((Control)sender).Parent;
            frm.AddUndoList(true, false);
            // Only the knob is changed. Scan entries keep the RX-only value they copied when they
            // were added.
            Zone.KnobAssignments[row.KnobPosition() - 1].RxOnly = row.RxOnly();
        }

        /// <summary>
        /// Removes, from the scan list of every zone, the entries of knob index k of this zone.
        /// </summary>
        private void RemoveScanEntries(int k)
        {
            // Matches by the zone's ZoneIndex field, not by selectedZoneIndex, because scan
            // entries name zones by that field.
            foreach (CpZone scanZone in zoneCp.Zones)
            {
                scanZone.ScanList.RemoveAll(scan => scan.ZoneIndex == Zone.ZoneIndex && scan.KnobPosition == k);
            }
        }

        #endregion

        #region Emergency

        private void ShowEmergency(FlowLayoutPanel flp)
        {
            // The zone object is taken once, so every store lambda below writes to the zone this
            // tab was built for.
            CpZone zone = Zone;

            // The item order is the value order of CommEnum.EmergencyType, EmergencyMode and
            // EmergencyRevertGroup.
            AddCombo(flp, "cmbEmergencyType", "Emergency Type",
                new string[] { "Disabled", "Regular", "Silent", "Silent with Voice" },
                zone.EmergencyType, v => zone.EmergencyType = (byte)v);
            AddCombo(flp, "cmbEmergencyMode", "Emergency Mode",
                new string[] { "Emergency Call", "Emergency Call with Voice to Follow", "Emergency Alert" },
                zone.EmergencyMode, v => zone.EmergencyMode = (byte)v);
            AddCombo(flp, "cmbEmergencyRevertGroup", "Emergency Revert Group",
                new string[] { "Selected Registration Group", "Default Emergency Revert Group" },
                zone.EmergencyRevertGroup, v => zone.EmergencyRevertGroup = (byte)v);
            // Byte fields get the full byte range (0 to 255), so the (byte) cast in store never
            // wraps.
            AddNumber(flp, "numEmergencyAttempts", "Emergency Attempts", byte.MinValue, byte.MaxValue,
                zone.EmergencyAttempts, v => zone.EmergencyAttempts = (byte)v);
            AddNumber(flp, "numEmergencyHotMicDuration", "Hot Mic Duration", byte.MinValue, byte.MaxValue,
                zone.EmergencyHotMicDuration, v => zone.EmergencyHotMicDuration = (byte)v);
            AddCheck(flp, "chkEmergencyAlertTone", "Emergency Alert Tone",
                zone.EmergencyAlertTone, v => zone.EmergencyAlertTone = v);
            AddCheck(flp, "chkEmergencyCallIndication", "Emergency Call Indication",
                zone.EmergencyCallIndication, v => zone.EmergencyCallIndication = v);
            AddCheck(flp, "chkEmergencyAlertIndicationDisabled", "Emergency Alert Indication Disabled",
                zone.EmergencyAlertIndicationDisabled, v => zone.EmergencyAlertIndicationDisabled = v);

            // Man down
            AddCheck(flp, "chkMovementAlertToneDisabled", "Movement Alert Tone Disabled",
                zone.MovementAlertToneDisabled, v => zone.MovementAlertToneDisabled = v);
            AddCheck(flp, "chkAntiMovementAlertToneDisabled", "Anti-Movement Alert Tone Disabled",
                zone.AntiMovementAlertToneDisabled, v => zone.AntiMovementAlertToneDisabled = v);
            AddCheck(flp, "chkManDownAlertToneDisabled", "Man Down Alert Tone Disabled",
                zone.ManDownAlertToneDisabled, v => zone.ManDownAlertToneDisabled = v);
            AddCheck(flp, "chkAudibleBeaconDisabled", "Audible Beacon Disabled",
                zone.AudibleBeaconDisabled, v => zone.AudibleBeaconDisabled = v);
            AddCheck(flp, "chkMaximumAudibleBeaconDisabled", "Maximum Audible Beacon Disabled",
                zone.MaximumAudibleBeaconDisabled, v => zone.MaximumAudibleBeaconDisabled = v);
            AddCheck(flp, "chkVisualBeaconDisabled", "Visual Beacon Disabled",
                zone.VisualBeaconDisabled, v => zone.VisualBeaconDisabled = v);
            AddNumber(flp, "numMovementType", "Movement Type", byte.MinValue, byte.MaxValue,
                zone.MovementType, v => zone.MovementType = (byte)v);
            AddNumber(flp, "numActivationAngle", "Activation Angle", byte.MinValue, byte.MaxValue,
                zone.ActivationAngle, v => zone.ActivationAngle = (byte)v);
            // The timing fields are ushort, so they get 0 to 65535 and a ushort cast.
            AddNumber(flp, "numManDownAlarmToneDelayTime", "Man Down Alarm Tone Delay Time", ushort.MinValue, ushort.MaxValue,
                zone.ManDownAlarmToneDelayTime, v => zone.ManDownAlarmToneDelayTime = (ushort)v);
            AddNumber(flp, "numManDownAlarmActivationTime", "Man Down Alarm Activation Time", ushort.MinValue, ushort.MaxValue,
                zone.ManDownAlarmActivationTime, v => zone.ManDownAlarmActivationTime = (ushort)v);
            AddNumber(flp, "numAntiMovementAlarmToneDelayTime", "Anti-Movement Alarm Tone Delay Time", ushort.MinValue, ushort.MaxValue,
                zone.AntiMovementAlarmToneDelayTime, v => zone.AntiMovementAlarmToneDelayTime = (ushort)v);
            AddNumber(flp, "numAntiMovementAlarmActivationTime", "Anti-Movement Alarm Activation Time", ushort.MinValue, ushort.MaxValue,
                zone.AntiMovementAlarmActivationTime, v => zone.AntiMovementAlarmActivationTime = (ushort)v);
            AddNumber(flp, "numMovementAlarmToneDelayTime", "Movement Alarm Tone Delay Time", ushort.MinValue, ushort.MaxValue,
                zone.MovementAlarmToneDelayTime, v => zone.MovementAlarmToneDelayTime = (ushort)v);
            AddNumber(flp, "numMovementAlarmActivationTime", "Movement Alarm Activation Time", ushort.MinValue, ushort.MaxValue,
                zone.MovementAlarmActivationTime, v => zone.MovementAlarmActivationTime = (ushort)v);
        }

        #endregion

        #region Scan

        /// <summary>
        /// MAX_ZONE_SCAN_COUNT slots; slot i shows ScanList[i]. A slot offers the assigned knob
        /// positions of every zone on this zone's network (a zone that leaves the network loses
        /// its entries, ucGeneralZoneParameters.RemoveScanList). Only the filled slots and the
        /// first free one can be changed, so the list stays without gaps. A scan entry keeps the
        /// knob's array index in KnobPosition, as UpdateFromFile and Decode read it.
        /// </summary>
        private void ShowScan(FlowLayoutPanel flp)
        {
            // Captured for the store lambdas of the check boxes, as on the emergency tab.
            CpZone zone = Zone;
            Panel header = NewRow(flp);
            AddText(header, "#", 5, 30);
            AddText(header, "Channel", 40, 300);
            AddText(header, "Scan Enabled", 350, 100);
            AddText(header, "RX Only", 460, 80);
            AddText(header, "RX Tone", 550, 80);

            // The channel list is built once and shared by every slot. It includes this zone's own
            // positions, since this zone is on its own network.
            List<ScanZone> channels = new List<ScanZone>();
            for (int z = 0; z < zoneCp.Zones.Count; z++)
            {
                CpZone channelZone = zoneCp.Zones[z];
                if (channelZone.ZoneNetworkID != zone.ZoneNetworkID)
                {
                    continue;
                }
                for (int k = 0; k < channelZone.KnobAssignments.Length; k++)
                {
                    if (IsAssigned(channelZone.KnobAssignments[k]))
                    {
                        ScanZone channel = new ScanZone();
                        // For example, the third knob of a zone with ZoneIndex 2 shows as "alias -
                        // 3: contact name" with value "2|2". The display number counts from 1,
                        // while the value holds the array index.
                        channel.DisplayMember = channelZone.ZoneAlias + " - " + (k + 1).ToString() + ": " + channelZone.KnobAssignments[k].ContactName;
                        channel.ValueMember = channelZone.ZoneIndex.ToString() + "|" + k.ToString();
                        channels.Add(channel);
                    }
                }
            }

            for (int i = 0; i < ComConfig.MAX_ZONE_SCAN_COUNT; i++)
            {
                Panel row = NewRow(flp);
                AddText(row, (i + 1).ToString(), 5, 30);

                ComboBox cmbChannel = new ComboBox();
                cmbChannel.Name = "cmbScanChannel" + i.ToString();
                cmbChannel.DropDownStyle = ComboBoxStyle.DropDownList;
                cmbChannel.Location = new Point(40, 2);
                cmbChannel.Width = 300;
                // Tag holds the slot number that the selection handler reads back.
                cmbChannel.Tag = i;
                ScanZone none = new ScanZone();
                none.DisplayMember = ProjResourceMgrFact.GetString("@None");
                // An empty ValueMember marks None, which is what the handler tests for.
                none.ValueMember = "";
                cmbChannel.Items.Add(none);
                foreach (ScanZone channel in channels)
                {
                    cmbChannel.Items.Add(channel);
                }
                // Both strings name properties of ScanZone that the combo reads from each item.
                cmbChannel.DisplayMember = "DisplayMember";
                cmbChannel.ValueMember = "ValueMember";
                cmbChannel.SelectedIndex = 0;
                // A filled slot selects the channel whose value matches its entry. An empty slot
                // stays on None.
                if (i < zone.ScanList.Count)
                {
                    CpChannelSelection entry = zone.ScanList[i];
                    string value = entry.ZoneIndex.ToString() + "|" + entry.KnobPosition.ToString();
                    int found = -1;
                    for (int c = 0; c < cmbChannel.Items.Count; c++)
                    {
                        if (((ScanZone)cmbChannel.Items[c]).ValueMember == value)
                        {
                            found = c;
                        }
                    }
                    // An entry whose knob is no longer offered, for example unassigned or on
                    // another network, gets its own item built from its stored name, so the slot
                    // still shows what it holds.
                    if (found < 0)
                    {
                        ScanZone stored = new ScanZone();
                        stored.DisplayMember = entry.ContactName;
                        stored.ValueMember = value;
                        found = cmbChannel.Items.Add(stored);
                    }
                    cmbChannel.SelectedIndex = found;
                }
                // For example, with 3 entries slots 1 to 4 are enabled and the rest disabled, so a
                // new channel can only go straight after the last entry.
                cmbChannel.Enabled = i <= zone.ScanList.Count;
                cmbChannel.SelectedIndexChanged += new EventHandler(scanChannel_SelectedIndexChanged);
                row.Controls.Add(cmbChannel);

                // A copy per iteration, because the lambdas below would otherwise all see the
                // final value of the shared loop variable i.
                int slot = i;
                // The checks of an empty slot are disabled and unchecked; the && keeps them from
                // indexing past the end of ScanList.
                bool filled = i < zone.ScanList.Count;
                AddScanCheck(row, "chkScanEnabled" + i.ToString(), 380, filled && zone.ScanList[i].ScanEnabled, filled,
                    v => zone.ScanList[slot].ScanEnabled = v);
                AddScanCheck(row, "chkScanRxOnly" + i.ToString(), 480, filled && zone.ScanList[i].RxOnly, filled,
                    v => zone.ScanList[slot].RxOnly = v);
                AddScanCheck(row, "chkScanRxTone" + i.ToString(), 570, filled && zone.ScanList[i].RxToneEnabled, filled,
                    v => zone.ScanList[slot].RxToneEnabled = v);
            }
        }

        /// <summary>
        /// Same pattern as AddCheck, but placed in an existing row at column x and optionally
        /// disabled.
        /// </summary>
        private void AddScanCheck(Panel row, string name, int x, bool value, bool enabled, Action<bool> store)
        {
            CheckBox chk = new CheckBox();
            chk.Name = name;
            chk.Location = new Point(x, 4);
            chk.Width = 30;
            chk.Checked = value;
            chk.Enabled = enabled;
            chk.CheckedChanged += delegate
            {
                if (loading)
                {
                    return;
                }
                frm.AddUndoList(true, false);
                store(chk.Checked);
            };
            row.Controls.Add(chk);
        }

        /// <summary>
        /// None empties the slot and closes the gap; a channel fills the slot from its knob
        /// position. A channel that is already in the list is refused.
        /// </summary>
        private void scanChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading)
            {
                return;
            }
            ComboBox cmbChannel = (ComboBox)sender;
            // The slot number stored in Tag when the combo was built.
            int slot = (int)cmbChannel.Tag;
            ScanZone channel = (ScanZone)cmbChannel.SelectedItem;
            List<CpChannelSelection> scanList = Zone.ScanList;

            if (channel.ValueMember == "")
            {
                // Removing the entry shifts the later entries up, which closes the gap. None on
                // the free slot changes nothing.
                if (slot < scanList.Count)
                {
                    frm.AddUndoList(true, false);
                    scanList.RemoveAt(slot);
                }
            }
            else
            {
                // The value holds the zone's ZoneIndex and the knob's array index, separated by
                // "|".
                string[] valueArr = CommFunc.GetStringArr(channel.ValueMember, "|", "");
                byte zoneIndex = byte.Parse(valueArr[0]);
                byte knobIndex = byte.Parse(valueArr[1]);
                for (int j = 0; j < scanList.Count; j++)
                {
                    // Any other slot with the same zone and knob refuses the choice, and the tab
                    // is rebuilt to show the stored entries again.
                    if (j != slot && scanList[j].ZoneIndex == zoneIndex && scanList[j].KnobPosition == knobIndex)
                    {
                        MessageBox.Show(this, "This channel is already in the scan list.");
                        BeginInvoke(new MethodInvoker(delegate { ShowTab((int)ZoneSelection.SCAN); }));
                        return;
                    }
                }

                // The knob is looked up by the zone's ZoneIndex field, the same field the value
                // was built from.
                CpChannelSelection knob = null;
                foreach (CpZone channelZone in zoneCp.Zones)
                {
                    if (channelZone.ZoneIndex == zoneIndex)
                    {
                        knob = channelZone.KnobAssignments[knobIndex];
                    }
                }
                frm.AddUndoList(true, false);
                // A filled slot is overwritten in place. Only the first free slot is enabled, so
                // slot equals Count here and Add puts the new entry at index slot.
                CpChannelSelection entry = slot < scanList.Count ? scanList[slot] : new CpChannelSelection();
                entry.ZoneIndex = zoneIndex;
                entry.KnobPosition = knobIndex;
                entry.ContactIndex = knob.ContactIndex;
                entry.ContactName = knob.ContactName;
                // The copied group call ID is kept in step later by knobGroup_SelectedIndexChanged
                // and ucContact.ChangeCallId.
                entry.RegistrationGroupCallId = knob.RegistrationGroupCallId;
                entry.RxOnly = knob.RxOnly;
                entry.RxToneEnabled = knob.RxToneEnabled;
                // A newly chosen channel always starts with scanning enabled.
                entry.ScanEnabled = true;
                if (slot >= scanList.Count)
                {
                    scanList.Add(entry);
                }
            }
            // Rebuilt after this handler returns, as the combo that raised it is replaced.
            BeginInvoke(new MethodInvoker(delegate { ShowTab((int)ZoneSelection.SCAN); }));
        }

        #endregion

        /// <summary>
        /// Only the tab control and its empty pages are created here; ShowTab fills each page when
        /// it is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabZone = new TabControl();
            this.SuspendLayout();
            // 
            // tabZone: one page per ZoneSelection value, in that order
            // 
            this.tabZone.Dock = DockStyle.Fill;
            this.tabZone.Name = "tabZone";
            this.tabZone.TabPages.Add("tabPageZoneGeneral", "General");
            this.tabZone.TabPages.Add("tabPageZoneContacts", ProjResourceMgrFact.GetString("@Tab_Page_Cp_Zones_Zone_Contacts"));
            this.tabZone.TabPages.Add("tabPageZoneChannels", ProjResourceMgrFact.GetString("@Tab_Page_Cp_Zones_Zone_Channel"));
            this.tabZone.TabPages.Add("tabPageZoneEmergency", ProjResourceMgrFact.GetString("@Tab_Page_Cp_Zones_Zone_Er"));
            this.tabZone.TabPages.Add("tabPageZoneScan", ProjResourceMgrFact.GetString("@Tab_Page_Cp_Zones_Zone_Scan"));
            // 
            // ucZone
            // 
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.tabZone);
            this.Name = "ucZone";
            this.ResumeLayout(false);
        }
    }
}
