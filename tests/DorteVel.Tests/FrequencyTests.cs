/*
 * Runs the frequency tab of the shared Form1 through the "ui" fixture. Form state is read and
 * written inside ui.Run, and private fields and handlers are reached by reflection. Most tests
 * first open a generated codeplug (OpenCodeplug), which leaves listFr empty. They then build
 * networks with AddNetwork, which clicks the tree and calls the menu handlers, and compare listFr
 * entries and tree node texts with what they expect. File dialogs are answered from the test
 * thread: it polls the open forms while the handler runs queued on the UI thread. The .tfn files
 * are written and read back with FrequencyFile's EncodeForOTA and DecodeFromSavedOTA.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DorteVel.CodeplugArea;
using DorteVel.FrequencyFile_Area;
using DorteVel.FrRepeater;
using DorteVel.FrSiteModel;
using DorteVel.Networks;
using DorteVel.Util.Common.Config;
using Xunit;

namespace DorteVel.Tests
{
    /// <summary>
    /// The frequency tab's jobs (networks, sites and repeaters, the .tfn files, undo and redo)
    /// through Form1's handlers and the screens' own controls, on an 800/900 MHz codeplug that
    /// lists the networks 5 and 7.
    /// </summary>
    [Collection("ui")]
    public class FrequencyTests
    {
        /// <summary>
        /// Radio model number written into each generated codeplug; OpenCodeplug checks that
        /// Form1.Cp carries it after the open.
        /// </summary>
        const string Model = "M27UMH9JB1AN";
        readonly UiFixture ui;
        /// <summary>
        /// Created under UiFixture.DataPath when the class is built. It holds every generated
        /// codeplug and .tfn, and it is also the folder the file dialogs start in.
        /// </summary>
        readonly string dir = Directory.CreateDirectory(Path.Combine(UiFixture.DataPath, "Frequency")).FullName;

        /// <summary>
        /// xUnit supplies the fixture shared by the "ui" collection; tests of one collection do not
        /// run in parallel, so they take turns with the single form.
        /// </summary>
        public FrequencyTests(UiFixture ui)
        {
            this.ui = ui;
        }

        /// <summary>
        /// Form1's list of open frequency files. Tests assert on its entries and also set their
        /// fields directly, expecting the form's handlers to see those values.
        /// </summary>
        List<FrequencyFile> ListFr
        {
            get { return ui.Run(() => Reflect.Get<List<FrequencyFile>>(ui.Form, "listFr")); }
        }

        TreeView Tree
        {
            get { return ui.Run(() => Reflect.Get<TreeView>(ui.Form, "treeViewFrequencies")); }
        }

        /// <summary>The "Networks" root of the frequency tree.</summary>
        TreeNode Networks
        {
            // Looked up by key through the whole tree; [0] takes the first match and throws if the
            // tab's tree was never built.
            get { return ui.Run(() => Tree.Nodes.Find("NodeNetworkFrequency", true)[0]); }
        }

        /// <summary>
        /// Walks child indexes from the Networks root: network, site, the site's repeater-list
        /// node, repeater. For example, Node(0, 0, 0, 4) is repeater 4 of site 0 of network 0, and
        /// Node(0, 2, 0) holds a site's 15 repeaters.
        /// </summary>
        TreeNode Node(params int[] path)
        {
            return ui.Run(() =>
            {
                TreeNode n = Networks;
                foreach (int i in path) n = n.Nodes[i];
                return n;
            });
        }

        string Texts(TreeNode node)
        {
            // Comma-joined texts of the direct children, e.g. "Site 1,Site 3"; an empty string
            // when the node has none.
            return ui.Run(() => string.Join(",", node.Nodes.Cast<TreeNode>().Select(n => n.Text)));
        }

        /// <summary>Clicks a node of the frequency tree.</summary>
        void Click(TreeNode node)
        {
            // Raises the form's NodeMouseClick handler directly, as a single left click at 0,0,
            // rather than sending a mouse event.
            ui.Call("treeViewFrequencies_NodeMouseClick", Tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
        }

        /// <summary>
        /// The menu handlers get a null sender and act on whatever node the last Click selected,
        /// which is why AddNetwork clicks before each call.
        /// </summary>
        void Menu(string handler)
        {
            ui.Call(handler, null, EventArgs.Empty);
        }

        /// <summary>The screen the last click put on the display panel.</summary>
        T Screen<T>() where T : Control
        {
            // Single throws if the panel holds none or several controls of type T, so it also
            // checks that the click replaced the previous screen.
            return ui.Run(() => Reflect.Get<Panel>(ui.Form, "pnlDisplay").Controls.OfType<T>().Single());
        }

        /// <summary>
        /// Depth-first, each control before its descendants. The enumeration is lazy, so callers
        /// consume it inside ui.Run.
        /// </summary>
        static IEnumerable<Control> All(Control c)
        {
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (Control y in All(x)) yield return y;
            }
        }

        static T Find<T>(Control root, string name) where T : Control
        {
            // Fails when no descendant or more than one descendant has the name.
            return All(root).OfType<T>().Single(c => c.Name == name);
        }

        /// <summary>
        /// Runs a File menu handler that may show a file dialog, types path into the dialog and
        /// waits for the handler to return. Gives the file name the dialog offered, or null when
        /// the handler showed no dialog.
        /// </summary>
        string ThroughFileDialog(string handler, string path)
        {
            // The folder the open dialog starts in, as after opening a codeplug from it; without one
            // Mono's dialog starts in the last folder of any run, which may be gone.
            ui.Run(() => Reflect.Set(ui.Form, "openedCp_path", dir));
            // done is signalled when the handler ends, whether it returned or threw; error carries
            // the exception back from the UI thread so it can be asserted null below.
            var done = new ManualResetEvent(false);
            Exception error = null;
            // BeginInvoke queues the handler and returns at once. The handler blocks in its modal
            // dialog, so a waiting call would never come back; this way the test thread stays free
            // to fill the dialog.
            ui.Form.BeginInvoke(new MethodInvoker(() =>
            {
                try { Reflect.Call(ui.Form, handler, null, EventArgs.Empty); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            }));
            string offered = null;
            Form seen = null;
            // Time limit for the handler to return.
            DateTime until = DateTime.Now.AddSeconds(30);
            // Polls every 200 ms until the handler signals done.
            while (!done.WaitOne(200))
            {
                // On timeout every form other than Form1 is closed, which ends any modal loop and
                // lets the handler finish; the test then fails and lists the messages the fixture
                // saw.
                if (DateTime.Now > until)
                {
                    ui.Run(() => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1)).ToList()) f.Close(); });
                    Assert.True(false, handler + " did not return: " + string.Join(" | ", ui.Messages));
                }
                // The dialog is filled once it has been up for one round, after it has set its own name.
                string o = ui.Run(() => TypeFileName(path, ref seen));
                // Keeps the first name the dialog offered; later rounds return null once the
                // dialog has closed.
                offered = offered ?? o;
            }
            Assert.Null(error);
            return offered;
        }

        /// <summary>
        /// A form counts as the file dialog when it is neither Form1 nor a message box, and it has
        /// a visible, editable ComboBox of exactly that type plus a button whose text contains Open
        /// or Save. Trace: in round one seen is null, so the form is recorded and null is returned;
        /// in round two seen equals the form, so its name is read, replaced by path and the button
        /// is clicked.
        /// </summary>
        static string TypeFileName(string path, ref Form seen)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>())
            {
                if (f is Form1 || f.GetType().Name.Contains("MessageBox")) continue;
                ComboBox name = All(f).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.Visible && c.DropDownStyle == ComboBoxStyle.DropDown);
                Button ok = All(f).OfType<Button>().FirstOrDefault(b => b.Text.Contains("Open") || b.Text.Contains("Save"));
                if (name == null || ok == null) continue;
                if (seen != f)
                {
                    seen = f;
                    return null;
                }
                string offered = name.Text;
                name.Text = path;
                ok.PerformClick();
                return offered;
            }
            return null;
        }

        /// <summary>File > Open of a codeplug of Model that lists networks 5 and 7; it closes the open frequency files.</summary>
        void OpenCodeplug()
        {
            // A minimal codeplug built in memory. Each id goes into NetworkIDs at the index its
            // CpNetwork gets in Networks, so 5 sits at slot 0 and 7 at slot 1.
            var cp = new MCodeplug();
            cp.RadioModelNumber = Model;
            cp.CodeplugVersion = ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR;
            foreach (ushort id in new ushort[] { 5, 7 })
            {
                cp.NetworkIDs[cp.Networks.Count] = id;
                cp.Networks.Add(new CpNetwork { NetworkID = id });
            }
            string path = Path.Combine(dir, "u.cno");
            // Encrypted with the form's own keyString, so the Open handler reads it as it would
            // read a saved codeplug file.
            File.WriteAllText(path, Trident.Cryptography.EncryptString(cp.ComposeXml(), ui.Run(() => Reflect.Get<string>(ui.Form, "keyString"))));
            // Clears the codeplug change flag so the open starts with no pending change left by an
            // earlier test.
            ui.Run(() => Reflect.Get<UndoEngine>(ui.Form, "undoEngine").bAnyChangeCpMade = false);
            ThroughFileDialog("openToolStripMenuItem_Click", path);
            Assert.Equal(Model, Form1.Cp.RadioModelNumber);
            Assert.Empty(ListFr);
            FrequencyTab();
        }

        /// <summary>
        /// Brings the frequency tab to the front, as a click on it does; this rebuilds the tree
        /// from the open frequency files (after a codeplug opens it holds only a default node).
        /// </summary>
        void FrequencyTab()
        {
            ui.Run(() =>
            {
                var tabs = Reflect.Get<TabControl>(ui.Form, "tabTreeMenu");
                // Setting SelectedIndex to the value it already has raises no change event.
                // Stepping to tab 0 first makes the switch to tab 1 a real change, so the rebuild
                // runs.
                if (tabs.SelectedIndex == 1) tabs.SelectedIndex = 0;
                tabs.SelectedIndex = 1;
            });
        }

        /// <summary>
        /// Adds a network through the tree's menu and its screen, with the network id, version
        /// 1.2.3 unless unversioned, and the number of sites.
        /// </summary>
        TreeNode AddNetwork(ushort id, int sites, bool versioned = true)
        {
            Click(Networks);
            Menu("addNetFrequencytoolStripMenu_Click");
            var screen = Screen<ucFrNetwork>();
            ui.Run(() =>
            {
                // The network combo is set by its value as a string, e.g. "5".
                Find<ComboBox>(screen, "cmbFrNetworkID").SelectedValue = id.ToString();
                if (versioned)
                {
                    Find<NumericUpDown>(screen, "numFreqFileMajorVersion").Value = 1;
                    Find<NumericUpDown>(screen, "numFreqFileMinorVersion").Value = 2;
                    Find<NumericUpDown>(screen, "numFreqFileBuildVersion").Value = 3;
                }
            });
            // The new network is taken to be the last entry of listFr and the child of Networks at
            // the same index.
            TreeNode net = Node(ListFr.Count - 1);
            // Each site needs its own click on the network first, because the Add Site handler
            // acts on the selected node.
            for (int i = 0; i < sites; i++)
            {
                Click(net);
                Menu("addSiteToolStripMenuItem_Click");
            }
            // Leaves the network selected, with its screen on the panel, for the caller.
            Click(net);
            return net;
        }

        /// <summary>Every field of a frequency file, its sites and their channels.</summary>
        static string Fields(FrequencyFile f)
        {
            // One string holding every field, so a single equality covers the whole file. The
            // format is "id major.minor.build", then sites separated by " | ", each as "index id
            // name band: ", followed by channels as index/tx/rx/colour/control.
            return f.NetworkId + " " + f.MajorVer + "." + f.MinorVer + "." + f.BuildVer + " " + string.Join(" | ", f.Sites.Select(s =>
                s.SiteIndex + " " + s.SiteId + " " + s.SiteName + " " + s.BandWidth + ": " + string.Join(" ", s.Channels.Select(c =>
                    c.ChannelIndex + "/" + c.TxFreq + "/" + c.RxFreq + "/" + c.ColorCode + "/" + c.IsCc))));
        }

        static FrequencyFile Read(string path)
        {
            var f = new FrequencyFile();
            // DecodeFromSavedOTA reports success as a bool; false fails the test here.
            Assert.True(f.DecodeFromSavedOTA(new MemoryStream(File.ReadAllBytes(path))));
            return f;
        }

        /// <summary>A frequency file of the network with one site whose repeater 1 is on tx/rx.</summary>
        string WriteTfn(string name, ushort networkId, double tx, double rx)
        {
            // Version 1.2.4 differs from AddNetwork's 1.2.3, so the name the form derives from an
            // opened file (5_ver1_2_4.tfn) can be told apart.
            var f = new FrequencyFile { NetworkId = networkId, MajorVer = 1, MinorVer = 2, BuildVer = 4 };
            var site = new FrSite { SiteIndex = 0, SiteId = 4, SiteName = "Site 4" };
            // Fifteen channels, all with colour code 6; only channel 0 gets tx/rx and the
            // control-channel flag, the others get 806 and 851 MHz.
            for (byte i = 0; i < 15; i++)
                site.Channels.Add(new FrChannel { ChannelIndex = i, TxFreq = i == 0 ? tx : 806000000, RxFreq = i == 0 ? rx : 851000000, ColorCode = 6, IsCc = i == 0 });
            f.Sites.Add(site);
            var ms = new MemoryStream();
            f.EncodeForOTA(ms);
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, ms.ToArray());
            return path;
        }

        /// <summary>File > Open of the .tfn shows the message and leaves the open frequency files as they were.</summary>
        void AssertRefused(string path, string message)
        {
            // Snapshot of every open frequency file, so the check below proves the refused open
            // changed nothing.
            string before = string.Join(" / ", ListFr.Select(Fields));
            ui.ClearMessages();
            ThroughFileDialog("openToolStripMenuItem_Click", path);
            // On failure the assertion text lists every message the fixture saw.
            Assert.True(ui.Saw(message), path + ": " + string.Join(" | ", ui.Messages));
            Assert.Equal(before, string.Join(" / ", ListFr.Select(Fields)));
        }

        [Fact]
        public void AddNetworkTakesItsIdAndVersionAndOffersOnlyUnusedIds()
        {
            OpenCodeplug();
            AddNetwork(5, 0);
            FrequencyFile f = Assert.Single(ListFr);
            // 0x2803 equals 1<<13 | 2<<10 | 3, the value the form reports for version 1.2.3; it
            // fits the 7.7.1023 maxima used in the round-trip test.
            Assert.Equal(new[] { 5, 0x2803 }, new[] { (int)f.NetworkId, f.Version });
            Assert.Equal("Network ID 5", Texts(Networks));

            Click(Networks);
            Menu("addNetFrequencytoolStripMenu_Click");
            var screen = Screen<ucFrNetwork>();
            // With network 5 already used, the combo offers only 0 and 7.
            Assert.Equal(new[] { "0", "7" }, ui.Run(() => Find<ComboBox>(screen, "cmbFrNetworkID").Items.Cast<Util.Common.Control.ComboBoxItems>().Select(i => i.DisplayMember).ToArray()));
        }

        [Fact]
        public void SitesAreAddedWithFifteenRepeatersInTheSiteBandAndDeleted()
        {
            OpenCodeplug();
            TreeNode net = AddNetwork(5, 3);
            Assert.Equal("Site 1,Site 2,Site 3", Texts(net));
            Assert.Equal(15, ui.Run(() => Node(0, 2, 0).Nodes.Count));
            // New channels take the 806 MHz tx and 851 MHz rx pair.
            Assert.All(ListFr[0].Sites.SelectMany(s => s.Channels), c => Assert.Equal("806000000/851000000", c.TxFreq + "/" + c.RxFreq));

            // The right click selects site 2 for the delete handler; the remaining sites keep
            // their names and are not renumbered.
            ui.RightClick(Node(0, 1));
            Menu("siteDelete_OnClick");
            Assert.Equal("Site 1,Site 3", string.Join(",", ListFr[0].Sites.Select(s => s.SiteName)));
            Assert.Equal("Site 1,Site 3", Texts(net));
        }

        [Fact]
        public void SiteScreenRenamesTheSiteByItsIdRefusesAUsedIdAndSwitchesTheBand()
        {
            OpenCodeplug();
            TreeNode net = AddNetwork(5, 2);
            Click(Node(0, 0));
            var screen = Screen<ucFrSite>();
            // Changing the site id renames the site after it: id 9 gives "Site 9".
            ui.Run(() => Find<NumericUpDown>(screen, "numSiteId").Value = 9);
            FrSite site = ListFr[0].Sites[0];
            Assert.Equal("9 Site 9", site.SiteId + " " + site.SiteName);
            Assert.Equal("Site 9,Site 2", Texts(net));

            ui.ClearMessages();
            // Id 2 would make a second "Site 2", so the form shows a message and keeps id 9.
            ui.Run(() => Find<NumericUpDown>(screen, "numSiteId").Value = 2);
            Assert.True(ui.Saw("The name \"Site 2\" already exists."));
            Assert.Equal(9, ListFr[0].Sites[0].SiteId);

            // Band index 1 selects DUAL_BAND_900 and resets every channel of the site to the
            // 896/935 MHz pair.
            ui.Run(() => Find<ComboBox>(screen, "cmbBandWidth").SelectedIndex = 1);
            Assert.Equal(CommEnum.Bandwidth.DUAL_BAND_900, ListFr[0].Sites[0].BandWidth);
            Assert.All(ListFr[0].Sites[0].Channels, c => Assert.Equal("896000000/935000000", c.TxFreq + "/" + c.RxFreq));
        }

        [Fact]
        public void RepeaterListStoresEachColumnWithinTheSiteBandOn10HzSteps()
        {
            OpenCodeplug();
            AddNetwork(5, 2);
            Click(Node(0, 1, 0));
            // The table holds five controls per row. Channel n's tx, rx, colour code and
            // control-channel box sit at n*5+6 to n*5+9, as the assertion on Channels[1] below
            // shows.
            var table = Reflect.Get<TableLayoutPanel>(Screen<ucRepeaterList>(), "tlpRepeaters");
            ui.Run(() =>
            {
                ((NumericUpDown)table.Controls[1 * 5 + 6]).Value = 810.500007m;
                ((NumericUpDown)table.Controls[1 * 5 + 7]).Value = 900m;
                ((NumericUpDown)table.Controls[1 * 5 + 8]).Value = 7;
                ((CheckBox)table.Controls[1 * 5 + 9]).Checked = true;
            });
            FrChannel c = ListFr[0].Sites[1].Channels[1];
            // 810.500007 MHz is stored as 810500010 Hz, rounded to a 10 Hz step; the 900 MHz rx is
            // held at 870000000, the top the code keeps for this site.
            Assert.Equal("810500010/870000000/7/True", c.TxFreq + "/" + c.RxFreq + "/" + c.ColorCode + "/" + c.IsCc);
        }

        [Fact]
        public void RepeaterScreenStoresTheChannelAndRefusesAFifthControlChannel()
        {
            OpenCodeplug();
            AddNetwork(5, 1);
            Click(Node(0, 0, 0, 0));
            var screen = Screen<ucRepeater>();
            ui.Run(() =>
            {
                Find<NumericUpDown>(screen, "numTxFreq").Value = 810.5m;
                Find<NumericUpDown>(screen, "numRxFreq").Value = 855.25m;
                Find<NumericUpDown>(screen, "numDcc").Value = 3;
                Find<CheckBox>(screen, "chkControlChannel").Checked = true;
            });
            FrChannel c = ListFr[0].Sites[0].Channels[0];
            // The MHz values on the screen are stored as whole hertz: 810.5 becomes 810500000.
            Assert.Equal("810500000/855250000/3/True", c.TxFreq + "/" + c.RxFreq + "/" + c.ColorCode + "/" + c.IsCc);

            // Channels 1 to 3 are flagged directly, so together with channel 0 four control
            // channels exist; checking channel 4 would make a fifth.
            for (int i = 1; i < 4; i++) ListFr[0].Sites[0].Channels[i].IsCc = true;
            Click(Node(0, 0, 0, 4));
            screen = Screen<ucRepeater>();
            ui.ClearMessages();
            ui.Run(() => Find<CheckBox>(screen, "chkControlChannel").Checked = true);
            Assert.True(ui.Saw("The maximum number of control channels"));
            Assert.False(ListFr[0].Sites[0].Channels[4].IsCc);
            // The refusal also unticks the box on the screen, not only in the data.
            Assert.False(ui.Run(() => Find<CheckBox>(screen, "chkControlChannel").Checked));
        }

        [Fact]
        public void DraggedRepeaterMovesToARepeaterOfAnotherSite()
        {
            OpenCodeplug();
            AddNetwork(5, 2);
            // Site 1's repeater 1 gets distinctive values, and the tab is rebuilt so the tree is
            // built from the edited data.
            FrChannel from = ListFr[0].Sites[1].Channels[1];
            from.TxFreq = 810500000;
            from.RxFreq = 855250000;
            from.ColorCode = 7;
            from.IsCc = true;
            FrequencyTab();
            void Move(TreeNode source, TreeNode target, byte site, byte chan)
            {
                Click(source);
                ui.Run(() =>
                {
                    // What the tree's ItemDrag records for a left-button drag of the repeater (its DoDragDrop loop needs a real mouse).
                    TreeView tree = source.TreeView;
                    // The fields below are what the drop handler reads: the dragged node, its type
                    // 2, and the site and channel it came from.
                    ui.Form.AddUndoList(false, true);
                    Reflect.Set(ui.Form, "dragNode", source);
                    Reflect.Set(ui.Form, "dragNodeType", 2);
                    Reflect.Set(ui.Form, "prevSiteIndex", site);
                    Reflect.Set(ui.Form, "prevChanIndex", chan);
                    Reflect.Set(ui.Form, "CurrentEffect", DragDropEffects.Move);
                    // Expanding and scrolling the target to the top gives it real Bounds. The drop
                    // point is 5 px in and halfway down the node, converted to screen coordinates
                    // because DragEventArgs carries screen positions.
                    tree.ExpandAll();
                    tree.TopNode = target;
                    var at = tree.PointToScreen(new System.Drawing.Point(target.Bounds.X + 5, target.Bounds.Y + target.Bounds.Height / 2));
                    Reflect.Call(ui.Form, "treeViewFrequencies_DragDrop", tree, new DragEventArgs(new DataObject(source), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move));
                });
            }
            // Site 1 channel 1 is dropped on site 0 channel 4; the values move, and the source is
            // reset to 806/851 MHz, colour code 0 and no control channel.
            Move(Node(0, 1, 0, 1), Node(0, 0, 0, 4), 1, 1);
            FrChannel moved = ListFr[0].Sites[0].Channels[4], left = ListFr[0].Sites[1].Channels[1];
            Assert.Equal("810500000/855250000/7/True", moved.TxFreq + "/" + moved.RxFreq + "/" + moved.ColorCode + "/" + moved.IsCc);
            Assert.Equal("806000000/851000000/0/False", left.TxFreq + "/" + left.RxFreq + "/" + left.ColorCode + "/" + left.IsCc);

            // Dropped onto itself, the repeater keeps its channel.
            Move(Node(0, 0, 0, 4), Node(0, 0, 0, 4), 0, 4);
            Assert.Equal("810500000/855250000/7/True", moved.TxFreq + "/" + moved.RxFreq + "/" + moved.ColorCode + "/" + moved.IsCc);
        }

        [Fact]
        public void DeleteNetworkRemovesItButNeverTheLastOne()
        {
            OpenCodeplug();
            AddNetwork(5, 1);
            AddNetwork(7, 1);
            // The second network (id 7) is deleted, leaving only 5.
            Click(Node(1));
            Menu("deleteNetFrStripMenuItem_Click");
            Assert.Equal(5, Assert.Single(ListFr).NetworkId);
            Assert.Equal("Network ID 5", Texts(Networks));

            ui.ClearMessages();
            Click(Node(0));
            Menu("deleteNetFrStripMenuItem_Click");
            // With one network left the delete is refused with a message and listFr keeps its
            // entry.
            Assert.True(ui.Saw("The last frequency network cannot be deleted."));
            Assert.Single(ListFr);
        }

        [Fact]
        public void SaveAsOffersTheDefaultNameAndSaveRewritesThatFile()
        {
            OpenCodeplug();
            AddNetwork(5, 2);
            string path = Path.Combine(dir, "saveas.tfn");
            // Deleted first so the Read below can only see what this run wrote.
            File.Delete(path);
            // The dialog offers a name built from the network id and version: 5_ver1_2_3.tfn.
            Assert.Equal("5_ver1_2_3.tfn", ThroughFileDialog("saveAsFrequencyFileToolStripMenuItem1_Click", path));
            Assert.Equal(Fields(ListFr[0]), Fields(Read(path)));

            ListFr[0].Sites[1].Channels[2].ColorCode = 9;
            // Save shows no dialog and rewrites the file Save As chose.
            Menu("saveFrequencyFileToolStripMenuItem_Click");
            Assert.Equal(9, Read(path).Sites[1].Channels[2].ColorCode);

            ui.Run(() =>
            {
                ListFr[0].MajorVer = 0;
                ListFr[0].MinorVer = 0;
                ListFr[0].BuildVer = 0;
                // The change flag is set by hand so Save has a change to write with version 0.0.0.
                Reflect.Get<UndoEngine>(ui.Form, "undoEngine").bAnyChangeFrMade = true;
            });
            Menu("saveFrequencyFileToolStripMenuItem_Click");
            Assert.True(ui.Saw("Frequency File version must not be 0.0.0"));
            // The refused save leaves the change flag set.
            Assert.True(ui.Run(() => Reflect.Get<UndoEngine>(ui.Form, "undoEngine").bAnyChangeFrMade));
        }

        [Fact]
        public void SaveOnANetworkWritesItsFileOrSaysWhyNot()
        {
            OpenCodeplug();
            AddNetwork(5, 1);
            string path = Path.Combine(dir, "node.tfn");
            File.Delete(path);
            Assert.Equal("5_ver1_2_3.tfn", ThroughFileDialog("saveNetFrFileStripMenuItem_Click", path));
            Assert.Equal(Fields(ListFr[0]), Fields(Read(path)));

            // Each tuple gives a network id, a site count, whether a version is set and the
            // expected refusal. Id 0 with no sites is refused for having no sites; id 0 with one
            // site for its id; id 7 without a version for 0.0.0.
            var refusals = new[]
            {
                Tuple.Create((ushort)0, 0, true, "The frequency file has no sites."),
                Tuple.Create((ushort)0, 1, true, "A frequency file has network ID 0."),
                Tuple.Create((ushort)7, 1, false, "The frequency file version number is 0.0.0."),
            };
            foreach (var r in refusals)
            {
                // Each case adds a further network, which AddNetwork leaves selected for the save
                // handler.
                AddNetwork(r.Item1, r.Item2, r.Item3);
                ui.ClearMessages();
                // Null means the handler showed no file dialog and refused before asking for a
                // path.
                Assert.Null(ThroughFileDialog("saveNetFrFileStripMenuItem_Click", path));
                Assert.True(ui.Saw(r.Item4), r.Item4);
            }
        }

        [Fact]
        public void OpenedFrequencyFileShowsItsNetworkReplacesItOnReopenAndWarnsOnAnUnchangedVersion()
        {
            OpenCodeplug();
            string path = WriteTfn("open.tfn", 5, 810500000, 855250000);
            // A .tfn goes through the same Open handler as a codeplug.
            ThroughFileDialog("openToolStripMenuItem_Click", path);
            string saved = Fields(Read(path));
            Assert.Equal(saved, Fields(Assert.Single(ListFr)));
            Assert.Equal("Network ID 5", Texts(Networks));
            Assert.Equal("Site 4", Texts(Node(0)));
            // The recorded name comes from the file's network and version, not from "open.tfn".
            Assert.Equal("5_ver1_2_4.tfn", ui.Run(() => Reflect.Get<string>(ui.Form, "openedFr_filename")));

            ListFr[0].Sites[0].Channels[0].ColorCode = 1;
            // Reopening replaces the edited network with the file's contents instead of adding a
            // second entry.
            ThroughFileDialog("openToolStripMenuItem_Click", path);
            Assert.Equal(saved, Fields(Assert.Single(ListFr)));

            ui.ClearMessages();
            Click(Node(0));
            string again = Path.Combine(dir, "again.tfn");
            ThroughFileDialog("saveNetFrFileStripMenuItem_Click", again);
            // Saving with the version unchanged shows a warning, yet the file is still written, as
            // the Read below shows.
            Assert.True(ui.Saw("The version number of the frequency file has not been changed."));
            Assert.Equal(saved, Fields(Read(again)));
        }

        [Fact]
        public void OpenRefusesAFrequencyFileThatDoesNotFitTheCodeplugOrIsDamaged()
        {
            string good = WriteTfn("good.tfn", 5, 810500000, 855250000);
            // Status 0 makes the form act as if no codeplug were open.
            ui.Run(() => Reflect.Set(ui.Form, "CODEFILE_OPEN_STATUS", 0));
            AssertRefused(good, "Open a codeplug before opening a frequency file.");

            OpenCodeplug();
            const string incompatible = "The frequency file is not compatible with the band of the open codeplug.";
            // A 410/420 MHz pair is out of this codeplug's band, and network 9 is not among its
            // networks 5 and 7; both are refused with one message.
            AssertRefused(WriteTfn("band.tfn", 5, 410000000, 420000000), incompatible);
            AssertRefused(WriteTfn("net9.tfn", 9, 810500000, 855250000), incompatible);

            byte[] bytes = File.ReadAllBytes(good);
            // One bit of byte 12 is flipped; the damaged copy and a copy cut to 40 bytes both get
            // the same incompatibility message.
            bytes[12] ^= 0x40;
            File.WriteAllBytes(Path.Combine(dir, "damaged.tfn"), bytes);
            AssertRefused(Path.Combine(dir, "damaged.tfn"), incompatible);
            File.WriteAllBytes(Path.Combine(dir, "truncated.tfn"), File.ReadAllBytes(good).Take(40).ToArray());
            AssertRefused(Path.Combine(dir, "truncated.tfn"), incompatible);
        }

        [Fact]
        public void UndoAndRedoOfAFrequencyEdit()
        {
            OpenCodeplug();
            AddNetwork(5, 1);
            Click(Node(0, 0, 0, 0));
            var screen = Screen<ucRepeater>();
            // 860 MHz is stored as 860000000 Hz.
            ui.Run(() => Find<NumericUpDown>(screen, "numRxFreq").Value = 860m);
            Assert.Equal(860000000, ListFr[0].Sites[0].Channels[0].RxFreq);

            Menu("undoToolStripMenuItem_Click");
            // Undo restores the default 851 MHz, and the tree still shows the site.
            Assert.Equal(851000000, ListFr[0].Sites[0].Channels[0].RxFreq);
            Assert.Equal("Site 1", Texts(Node(0)));
            Menu("redoToolStripMenuItem_Click");
            Assert.Equal(860000000, ListFr[0].Sites[0].Channels[0].RxFreq);
        }

        [Fact]
        public void TfnRoundTripGivesBackEveryField()
        {
            // Extreme values: network 65535 and version 7.7.1023. Site 0 gets 15 channels and site
            // 1 gets 3 (15 - 12). Site ids are 1 and 69, and the band is cast from the site index.
            var f = new FrequencyFile { NetworkId = 65535, MajorVer = 7, MinorVer = 7, BuildVer = 1023 };
            for (int s = 0; s < 2; s++)
            {
                var site = new FrSite { SiteIndex = s, SiteId = (byte)(s * 68 + 1), SiteName = "Site " + (s * 68 + 1), BandWidth = (CommEnum.Bandwidth)s };
                for (byte i = 0; i < 15 - s * 12; i++)
                    site.Channels.Add(new FrChannel { ChannelIndex = i, TxFreq = 806012500 + i * 12500 + s * 90000000, RxFreq = 851012510 + i * 12500 + s * 84000000, ColorCode = i, IsCc = i % 4 == 1 });
                f.Sites.Add(site);
            }
            var ms = new MemoryStream();
            f.EncodeForOTA(ms);
            var back = new FrequencyFile();
            Assert.True(back.DecodeFromSavedOTA(new MemoryStream(ms.ToArray())));
            Assert.Equal(Fields(f), Fields(back));
        }
    }
}
