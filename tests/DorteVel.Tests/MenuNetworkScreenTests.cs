/*
 * Opens a codeplug built in code, selects a node of Form1's codeplug tree and works the controls
 * of the screen Form1 shows for it. Controls are set directly or through their OnEnter, OnLeave
 * and OnValidating methods called by reflection. Results are read from Form1.Cp, from the file
 * Save wrote (ui.ReadSaved), and from the screen rebuilt after Undo. Most tests run all their UI
 * steps in one ui.Run. Dispose closes the codeplug after each test, so the next one starts with
 * none open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DorteVel.CodeplugArea;
using DorteVel.Menu;
using DorteVel.Networks;
using DorteVel.TextMessage;
using DorteVel.Util.Common.Config;
using Xunit;

namespace DorteVel.Tests
{
    /// <summary>
    /// The Menu, Text Messages, Networks, network and Failsoft screens, each shown by Form1's own
    /// node selection on a codeplug opened from a file: the screen shows the codeplug's values, an
    /// edit lands in the codeplug, is saved by Form1's Save and undone by its Undo; then the rules
    /// the screens enforce on their fields.
    /// </summary>
    [Collection("ui")]
    public class MenuNetworkScreenTests : IDisposable
    {
        /// <summary>
        /// Model number used with MCodeplug codeplugs.
        /// </summary>
        const string Mobile = "M27QPN9LA1AN";
        /// <summary>
        /// Model number used with PCodeplug and CODEPLUG_VERSION_PARADISE.
        /// </summary>
        const string Paradise = "H56QN9AN01AN";
        readonly UiFixture ui;

        public MenuNetworkScreenTests(UiFixture ui)
        {
            this.ui = ui;
        }

        /// <summary>Closes the codeplug as Form1 does before opening another, so no unsaved edit is left.</summary>
        public void Dispose()
        {
            // xUnit builds a new instance for each test and disposes it afterwards, so this runs
            // after every test.
            ui.Run(() => Reflect.Call(ui.Form, "CloseCodeplugAndFreqFiles"));
        }

        /// <summary>A codeplug that passes Form1's save checks: one zone with a group on knob 1, on network 1.</summary>
        static T NewCodeplug<T>(ushort version, string model) where T : MCodeplug, new()
        {
            // The network id 1 is set in three places: NetworkIDs[0], the zone's ZoneNetworkID and
            // the Networks entry. The network tests check that all three move together.
            var cp = new T { CodeplugVersion = version, FirmwareVersion = 0x3800, HardwareVersion = 2 };
            cp.RadioModelNumber = model;
            cp.RadioSerialNumber = "123ABC";
            cp.NetworkIDs[0] = 1;
            var zone = new CpZone { ZoneAlias = "Zone A", ZoneNetworkID = 1 };
            zone.Contacts.Add(new CpContact { ContactName = "Grp", CallId = 100 });
            // Knob 1 is KnobAssignments[0]; both its contact and its registration group point at
            // "Grp", call id 100.
            var knob = zone.KnobAssignments[0];
            knob.ContactName = knob.RegistrationGroupName = "Grp";
            knob.ContactCallId = knob.RegistrationGroupCallId = 100;
            cp.Zones.Add(zone);
            cp.Networks.Add(new CpNetwork { NetworkID = 1 });
            return cp;
        }

        /// <summary>Opens the codeplug as UiFixture.OpenCodeplug does and expands its root, as Form1's Open does after its dialog.</summary>
        string Open(ComCodeplug cp)
        {
            string path = ui.OpenCodeplug(cp);
            ui.Run(() => Tree.SelectedNode.Expand());
            // Cleared after the open, so ui.Saw and Messages.Count see only the test's own
            // messages.
            ui.ClearMessages();
            return path;
        }

        TreeView Tree
        {
            get { return Reflect.Get<TreeView>(ui.Form, "treeViewCodeplug"); }
        }

        /// <summary>
        /// Selects the codeplug tree node as a user does, its ancestors expanded first (expanding
        /// selects the expanded node), and returns the screen Form1 shows for it.
        /// </summary>
        Control Select(TreeNode node)
        {
            // A Stack enumerates last pushed first, so the root is expanded first and the direct
            // parent last. Because expanding selects the node, the target is selected after all
            // expansions.
            var ancestors = new Stack<TreeNode>();
            for (TreeNode a = node.Parent; a != null; a = a.Parent) ancestors.Push(a);
            foreach (TreeNode a in ancestors) a.Expand();
            Tree.SelectedNode = node;
            // Single requires exactly one screen on the panel.
            return Reflect.Get<Panel>(ui.Form, "pnlDisplay").Controls.Cast<Control>().Single();
        }

        Control Select(string name)
        {
            // Searches by node key through the whole tree; it fails if the key is missing or used
            // twice.
            return Select(Tree.Nodes.Find(name, true).Single());
        }

        /// <summary>The node of network index under Networks, or its Failsoft node.</summary>
        TreeNode NetworkNode(int index, bool failsoft = false)
        {
            TreeNode node = Tree.Nodes.Find("NodeNetworks", true).Single().Nodes[index];
            // A network's Failsoft node is its first child.
            return failsoft ? node.Nodes[0] : node;
        }

        static T Find<T>(Control root, string name) where T : Control
        {
            // Searches all descendants by name; the cast fails if the control has another type.
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>Types text in a box and leaves it, raising the box's own events.</summary>
        static void TypeIn(Control box, string text, bool validating = false)
        {
            // Enter, text change and leave follow one another as when a user tabs through.
            // Validating is raised only when asked, as the network screen tests do.
            Reflect.Call(box, "OnEnter", EventArgs.Empty);
            box.Text = text;
            Reflect.Call(box, "OnLeave", EventArgs.Empty);
            if (validating) Reflect.Call(box, "OnValidating", new CancelEventArgs());
        }

        void Save()
        {
            // Called inside ui.Run by the tests, with no sender.
            Reflect.Call(ui.Form, "saveCodeplugToolStripMenuItem_Click", null, EventArgs.Empty);
        }

        void Undo()
        {
            Reflect.Call(ui.Form, "undoToolStripMenuItem_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void MenuEditIsSavedAndUndone()
        {
            var cp = NewCodeplug<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, Mobile);
            cp.MenuHangTime = 10;
            cp.MenuScan = true;
            string path = Open(cp);
            ui.Run(() =>
            {
                Control screen = Assert.IsType<ucMenu>(Select("NodeMenu"));
                var hangTime = Find<NumericUpDown>(screen, "numMenuHangTime");
                var scan = Find<CheckBox>(screen, "chkMenuScan");
                Assert.Equal(10, hangTime.Value);
                Assert.True(scan.Checked);
                // Each control change is a separate undo step, so two Undo calls below are needed
                // to restore both.
                hangTime.Value = 20;
                scan.Checked = false;
                Assert.Equal(20, Form1.Cp.MenuHangTime);
                Assert.False(Form1.Cp.MenuScan);
                Save();
                ComCodeplug saved = ui.ReadSaved(path);
                Assert.Equal(20, saved.MenuHangTime);
                Assert.False(saved.MenuScan);
                Undo();
                Undo();
                // Reselecting rebuilds the screen from the restored codeplug.
                screen = Select("NodeMenu");
                Assert.Equal(10, Find<NumericUpDown>(screen, "numMenuHangTime").Value);
                Assert.True(Find<CheckBox>(screen, "chkMenuScan").Checked);
            });
        }

        [Fact]
        public void ParadiseMenuEditIsSavedAndUndone()
        {
            string path = Open(NewCodeplug<PCodeplug>(ComConfig.CODEPLUG_VERSION_PARADISE, Paradise));
            ui.Run(() =>
            {
                var beacon = Find<CheckBox>(Assert.IsType<ucParadiseMenu>(Select("NodeMenu")), "chkUtilitiesBeacon");
                Assert.False(beacon.Checked);
                beacon.Checked = true;
                Assert.True(Form1.Cp.UtilitiesBeacon);
                Save();
                Assert.True(Assert.IsType<PCodeplug>(ui.ReadSaved(path)).UtilitiesBeacon);
                Undo();
                Assert.False(Find<CheckBox>(Select("NodeMenu"), "chkUtilitiesBeacon").Checked);
            });
        }

        [Fact]
        public void MenuHangTimeTypedAboveAByteIsClampedTo255()
        {
            Open(NewCodeplug<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, Mobile));
            ui.Run(() =>
            {
                var hangTime = Find<NumericUpDown>(Select("NodeMenu"), "numMenuHangTime");
                // ValidateEditText parses the text into Value, and NumericUpDown clamps the parsed
                // value to its Maximum, so 300 becomes 255.
                hangTime.Text = "300";
                Reflect.Call(hangTime, "ValidateEditText");
                Assert.Equal(255, hangTime.Value);
                Assert.Equal(255, Form1.Cp.MenuHangTime);
            });
        }

        [Fact]
        public void MenuFlagsAreLockedBelowTheCodeplugVersionThatSavesThem()
        {
            // Maps each checkbox to the lowest codeplug version that enables it; 0 means any
            // version. At 8199, for example, the text message, scan and edit list boxes are
            // enabled.
            var firstVersion = new Dictionary<string, int>
            {
                { "chkMenuTextMessage", 0 }, { "chkMenuScan", 8199 }, { "chkMenuEditList", 8199 }, { "chkUtilitiesHornLights", 8200 },
                { "chkUtilitiesPrivacy", 8201 }, { "chkUtilitiesManDownAlarm", 8202 }, { "chkUtilitiesBeacon", 8202 },
            };
            for (ushort version = 8198; version <= 8202; version++)
            {
                // A fresh codeplug is opened for each version from 8198 to 8202.
                Open(NewCodeplug<MCodeplug>(version, Mobile));
                var enabled = ui.Run(() =>
                {
                    Control screen = Select("NodeMenu");
                    return firstVersion.Keys.Where(name => Find<CheckBox>(screen, name).Enabled).ToList();
                });
                // Both sides enumerate the same dictionary, so the two lists come out in the same
                // order.
                Assert.Equal(firstVersion.Where(f => version >= f.Value).Select(f => f.Key), enabled);
            }
        }

        [Fact]
        public void TextMessageEditIsSavedAndUndone()
        {
            var cp = NewCodeplug<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, Mobile);
            cp.TextMessages.AddRange(new[] { "Hello", "World" });
            string path = Open(cp);
            ui.Run(() =>
            {
                Control screen = Assert.IsType<ucTextMessage>(Select("NodeTextMessages"));
                // Rows beyond the stored messages show empty text.
                Assert.Equal(new[] { "Hello", "World", "" }, new[] { "txtMessage1", "txtMessage2", "txtMessage3" }.Select(n => Find<TextBox>(screen, n).Text));
                TypeIn(Find<TextBox>(screen, "txtMessage2"), "Earth");
                Assert.Equal(new[] { "Hello", "Earth" }, Form1.Cp.TextMessages);
                Save();
                Assert.Equal(new[] { "Hello", "Earth" }, ui.ReadSaved(path).TextMessages);
                Undo();
                Assert.Equal("World", Find<TextBox>(Select("NodeTextMessages"), "txtMessage2").Text);
            });
        }

        [Fact]
        public void TextMessageLongerThanTheSlotIsRefused()
        {
            var cp = NewCodeplug<PCodeplug>(ComConfig.CODEPLUG_VERSION_PARADISE, Paradise);
            cp.TextMessages.Add("Hello");
            Open(cp);
            ui.Run(() =>
            {
                var row = Find<TextBox>(Select("NodeTextMessages"), "txtMessage1");
                Assert.Equal(137, row.MaxLength);
                // MaxLength only limits what a user types; setting Text in code bypasses it, so
                // the 138-character text reaches the screen's own check, which refuses it and
                // restores the old text.
                TypeIn(row, new string('x', 138));
                Assert.True(ui.Saw("at most 137 characters"));
                Assert.Equal("Hello", row.Text);
                Assert.Equal(new[] { "Hello" }, Form1.Cp.TextMessages);
                TypeIn(row, new string('y', 137));
                Assert.Equal(new[] { new string('y', 137) }, Form1.Cp.TextMessages);
            });
        }

        [Fact]
        public void TextMessageRowsKeepTheListWithoutGaps()
        {
            var cp = NewCodeplug<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, Mobile);
            cp.TextMessages.AddRange(new[] { "One", "Two" });
            Open(cp);
            ui.Run(() =>
            {
                Control screen = Select("NodeTextMessages");
                // Typing in row 5 while only two messages exist appends "Three" as the third, not
                // at position 5.
                TypeIn(Find<TextBox>(screen, "txtMessage5"), "Three");
                Assert.Equal(new[] { "One", "Two", "Three" }, Form1.Cp.TextMessages);
                // Clearing row 1 removes that message; the rest move up and the rows are redrawn
                // without gaps.
                TypeIn(Find<TextBox>(screen, "txtMessage1"), "");
                Assert.Equal(new[] { "Two", "Three" }, Form1.Cp.TextMessages);
                Assert.Equal(new[] { "Two", "Three", "", "" }, new[] { 1, 2, 3, 5 }.Select(i => Find<TextBox>(screen, "txtMessage" + i).Text));
            });
        }

        [Fact]
        public void NetworksListEditIsSavedAndUndone()
        {
            string path = Open(NewCodeplug<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, Mobile));
            ui.Run(() =>
            {
                Control screen = Assert.IsType<ucNetworksList>(Select("NodeNetworks"));
                Assert.Equal("1000", Find<TextBox>(screen, "txtMultiGroupId1").Text);
                var id = Find<TextBox>(screen, "txtNetworkId1");
                Assert.Equal("1", id.Text);
                TypeIn(id, "3");
                // One edit of the id reaches the Networks entry, the NetworkIDs slot and the zone
                // that used the old id.
                Assert.Equal(new[] { 3, 3, 3 }, new int[] { Form1.Cp.Networks[0].NetworkID, Form1.Cp.NetworkIDs[0], Form1.Cp.Zones[0].ZoneNetworkID });
                Assert.Equal("Network ID 3", NetworkNode(0).Text);
                Save();
                ComCodeplug saved = ui.ReadSaved(path);
                Assert.Equal(new ushort[] { 3, 3 }, new[] { saved.Networks[0].NetworkID, saved.Zones[0].ZoneNetworkID });
                Undo();
                Assert.Equal("1", Find<TextBox>(Select("NodeNetworks"), "txtNetworkId1").Text);
                Assert.Equal(1, Form1.Cp.Zones[0].ZoneNetworkID);
            });
        }

        [Fact]
        public void NetworkIdOutsideRangeOrTakenIsRefusedAndZeroMayBeShared()
        {
            var cp = NewCodeplug<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, Mobile);
            cp.Networks.Add(new CpNetwork { NetworkID = 2 });
            cp.NetworkIDs[1] = 2;
            Open(cp);
            ui.Run(() =>
            {
                Control screen = Select("NodeNetworks");
                var id = Find<TextBox>(screen, "txtNetworkId1");
                TypeIn(id, "5000");
                Assert.True(ui.Saw("must be a number from 0 to 4095"));
                TypeIn(id, "2");
                Assert.True(ui.Saw("already exists"));
                // An empty entry reverts silently: the count stays at the two messages from 5000
                // and 2.
                TypeIn(id, "");
                Assert.Equal(2, ui.Messages.Count);
                Assert.Equal("1", id.Text);
                Assert.Equal(1, Form1.Cp.Networks[0].NetworkID);
                // Id 0 is accepted for both rows without a message, so zero may appear twice.
                TypeIn(Find<TextBox>(screen, "txtNetworkId2"), "0");
                TypeIn(id, "0");
                Assert.Equal(2, ui.Messages.Count);
                Assert.Equal(new ushort[] { 0, 0 }, Form1.Cp.Networks.Select(n => n.NetworkID));
            });
        }

        [Fact]
        public void NetworkScreenRefusesAnIdOutsideRangeOrTaken()
        {
            var cp = NewCodeplug<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, Mobile);
            cp.Networks.Add(new CpNetwork { NetworkID = 2 });
            cp.NetworkIDs[1] = 2;
            Open(cp);
            ui.Run(() =>
            {
                var id = Find<TextBox>(Select(NetworkNode(1)), "txtCodeplugNetworkId");
                // 5000 is above 4095 and 1 is held by the first network; both are refused and the
                // box returns to 2.
                TypeIn(id, "5000", true);
                Assert.True(ui.Saw("must be a number from 0 to 4095"));
                TypeIn(id, "1", true);
                Assert.True(ui.Saw("already exists"));
                Assert.Equal("2", id.Text);
                Assert.Equal(2, Form1.Cp.Networks[1].NetworkID);
                TypeIn(id, "7", true);
                // An accepted id updates both the Networks entry and its NetworkIDs slot, and the
                // tree text below.
                Assert.Equal(new[] { 7, 7 }, new int[] { Form1.Cp.Networks[1].NetworkID, Form1.Cp.NetworkIDs[1] });
                Assert.Equal("Network ID 7", NetworkNode(1).Text);
            });
        }

        [Fact]
        public void NetworkAddedFromTheMenuGetsARowOnTheShownList()
        {
            Open(NewCodeplug<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, Mobile));
            ui.Run(() =>
            {
                Control screen = Select("NodeNetworks");
                Reflect.Call(ui.Form, "addNetworkIDStripMenuItem_Click", null, EventArgs.Empty);
                // Adding a network keeps the same screen on the panel and appends a row showing 0.
                Assert.Same(screen, Reflect.Get<Panel>(ui.Form, "pnlDisplay").Controls.Cast<Control>().Single());
                var id = Find<TextBox>(screen, "txtNetworkId2");
                Assert.Equal("0", id.Text);
                TypeIn(id, "5");
                Assert.Equal(5, Form1.Cp.Networks[1].NetworkID);
                Assert.Equal("Network ID 5", NetworkNode(1).Text);
            });
        }

        [Fact]
        public void NetworkEditIsSavedAndUndone()
        {
            var cp = NewCodeplug<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, Mobile);
            // A multigroup contact (call type 2) with call id 1000 follows the network's
            // multigroup id, as the CallId check after the edit shows.
            cp.Zones[0].Contacts.Add(new CpContact { ContactName = "Multi", CallType = 2, CallId = 1000 });
            string path = Open(cp);
            ui.Run(() =>
            {
                Control screen = Assert.IsType<ucNetwork>(Select(NetworkNode(0)));
                Assert.Equal("1", Find<TextBox>(screen, "txtCodeplugNetworkId").Text);
                var multigroup = Find<NumericUpDown>(screen, "numMultiGroupId");
                Assert.Equal(1000, multigroup.Value);
                multigroup.Value = 2000;
                Assert.Equal(2000u, Form1.Cp.Networks[0].MultiGroupId);
                Assert.Equal(2000u, Form1.Cp.Zones[0].Contacts[1].CallId);
                Save();
                Assert.Equal(2000u, ui.ReadSaved(path).Networks[0].MultiGroupId);
                Undo();
                Assert.Equal(1000, Find<NumericUpDown>(Select(NetworkNode(0)), "numMultiGroupId").Value);
            });
        }

        [Fact]
        public void MultigroupIdEqualToAGroupOrZeroWhileInUseIsRefused()
        {
            var cp = NewCodeplug<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, Mobile);
            cp.Zones[0].Contacts.Add(new CpContact { ContactName = "Multi", CallType = 2, CallId = 1000 });
            Open(cp);
            ui.Run(() =>
            {
                var multigroup = Find<NumericUpDown>(Select(NetworkNode(0)), "numMultiGroupId");
                // 100 is the call id of the group contact "Grp", so the value is refused.
                multigroup.Value = 100;
                Assert.True(ui.Saw("must differ from the call ID of every group call"));
                // 0 is refused while a multigroup contact exists; both refusals restore 1000.
                multigroup.Value = 0;
                Assert.True(ui.Saw("cannot be set to 0 while a zone of this network has a multigroup contact"));
                Assert.Equal(1000, multigroup.Value);
                Assert.Equal(1000u, Form1.Cp.Networks[0].MultiGroupId);
            });

            // Two zones, each with a multigroup channel selection.
            cp = NewCodeplug<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, Mobile);
            cp.Networks[0].MultiGroupId = 1000;
            cp.Zones.Add(new CpZone { ZoneIndex = 1, ZoneAlias = "Zone B", ZoneNetworkID = 1 });
            foreach (CpZone zone in cp.Zones)
            {
                // Knob 2 of both zones is a multigroup selection (call type 2) with no multigroup
                // contact present, which gives the "channel selection" form of the message.
                zone.KnobAssignments[1].ContactName = "Multi";
                zone.KnobAssignments[1].ContactCallType = 2;
            }
            Open(cp);
            ui.Run(() =>
            {
                var multigroup = Find<NumericUpDown>(Select(NetworkNode(0)), "numMultiGroupId");
                multigroup.Value = 0;
                Assert.True(ui.Saw("cannot be set to 0 while a zone of this network has a multigroup channel selection"));
                Assert.Equal(1000, multigroup.Value);
            });
        }

        [Fact]
        public void FailsoftEditIsSavedAndUndone()
        {
            var cp = NewCodeplug<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, Mobile);
            CpFailsoft entry = cp.Networks[0].FailsoftList[0];
            entry.IsFailsoft = true;
            entry.ColorCode = 3;
            entry.SlotID = 2;
            entry.TxFreq = entry.RxFreq = 451012500;
            string path = Open(cp);
            ui.Run(() =>
            {
                Control screen = Assert.IsType<ucFailsoftList>(Select(NetworkNode(0, true)));
                Assert.True(Find<CheckBox>(screen, "chkFailsoft1").Checked);
                // Hertz are shown as MHz: 451012500 appears as 451.0125.
                Assert.Equal(new[] { 451.0125m, 451.0125m, 2, 3 }, new[] { "numTx1", "numRx1", "numSlot1", "numColorCode1" }.Select(n => Find<NumericUpDown>(screen, n).Value));
                // A site box is disabled while its entry is not enabled, and ticking the entry's
                // box enables it.
                Assert.False(Find<TextBox>(screen, "txtSite2").Enabled);
                Find<NumericUpDown>(screen, "numColorCode1").Value = 9;
                Find<CheckBox>(screen, "chkFailsoft2").Checked = true;
                Assert.True(Find<TextBox>(screen, "txtSite2").Enabled);
                Assert.Equal(9, Form1.Cp.Networks[0].FailsoftList[0].ColorCode);
                Assert.True(Form1.Cp.Networks[0].FailsoftList[1].IsFailsoft);
                Save();
                ComCodeplug saved = ui.ReadSaved(path);
                Assert.Equal(9, saved.Networks[0].FailsoftList[0].ColorCode);
                Assert.True(saved.Networks[0].FailsoftList[1].IsFailsoft);
                Undo();
                Undo();
                screen = Select(NetworkNode(0, true));
                Assert.Equal(3, Find<NumericUpDown>(screen, "numColorCode1").Value);
                Assert.False(Find<CheckBox>(screen, "chkFailsoft2").Checked);
            });
        }

        [Fact]
        public void FailsoftSiteOutside1To100OrEmptyIsRefused()
        {
            var cp = NewCodeplug<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, Mobile);
            cp.Networks[0].FailsoftList[0].IsFailsoft = true;
            Open(cp);
            ui.Run(() =>
            {
                var site = Find<TextBox>(Select(NetworkNode(0, true)), "txtSite1");
                // 150, 0 and an empty box are each refused with their own message and the site
                // stays 1; 100, the upper bound, is accepted.
                TypeIn(site, "150");
                Assert.True(ui.Saw("must not be greater than 100"));
                TypeIn(site, "0");
                Assert.True(ui.Saw("must not be less than 1"));
                TypeIn(site, "");
                Assert.True(ui.Saw("must not be empty"));
                Assert.Equal("1", site.Text);
                Assert.Equal(1, Form1.Cp.Networks[0].FailsoftList[0].SiteID);
                TypeIn(site, "100");
                Assert.Equal(100, Form1.Cp.Networks[0].FailsoftList[0].SiteID);
            });
        }

        [Fact]
        public void FailsoftSiteTakenByAnotherEnabledEntryIsRefused()
        {
            var cp = NewCodeplug<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, Mobile);
            List<CpFailsoft> list = cp.Networks[0].FailsoftList;
            // Entries 1 and 2 are enabled, and disabled entry 3 is given site 1, the site entry 1
            // shows.
            list[0].IsFailsoft = list[1].IsFailsoft = true;
            list[2].SiteID = 1;
            Open(cp);
            ui.Run(() =>
            {
                Control screen = Select(NetworkNode(0, true));
                var site = Find<TextBox>(screen, "txtSite2");
                TypeIn(site, "1");
                Assert.True(ui.Saw("Site number 1 is already used"));
                Assert.Equal("2", site.Text);
                Assert.Equal(2, Form1.Cp.Networks[0].FailsoftList[1].SiteID);

                // Enabling an entry whose site an enabled one uses gives it the lowest site no entry holds.
                Find<CheckBox>(screen, "chkFailsoft3").Checked = true;
                // Sites 1 and 2 are held, so entry 3 gets 3.
                Assert.Equal("3", Find<TextBox>(screen, "txtSite3").Text);
                Assert.Equal(3, Form1.Cp.Networks[0].FailsoftList[2].SiteID);
            });
        }

        [Fact]
        public void FailsoftFrequenciesKeepToTheBandAnd10HzSteps()
        {
            // A second model number, whose failsoft frequencies start at 806 MHz tx and 851 MHz
            // rx.
            var cp = NewCodeplug<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, "M27UMC9JB1AN");
            cp.Networks[0].FailsoftList[0].IsFailsoft = true;
            Open(cp);
            ui.Run(() =>
            {
                Control screen = Select(NetworkNode(0, true));
                var tx = Find<NumericUpDown>(screen, "numTx1");
                var rx = Find<NumericUpDown>(screen, "numRx1");
                Assert.Equal(new[] { 806m, 851m }, new[] { tx.Value, rx.Value });
                tx.Value = 880;
                rx.Value = 900;
                // Both 880 MHz tx and 900 MHz rx are stored as 870 MHz.
                Assert.Equal(new[] { 870e6, 870e6 }, new[] { Form1.Cp.Networks[0].FailsoftList[0].TxFreq, Form1.Cp.Networks[0].FailsoftList[0].RxFreq });
                tx.Value = 900.000017m;
                // 900.000017 MHz is rounded to 900.00002, i.e. 900000017 Hz becomes 900000020 Hz,
                // on a 10 Hz step.
                Assert.Equal(900.00002m, tx.Value);
                // The double is compared to 3 decimal places.
                Assert.Equal(900000020d, Form1.Cp.Networks[0].FailsoftList[0].TxFreq, 3);
            });
        }
    }
}
