/*
 * Shows one knob position as a row: the position number, contact and registration-group drop-downs
 * with their call IDs, an RX-only box, and a hidden privacy box with key ID. Callers fill the
 * drop-down lists first, then set values through paired setter and getter methods; most setters
 * also enable the control they fill. A zero call ID shows as a blank label and reads back as zero,
 * and a zero contact ID disables the rest of the row. Caller handlers are attached through
 * AddKnobPositionEventHandlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DorteVel
{
    public partial class UserControlKnobPosition : UserControl
    {
        public UserControlKnobPosition()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every input starts disabled and both ID labels blank; each input is enabled only when a
        /// setter supplies its value.
        /// </summary>
        public UserControlKnobPosition(int pos)
        {
            InitializeComponent();
            lblKnobPosition.Text = pos.ToString();
            cbKnobContactName.Enabled = false;
            lblKnobContactCallId.Text = "";
            cbKnobRegistrationGroup.Enabled = false;
            lblKnobRegistrationGroupCallId.Text = "";
            chkKnobRxOnly.Enabled = false;
            chkKnobPrivacy.Enabled = false;
        }

        // methods
        public int KnobPosition()
        {
            // Needs the int constructor: with the parameterless one the label keeps its designer
            // text "pos" and int.Parse throws FormatException.
            return int.Parse(lblKnobPosition.Text);
        }

        public void ContactName( string contactName )
        {
            // FindStringExact returns -1 for a name not in the list, which clears the selection;
            // fill the list with ContactNamesItemList first.
            cbKnobContactName.SelectedIndex = cbKnobContactName.FindStringExact( contactName );
            cbKnobContactName.Enabled = true;
        }

        public string ContactName()
        {
            return cbKnobContactName.Text;
        }

        public void ContactCallId( uint id )
        {
            // Zero means no contact: the label is blanked and the group, RX-only and privacy
            // inputs are disabled, though their values are kept.
            if( id == 0 )
            {
                lblKnobContactCallId.Text = "";
                cbKnobRegistrationGroup.Enabled = false;
                lblKnobRegistrationGroupCallId.Text = "";
                chkKnobRxOnly.Enabled = false;
                chkKnobPrivacy.Enabled = false;
            }
            else
                lblKnobContactCallId.Text = id.ToString();
        }

        public uint ContactCallId()
        {
            // Blank text maps back to 0, so a zero ID round-trips through the setter.
            if( lblKnobContactCallId.Text == "" )
                return 0;
            else
                return uint.Parse(lblKnobContactCallId.Text);
        }

        public void RegistrationGroupName( string groupName, uint callType )
        {
            cbKnobRegistrationGroup.SelectedIndex = cbKnobRegistrationGroup.FindStringExact( groupName );
            cbKnobRegistrationGroup.Text = groupName;
            // Call type 0 or 2 disables the group box and 1 or 4 enables it; any other value
            // leaves Enabled unchanged.
            if( ( callType == 0 ) ||
                ( callType == 2 ) )
            {
                cbKnobRegistrationGroup.Enabled = false;
            }
            else if( ( callType == 1 ) ||
                     ( callType == 4 ) )
            {
                cbKnobRegistrationGroup.Enabled = true;
            }
        }

        public string RegistrationGroupName()
        {
            return cbKnobRegistrationGroup.Text;
        }

        public void RegistrationGroupName( string regGroupName )
        {
            cbKnobRegistrationGroup.SelectedIndex = cbKnobRegistrationGroup.FindStringExact( regGroupName );
            cbKnobRegistrationGroup.Text = regGroupName;

            // Unlike the two-argument overload, only a null name changes Enabled, and only to
            // false.
            if( regGroupName == null )
                cbKnobRegistrationGroup.Enabled = false;
        }

        public void RegistrationGroupCallId( uint id )
        {
            // Unlike ContactCallId, zero only blanks the label and disables nothing.
            if( id == 0 )
                lblKnobRegistrationGroupCallId.Text = "";
            else
                lblKnobRegistrationGroupCallId.Text = id.ToString();
        }

        public uint RegistrationGroupCallId()
        {
            if( lblKnobRegistrationGroupCallId.Text == "" )
                return 0;
            else
                return uint.Parse(lblKnobRegistrationGroupCallId.Text);
        }

        public void RxOnly( bool rxOnly )
        {
            // Setting Checked raises CheckedChanged when the value changes, so a handler attached
            // through AddKnobPositionEventHandlers also runs here.
            chkKnobRxOnly.Checked = rxOnly;
            chkKnobRxOnly.Enabled = true;
        }

        public bool RxOnly()
        {
            return chkKnobRxOnly.Checked;
        }

        public void Privacy( bool privacy )
        {
            this.chkKnobPrivacy.Checked = privacy;
            this.chkKnobPrivacy.Enabled = true;
        }

        public bool Privacy()
        {
            return this.chkKnobPrivacy.Checked;
        }

        public int KeyId()
        {
            // The designer limits the value to 1..255, so the cast can't overflow.
            return (int)this.numKeyId.Value;
        }

        public void KeyId( int keyId )
        {
            // A value outside 1..255 makes NumericUpDown throw ArgumentOutOfRangeException.
            this.numKeyId.Value = keyId;
            this.numKeyId.Enabled = true;
        }

        public void ContactNamesItemList( List<String> contactNames )
        {
            // Clearing replaces the old items and drops the selection, so set the contact name
            // again afterwards.
            this.cbKnobContactName.Items.Clear();

            foreach (string name in contactNames)
            {
                this.cbKnobContactName.Items.Add(name);
            }
        }

        public void RegistrationGroupsItemList( List<String> groupNames )
        {
            this.cbKnobRegistrationGroup.Items.Clear();

            foreach (string name in groupNames)
            {
                this.cbKnobRegistrationGroup.Items.Add(name);
            }
        }

        public void AddKnobPositionEventHandlers( System.EventHandler nameChange, System.EventHandler regChange, System.EventHandler rxOnlyChange )
        {
            // Each handler is removed before being added, so repeated calls with the same
            // delegates attach each one once; removing a handler that isn't attached does nothing.
            this.cbKnobContactName.SelectedIndexChanged -= new System.EventHandler(nameChange);
            this.cbKnobRegistrationGroup.SelectedIndexChanged -= new System.EventHandler( regChange );
            this.chkKnobRxOnly.CheckedChanged -= new System.EventHandler( rxOnlyChange );

            this.cbKnobContactName.SelectedIndexChanged += new System.EventHandler( nameChange );
            this.cbKnobRegistrationGroup.SelectedIndexChanged += new System.EventHandler( regChange );
            this.chkKnobRxOnly.CheckedChanged += new System.EventHandler( rxOnlyChange );
        }

        private void chkKnobRxOnly_Enter(object sender, EventArgs e)
        {
            // The dark background marks the focused box; Leave resets it to Color.Empty, the
            // default.
            this.chkKnobRxOnly.BackColor = Color.DarkGray;
        }   // chkKnobRxOnly_Enter()

        private void chkKnobRxOnly_Leave(object sender, EventArgs e)
        {
            this.chkKnobRxOnly.BackColor = Color.Empty;
        }   // chkKnobRxOnly_Leave()

        private void chkKnobPrivacy_Enter(object sender, EventArgs e)
        {
            this.chkKnobPrivacy.BackColor = Color.DarkGray;
        }   // chkKnobPrivacy_Enter()

        private void chkKnobPrivacy_Leave(object sender, EventArgs e)
        {
            this.chkKnobPrivacy.BackColor = Color.Empty;
        }   // chkKnobPrivacy_Leave()

        public void EnablePrivacy(bool enable)
        {
            // Changes only Enabled, not the check state; the box stays hidden, since nothing here
            // sets Visible.
            chkKnobPrivacy.Enabled = enable;
        }

        public void EnableKeyId(bool enable)
        {
            numKeyId.Enabled = enable;
        }
    }
}
