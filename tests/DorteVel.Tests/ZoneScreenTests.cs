/*
 * Drives Form1's zone screens the way a user does, all on the fixture's UI thread. TwoZones builds
 * a codeplug, and Open loads its XML into the static Form1.Cp and refreshes the controls. Select
 * clicks a tree node through Form1's handler and returns the screen placed in pnlDisplay. Find,
 * Type and Set then locate and edit that screen's controls, after which the tests read Form1.Cp
 * directly. SaveAndReopen runs the real save handler, then decrypts and reopens the file. The
 * tests share one Form1 through the "ui" collection, so xUnit runs them one after another, and
 * Dispose resets the form after each test.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DorteVel.CodeplugArea;
using DorteVel.Util.Common.Config;
using DorteVel.Zones;
using Xunit;

namespace DorteVel.Tests
{
    /// <summary>
    /// The screens of the codeplug tree's Zones branch, each reached through Form1's own node
    /// selection on a codeplug with two zones: an edit lands in the codeplug, survives Form1's
    /// save and a reopen, and undo reverts it. Then the rules the screens enforce.
    /// </summary>
    [Collection("ui")]
    public class ZoneScreenTests : IDisposable
    {
        readonly UiFixture ui;

        /// <summary>
        /// xUnit makes a new instance for each test and passes it the one fixture of the "ui"
        /// collection, so Dispose runs after every test.
        /// </summary>
        public ZoneScreenTests(UiFixture ui)
        {
            this.ui = ui;
        }

        /// <summary>
        /// Closes the codeplug without saving, so that closing Form1 asks nothing, and puts back
        /// the tree Form1 starts with.
        /// </summary>
        public void Dispose()
        {
            // Both calls go through ui.Call on the UI thread; StartTests compares the exact
            // starting tree, which would otherwise depend on which test ran last.
            ui.Call("CloseCodeplugAndFreqFiles");
            ui.Call("InitializeTreeview");
        }

        /// <summary>
        /// Zones North and South on network 1 (multigroup ID 1000), each with a group call on
        /// knob position 1: "Call 1" (1001) and "Call 2" (1002). North also has a private call
        /// "Priv 1" (3001) on no knob position.
        /// </summary>
        static MCodeplug TwoZones(MCodeplug cp = null)
        {
            // A codeplug passed in (the Paradise one) keeps its own version and model; otherwise a
            // version 1.4 codeplug is made.
            cp = cp ?? new MCodeplug { CodeplugVersion = ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, RadioModelNumber = "M27UCH9LB3AN" };
            cp.RadioSerialNumber = "123ABC4567";
            cp.Networks.Add(new CpNetwork { NetworkID = 1, MultiGroupId = 1000 });
            // Slot 0 of NetworkIDs gets the same ID 1 that each zone's ZoneNetworkID uses below.
            cp.NetworkIDs[0] = 1;
            string[] names = { "North", "South" };
            for (int z = 0; z < 2; z++)
            {
                // North is index 0 and South index 1; the tests read them as Zones[0] and
                // Zones[1].
                var zone = new CpZone { ZoneIndex = (byte)z, ZoneAlias = names[z], ZoneNetworkID = 1 };
                // Call IDs are 1001 for z = 0 and 1002 for z = 1.
                var call = new CpContact("Call " + (z + 1), 0, false) { CallId = (uint)(1001 + z) };
                zone.Contacts.Add(call);
                // The call is both the contact and the registration group of knob position 1,
                // which the tests later read as KnobAssignments[0].
                zone.KnobAssignment(1, call.ContactName, call.CallId, 0, call.ContactName, call.CallId, 0, false, false, 1);
                cp.Zones.Add(zone);
            }
            // Only North gets "Priv 1"; the channel selection, scan and alias tests rely on it
            // being North's second contact.
            cp.Zones[0].Contacts.Add(new CpContact("Priv 1", 1, false) { CallId = 3001, ContactIndex = 1 });
            return cp;
        }

        /// <summary>
        /// Opens a codeplug file's text the way Form1.OpenFile does below its dialog (a file of
        /// version 0x2401 or later becomes a Paradise codeplug).
        /// </summary>
        void Open(string xml)
        {
            ui.Run(() =>
            {
                // Closing first drops the previous test's codeplug before the new one is read.
                Reflect.Call(ui.Form, "CloseCodeplugAndFreqFiles");
                Form1.Cp = new MCodeplug();
                // The result is compared by its name, so a failed read stops the test here.
                Assert.Equal("SUCCESS", Form1.Cp.UpdateFromFile(xml).ToString());
                // selectedZoneIndex is static, so without this reset it would keep the zone an
                // earlier test selected.
                Form1.selectedZoneIndex = 0;
                ui.Form.allow_open_newCpfile = true;
                if (Form1.Cp.GetModelType() == Model.Paradise)
                {
                    Reflect.Call(ui.Form, "UpdateParadiseCodeplug");
                }
                else
                {
                    ui.Form.UpdateCodeplugControls();
                }
            });
        }

        void Open(MCodeplug cp)
        {
            // ComposeXml gives plain text, so this path needs no decryption, unlike SaveAndReopen.
            Open(cp.ComposeXml());
        }

        /// <summary>File > Save Codeplug to a file, then opens that file again.</summary>
        void SaveAndReopen()
        {
            string path = Path.Combine(UiFixture.DataPath, "zones.cno");
            // Deleting the file first means File.Exists below can only pass if this save wrote it.
            File.Delete(path);
            ui.Run(() =>
            {
                // The save handler gets its target from this field; if nothing is written, the
                // failure lists the message boxes it showed instead.
                Reflect.Set(ui.Form, "fileOpenPathCodeplug", path);
                Reflect.Call(ui.Form, "saveCodeplugToolStripMenuItem_Click", null, EventArgs.Empty);
            });
            Assert.True(File.Exists(path), "not saved: " + string.Join(" | ", ui.Messages));
            // The file is decrypted with Form1's own keyString, as the fixture's ReadSaved does;
            // Open then replaces Form1.Cp, so later asserts read the reloaded codeplug.
            Open(Trident.Cryptography.DecryptString(File.ReadAllText(path), Reflect.Get<string>(ui.Form, "keyString")));
        }

        void Undo()
        {
            // Each test undoes one edit made after the reopen and expects the saved value back, so
            // undo must revert only the latest change.
            ui.Call("Undo");
        }

        static CpZone North
        {
            // This is read from Form1.Cp on each use, so after a reopen it is the new codeplug's
            // zone, not a stale one.
            get { return Form1.Cp.Zones[0]; }
        }

        /// <summary>
        /// Clicks the codeplug tree node at path under the root (its parents expanded first, as a
        /// user reaches it) and returns the screen Form1 shows for it.
        /// </summary>
        Control Select(params string[] path)
        {
            return ui.Run(() =>
            {
                TreeView tree = Reflect.Get<TreeView>(ui.Form, "treeViewCodeplug");
                TreeNode node = tree.Nodes[0];
                foreach (string text in path)
                {
                    node.Expand();
                    // First throws when no child has this text; a path with a new name therefore
                    // also proves that a rename reached the tree.
                    node = node.Nodes.Cast<TreeNode>().First(n => n.Text == text);
                }
                node.EnsureVisible();
                // The private click handler is called directly with a left click, so Form1's own
                // selection logic builds the screen.
                Reflect.Call(ui.Form, "treeViewCodeplug_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
                // Null is returned when the handler left the node unselected, so Assert.IsType
                // fails instead of checking a stale screen.
                return tree.SelectedNode == node ? Reflect.Get<Panel>(ui.Form, "pnlDisplay").Controls[0] : null;
            });
        }

        /// <summary>The control named name on the screen shown, inside the control named in if given.</summary>
        T Find<T>(string name, string inside = null) where T : Control
        {
            return ui.Run(() =>
            {
                Control root = Reflect.Get<Panel>(ui.Form, "pnlDisplay");
                if (inside != null)
                {
                    // Rows repeat the same control names, so naming a row such as "zoneRow1"
                    // narrows the search; [0] throws when that row is missing.
                    root = root.Controls.Find(inside, true)[0];
                }
                // This gives null when the control is absent, which the scan test checks for a
                // 17th slot.
                return (T)root.Controls.Find(name, true).FirstOrDefault();
            });
        }

        /// <summary>Types text over a box's text and leaves it, as a user does.</summary>
        void Type(TextBox box, string text)
        {
            ui.Run(() =>
            {
                // OnEnter and OnLeave are called by reflection so that handlers which check a name
                // on leaving run; SelectAll and then SelectedText replace the whole text.
                Reflect.Call(box, "OnEnter", EventArgs.Empty);
                box.SelectAll();
                box.SelectedText = text;
                Reflect.Call(box, "OnLeave", EventArgs.Empty);
            });
        }

        void Set(NumericUpDown num, decimal value)
        {
            // Setting Value raises ValueChanged only when the value changes; setting the same
            // value writes nothing to the codeplug.
            ui.Run(() => num.Value = value);
        }

        void Set(CheckBox chk, bool value)
        {
            // Likewise, CheckedChanged fires only on a real change.
            ui.Run(() => chk.Checked = value);
        }

        [Fact]
        public void ZonesListEditIsSavedAndUndone()
        {
            Open(TwoZones());
            Assert.IsType<ucZonesList>(Select("Zones"));
            // zoneRow1 is the second row, South, so Zones[1] is checked.
            var ptt = Find<NumericUpDown>("numZoneTblPttTimeOutTime", "zoneRow1");
            Assert.Equal(Form1.Cp.Zones[1].PttTimeoutTime, ui.Run(() => ptt.Value));
            Set(ptt, 75);
            Assert.Equal(75, Form1.Cp.Zones[1].PttTimeoutTime);

            SaveAndReopen();
            Select("Zones");
            ptt = Find<NumericUpDown>("numZoneTblPttTimeOutTime", "zoneRow1");
            Assert.Equal(75, ui.Run(() => ptt.Value));
            Set(ptt, 90);
            // The undo takes 90 back to 75, the value read from the saved file.
            Undo();
            Assert.Equal(75, Form1.Cp.Zones[1].PttTimeoutTime);
        }

        [Fact]
        public void ZoneGeneralTabEditIsSavedAndUndone()
        {
            var cp = TwoZones();
            cp.Zones[1].CsbkRoamDelayTime = 1250;
            Open(cp);
            Assert.IsType<ucZone>(Select("Zones", "South"));
            // A field set before Open must survive ComposeXml and UpdateFromFile unchanged.
            Assert.Equal(1250, Form1.Cp.Zones[1].CsbkRoamDelayTime);
            Set(Find<NumericUpDown>("numReacquireTime"), 37);
            // An entry of 37 is stored as 30.
            Assert.Equal(30, Form1.Cp.Zones[1].ReacquireTime);
            var power = Find<CheckBox>("chkPowerLevel");
            // A new zone starts on the checked power setting.
            Assert.True(ui.Run(() => power.Checked));
            Set(power, false);
            Assert.False(Form1.Cp.Zones[1].HighPower);

            SaveAndReopen();
            Select("Zones", "South");
            power = Find<CheckBox>("chkPowerLevel");
            Assert.False(ui.Run(() => power.Checked));
            Set(power, true);
            Undo();
            Assert.False(Form1.Cp.Zones[1].HighPower);
        }

        [Fact]
        public void ContactsTabEditIsSavedAndUndone()
        {
            Open(TwoZones());
            // The Contacts node shows the zone screen itself, whose contact rows are numbered from
            // 0.
            Assert.IsType<ucZone>(Select("Zones", "North", "Contacts"));
            var callId = Find<NumericUpDown>("numContactCallId0");
            Assert.Equal(1001, ui.Run(() => callId.Value));
            Set(callId, 2002);
            // Changing Call 1's ID from 1001 to 2002 also rewrites knob position 1, both as
            // contact and as registration group.
            Assert.Equal(new uint[] { 2002, 2002, 2002 }, new[] { North.Contacts[0].CallId, North.KnobAssignments[0].ContactCallId, North.KnobAssignments[0].RegistrationGroupCallId });

            SaveAndReopen();
            Select("Zones", "North", "Contacts");
            callId = Find<NumericUpDown>("numContactCallId0");
            Assert.Equal(2002, ui.Run(() => callId.Value));
            Set(callId, 3003);
            Undo();
            Assert.Equal(new uint[] { 2002, 2002 }, new[] { North.Contacts[0].CallId, North.KnobAssignments[0].ContactCallId });
        }

        [Fact]
        public void ContactEditIsSavedAndUndone()
        {
            Open(TwoZones());
            Assert.IsType<ucContact>(Select("Zones", "North", "Contacts", "Call 1"));
            var alias = Find<TextBox>("txtContactAlias");
            Assert.Equal("Call 1", ui.Run(() => alias.Text));
            Type(alias, "Dispatch A");
            // The rename reaches the knob assignment's contact and group names as well.
            Assert.Equal(new[] { "Dispatch A", "Dispatch A", "Dispatch A" }, new[] { North.Contacts[0].ContactName, North.KnobAssignments[0].ContactName, North.KnobAssignments[0].RegistrationGroupName });
            // The tree node is renamed too, so the new name is now a valid path.
            Assert.IsType<ucContact>(Select("Zones", "North", "Contacts", "Dispatch A"));

            SaveAndReopen();
            Select("Zones", "North", "Contacts", "Dispatch A");
            Set(Find<CheckBox>("chkContactReceiveTone"), true);
            Assert.True(North.Contacts[0].CallReceiveTone);
            Undo();
            // Undo reverts only the tone; the name saved before the reopen stays.
            Assert.False(North.Contacts[0].CallReceiveTone);
            Assert.Equal("Dispatch A", North.Contacts[0].ContactName);
        }

        [Fact]
        public void ParadiseContactEditIsSavedAndUndone()
        {
            // The same two zones in a Paradise codeplug send Open down the Paradise path, and a
            // contact leaf then shows the Paradise contact screen.
            Open(TwoZones(new PCodeplug { CodeplugVersion = ComConfig.CODEPLUG_VERSION_PARADISE, RadioModelNumber = "M28UCH9LB3AN" }));
            Assert.IsType<ucParadiseContact>(Select("Zones", "North", "Contacts", "Call 1"));
            Set(Find<NumericUpDown>("numContactRingStyle"), 3);
            Assert.Equal(3, North.Contacts[0].RingStyle);

            SaveAndReopen();
            Select("Zones", "North", "Contacts", "Call 1");
            var ringStyle = Find<NumericUpDown>("numContactRingStyle");
            Assert.Equal(3, ui.Run(() => ringStyle.Value));
            Set(ringStyle, 5);
            Undo();
            Assert.Equal(3, North.Contacts[0].RingStyle);
        }

        [Fact]
        public void ChannelSelectionEditIsSavedAndUndone()
        {
            Open(TwoZones());
            Select("Zones", "North", "Channel Selection");
            // knobRow1 is the second knob position, KnobAssignments[1], which TwoZones leaves
            // unassigned.
            var knob = Find<UserControlKnobPosition>("knobRow1");
            ui.Run(() => knob.cbKnobContactName.SelectedItem = "Priv 1");
            // Picking the private call enables the registration group box, which Call 1 fills
            // next.
            Assert.True(ui.Run(() => knob.cbKnobRegistrationGroup.Enabled));
            ui.Run(() => knob.cbKnobRegistrationGroup.SelectedItem = "Call 1");
            var k = North.KnobAssignments[1];
            // The names chosen map to their call IDs: "Priv 1" to 3001 and "Call 1" to 1001.
            Assert.Equal("Priv 1 3001 Call 1 1001", k.ContactName + " " + k.ContactCallId + " " + k.RegistrationGroupName + " " + k.RegistrationGroupCallId);

            SaveAndReopen();
            Select("Zones", "North", "Channel Selection");
            knob = Find<UserControlKnobPosition>("knobRow1");
            Assert.Equal("Priv 1 Call 1", ui.Run(() => knob.ContactName() + " " + knob.RegistrationGroupName()));
            // Index 0 is any entry other than "Priv 1"; only the change is checked.
            ui.Run(() => knob.cbKnobContactName.SelectedIndex = 0);
            Assert.NotEqual("Priv 1", North.KnobAssignments[1].ContactName);
            Undo();
            Assert.Equal("Priv 1 Call 1", North.KnobAssignments[1].ContactName + " " + North.KnobAssignments[1].RegistrationGroupName);
        }

        [Fact]
        public void EmergencyEditIsSavedAndUndone()
        {
            Open(TwoZones());
            Select("Zones", "North", "Emergency");
            var attempts = Find<NumericUpDown>("numEmergencyAttempts");
            // The box starts at whatever default the new zone holds.
            Assert.Equal(North.EmergencyAttempts, ui.Run(() => attempts.Value));
            Set(attempts, 7);
            Assert.Equal(7, North.EmergencyAttempts);

            SaveAndReopen();
            Select("Zones", "North", "Emergency");
            attempts = Find<NumericUpDown>("numEmergencyAttempts");
            Assert.Equal(7, ui.Run(() => attempts.Value));
            Set(attempts, 9);
            Undo();
            Assert.Equal(7, North.EmergencyAttempts);
        }

        [Fact]
        public void ScanEditIsSavedAndUndone()
        {
            Open(TwoZones());
            Select("Zones", "North", "Scan");
            var slot = Find<ComboBox>("cmbScanChannel0");
            // Slot 0 lists "None" and then every zone's assigned knob positions as "zone -
            // position: contact"; the next slot stays disabled until this one is filled.
            Assert.Equal("None|North - 1: Call 1|South - 1: Call 2", ui.Run(() => string.Join("|", slot.Items.Cast<object>().Select(i => slot.GetItemText(i)))));
            var next = Find<ComboBox>("cmbScanChannel1");
            Assert.False(ui.Run(() => next.Enabled));
            ui.Run(() => slot.SelectedIndex = 2);
            var entry = Assert.Single(North.ScanList);
            // Picking South's Call 2 stores zone index 1, but knob position 0 for the position
            // shown as 1.
            Assert.Equal("1 0 Call 2 True", entry.ZoneIndex + " " + entry.KnobPosition + " " + entry.ContactName + " " + entry.ScanEnabled);

            SaveAndReopen();
            Select("Zones", "North", "Scan");
            slot = Find<ComboBox>("cmbScanChannel0");
            Assert.Equal("South - 1: Call 2", ui.Run(() => slot.Text));
            ui.Run(() => slot.SelectedIndex = 0);
            // Choosing "None" removes the entry, and the undo puts it back.
            Assert.Empty(North.ScanList);
            Undo();
            Assert.Equal("Call 2", Assert.Single(North.ScanList).ContactName);
        }

        /// <summary>
        /// Saw matches substrings, so some tests below check only the start of a longer message.
        /// </summary>
        const string LengthError = "The name must have 1 to 16 characters.";

        /// <summary>Types name into box and checks it is refused with message and the old text restored.</summary>
        void AssertRefused(TextBox box, string name, string message)
        {
            string before = ui.Run(() => box.Text);
            // Messages are cleared first so only boxes from this edit count; the restored text
            // shows the name was refused.
            ui.ClearMessages();
            Type(box, name);
            Assert.True(ui.Saw(message), name + ": " + string.Join(" | ", ui.Messages));
            Assert.Equal(before, ui.Run(() => box.Text));
        }

        [Fact]
        public void AliasesHaveOneToSixteenCharactersAndAreUnique()
        {
            Open(TwoZones());
            Select("Zones");
            var row = Find<TextBox>("txtZoneTblAlias", "zoneRow0");
            // A single space, 17 characters ("Seventeen chars!!") and a duplicate are each
            // refused; "Sixteen chars ok" is exactly 16 characters and is accepted.
            AssertRefused(row, " ", LengthError);
            AssertRefused(row, "Seventeen chars!!", LengthError);
            AssertRefused(row, "South", "The name \"South\" already exists.");
            Type(row, "Sixteen chars ok");
            Assert.Equal("Sixteen chars ok", North.ZoneAlias);

            Select("Zones", "South");
            // The zone screen checks uniqueness against the new name set in the table row above.
            AssertRefused(Find<TextBox>("txtZoneAlias"), "Sixteen chars ok", "already exists");

            Select("Zones", "Sixteen chars ok", "Contacts", "Call 1");
            var contact = Find<TextBox>("txtContactAlias");
            AssertRefused(contact, "", LengthError);
            // Contact names must differ within a zone; after both refusals Call 1 is still named
            // as before.
            AssertRefused(contact, "Priv 1", "The name \"Priv 1\" already exists.");
            Assert.Equal("Call 1", North.Contacts[0].ContactName);
        }

        [Fact]
        public void PreferredRssiStaysAboveTheMinimum()
        {
            Open(TwoZones());
            Select("Zones");
            var preferred = Find<NumericUpDown>("numZoneTblRssiPreferred", "zoneRow0");
            var minimum = Find<NumericUpDown>("numZoneTblRssiMinimum", "zoneRow0");
            ui.ClearMessages();
            // -115 is refused, with a message.
            Set(preferred, -115);
            Assert.True(ui.Saw("The preferred RSSI must be greater than the minimum RSSI."));
            Set(minimum, -95);
            // -95 for the minimum is also refused, since it is above the preferred -100; the
            // screen and the codeplug both keep -100 and -110.
            Assert.Equal("-100 -110 -100 -110", ui.Run(() => preferred.Value + " " + minimum.Value) + " " + North.RssiPreferred + " " + North.RssiMinimum);
            // -105 is accepted because it is above the minimum of -110.
            Set(preferred, -105);
            Assert.Equal(-105, North.RssiPreferred);

            Select("Zones", "South");
            preferred = Find<NumericUpDown>("numRssiPreferred");
            ui.ClearMessages();
            Set(preferred, -110);
            // The zone screen's message is waited for by polling for up to 5000 ms, and the
            // preferred value stays at -100.
            Assert.True(SpinWait.SpinUntil(() => ui.Saw("The preferred RSSI must be greater"), 5000));
            Assert.Equal("-100 -100", ui.Run(() => preferred.Value) + " " + Form1.Cp.Zones[1].RssiPreferred);
        }

        [Fact]
        public void PreferredSiteIdStaysWithinOneToHundred()
        {
            var cp = TwoZones();
            // 150 is outside 1 to 100, while 60 is inside it.
            cp.Zones[0].PreferredSiteId = 150;
            cp.Zones[1].PreferredSiteId = 60;
            Open(cp);
            Select("Zones");
            var site = Find<NumericUpDown>("nudZoneTblPrefSiteId", "zoneRow0");
            ui.Run(() => site.UpButton());
            // Pressing up from 150 gives 100, on the screen and in the codeplug.
            Assert.Equal("100 100", ui.Run(() => site.Value) + " " + North.PreferredSiteId);

            Select("Zones", "South");
            site = Find<NumericUpDown>("numZonePreferredSiteId");
            ui.Run(() => site.UpButton());
            // Pressing up from 60 gives 61; pressing down at 1 stays at 1.
            Assert.Equal(61, Form1.Cp.Zones[1].PreferredSiteId);
            Set(site, 1);
            ui.Run(() => site.DownButton());
            Assert.Equal(1, Form1.Cp.Zones[1].PreferredSiteId);
        }

        [Fact]
        public void OtaFileTransferIsEnabledOnlyAfterTheQuestion()
        {
            Open(TwoZones());
            Select("Zones");
            var ota = Find<CheckBox>("chkZoneTblEnableOtaFileTransfer", "zoneRow0");
            var update = Find<CheckBox>("chkZoneTblOtaUpdateOnCompletion", "zoneRow0");
            // Update on completion stays disabled until OTA file transfer is on.
            Assert.False(ui.Run(() => update.Enabled));
            ui.ClearMessages();
            Set(ota, true);
            // Each enable asks a yes/no question, which the fixture answers Yes, so both flags are
            // set.
            Assert.True(ui.Saw("Do you want to enable OTA file transfer for this zone?"));
            Set(update, true);
            Assert.True(ui.Saw("Do you want to enable update on completion"));
            Assert.True(North.EnableOtaFileTransfer && North.OtaUpdateOnCompletion);

            Select("Zones", "South");
            ui.ClearMessages();
            Set(Find<CheckBox>("chkEnableOtaFileXfer"), true);
            Assert.True(ui.Saw("Do you want to enable OTA file transfer for this zone?"));
            Assert.True(Form1.Cp.Zones[1].EnableOtaFileTransfer);
            ui.ClearMessages();
            Set(Find<CheckBox>("chkEnableOtaFileXfer"), false);
            // Turning the transfer off asks nothing.
            Assert.Empty(ui.Messages);
            Assert.False(Form1.Cp.Zones[1].EnableOtaFileTransfer);
        }

        [Fact]
        public void CallIdsStayInRangeAndAGroupCallIdIsNotTheMultigroupId()
        {
            var cp = TwoZones();
            // "Multi" uses the network's multigroup ID, 1000, as its call ID.
            cp.Zones[0].Contacts.Add(new CpContact("Multi", 2, false) { CallId = 1000, ContactIndex = 2 });
            Open(cp);
            Select("Zones", "North", "Contacts", "Call 1");
            var callId = Find<NumericUpDown>("numContactCallId");
            // ValidateEditText commits typed text as leaving the box would; NumericUpDown keeps
            // the value within its range, so 99999999 is stored as 0xFFFC9F and 0 as 1.
            ui.Run(() => { callId.Text = "99999999"; Reflect.Call(callId, "ValidateEditText"); });
            Assert.Equal(0xFFFC9Fu, North.Contacts[0].CallId);
            ui.Run(() => { callId.Text = "0"; Reflect.Call(callId, "ValidateEditText"); });
            Assert.Equal(1u, North.Contacts[0].CallId);
            ui.ClearMessages();
            Set(callId, 1000);
            Assert.True(ui.Saw("The multigroup ID must differ from the call ID of every group call"));
            // A group call ID of 1000 is refused, and both the box and the contact keep 1.
            Assert.Equal("1 1", ui.Run(() => callId.Value) + " " + North.Contacts[0].CallId);

            Select("Zones", "North", "Contacts");
            var groupId = Find<NumericUpDown>("numContactCallId0");
            ui.ClearMessages();
            Set(groupId, 1000);
            Assert.True(ui.Saw("The multigroup ID must differ"));
            Assert.Equal("1 1", ui.Run(() => groupId.Value) + " " + North.Contacts[0].CallId);
            // "Priv 1" accepts 1000, because the rule applies only to group calls.
            Set(Find<NumericUpDown>("numContactCallId1"), 1000);
            Assert.Equal(1000u, North.Contacts[1].CallId);
            var multigroupId = Find<NumericUpDown>("numContactCallId2");
            // The third row, the "Multi" contact, can't be edited.
            Assert.False(ui.Run(() => multigroupId.Enabled));
        }

        [Fact]
        public void ScanListRefusesAChannelTwiceAndHoldsSixteen()
        {
            var cp = TwoZones();
            CpZone north = cp.Zones[0];
            // Positions 2 to 16 are added to position 1, so North has 16; the scan list then fills
            // slots 0 to 14.
            for (byte k = 2; k <= 16; k++)
            {
                north.KnobAssignment(k, "Call 1", 1001, 0, "Call 1", 1001, 0, false, false, 1);
            }
            for (byte k = 0; k < 15; k++)
            {
                north.ScanList.Add(new CpChannelSelection { ZoneIndex = 0, KnobPosition = k, ContactName = "Call 1", RegistrationGroupCallId = 1001, ScanEnabled = true });
            }
            Open(cp);
            Select("Zones", "North", "Scan");
            var last = Find<ComboBox>("cmbScanChannel15");
            ui.ClearMessages();
            // Index 1 is North's position 1, which is already in the list, so it is refused and
            // the count stays at 15.
            ui.Run(() => last.SelectedIndex = 1);
            Assert.True(ui.Saw("This channel is already in the scan list."));
            Assert.Equal(15, North.ScanList.Count);

            last = Find<ComboBox>("cmbScanChannel15");
            Assert.Equal("None", ui.Run(() => last.Text));
            // The last item is South's Call 2, which becomes the 16th entry; no 17th slot exists.
            ui.Run(() => last.SelectedIndex = last.Items.Count - 1);
            Assert.Equal("Call 2", North.ScanList[15].ContactName);
            Assert.Null(Find<ComboBox>("cmbScanChannel16"));
        }
    }
}
