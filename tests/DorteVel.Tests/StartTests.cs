/*
 * Checks the main window as the shared UI fixture started it: the title's version text, the full
 * text of both tree views, and that two menu items toggle the status strip and the toolbar. Every
 * read and click passes through ui.Run, so it happens on the fixture's UI thread.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DorteVel.Tests
{
    [Collection("ui")]
    public class StartTests
    {
        readonly UiFixture ui;

        public StartTests(UiFixture ui)
        {
            this.ui = ui;
        }

        /// <summary>
        /// Flattens a tree to one string, with children in parentheses after their parent: a node
        /// "Zones" whose child "Zone 1" has child "Scan" gives "Zones(Zone 1(Scan))", and a leaf
        /// gets no parentheses.
        /// </summary>
        static string Tree(TreeNodeCollection nodes)
        {
            return string.Join(",", nodes.Cast<TreeNode>().Select(n => n.Text + (n.Nodes.Count > 0 ? "(" + Tree(n.Nodes) + ")" : "")));
        }

        [Fact]
        public void MainWindowShowsVersionAndBothTrees()
        {
            Assert.Contains(" - Version R01.00.000", ui.Run(() => ui.Form.Text));
            var codeplug = ui.Run(() => Tree(Reflect.Get<TreeView>(ui.Form, "treeViewCodeplug").Nodes));
            // This is the tree Form1 starts with; ZoneScreenTests puts it back after each test, so
            // the result here doesn't depend on test order.
            Assert.Equal("Option Board(General Setting,Accessories,Buttons,Text Messages,Menu,Zones(Zone 1(Contacts,Channel Selection,Emergency,Scan)),Networks(Network ID 1(Failsoft)))", codeplug);
            var frequency = ui.Run(() => Tree(Reflect.Get<TreeView>(ui.Form, "treeViewFrequencies").Nodes));
            Assert.Equal("Networks(Network ID 1)", frequency);
        }

        [Fact]
        public void StatusBarAndToolbarMenusHideAndShowTheirStrips()
        {
            foreach (var names in new[] { new[] { "statusBarToolStripMenuItem", "statusStrip1" }, new[] { "toolBarToolStripMenuItem", "toolStrip1" } })
            {
                var item = ui.Run(() => Reflect.Get<ToolStripMenuItem>(ui.Form, names[0]));
                var strip = ui.Run(() => Reflect.Get<ToolStrip>(ui.Form, names[1]));
                // Each item starts checked with its strip shown; one click must hide both, and a
                // second click must restore both.
                Assert.True(ui.Run(() => item.Checked));
                ui.Run(() => item.PerformClick());
                // This is false only when the strip is hidden and the item is unchecked together.
                Assert.False(ui.Run(() => strip.Visible || item.Checked));
                ui.Run(() => item.PerformClick());
                Assert.True(ui.Run(() => strip.Visible && item.Checked));
            }
        }
    }
}
