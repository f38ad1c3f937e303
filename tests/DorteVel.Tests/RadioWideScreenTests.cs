using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DorteVel.Accessories;
using DorteVel.Buttons;
using DorteVel.CodeplugArea;
using DorteVel.General_Setting;
using DorteVel.Util.Common.Config;
using Xunit;

namespace DorteVel.Tests
{
    /// <summary>
    /// The root, General Setting, Accessories and Buttons screens, each shown by Form1's own node
    /// selection on a codeplug opened from a file: the screen shows the codeplug's values, an edit
    /// lands in the codeplug, is saved by Form1's Save and undone by its Undo.
    /// </summary>
    [Collection("ui")]
    public class RadioWideScreenTests : IDisposable
    {
        const string Mobile = "M27QPC9LA1AN";
        const string Portable = "H02RDH9PA1AN";
        const string Paradise = "H56QN9AN01AN";
        readonly UiFixture ui;

        public RadioWideScreenTests(UiFixture ui)
        {
            this.ui = ui;
        }

        /// <summary>
        /// Closes the codeplug, so that no unsaved edit makes Form1's closing ask for a file to
        /// save to.
        /// </summary>
        public void Dispose()
        {
            ui.Run(() => Reflect.Call(ui.Form, "CloseCodeplugAndFreqFiles"));
        }

        /// <summary>A codeplug that passes Form1's save checks: one zone with a group on knob 1, on network 1.</summary>
        static T NewCodeplug<T>(ushort version, string model) where T : MCodeplug, new()
        {
            var cp = new T { CodeplugVersion = version, FirmwareVersion = 0x3800, HardwareVersion = 2, BootloaderVersion = 5 };
            cp.RadioModelNumber = model;
            cp.RadioSerialNumber = "123ABC";
            cp.SubscriberId = 123456;
            cp.NetworkId = 1;
            cp.NetworkIDs[0] = 1;
            cp.LongPressDuration = 1000;
            cp.ErShortPressDuration = 100;
            var zone = new CpZone { ZoneAlias = "Zone A", ZoneNetworkID = 1 };
            zone.Contacts.Add(new CpContact { ContactName = "Grp", CallId = 100 });
            var knob = zone.KnobAssignments[0];
            knob.ContactName = knob.RegistrationGroupName = "Grp";
            knob.ContactCallId = knob.RegistrationGroupCallId = 100;
            cp.Zones.Add(zone);
            cp.Networks.Add(new CpNetwork { NetworkID = 1 });
            return cp;
        }

        /// <summary>
        /// Clicks the codeplug tree node of that name and returns the screen it shows. The root is
        /// expanded first, as a user does: Undo leaves it collapsed, and so does Open above (Form1's
        /// Open expands it after its dialog).
        /// </summary>
        Control Select(string node)
        {
            var tree = Reflect.Get<TreeView>(ui.Form, "treeViewCodeplug");
            TreeNode n = tree.Nodes.Find(node, true).Single();
            tree.Nodes[0].Expand();
            Reflect.Call(ui.Form, "treeViewCodeplug_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(n, MouseButtons.Left, 1, 0, 0));
            return Reflect.Get<Panel>(ui.Form, "pnlDisplay").Controls.Cast<Control>().Single();
        }

        static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        void Save()
        {
            Reflect.Call(ui.Form, "saveCodeplugToolStripMenuItem_Click", null, EventArgs.Empty);
        }

        void Undo()
        {
            Reflect.Call(ui.Form, "undoToolStripMenuItem_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void RootShowsTheOptionBoardAndRadioReadOnly()
        {
            ui.OpenCodeplug(NewCodeplug<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, Mobile));
            ui.Run(() =>
            {
                Control screen = Assert.IsType<ucNOB>(Select("NodeRoot"));
                var boxes = new[] { "txtCodeplugVersion", "txtFirmwareVersion", "txtHardwareVersion", "txtBootloaderVersion", "txtModelNumber", "txtSerialNumber" }
                    .Select(name => Find<TextBox>(screen, name)).ToList();
                Assert.Equal(new[] { "200D", "3800", "2", "5", Mobile, "123ABC" }, boxes.Select(b => b.Text));
                Assert.StartsWith("XPR4300", Find<TextBox>(screen, "txtModelName").Text);
                Assert.All(boxes, b => Assert.True(b.ReadOnly));
            });
        }

        [Fact]
        public void GeneralSettingEditIsSavedAndUndone()
        {
            var cp = NewCodeplug<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, Mobile);
            cp.HmResource = true;
            string path = ui.OpenCodeplug(cp);
            ui.Run(() =>
            {
                Control screen = Assert.IsType<ucGeneralSetting>(Select("NodeGeneral"));
                Assert.Equal("123456", Find<TextBox>(screen, "txtRadioId").Text);
                var hotMic = Find<CheckBox>(screen, "chkHmResource");
                Assert.True(hotMic.Checked);
                hotMic.Checked = false;
                Assert.False(Form1.Cp.HmResource);
                Save();
                Assert.False(ui.ReadSaved(path).HmResource);
                Undo();
                Assert.True(Find<CheckBox>(Select("NodeGeneral"), "chkHmResource").Checked);
            });
        }

        [Fact]
        public void ParadiseGeneralSettingEditIsSavedAndUndone()
        {
            var cp = NewCodeplug<PCodeplug>(ComConfig.CODEPLUG_VERSION_PARADISE, Paradise);
            cp.EnablePrivacySettings = true;
            string path = ui.OpenCodeplug(cp);
            ui.Run(() =>
            {
                Control screen = Assert.IsType<ucParadiseGeneralSetting>(Select("NodeGeneral"));
                Assert.Equal("123456", Find<TextBox>(screen, "txtRadioId").Text);
                var privacy = Find<CheckBox>(screen, "chkEnablePrivacySettings");
                Assert.True(privacy.Checked);
                privacy.Checked = false;
                Assert.False(Form1.Cp.EnablePrivacySettings);
                Save();
                Assert.False(Assert.IsType<PCodeplug>(ui.ReadSaved(path)).EnablePrivacySettings);
                Undo();
                Assert.True(Find<CheckBox>(Select("NodeGeneral"), "chkEnablePrivacySettings").Checked);
            });
        }

        [Fact]
        public void AccessoriesEditIsSavedAndUndone()
        {
            var cp = NewCodeplug<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, Mobile);
            cp.GenericInputPins[2] = 0;
            cp.GenericOutputPins[0] = 0;
            string path = ui.OpenCodeplug(cp);
            ui.Run(() =>
            {
                Control screen = Assert.IsType<ucAccessories>(Select("NodeAccessories"));
                Assert.Equal("Horn/Lights", Find<ComboBox>(screen, "cbOutputPin1").Text);
                var pin = Find<ComboBox>(screen, "cbInputPin3");
                Assert.Equal("Channel Select 1", pin.Text);
                pin.SelectedValue = "5";
                Assert.Equal(5, Form1.Cp.GenericInputPins[2]);
                Save();
                Assert.Equal(5, ui.ReadSaved(path).GenericInputPins[2]);
                Undo();
                Assert.Equal("Channel Select 1", Find<ComboBox>(Select("NodeAccessories"), "cbInputPin3").Text);
            });
        }

        /// <summary>
        /// Opens a codeplug of the model with a top button press at 1 and an accessory button press
        /// at 5, sets them to 7 and 27 on the Buttons screen, saves, and undoes the edits one by one.
        /// </summary>
        void ButtonEditsAreSavedAndUndone(string model, string topBox, string top, string accBox, string acc)
        {
            var cp = NewCodeplug<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, model);
            Reflect.Set(cp, top, (byte)1);
            Reflect.Set(cp, acc, (byte)5);
            string path = ui.OpenCodeplug(cp);
            Func<ComCodeplug, byte[]> presses = c => new[] { Reflect.Get<byte>(c, top), Reflect.Get<byte>(c, acc) };
            ui.Run(() =>
            {
                Control screen = Assert.IsType<ucButtons>(Select("NodeButtons"));
                Assert.Equal(new object[] { 1, 5 }, new[] { Find<ComboBox>(screen, topBox).SelectedValue, Find<ComboBox>(screen, accBox).SelectedValue });
                Find<ComboBox>(screen, topBox).SelectedValue = 7;
                Find<ComboBox>(screen, accBox).SelectedValue = 27;
                Assert.Equal(new byte[] { 7, 27 }, presses(Form1.Cp));
                Save();
                Assert.Equal(new byte[] { 7, 27 }, presses(ui.ReadSaved(path)));
                Undo();
                Assert.Equal(new byte[] { 7, 5 }, presses(Form1.Cp));
                Undo();
                screen = Select("NodeButtons");
                Assert.Equal(new object[] { 1, 5 }, new[] { Find<ComboBox>(screen, topBox).SelectedValue, Find<ComboBox>(screen, accBox).SelectedValue });
            });
        }

        [Fact]
        public void ButtonsOfAMobileModelAreSavedAndUndone()
        {
            ButtonEditsAreSavedAndUndone(Mobile, "cbFrontBtn1ShortMobile", "FrontButton1ShortPress", "cbAcc1DotBtnLongMobile", "Accessory1DotButtonLongPress");
        }

        [Fact]
        public void ButtonsOfAPortableModelAreSavedAndUndone()
        {
            ButtonEditsAreSavedAndUndone(Portable, "cbSideBtn1Short", "SideButton1ShortPress", "cbAcc2DotBtnShortPortable", "Accessory2DotButtonShortPress");
        }

        [Fact]
        public void OneTouchCallEditIsSavedAndUndone()
        {
            var cp = NewCodeplug<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, Mobile);
            cp.TextMessages.Add("First");
            cp.TextMessages.Add("Second");
            CpOneTouchCall call = cp.OneTouchCalls[0];
            call.OneTouchCallZoneIndex = call.OneTouchCallContactIndex = call.OneTouchCallContactType = call.OneTouchCallType = call.OneTouchCallTextMessageIndex = 0;
            call.OneTouchCallContactCallId = 100;
            string path = ui.OpenCodeplug(cp);
            ui.Run(() =>
            {
                Control screen = Select("NodeButtons");
                Assert.Equal(new[] { "Zone A", "Grp", "First" }, new[] { "cmbZoneName1", "cmbContactName1", "cmbTextMsg1" }.Select(n => Find<ComboBox>(screen, n).Text));
                Find<ComboBox>(screen, "cmbTextMsg1").SelectedIndex = 2;
                Assert.Equal(1, Form1.Cp.OneTouchCalls[0].OneTouchCallTextMessageIndex);
                Save();
                Assert.Equal(1, ui.ReadSaved(path).OneTouchCalls[0].OneTouchCallTextMessageIndex);
                Undo();
                Assert.Equal("First", Find<ComboBox>(Select("NodeButtons"), "cmbTextMsg1").Text);
            });
        }

        [Fact]
        public void PreToneIsEditableOnlyWithTalkPermitOnAndTonesNotAllDisabled()
        {
            var cp = NewCodeplug<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, Mobile);
            cp.DisableAllTones = true;
            ui.OpenCodeplug(cp);
            ui.Run(() =>
            {
                Control screen = Select("NodeGeneral");
                var preTone = Find<CheckBox>(screen, "chkPreTone");
                Assert.False(preTone.Enabled);
                Find<CheckBox>(screen, "chkTalkPermit").Checked = true;
                Assert.False(preTone.Enabled);
                Find<CheckBox>(screen, "chkDisableAllTones").Checked = false;
                Assert.True(preTone.Enabled);
                Find<CheckBox>(screen, "chkTalkPermit").Checked = false;
                Assert.False(preTone.Enabled);
            });

            // The Paradise screen has neither box and applies the rule to the opened values.
            var paradise = NewCodeplug<PCodeplug>(ComConfig.CODEPLUG_VERSION_PARADISE, Paradise);
            paradise.TalkPermit = true;
            ui.OpenCodeplug(paradise);
            Assert.True(ui.Run(() => Find<CheckBox>(Select("NodeGeneral"), "chkPreTone").Enabled));
            paradise.DisableAllTones = true;
            ui.OpenCodeplug(paradise);
            Assert.False(ui.Run(() => Find<CheckBox>(Select("NodeGeneral"), "chkPreTone").Enabled));
        }

        [Fact]
        public void PrivacyIsEditableOnlyFromCodeplugVersion8201()
        {
            ui.OpenCodeplug(NewCodeplug<MCodeplug>(8200, Mobile));
            Assert.False(ui.Run(() => Find<CheckBox>(Select("NodeGeneral"), "chkEnablePrivacySettings").Enabled));
            ui.OpenCodeplug(NewCodeplug<MCodeplug>(8201, Mobile));
            Assert.True(ui.Run(() => Find<CheckBox>(Select("NodeGeneral"), "chkEnablePrivacySettings").Enabled));
        }

        [Fact]
        public void AccessoryPinsOfferOnlyTheirFeaturesAndAreLockedBelowVersion8200()
        {
            ui.OpenCodeplug(NewCodeplug<MCodeplug>(8200, Mobile));
            ui.Run(() =>
            {
                Control screen = Select("NodeAccessories");
                var input = Find<ComboBox>(screen, "cbInputPin1");
                var output = Find<ComboBox>(screen, "cbOutputPin6");
                Assert.All(new[] { input, output }, cb => Assert.Equal(ComboBoxStyle.DropDownList, cb.DropDownStyle));
                Assert.Equal(new[] { "255", "0", "1", "2", "3", "4", "5" }, input.Items.Cast<object>().Select(i => Reflect.Get<string>(i, "ValueMember")));
                Assert.Equal(new[] { "255", "0" }, output.Items.Cast<object>().Select(i => Reflect.Get<string>(i, "ValueMember")));
                Assert.True(input.Enabled && output.Enabled);
            });
            ui.OpenCodeplug(NewCodeplug<MCodeplug>(8199, Mobile));
            Assert.False(ui.Run(() => Find<ComboBox>(Select("NodeAccessories"), "cbInputPin1").Enabled));
        }

        [Fact]
        public void PortableAccessoryPressesPairEmergencyOnAndOff()
        {
            var cp = NewCodeplug<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, Portable);
            cp.AccessoryOrangeButtonLongPress = 1;
            ui.OpenCodeplug(cp);
            ui.Run(() =>
            {
                Control screen = Select("NodeButtons");
                var shortPress = Find<ComboBox>(screen, "cbAccOrangeBtnShortPortable");
                shortPress.SelectedValue = 26;
                Assert.Equal(new byte[] { 26, 25 }, new[] { Form1.Cp.AccessoryOrangeButtonShortPress, Form1.Cp.AccessoryOrangeButtonLongPress });
                Assert.Equal(25, Find<ComboBox>(screen, "cbAccOrangeBtnLongPortable").SelectedValue);
                shortPress.SelectedValue = 7;
                Assert.Equal(new byte[] { 7, 0 }, new[] { Form1.Cp.AccessoryOrangeButtonShortPress, Form1.Cp.AccessoryOrangeButtonLongPress });
                Find<ComboBox>(screen, "cbAccOrangeBtnLongPortable").SelectedValue = 25;
                Assert.Equal(new byte[] { 26, 25 }, new[] { Form1.Cp.AccessoryOrangeButtonShortPress, Form1.Cp.AccessoryOrangeButtonLongPress });
            });
        }

        [Fact]
        public void ButtonDurationsOutsideTheirRangesOpenAsDefaults()
        {
            foreach (string model in new[] { Mobile, Portable })
            foreach (ushort shortPress in new ushort[] { 800, 20 })
            {
                var cp = NewCodeplug<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, model);
                cp.ErShortPressDuration = shortPress;
                cp.LongPressDuration = 0;
                ui.OpenCodeplug(cp);
                string suffix = model == Mobile ? "Mobile" : "Portable";
                Assert.Equal("100 1000", ui.Run(() =>
                {
                    Control screen = Select("NodeButtons");
                    return Find<NumericUpDown>(screen, "numErShortPressDuration" + suffix).Value + " " + Find<NumericUpDown>(screen, "numLongPressDuration" + suffix).Value;
                }));
                Assert.Equal("100 1000", Form1.Cp.ErShortPressDuration + " " + Form1.Cp.LongPressDuration);
            }
        }
    }
}
