/*
 * Drives the running Form1 through its codeplug handlers and checks both the in-memory codeplug
 * (Form1.Cp) and the tree view. Build and Zone make codeplugs in code, and OpenBuilt writes one as
 * XML and opens it, so each UI test starts from a known state. The format tests call Encode,
 * Decode, ComposeXml and EncodeForOTA directly instead. Do and Open queue dialog answers in a
 * shared list, which a WinForms timer made in the constructor drains into whichever dialog is
 * showing. Diff walks two object graphs field by field, and Same turns its result into an
 * assertion that can skip named paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DorteVel.CodeplugArea;
using DorteVel.Localization;
using DorteVel.Util.Common.Config;
using Xunit;

namespace DorteVel.Tests
{
    /// <summary>
    /// The codeplug jobs of Form1's File and Edit menus and the codeplug tree, and the file formats
    /// they rest on. File dialogs, the folder dialog and the subscriber id dialog are answered from
    /// a queue by a timer on the UI thread.
    /// </summary>
    [Collection("ui")]
    public class CodeplugTests : IDisposable
    {
        /// <summary>
        /// Reaches private instance members as well as public ones. Used for Form1 and dialog
        /// internals, and, together with DeclaredOnly, for Diff's field walk.
        /// </summary>
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        readonly UiFixture ui;
        /// <summary>
        /// Pending dialog answers: a string answers a file or folder dialog, a uint answers the
        /// subscriber id dialog. Do and Open add to it and AnswerDialogs removes from it on the
        /// timer, so additions and removals are made under a lock on the list.
        /// </summary>
        readonly List<object> answers = new List<object>();
        readonly Timer dialogs;
        /// <summary>
        /// A new folder for each test instance, named with a GUID, so saved files never collide.
        /// The OTA tests rely on it holding only their own .efc files when they use
        /// Directory.GetFiles(...).Single().
        /// </summary>
        readonly string dir = Directory.CreateDirectory(Path.Combine(UiFixture.DataPath, "cp" + Guid.NewGuid().ToString("N"))).FullName;
        /// <summary>
        /// Set while a tick is answering dialogs, so a tick that arrives before the previous one
        /// has finished returns at once.
        /// </summary>
        bool answering;

        public CodeplugTests(UiFixture ui)
        {
            this.ui = ui;
            // Clears earlier messages so that ui.Saw only reports messages caused by this test.
            ui.ClearMessages();
            // The timer is created inside ui.Run, the same way every other UI access here goes
            // through the fixture, so its ticks reach the dialogs Form1 opens.
            dialogs = ui.Run(() =>
            {
                var t = new Timer { Interval = 50 };
                t.Tick += (s, e) => AnswerDialogs();
                t.Start();
                return t;
            });
        }

        /// <summary>Closes the codeplug without asking, so no test leaves unsaved edits for the next or for the program's exit.</summary>
        public void Dispose()
        {
            ui.Call("CloseCodeplugAndFreqFiles");
            // The timer is disposed through ui.Run, just as it was created.
            ui.Run(() => dialogs.Dispose());
        }

        /// <summary>Answers an open file or folder dialog with the next path, the subscriber id dialog with the next id; cancels when none is queued.</summary>
        void AnswerDialogs()
        {
            // A snapshot of the open forms, because answering a dialog can close it and change
            // Application.OpenForms while the loop runs.
            List<Form> forms = Application.OpenForms.Cast<Form>().ToList();
            // While any message box is open, nothing is answered; the dialog beneath it is left
            // alone until the box is gone.
            if (answering || forms.Any(f => f.GetType().Name.Contains("MessageBox"))) return;
            answering = true;
            foreach (Form f in forms.Where(f => f.Visible))
            {
                // A DialogForm carries its dialog component in a private owner field. A form with
                // no owner is skipped unless it is the subscriber id dialog.
                object owner = f.GetType().Name == "DialogForm" ? Reflect.Get<object>(f, "owner") : null;
                if (owner == null && !(f is MsgBoxSuId)) continue;
                object answer;
                lock (answers)
                {
                    // Takes the first queued answer of the matching kind, a uint for MsgBoxSuId
                    // and anything else for the other dialogs, so each kind keeps its own order
                    // when kinds are mixed. For example, with 654321u then dir queued, the folder
                    // dialog takes dir even if it opens first.
                    answer = answers.FirstOrDefault(a => (a is uint) == (f is MsgBoxSuId));
                    // When nothing matched, answer is null and nothing is removed.
                    answers.Remove(answer);
                }
                // With no queued answer the dialog is cancelled. A handler that opens a dialog the
                // test did not expect therefore returns instead of blocking.
                if (answer == null)
                {
                    f.DialogResult = DialogResult.Cancel;
                }
                else if (owner is FileDialog)
                {
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", All).GetValue(owner)).Text = (string)answer;
                    // The path is typed into the dialog's file name box and its Open/Save button
                    // routine is invoked as a click would, so the dialog runs its own handling.
                    typeof(FileDialog).GetMethod("OnClickOpenSaveButton", All).Invoke(owner, new object[] { null, EventArgs.Empty });
                }
                else
                {
                    // A folder dialog gets the path through its private selectedPath, and the
                    // subscriber id dialog gets the id through its nudSuId spinner. Both are then
                    // closed with OK.
                    if (owner != null) Reflect.Set(owner, "selectedPath", answer);
                    else Reflect.Get<NumericUpDown>(f, "nudSuId").Value = (uint)answer;
                    f.DialogResult = DialogResult.OK;
                }
            }
            // Cleared only after the whole snapshot has been handled, so the next tick can start.
            answering = false;
        }

        // ---- helpers

        static string Text(string key)
        {
            // Looks up the localized text for a resource key from Form1's assembly, so assertions
            // compare against the exact text the program shows.
            return ProjResourceMgrFact.GetInstance(typeof(Form1).Assembly).GetString(key);
        }

        static ComCodeplug Cp
        {
            // The codeplug currently open in Form1, read from its static field.
            get { return Form1.Cp; }
        }

        string PathInDir(string name)
        {
            return Path.Combine(dir, name);
        }

        /// <summary>Calls a Form1 handler with its menu item as sender, answering the dialogs it opens with the given answers.</summary>
        void Do(string handler, params object[] dialogAnswers)
        {
            // Answers are queued before the call because the dialogs open while the handler runs.
            lock (answers) answers.AddRange(dialogAnswers);
            // The menu item field is found by dropping _Click from the handler name;
            // saveCodeplugToolStripMenuItem_Click gives saveCodeplugToolStripMenuItem. When no
            // field has the resulting name, as is the case for contactDelete_OnClick, the sender
            // is null.
            string item = handler.Replace("_Click", "");
            FieldInfo field = typeof(Form1).GetField(item, All);
            ui.Call(handler, field != null ? field.GetValue(ui.Form) : null, EventArgs.Empty);
            // A leftover answer means the handler never opened the dialog it was queued for. The
            // failure text lists the messages seen, which usually explain the refusal.
            Assert.True(answers.Count == 0, handler + " did not ask all the dialogs: " + string.Join(" | ", ui.Messages));
        }

        /// <summary>File > Open of a file, with nothing open before.</summary>
        void Open(string file)
        {
            // Closing first means OpenFile never meets an earlier codeplug. Form1's remembered
            // folder is then pointed at the test folder.
            ui.Call("CloseCodeplugAndFreqFiles");
            Reflect.Set(ui.Form, "openedCp_path", dir);
            lock (answers) answers.Add(file);
            // OpenFile is called directly rather than through a menu handler, with exactly one
            // answer queued for its file dialog.
            ui.Call("OpenFile");
            Assert.True(answers.Count == 0, "Open did not ask for the file");
        }

        /// <summary>Writes the codeplug as plain XML and opens it through File > Open (All files).</summary>
        void OpenBuilt(ComCodeplug cp)
        {
            // A fresh name for every build, so a later open never reads a file written by an
            // earlier one.
            string xml = PathInDir("built" + Guid.NewGuid().ToString("N") + ".xml");
            // ComposeXml produces the text that UpdateFromFile reads back, as
            // XmlKeepsTheManDownAndMovementTimersInPlace shows.
            File.WriteAllText(xml, cp.ComposeXml());
            Open(xml);
        }

        TreeView Tree
        {
            get { return Reflect.Get<TreeView>(ui.Form, "treeViewCodeplug"); }
        }

        TreeNode Node(params string[] path)
        {
            return ui.Run(() =>
            {
                // Paths start below the root node, for example ("Zones", "Zone B", "Contacts"); an
                // empty path returns the root itself.
                TreeNode n = Tree.Nodes[0];
                foreach (string p in path)
                {
                    n = n.Nodes.Cast<TreeNode>().FirstOrDefault(x => x.Text == p);
                    // Returns null at the first step that has no child with that text. Select
                    // asserts on null; Children throws on it.
                    if (n == null) return null;
                }
                return n;
            });
        }

        string[] Children(params string[] path)
        {
            // A missing path throws inside ui.Run, which fails the test.
            return ui.Run(() => Node(path).Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
        }

        void Select(params string[] path)
        {
            // The node is looked up before the UI call so a missing node fails with a clear
            // NotNull assertion.
            TreeNode n = Node(path);
            Assert.NotNull(n);
            ui.Run(() =>
            {
                // The Edit menu and tree handlers act on the selected node, so every Do on the
                // tree is preceded by a Select.
                n.EnsureVisible();
                Tree.SelectedNode = n;
            });
        }

        static string[] Contacts(int zone)
        {
            // Contact names of one zone in model order, for comparison with the tree's child
            // order.
            return Cp.Zones[zone].Contacts.Select(c => c.ContactName).ToArray();
        }

        static string[] Zones()
        {
            return Cp.Zones.Select(z => z.ZoneAlias).ToArray();
        }

        /// <summary>Every field that differs between two object graphs, by path.</summary>
        static List<string> Diff(object a, object b, string path = "cp", List<string> diffs = null)
        {
            // One list is shared through the whole recursion and collects a line for each
            // difference.
            diffs = diffs ?? new List<string>();
            // Nulls, strings, primitives and enums are compared by value. A pair in which only one
            // side is null also lands here and is reported.
            if (a == null || b == null || a is string || a.GetType().IsPrimitive || a.GetType().IsEnum)
            {
                if (!Equals(a, b)) diffs.Add(path + ": " + a + " != " + b);
            }
            else if (a.GetType() != b.GetType())
            {
                // A type mismatch is reported once, and neither side is descended into.
                diffs.Add(path + ": " + a.GetType().Name + " != " + b.GetType().Name);
            }
            else if (a is IList)
            {
                // Lists, arrays included, report a count mismatch and are then compared element by
                // element up to the shorter length, with the index added to the path.
                IList la = (IList)a, lb = (IList)b;
                if (la.Count != lb.Count) diffs.Add(path + ".Count: " + la.Count + " != " + lb.Count);
                for (int i = 0; i < Math.Min(la.Count, lb.Count); i++) Diff(la[i], lb[i], path + "[" + i + "]", diffs);
            }
            else
            {
                // Every field declared at each level of the class hierarchy, private ones
                // included, is compared. Paths are therefore built from field names, and those are
                // what Same's ignore strings match.
                for (Type t = a.GetType(); t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(All | BindingFlags.DeclaredOnly))
                        Diff(f.GetValue(a), f.GetValue(b), path + "." + f.Name, diffs);
            }
            return diffs;
        }

        static void Same(object expected, object actual, params string[] ignore)
        {
            // An ignore string drops every difference whose path contains it anywhere, so
            // "failsoftList.Count" covers the list of each network.
            var diffs = Diff(expected, actual).Where(d => !ignore.Any(d.Contains)).ToList();
            // Only the first 20 differences go into the failure message.
            Assert.True(diffs.Count == 0, string.Join("\n", diffs.Take(20)));
        }

        // ---- codeplugs built in code: two zones with a contact of each call type, two networks

        static CpZone Zone(string alias, ushort net, int seed)
        {
            // ZoneIndex is net - 1, so Zone A (net 1) gets index 0 and Zone B index 1. The seed, 0
            // or 1, shifts timers and limits so the two zones differ and a mix-up between them
            // shows in Diff.
            var z = new CpZone
            {
                ZoneIndex = (byte)(net - 1), ZoneAlias = alias, ZoneNetworkID = net, PreferredSiteId = (byte)(3 + seed), PreferLastRegistered = seed == 0, DisableRoam = true,
                EnableOtaFileTransfer = true, OtaUpdateOnCompletion = seed == 1, HighPower = false, EmergencyAlertTone = true, AntiMovementAlertToneDisabled = true,
                AudibleBeaconDisabled = true, VisualBeaconDisabled = true, FailsoftSearchEnable = true, PacketDataEnable = true, EnableEtca = true, DisableHotMicPtt = true,
                CsbkRoamDelayTime = (ushort)(1260 + seed), RoamDwellTime = (ushort)(300 + seed), ReacquireTime = (ushort)(31 + seed), PttTimeoutTime = (ushort)(61 + seed),
                BsiWaitTime = (byte)(21 + seed), RemoteMonitorDurationTime = (byte)(11 + seed), UnconfirmedFileXferDwellTime = (byte)(32 + seed),
                FileTransferAttemptIntervalTime = (byte)(22 + seed), RssiRoamDelayTime = (ushort)(12 + seed), RssiPreferred = -95 + seed, RssiMinimum = -115 + seed,
                EmergencyType = 2, EmergencyMode = 1, EmergencyRevertGroup = 1, EmergencyAttempts = 7, EmergencyHotMicDuration = 25, MovementType = 1, ActivationAngle = 45,
                ManDownAlarmToneDelayTime = (ushort)(11 + seed), ManDownAlarmActivationTime = (ushort)(12 + seed), AntiMovementAlarmToneDelayTime = (ushort)(13 + seed),
                AntiMovementAlarmActivationTime = (ushort)(14 + seed), MovementAlarmToneDelayTime = (ushort)(15 + seed), MovementAlarmActivationTime = (ushort)(16 + seed),
                FsDelayTime = (byte)(40 + seed), FsDwellTime = (byte)(6 + seed), PacketDataMinReqInterval = (byte)(9 + seed),
            };
            // Contact i gets CallType i, so the six contacts cover call types 0 to 5 in order.
            // Names are the prefix plus the alias, such as "Disp Zone A".
            string[] names = { "Grp ", "Priv ", "Multi ", "Disp ", "SAV ", "SAT " };
            uint[] ids = { 100, 200, 1000, 300, 0xFFFFFF, 0xFFFCDF };
            // Ids below 0xFFFC00 get the seed added, so Zone B's group id is 101 and its
            // multigroup id 1001. The two ids at or above that limit stay the same in both zones.
            for (int i = 0; i < 6; i++)
                z.Contacts.Add(new CpContact { ContactName = names[i] + alias, CallId = ids[i] < 0xFFFC00 ? ids[i] + (uint)seed : ids[i], CallType = (ushort)i, CallReceiveTone = i % 2 == 0, ContactIndex = i });
            // All 16 knobs are first reset to positions 1 to 16, with ContactIndex 255, an empty
            // registration group name and call type 255.
            for (int k = 0; k < 16; k++)
            {
                var ka = z.KnobAssignments[k];
                ka.KnobPosition = (byte)(k + 1); ka.ContactIndex = 255; ka.RegistrationGroupName = ""; ka.RegistrationGroupCallType = 255;
            }
            // Knobs 0, 1, 2 and 5 are then assigned. Knob k uses contact k, except knob 5, which
            // uses contact 4. Each registers to its own contact, except knob 1, which registers to
            // contact 0. Knobs 1 and 5 are RX-only and knob 0 has privacy on.
            foreach (int k in new[] { 0, 1, 2, 5 })
            {
                CpContact c = z.Contacts[k == 5 ? 4 : k], reg = z.Contacts[k == 1 ? 0 : k == 5 ? 4 : k];
                var ka = z.KnobAssignments[k];
                ka.KeyId = k + 2; ka.RxOnly = k % 2 == 1; ka.Privacy = k == 0;
                ka.ContactName = c.ContactName; ka.ContactIndex = (byte)c.ContactIndex; ka.ContactCallId = c.CallId; ka.ContactCallType = c.CallType;
                ka.RegistrationGroupName = reg.ContactName; ka.RegistrationGroupCallId = reg.CallId; ka.RegistrationGroupCallType = reg.CallType;
            }
            // Two scan entries, at knob positions 1 and 3, point at the group and multigroup
            // contacts, with the seed added to their registration ids.
            z.ScanList.Add(new CpChannelSelection { KnobPosition = 1, ScanEnabled = true, RxToneEnabled = true, ZoneIndex = z.ZoneIndex, RegistrationGroupCallId = 100 + (uint)seed, ContactName = z.Contacts[0].ContactName });
            z.ScanList.Add(new CpChannelSelection { KnobPosition = 3, RxOnly = true, ContactIndex = 2, ZoneIndex = z.ZoneIndex, RegistrationGroupCallId = 1000 + (uint)seed, ContactName = z.Contacts[2].ContactName });
            return z;
        }

        static T Build<T>(ushort version, string model = "M27QPH9JA1AN") where T : MCodeplug, new()
        {
            // Radio-wide settings are fixed to chosen values, so Diff notices any single one that
            // a round trip loses.
            var cp = new T
            {
                CodeplugVersion = version, FirmwareVersion = 0x3800, HardwareVersion = 2, BootloaderVersion = 5, ReservedRadioWide = 7, RadioModelNumber = model, RadioSerialNumber = "123ABC",
                NetworkId = 1, SubscriberId = 123456, MultiGroupId = 1001, DisableAllTones = true, EnablePrivacySettings = true, PreTone = true, HmResource = true, LongPressDuration = 900,
                OrangeButtonShortPress = 25, SideButton1LongPress = 2, SideButton3ShortPress = 5, FrontButton2LongPress = 10, FrontButton4ShortPress = 13, AccessoryOrangeButtonLongPress = 16,
                AccessoryNoDotButtonShortPress = 17, Accessory1DotButtonLongPress = 20, Accessory2DotButtonShortPress = 21, MenuHangTime = 33, MenuTextMessage = true, ContactsEdit = true,
                ContactsRadioCheck = true, CallLogMissedCalls = true, CallLogOutgoingCalls = true, UtilitiesPower = true, UtilitiesHornLights = true, UtilitiesLedIndicator = true,
                UtilitiesPrivacy = true, MenuEditList = true, ContactsRadioEnable = true, UtilitiesManDownAlarm = true, ErShortPressDuration = 150, RevertZoneIndex = 255,
                HornLightsAlarm = 1, HornLightsDuration = 6, HornLightsDelayTime = 8,
            };
            // Six one-touch calls alternate between zones 0 and 1. Only the first has text message
            // index 1; the rest have 255.
            for (int i = 0; i < 6; i++)
            {
                var o = cp.OneTouchCalls[i];
                o.OneTouchCallZoneIndex = (byte)(i % 2); o.OneTouchCallContactIndex = (byte)i; o.OneTouchCallContactType = (byte)(i % 3); o.OneTouchCallType = (byte)(i % 2);
                o.OneTouchCallContactCallId = (uint)(5000 + i); o.OneTouchCallTextMessageIndex = (byte)(i == 0 ? 1 : 255);
                cp.GenericInputPins[i] = new[] { 0, 1, 255, 3, 4, 255 }[i];
                cp.GenericOutputPins[i] = new[] { 0, 255, 255, 255, 255, 0 }[i];
            }
            cp.TextMessages.Add("Hello there");
            cp.TextMessages.Add("Second message, with some text");
            // Adds two zones and two networks with ids 1 and 2. Network n reverts to zone n and
            // contact n.
            for (int n = 0; n < 2; n++)
            {
                cp.Zones.Add(Zone(n == 0 ? "Zone A" : "Zone B", (ushort)(n + 1), n));
                var net = new CpNetwork { NetworkID = (ushort)(n + 1), MultiGroupId = (uint)(1001 + n), RevertZoneIndex = (byte)n, RevertContactIndex = (byte)n };
                // Emptied before filling so its count is exactly the number of sites added below.
                net.FailsoftList.Clear();
                // Version 1.4 and later get MAX_SITE_NUMBER sites, older versions
                // MAX_MATRIX_ONEDOTTHREE_SITE_NUMBER. Only the first three sites carry
                // frequencies; site 2 of network 2, for example, has TxFreq 451012500 + 25000 +
                // 1000000 = 452037500, RxFreq 456037500, SiteID 3, ColorCode 8 and SlotID 1.
                for (int s = 0; s < (version >= ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR ? ComConfig.MAX_SITE_NUMBER : ComConfig.MAX_MATRIX_ONEDOTTHREE_SITE_NUMBER); s++)
                    net.FailsoftList.Add(s < 3
                        ? new CpFailsoft { SiteID = (byte)(s + 1), IsFailsoft = true, TxFreq = 451012500 + s * 12500 + n * 1000000, RxFreq = 456012500 + s * 12500, ColorCode = (byte)(s + 5 + n), SlotID = (byte)(s % 2 + 1), IsCntBeacon = s == 1 }
                        : new CpFailsoft { SiteID = (byte)(s + 1) });
                cp.Networks.Add(net);
                // Records the network's id in the codeplug's NetworkIDs array as well.
                cp.NetworkIDs[n] = (ushort)(n + 1);
            }
            return cp;
        }

        // ---- file formats

        [Fact]
        public void EncodeThenDecodeGivesBackEveryValueOfMAndPCodeplugs()
        {
            // The same round trip runs for an M codeplug at version 1.4 and for a P codeplug at
            // CODEPLUG_VERSION_PARADISE with its own model number.
            foreach (MCodeplug cp in new MCodeplug[] { Build<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR), Build<PCodeplug>(ComConfig.CODEPLUG_VERSION_PARADISE, "H56QDN9KA1AN") })
            {
                Form1.ConnectedRadioModelNumber = cp.RadioModelNumber;
                Form1.ConnectedRadioSerialNumber = cp.RadioSerialNumber;
                var image = new MemoryStream();
                // Encode returns one stream per section. They are written end to end into a single
                // image, which Decode reads as one stream.
                foreach (MemoryStream section in cp.Encode(false)) section.WriteTo(image);
                // A new instance of the same runtime type decodes the image, so a PCodeplug is
                // compared with all of its own fields.
                var back = (MCodeplug)Activator.CreateInstance(cp.GetType());
                back.Decode(new MemoryStream(image.ToArray()), true);
                // No ignores: every field, private ones included, must survive encoding.
                Same(cp, back);
            }
        }

        [Fact]
        public void XmlKeepsTheManDownAndMovementTimersInPlace()
        {
            var cp = Build<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR);
            var back = new MCodeplug();
            Assert.Equal(CommEnum.Result.SUCCESS, back.UpdateFromFile(cp.ComposeXml()));
            Func<CpZone, ushort[]> timers = z => new[] { z.ManDownAlarmToneDelayTime, z.ManDownAlarmActivationTime, z.AntiMovementAlarmToneDelayTime, z.AntiMovementAlarmActivationTime, z.MovementAlarmToneDelayTime, z.MovementAlarmActivationTime };
            // Zone B was built with seed 1, so its six timers are 11 + 1 up to 16 + 1, that is 12
            // to 17. Reading them back in this order shows that no value moved into a neighbour's
            // slot.
            Assert.Equal(new ushort[] { 12, 13, 14, 15, 16, 17 }, timers(back.Zones[1]));
        }

        [Fact]
        public void DamagedOtaFileIsRefusedByItsHeaderAndCrcChecks()
        {
            var cp = Build<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR);
            cp.OtaSubscriberId = 654321;
            cp.RadioModelNumberIndex = 6;
            // The encoded OTA image; each case below damages a copy of it.
            byte[] efc = cp.EncodeForOTA();
            Func<Action<byte[]>, bool> opens = damage =>
            {
                byte[] bytes = (byte[])efc.Clone();
                damage(bytes);
                // The file name carries the subscriber id 654321 and model index 6 set above.
                string file = PathInDir("SU_654321_6_" + Guid.NewGuid().ToString("N") + ".efc");
                File.WriteAllBytes(file, bytes);
                ui.ClearMessages();
                Open(file);
                // An open counts as successful when the open error message did not appear.
                return !ui.Saw(Text("@Open_Codeplug_Error"));
            };
            // Sanity case: the undamaged file must open.
            Assert.True(opens(b => { }));
            // Byte 15 is in the header CRC, which sits in bytes 14 and 15 as the last case shows.
            Assert.False(opens(b => b[15] ^= 1), "header CRC");
            // Byte 18 lies inside the range from byte 16 on that the file CRC covers.
            Assert.False(opens(b => b[18] ^= 1), "file CRC");
            Assert.False(opens(b =>
            {
                // damaged parameters under outer CRCs made to match: only the clear text CRC can tell
                b[40] ^= 1;
                // The file CRC covers everything from byte 16 on and is stored big-endian in bytes
                // 10 to 13. The header CRC covers bytes 0 to 13, so it must be recomputed after
                // the file CRC is written; it is stored high byte first in bytes 14 and 15.
                uint crc = Form1.GetCrc32(b.Skip(16).ToArray());
                for (int i = 0; i < 4; i++) b[10 + i] = (byte)(crc >> (24 - 8 * i));
                int header = MCodeplug.GetCrc16ForFileHeader(new MemoryStream(b, 0, 14));
                b[14] = (byte)(header >> 8);
                b[15] = (byte)header;
            }), "clear text CRC");
        }

        // ---- File menu

        [Fact]
        public void OpenOfAnXmlCodeplugShowsItInTheTree()
        {
            var cp = Build<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR);
            OpenBuilt(cp);
            // Apart from the three named fields, everything built in code must reach Form1.Cp
            // unchanged through the XML open.
            Same(cp, Cp, "isSaveAsUpgrade", "radioModelNumberIndex", "registrationGroupCallType");
            Assert.Equal(new[] { "Zone A", "Zone B" }, Children("Zones"));
            // The Zone B contact nodes must match the model's contact names and order.
            Assert.Equal(Contacts(1), Children("Zones", "Zone B", "Contacts"));
            Assert.Equal(new[] { "Network ID 1", "Network ID 2" }, Children("Networks"));
            // Save becomes available once an XML codeplug has been opened.
            Assert.True(ui.Run(() => Reflect.Get<ToolStripMenuItem>(ui.Form, "saveCodeplugToolStripMenuItem").Enabled));
        }

        [Fact]
        public void SaveAsCodeplugReopensWithEveryValue()
        {
            OpenBuilt(Build<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR));
            // Keeps the reference; reopening must replace Form1.Cp, which the NotSame check
            // confirms, so the comparison is not made between an object and itself.
            var before = Cp;
            Do("saveAsMaintainVersionToolStripMenuItem_Click", PathInDir("saved.cno"));
            Open(PathInDir("saved.cno"));
            Assert.NotSame(before, Cp);
            Same(before, Cp, "isSaveAsUpgrade", "radioModelNumberIndex");
        }

        [Fact]
        public void SaveWritesTheEditedCodeplugToItsFile()
        {
            // Save As first gives the codeplug its own .cno file for Save to write to.
            OpenBuilt(Build<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR));
            Do("saveAsMaintainVersionToolStripMenuItem_Click", PathInDir("edited.cno"));
            Cp.TextMessages[1] = "Edited";
            // No answer is queued, so if Save opened a dialog it would be cancelled and the edit
            // would not reach edited.cno.
            Do("saveCodeplugToolStripMenuItem_Click");
            Open(PathInDir("edited.cno"));
            Assert.Equal("Edited", Cp.TextMessages[1]);
        }

        [Fact]
        public void SaveAsUpgradeVersionWritesTheNewestVersion()
        {
            // A version 1.3 codeplug, for which the upgrade save must be enabled.
            OpenBuilt(Build<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_THREE));
            Assert.True(ui.Run(() => Reflect.Get<ToolStripMenuItem>(ui.Form, "saveAsUpgradeVersionToolStripMenuItem").Enabled));
            Do("saveAsUpgradeVersionToolStripMenuItem_Click", PathInDir("upgraded.cno"));
            // The upgrade flag is cleared again once the upgrade save is done.
            Assert.False(Cp.IsSaveAsUpgrade);
            Open(PathInDir("upgraded.cno"));
            Assert.Equal(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, Cp.CodeplugVersion);
            // The failsoft list of the reopened file has the 1.4 length, grown from the 1.3 length
            // it was built with.
            Assert.Equal(ComConfig.MAX_SITE_NUMBER, Cp.Networks[1].FailsoftList.Count);
            Assert.Equal(new[] { "Zone A", "Zone B" }, Zones());
        }

        [Fact]
        public void SaveAsOtaFileAsksTheSubscriberIdAndReopensWithEveryValue()
        {
            OpenBuilt(Build<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_THREE));
            var before = Cp;
            // The subscriber id dialog takes 654321u and the folder dialog takes the test folder.
            // The u suffix matters, because only uint answers go to MsgBoxSuId.
            Do("saveAsMaintainOtaToolStripMenuItem_Click", 654321u, dir);
            Assert.True(ui.Saw(Text("@Clone_OTA_File_Warning")));
            // A second OTA file, this time with upgrade and subscriber id 777, is written to the
            // same folder.
            Do("saveAsUpgradeOtaToolStripMenuItem_Click", 777u, dir);
            // Exactly one file must exist for each subscriber id, named with model index 6.
            Open(Directory.GetFiles(dir, "SU_654321_6_*.efc").Single());
            // Ids, CRCs, model and serial, failsoft counts and the registration call type are left
            // out. Every other field must match the codeplug that was saved.
            Same(before, Cp, "failsoftList.Count", "otaSubscriberId", "subscriberId", "codeplugCrc", "fileCrc", "fileHeaderCrc", "radioModelNumber", "radioSerialNumber", "registrationGroupCallType");
            Assert.Equal(654321u, Cp.OtaSubscriberId);
            // After an OTA file is opened, plain Save stays disabled.
            Assert.False(ui.Run(() => Reflect.Get<ToolStripMenuItem>(ui.Form, "saveCodeplugToolStripMenuItem").Enabled));
            Open(Directory.GetFiles(dir, "SU_777_6_*.efc").Single());
            // The file saved with upgrade reopens at version 1.4.
            Assert.Equal(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, Cp.CodeplugVersion);
            Assert.Equal(new[] { "Zone A", "Zone B" }, Zones());
        }

        [Fact]
        public void ParadiseCodeplugOpensAndSavesAsParadise()
        {
            // A P codeplug built with its own model number.
            OpenBuilt(Build<PCodeplug>(ComConfig.CODEPLUG_VERSION_PARADISE, "H56QDN9KA1AN"));
            Assert.IsType<PCodeplug>(Cp);
            Do("saveAsMaintainOtaToolStripMenuItem_Click", 888u, dir);
            // The pattern leaves the model index open, because it is not fixed for this model.
            Open(Directory.GetFiles(dir, "SU_888_*.efc").Single());
            Assert.IsType<PCodeplug>(Cp);
            Assert.Equal(new[] { "Zone A", "Zone B" }, Zones());
        }

        [Fact]
        public void CloseWithAnUnsavedEditOffersToSaveItFirst()
        {
            OpenBuilt(Build<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR));
            // Networks must be selected for the add handler to act on.
            Select("Networks");
            Do("addNetworkIDStripMenuItem_Click");
            // Set on the model directly so the third network has an id of its own.
            Cp.Networks[2].NetworkID = 3;
            // The file name is read before closing, because the save prompt's message is formatted
            // with it.
            string name = Reflect.Get<string>(ui.Form, "openedCp_filename");
            // The only answer is the save path, which the close offers because of the unsaved add.
            Do("closeToolStripMenuItem_Click", PathInDir("closed.cno"));
            Assert.True(ui.Saw(string.Format(Text("@Form1_Saving_File"), name)));
            // Form1's open status is back to 0 after closing.
            Assert.Equal(0, Reflect.Get<int>(ui.Form, "CODEFILE_OPEN_STATUS"));
            Assert.False(ui.Run(() => Reflect.Get<ToolStripMenuItem>(ui.Form, "saveCodeplugToolStripMenuItem").Enabled));
            Open(PathInDir("closed.cno"));
            // Three networks show that the unsaved add was written before the close.
            Assert.Equal(3, Cp.Networks.Count);
        }

        [Theory]
        [InlineData("@Form1_Emergency_Alert_Rule_Error1")]
        [InlineData("@Unable_Change_DERT_Network2")]
        [InlineData("@Form1_cbEmergencyType_Warning")]
        [InlineData("@Empty_Registraion_Group_Name")]
        public void SaveWithARuleBrokenShowsItsMessageAndWritesNothing(string message)
        {
            OpenBuilt(Build<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR));
            // A first save gives a file whose bytes the refused saves below must leave untouched.
            Do("saveAsMaintainVersionToolStripMenuItem_Click", PathInDir("rule.cno"));
            byte[] saved = File.ReadAllBytes(PathInDir("rule.cno"));
            CpZone zone = Cp.Zones[0];
            switch (message)
            {
                case "@Form1_Emergency_Alert_Rule_Error1":
                    // one network; an inbound-only emergency zone whose network has no revert group
                    Cp.Networks.RemoveAt(1);
                    // Zone B is moved to network 1, so no zone refers to the network that was
                    // removed.
                    Cp.Zones[1].ZoneNetworkID = 1;
                    zone.EmergencyMode = 2;
                    Cp.Networks[0].RevertZoneIndex = 255;
                    break;
                case "@Unable_Change_DERT_Network2":
                    // the default revert group on a network that has none
                    Cp.Networks[0].RevertZoneIndex = 255;
                    break;
                case "@Form1_cbEmergencyType_Warning":
                    // emergency on, no revert group and a knob registered to the site all call
                    zone.EmergencyRevertGroup = 0;
                    zone.KnobAssignments[0].RegistrationGroupCallId = 0xFFFFFF;
                    break;
                case "@Empty_Registraion_Group_Name":
                    zone.KnobAssignments[1].RegistrationGroupName = "";
                    break;
            }
            ui.ClearMessages();
            // Save must show the message for the rule that was broken.
            Do("saveCodeplugToolStripMenuItem_Click");
            Assert.True(ui.Saw(Text(message)), string.Join(" | ", ui.Messages));
            // The save dialog is still asked and answered, which Do checks, yet rule2.cno must not
            // be written.
            Do("saveAsMaintainVersionToolStripMenuItem_Click", PathInDir("rule2.cno"));
            Assert.Equal(saved, File.ReadAllBytes(PathInDir("rule.cno")));
            Assert.False(File.Exists(PathInDir("rule2.cno")));
        }

        // ---- Edit menu and the codeplug tree

        [Fact]
        public void AddZoneShowsTheNewZone()
        {
            OpenBuilt(Build<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR));
            Select("Zones");
            Do("zoneToolStripMenuItem_Click");
            // One more zone, and the tree must list all zones in model order.
            Assert.Equal(3, Cp.Zones.Count);
            Assert.Equal(Zones(), Children("Zones"));
        }

        [Fact]
        public void AddContactsOfEachCallTypeOncePerZoneForTheUniqueOnes()
        {
            OpenBuilt(Build<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR));
            Select("Zones");
            Do("zoneToolStripMenuItem_Click");
            // The new zone is put on network 1 before contacts are added to it.
            Cp.Zones[2].ZoneNetworkID = 1;
            string zone = Cp.Zones[2].ZoneAlias;
            // the second multigroup and site all call contacts are refused
            foreach (string item in new[] { "groupCall", "privateCall", "multiGroupCall", "dispatchCall", "siteAllCallVoice", "siteAllCallText", "multiGroupCall", "siteAllCallVoice", "siteAllCallText" })
            {
                // Selected again before each add, so every handler acts on the new zone's Contacts
                // node.
                Select("Zones", zone, "Contacts");
                Do(item + "ToolStripMenuItem_Click");
            }
            // Of the nine adds, only the first of each call type is kept, giving types 0 to 5 in
            // order.
            Assert.Equal(new ushort[] { 0, 1, 2, 3, 4, 5 }, Cp.Zones[2].Contacts.Select(c => c.CallType));
            Assert.Equal(Contacts(2), Children("Zones", zone, "Contacts"));
            Assert.True(ui.Saw(Text("@Max_Multigroup_Zone")) && ui.Saw(Text("@Max_SACV_Zone")) && ui.Saw(Text("@Max_SACT_Zone")));
        }

        [Fact]
        public void CutCopyPasteAndDeleteOfContacts()
        {
            OpenBuilt(Build<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR));
            Select("Zones", "Zone A", "Contacts", "Disp Zone A");
            // Copy leaves the source in place, as the first Contains check confirms.
            Do("copyToolStripMenuItem_Click");
            Select("Zones", "Zone B", "Contacts");
            Do("pasteToolStripMenuItem_Click");
            Assert.Contains("Disp Zone A", Contacts(0));
            Assert.Contains("Disp Zone A", Contacts(1));
            Assert.Contains("Disp Zone A", Children("Zones", "Zone B", "Contacts"));
            Select("Zones", "Zone A", "Contacts", "Priv Zone A");
            // Cut removes the contact from both the model and the tree.
            Do("cutToolStripMenuItem_Click");
            Assert.DoesNotContain("Priv Zone A", Contacts(0));
            Assert.DoesNotContain("Priv Zone A", Children("Zones", "Zone A", "Contacts"));
            Select("Zones", "Zone B");
            // Pasting on a zone node rather than its Contacts node is refused with an error
            // message.
            Do("pasteToolStripMenuItem_Click");
            Assert.True(ui.Saw(Text("@Form1_pasteToolStripMenuItem_Click_Error")));
            Select("Zones", "Zone B", "Contacts");
            Do("pasteToolStripMenuItem_Click");
            Assert.Equal(Contacts(1), Children("Zones", "Zone B", "Contacts"));
            // Zone B now holds six contacts plus the pasted Disp and Priv, making 8.
            Assert.Equal(8, Cp.Zones[1].Contacts.Count);
            // The node is right-clicked before Delete is called, as a user would do to reach the
            // context menu.
            ui.RightClick(Node("Zones", "Zone B", "Contacts", "Disp Zone B"));
            Do("contactDelete_OnClick");
            Assert.DoesNotContain("Disp Zone B", Contacts(1));
            Assert.Equal(Contacts(1), Children("Zones", "Zone B", "Contacts"));
        }

        [Fact]
        public void CutCopyPasteAndDeleteOfZones()
        {
            OpenBuilt(Build<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR));
            Select("Zones", "Zone B");
            Do("copyToolStripMenuItem_Click");
            Select("Zones");
            // Pasting a zone on the Zones node adds a third zone whose contacts match Zone B's.
            Do("pasteToolStripMenuItem_Click");
            Assert.Equal(3, Cp.Zones.Count);
            Assert.Equal(Contacts(1), Contacts(2));
            // The pasted zone's alias is whatever the paste gave it, so it is read back from the
            // model.
            string copy = Cp.Zones[2].ZoneAlias;
            Select("Zones", copy);
            Do("cutToolStripMenuItem_Click");
            Assert.Equal(new[] { "Zone A", "Zone B" }, Zones());
            Select("Zones");
            Do("pasteToolStripMenuItem_Click");
            // Cut and paste puts the zone back at the end of the list.
            Assert.Equal(new[] { "Zone A", "Zone B", copy }, Children("Zones"));
            Select("Zones", "Zone A");
            Do("zoneDelete_OnClick");
            // Deleting Zone A is refused with this message.
            Assert.True(ui.Saw(Text("@Unable_Delete_Zone")));
            Select("Zones", copy);
            Do("zoneDelete_OnClick");
            Assert.Equal(new[] { "Zone A", "Zone B" }, Zones());
            Assert.Equal(Zones(), Children("Zones"));
        }

        [Fact]
        public void RenameOfAContactByLabelEditRenamesItsKnobToo()
        {
            var cp = Build<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR);
            // Knob 3 is also named after contact 0, so the rename has two knobs to update: knob 0,
            // assigned to contact 0, and knob 3.
            cp.Zones[0].KnobAssignments[3].ContactName = "Grp Zone A";
            OpenBuilt(cp);
            Select("Zones", "Zone A", "Contacts", "Grp Zone A");
            TreeNode node = Node("Zones", "Zone A", "Contacts", "Grp Zone A");
            // Simulates typing a new label into the tree's private edit box and ending the edit
            // without cancelling it.
            Action<string> edit = label => ui.Run(() =>
            {
                node.BeginEdit();
                Reflect.Get<TextBox>(Tree, "edit_text_box").Text = label;
                node.EndEdit(false);
            });
            // An existing name is refused: both the model and the node keep "Grp Zone A".
            edit("Priv Zone A");
            Assert.True(ui.Saw(string.Format(Text("@Form1_Text_Validate_Exist_Already"), "Priv Zone A")));
            Assert.Equal(new[] { "Grp Zone A", "Grp Zone A" }, new[] { Cp.Zones[0].Contacts[0].ContactName, node.Text });
            // A new name reaches the contact, both knobs and the node.
            edit("Renamed");
            Assert.Equal(new[] { "Renamed", "Renamed", "Renamed", "Renamed" }, new[] { Cp.Zones[0].Contacts[0].ContactName, Cp.Zones[0].KnobAssignments[0].ContactName, Cp.Zones[0].KnobAssignments[3].ContactName, node.Text });
        }

        [Fact]
        public void SortOfZonesAndContactsByNameAndByType()
        {
            var cp = Build<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR);
            // Renaming Zone A to Zone C means sorting by name must swap the two zones.
            cp.Zones[0].ZoneAlias = "Zone C";
            // Zone B's contacts are reversed, so insertion order differs from both name order and
            // type order.
            cp.Zones[1].Contacts.Reverse();
            OpenBuilt(cp);
            // Call-type order 0 to 5, which the sort by type must restore.
            string[] byType = { "Grp Zone B", "Priv Zone B", "Multi Zone B", "Disp Zone B", "SAV Zone B", "SAT Zone B" };
            Select("Zones");
            Do("zonesSortByNameMenuItem_Click");
            Assert.Equal(new[] { "Zone B", "Zone C" }, Children("Zones"));
            Select("Zones", "Zone B", "Contacts");
            Do("contactNodesSortByNameToolStripMenuItem_Click");
            // Sorting by name uses ordinal order, where "SAT" comes before "SAV".
            Assert.Equal(byType.OrderBy(n => n, StringComparer.Ordinal), Children("Zones", "Zone B", "Contacts"));
            Do("contactNodesSortByTypeToolStripMenuItem_Click");
            Assert.Equal(byType, Children("Zones", "Zone B", "Contacts"));
            Do("byNameToolStripMenuItem_Click");
            Assert.Equal(byType.OrderBy(n => n, StringComparer.Ordinal), Children("Zones", "Zone B", "Contacts"));
            Do("byPositionToolStripMenuItem_Click");
            // The order expected here is the same as the ordinal name order above.
            Assert.Equal(new[] { "Disp Zone B", "Grp Zone B", "Multi Zone B", "Priv Zone B", "SAT Zone B", "SAV Zone B" }, Children("Zones", "Zone B", "Contacts"));
        }

        /// <summary>
        /// Drops a contact node on another zone's Contacts node, or a zone's Contacts node on another
        /// zone. The drag start is set up as treeViewCodeplug_ItemDrag does (its DoDragDrop would
        /// wait for the mouse); a right-button drag copies.
        /// </summary>
        void Drag(string[] source, string[] target, DragDropEffects effect = DragDropEffects.Move)
        {
            TreeNode from = Node(source), to = Node(target);
            // Dragging a Contacts node moves the whole group; any other node is a single contact.
            bool group = from.Text == "Contacts";
            ui.Run(() =>
            {
                ui.Form.AddUndoList(true, false);
                Reflect.Set(ui.Form, "dragNode", from);
                Reflect.Set(ui.Form, "dragNodeType", group ? 1 : 0); // eDragNodeType.CONTACTS or CONTACT
                // The zone the source belongs to: the parent of a Contacts node, or the
                // grandparent of a contact. For "Disp Zone A" that is Zone A, index 0.
                Reflect.Set(ui.Form, "prevZoneIndex", (byte)(group ? from.Parent : from.Parent.Parent).Index);
                Reflect.Set(ui.Form, "CurrentEffect", effect);
                // Expanded so every target node has real bounds to aim at.
                Tree.ExpandAll();
                var data = new DataObject("System.Windows.Forms.TreeNode", from);
                Func<TreeNode, DragEventArgs> at = n =>
                {
                    // The point is 5 pixels into the node and at its vertical middle, converted to
                    // screen coordinates as DragEventArgs carries them.
                    Point p = Tree.PointToScreen(new Point(n.Bounds.X + 5, n.Bounds.Y + n.Bounds.Height / 2));
                    return new DragEventArgs(data, 0, p.X, p.Y, effect, effect);
                };
                DragEventArgs over = at(Tree.Nodes[0]);
                Reflect.Call(ui.Form, "treeViewCodeplug_DragOver", Tree, over);
                // Hovering over the root must be refused, which checks the DragOver rules before
                // the drop.
                Assert.Equal(DragDropEffects.None, over.Effect);
                Reflect.Call(ui.Form, "treeViewCodeplug_DragDrop", Tree, at(to));
            });
        }

        [Fact]
        public void DragAndDropMovesAContactToAnotherZone()
        {
            var cp = Build<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR);
            // One-touch call 1 points at zone 0, contact 3 ("Disp Zone A"), so moving that contact
            // must redirect the call.
            cp.OneTouchCalls[1].OneTouchCallZoneIndex = 0;
            cp.OneTouchCalls[1].OneTouchCallContactIndex = 3;
            // Gives Zone B a contact named "Priv Zone A" to force a name clash with the second
            // move.
            cp.Zones[1].Contacts[1].ContactName = "Priv Zone A";
            OpenBuilt(cp);
            string[] zoneA = { "Zones", "Zone A", "Contacts" }, zoneB = { "Zones", "Zone B", "Contacts" };
            Drag(zoneA.Concat(new[] { "Disp Zone A" }).ToArray(), zoneB);
            Assert.DoesNotContain("Disp Zone A", Contacts(0));
            Assert.Equal("Disp Zone A", Contacts(1).Last());
            Assert.Equal(Contacts(0), Children(zoneA));
            Assert.Equal(Contacts(1), Children(zoneB));
            // Zone B held contacts 0 to 5, so the moved contact is at index 6 in zone 1.
            Assert.Equal(new[] { 1, 6 }, new int[] { Cp.OneTouchCalls[1].OneTouchCallZoneIndex, Cp.OneTouchCalls[1].OneTouchCallContactIndex });
            // Zone B has a "Priv Zone A" already, so the moved one is renamed; Zone A's knob on it is cleared.
            Drag(zoneA.Concat(new[] { "Priv Zone A" }).ToArray(), zoneB);
            // Knob 1 of Zone A was assigned to the moved "Priv Zone A" and now reads as
            // unassigned.
            Assert.Equal(Text("@Unassigned"), Cp.Zones[0].KnobAssignments[1].ContactName);
            Drag(zoneA.Concat(new[] { "Multi Zone A" }).ToArray(), zoneB);
            // The multigroup contact is refused and stays in Zone A.
            Assert.True(ui.Saw(Text("@Form1_Unable_Copy_Move_Multigroup")));
            Assert.Contains("Multi Zone A", Contacts(0));
            Drag(zoneA.Concat(new[] { "Grp Zone A" }).ToArray(), zoneB, DragDropEffects.Copy);
            // A copy leaves the original first in Zone A and adds a duplicate at the end of Zone
            // B.
            Assert.Equal(new[] { "Grp Zone A", "Grp Zone A" }, new[] { Contacts(0)[0], Contacts(1).Last() });
            Assert.Equal(0, Cp.Zones[0].Contacts[0].ContactIndex);
            Select("Zones");
            Do("zoneToolStripMenuItem_Click");
            string[] moved = Contacts(0);
            // Dropping Zone A's Contacts node on the new zone moves every one of its contacts
            // there, in order.
            Drag(zoneA, new[] { "Zones", Cp.Zones[2].ZoneAlias });
            Assert.Empty(Contacts(0));
            Assert.Equal(moved, Contacts(2));
        }

        [Fact]
        public void AddAndDeleteOfNetworks()
        {
            OpenBuilt(Build<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR));
            Select("Networks");
            Do("addNetworkIDStripMenuItem_Click");
            Assert.Equal(3, Cp.Networks.Count);
            Assert.Equal(3, Children("Networks").Length);
            Select("Networks", "Network ID 2");
            Do("networkDelete_OnClick");
            // Deleting "Network ID 2" leaves network 1 and the added network, whose id is 0.
            Assert.Equal(new ushort[] { 1, 0 }, Cp.Networks.Select(n => n.NetworkID));
            Assert.Equal(new[] { 1, 0 }, Cp.NetworkIDs.Take(2));
            // Zone B was on network 2 and now has network id 0.
            Assert.Equal(0, Cp.Zones[1].ZoneNetworkID);
            Assert.Equal(new[] { "Network ID 1", "Network ID 0" }, Children("Networks"));
        }

        [Fact]
        public void UndoAndRedoStepBackAndForthOverEdits()
        {
            OpenBuilt(Build<MCodeplug>(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR));
            Select("Zones");
            Do("zoneToolStripMenuItem_Click");
            Select("Zones", "Zone B", "Contacts", "Disp Zone B");
            Do("contactDelete_OnClick");
            // Undo reverses the latest edit first, restoring the deleted contact while the added
            // zone stays.
            Do("undoToolStripMenuItem_Click");
            Assert.Contains("Disp Zone B", Children("Zones", "Zone B", "Contacts"));
            Assert.Equal(3, Cp.Zones.Count);
            // A second undo removes the added zone.
            Do("undoToolStripMenuItem_Click");
            Assert.Equal(new[] { "Zone A", "Zone B" }, Children("Zones"));
            Assert.Equal(2, Cp.Zones.Count);
            // Redo reapplies the edits in their original order: first the zone, then the delete.
            Do("redoToolStripMenuItem_Click");
            Assert.Equal(3, Children("Zones").Length);
            Do("redoToolStripMenuItem_Click");
            Assert.DoesNotContain("Disp Zone B", Contacts(1));
            Assert.DoesNotContain("Disp Zone B", Children("Zones", "Zone B", "Contacts"));
        }
    }
}
