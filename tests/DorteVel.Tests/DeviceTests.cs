using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DorteVel.CodeplugArea;
using DorteVel.FrequencyFile_Area;
using DorteVel.Util.Common.Config;
using Xunit;

namespace DorteVel.Tests
{
    /// <summary>
    /// The Device menu's jobs against the stand-in radio (stubs/RadioStandIn) on this machine's
    /// loopback address, at the port of the test project's App.config.
    /// </summary>
    [Collection("ui")]
    public class DeviceTests : IDisposable
    {
        const string Model = "M27UMC9JB1AN";
        readonly UiFixture ui;
        /// <summary>
        /// Set by the engine's ObOperationCompleteEvent through Hook; Run resets it before each
        /// click so that a Set left over from an earlier job cannot end the wait.
        /// </summary>
        readonly AutoResetEvent completed = new AutoResetEvent(false);
        Process standIn;

        public DeviceTests(UiFixture ui)
        {
            this.ui = ui;
            Hook();
        }

        /// <summary>
        /// Read from the form's private field on each use rather than cached, so code that runs
        /// after switching radios sees whatever engine the field then holds.
        /// </summary>
        XnlEngine Engine
        {
            get { return Reflect.Get<XnlEngine>(ui.Form, "xnlEngine"); }
        }

        List<FrequencyFile> ListFr
        {
            get { return Reflect.Get<List<FrequencyFile>>(ui.Form, "listFr"); }
        }

        /// <summary>
        /// Called from the constructor and again after switching radios, so the handler sits on the
        /// engine the field holds at that time.
        /// </summary>
        void Hook()
        {
            Engine.ObOperationCompleteEvent += b => completed.Set();
        }

        void StartRadio(string serial, string cutAfter = "")
        {
            StopRadio();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RadioStandIn.exe");
            standIn = Process.Start(new ProcessStartInfo("mono", exe + " 18002 " + Model + " " + serial + " " + cutAfter) { UseShellExecute = false, RedirectStandardOutput = true });
            Assert.StartsWith("Radio stand-in", standIn.StandardOutput.ReadLine());
            var output = standIn.StandardOutput;
            new Thread(() => output.ReadToEnd()) { IsBackground = true }.Start();
        }

        void StopRadio()
        {
            if (standIn != null && !standIn.HasExited)
            {
                standIn.Kill();
                standIn.WaitForExit();
            }
            standIn = null;
        }

        public void Dispose()
        {
            StopRadio();
        }

        /// <summary>Clicks a Device menu item and waits for the engine to report the job done.</summary>
        void Run(string handler, int seconds = 30)
        {
            ui.ClearMessages();
            completed.Reset();
            ui.Click(handler);
            // The timeout is in seconds, for example 30 gives a wait of 30000 ms; on failure the
            // messages the form showed are joined into the assertion text.
            Assert.True(completed.WaitOne(seconds * 1000), handler + " did not complete: " + string.Join(" | ", ui.Messages));
            Thread.Sleep(500);
        }

        void ReadCodeplug()
        {
            Run("readCodeplugToolStripMenuItem_Click");
        }

        [Fact]
        public void ReadCodeplugShowsTheRadiosCodeplug()
        {
            StartRadio("SER000AAA1");
            ReadCodeplug();
            Assert.Equal(ComConfig.CODEPLUG_VERSION_ONE_DOT_FOUR, Form1.Cp.CodeplugVersion);
            Assert.Empty(Form1.Cp.Zones);
            Assert.Equal(new[] { Model, "SER000AAA1" }, new[] { Form1.Cp.RadioModelNumber, Form1.Cp.RadioSerialNumber });
            // the radio's Buttons screen opens with the codeplug's durations
            var buttons = ui.Run(() =>
            {
                var tree = Reflect.Get<TreeView>(ui.Form, "treeViewCodeplug");
                tree.Nodes[0].Expand();
                Reflect.Call(ui.Form, "treeViewCodeplug_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(tree.Nodes.Find("NodeButtons", true)[0], MouseButtons.Left, 1, 0, 0));
                return Reflect.Get<Panel>(ui.Form, "pnlDisplay").Controls.Find("numLongPressDurationMobile", true);
            });
            Assert.Equal(1000, ui.Run(() => ((NumericUpDown)Assert.Single(buttons)).Value));
        }

        void EditCodeplug()
        {
            ui.Run(() =>
            {
                // The zone, its first knob assignment, the network and NetworkIDs[0] all carry
                // network id 100 and contact Grp1 with call id 1234, so the edit refers to one
                // contact and one network throughout.
                CpZone z = new CpZone { ZoneAlias = "EDITED", ZoneNetworkID = 100 };
                z.Contacts.Add(new CpContact { ContactName = "Grp1", CallId = 1234 });
                var knob = z.KnobAssignments[0];
                knob.ContactName = knob.RegistrationGroupName = "Grp1";
                knob.ContactCallId = knob.RegistrationGroupCallId = 1234;
                Form1.Cp.Zones.Add(z);
                if (Form1.Cp.Networks.Count == 0) Form1.Cp.Networks.Add(new CpNetwork());
                Form1.Cp.Networks[0].NetworkID = 100;
                Form1.Cp.NetworkIDs[0] = 100;
                Form1.Cp.TextMessages.Add("HELLO RADIO");
            });
        }

        [Fact]
        public void WriteCodeplugStoresTheEditInTheRadio()
        {
            StartRadio("SER000AAA1");
            ReadCodeplug();
            EditCodeplug();
            Run("writeCodeplugToolStripMenuItem_Click");
            Assert.True(ui.Saw("The codeplug was written"));
            ReadCodeplug();
            Assert.Equal("EDITED", Assert.Single(Form1.Cp.Zones).ZoneAlias);
            Assert.Contains("HELLO RADIO", Form1.Cp.TextMessages);
        }

        [Fact]
        public void CloneCodeplugWritesToARadioWithAnotherSerialAndWriteRefusesIt()
        {
            StartRadio("SER000AAA1");
            ReadCodeplug();
            EditCodeplug();
            StartRadio("SER000BBB2");
            Run("cloneCodeplugToolStripMenuItem_Click");
            Assert.True(ui.Saw("The codeplug was written"));

            ui.ClearMessages();
            // Click instead of Run, because this step waits for the form's serial number message
            // rather than the completion event.
            ui.Click("writeCodeplugToolStripMenuItem_Click");
            Assert.True(SpinWait.SpinUntil(() => ui.Saw("does not match the serial number"), 15000));

            ReadCodeplug();
            Assert.Equal("SER000BBB2", Form1.Cp.RadioSerialNumber);
            // A blank image has no zones, so a single zone named EDITED can only have come from
            // the clone.
            Assert.Equal("EDITED", Assert.Single(Form1.Cp.Zones).ZoneAlias);
        }

        static FrequencyFile NewFrequencyFile(ushort networkId, string siteName)
        {
            var ff = new FrequencyFile { NetworkId = networkId, MajorVer = 1, MinorVer = 2, BuildVer = 3 };
            var site = new FrSite { SiteIndex = 1, SiteId = 1, SiteName = siteName };
            site.Channels.Add(new FrChannel { ChannelIndex = 1, TxFreq = 451000000, RxFreq = 456000000, ColorCode = 3 });
            ff.Sites.Add(site);
            return ff;
        }

        void WriteTwoFrequencyFiles(string handler)
        {
            ui.Run(() =>
            {
                Form1.Cp.NetworkIDs[0] = 100;
                Form1.Cp.NetworkIDs[1] = 200;
                Reflect.Set(ui.Form, "listFr", new List<FrequencyFile> { NewFrequencyFile(100, "Site A"), NewFrequencyFile(200, "Site B") });
            });
            Run(handler);
            Assert.True(ui.Saw("The frequency files were written"));
        }

        void AssertTwoFrequencyFilesRead()
        {
            Run("readFrequenciesToolStripMenuItem_Click");
            // Each file is rendered as network id, first site name and first channel RxFreq, for
            // example "100 Site A 456000000" for the file built with network id 100.
            Assert.Equal(new[] { "100 Site A 456000000", "200 Site B 456000000" },
                ListFr.ConvertAll(f => f.NetworkId + " " + f.Sites[0].SiteName + " " + f.Sites[0].Channels[0].RxFreq));
        }

        [Fact]
        public void WriteAndReadFrequenciesCarrySeveralFiles()
        {
            StartRadio("SER000AAA1");
            ReadCodeplug();
            WriteTwoFrequencyFiles("writeFrequenciesToolStripMenuItem_Click");
            // Emptying the list before reading means the two files the assertion finds must come
            // from the radio and not from the write.
            ui.Run(() => Reflect.Set(ui.Form, "listFr", new List<FrequencyFile>()));
            AssertTwoFrequencyFilesRead();
        }

        [Fact]
        public void CloneFrequenciesWritesToARadioWithAnotherSerial()
        {
            StartRadio("SER000AAA1");
            ReadCodeplug();
            StartRadio("SER000BBB2");
            WriteTwoFrequencyFiles("cloneFrequenciesToolStripMenuItem_Click");
            ReadCodeplug();
            ui.Run(() => { Form1.Cp.NetworkIDs[0] = 100; Form1.Cp.NetworkIDs[1] = 200; });
            AssertTwoFrequencyFilesRead();
        }

        [Fact]
        public void OneFrequencyFileTravelsForOlderCodeplugs()
        {
            StartRadio("SER000AAA1");
            Assert.Equal(XnlEngine.ConMgmtState.DONE, ui.Run(() => Engine.TryConnect()));
            completed.Reset();
            ui.ClearMessages();
            Engine.WriteFrequencyFile(NewFrequencyFile(100, "Site A"));
            Assert.True(completed.WaitOne(30000));
            ui.Run(() =>
            {
                // Version ONE_DOT_TWO with a single NetworkId makes the read below fill
                // Form1.FreqFile, which the last assertion checks, rather than the list that the
                // other frequency tests check.
                Form1.Cp.CodeplugVersion = ComConfig.CODEPLUG_VERSION_ONE_DOT_TWO;
                Form1.Cp.NetworkId = 100;
                if (Form1.Cp.Networks.Count == 0) Form1.Cp.Networks.Add(new CpNetwork());
                Form1.Cp.Networks[0].NetworkID = 100;
                Reflect.Set(ui.Form, "listFr", new List<FrequencyFile>());
            });
            completed.Reset();
            Engine.ReadFrequencyFile();
            Assert.True(completed.WaitOne(30000));
            Assert.Equal("Site A", Form1.FreqFile.Sites[0].SiteName);
        }

        /// <summary>Firmware files in the data folder, in the form Form1 reads them.</summary>
        static void WriteFirmwareFiles()
        {
            string dir = Path.Combine(UiFixture.DataPath, "OptionBoard", "1.4");
            Directory.CreateDirectory(Path.Combine(dir, "GobFiles"));
            // Two Intel HEX records: sixteen data bytes 00 to 0F at address 0 with checksum 78
            // (0x10 plus the sum of 0 to 15, which is 0x78, gives 0x88, and its two's complement
            // is 0x78), followed by the end of file record.
            string hex = string.Join("\n", new[] { ":10000000000102030405060708090A0B0C0D0E0F78", ":00000001FF" });
            File.WriteAllText(Path.Combine(dir, "init.hex"), hex);
            File.WriteAllText(Path.Combine(dir, "GobFiles", "FTA.hex"), hex);
            var image = new byte[3000];
            // Seed 1 gives the same 3000 bytes on every run; the first five bytes are then
            // overwritten with fixed values, and one image is written to all three binary files.
            new Random(1).NextBytes(image);
            image[0] = 0x0A;
            image[1] = 1;
            image[2] = 4;
            image[3] = 1;
            image[4] = 23;
            File.WriteAllBytes(Path.Combine(dir, "app.efo"), image);
            File.WriteAllBytes(Path.Combine(dir, "boot.tbf"), image);
            File.WriteAllBytes(Path.Combine(dir, "GobFiles", "bootloader03.bin"), image);
        }

        [Fact]
        public void FlashAndEraseTheOptionBoard()
        {
            WriteFirmwareFiles();
            StartRadio("SER000AAA1");
            ReadCodeplug();
            // Flashing and erasing send whole firmware images frame by frame, so both get 60
            // seconds instead of Run's default of 30.
            Run("flashConnectPlusOptionBoardToolStripMenuItem_Click", 60);
            Assert.True(ui.Saw("The option board was flashed."));
            Run("eraseConnectPlusOptionBoardToolStripMenuItem_Click", 60);
            Assert.True(ui.Saw("The option board was erased."));
        }

        [Fact]
        public void SwitchRadiosKeepsTheWindowInformed()
        {
            StartRadio("SER000AAA1");
            ui.Run(() => Reflect.Call(ui.Form, "switchRadiosToolStripMenuItem_Click", null, EventArgs.Empty));
            Hook();
            ReadCodeplug();
            Assert.True(ui.Run(() => Reflect.Get<ToolStripMenuItem>(ui.Form, "deviceToolStripMenuItem").Enabled));
        }

        [Fact]
        public void NoRadioGivesTheConnectionMessage()
        {
            // No process listens on port 18002 after this, so the connection attempt is refused.
            StopRadio();
            ui.ClearMessages();
            ui.Click("readCodeplugToolStripMenuItem_Click");
            Assert.True(SpinWait.SpinUntil(() => ui.Saw("Unable to connect to the radio."), 15000));
        }

        [Fact]
        public void ARadioThatNeverAnswersGivesTheConnectionMessage()
        {
            // This listener accepts the connection but never sends the master status broadcast, so
            // the program must give up on its own within the 20 seconds allowed below.
            var silent = new TcpListener(IPAddress.Loopback, 18002);
            silent.Start();
            try
            {
                ui.ClearMessages();
                ui.Click("readCodeplugToolStripMenuItem_Click");
                Assert.True(SpinWait.SpinUntil(() => ui.Saw("Unable to connect to the radio."), 20000));
            }
            finally
            {
                // Stopping the listener in finally frees port 18002 for the tests that follow,
                // even when the assertion fails.
                silent.Stop();
            }
        }

        [Fact]
        public void ATransferCutOffIsReportedAndCompletes()
        {
            StartRadio("SER000CCC3", "2");
            ReadCodeplug();
            Assert.True(ui.Saw("Reading the codeplug from the radio failed."));
        }
    }
}
