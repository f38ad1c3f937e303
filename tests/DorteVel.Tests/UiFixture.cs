using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DorteVel.CodeplugArea;
using Xunit;

namespace DorteVel.Tests
{
    /// <summary>
    /// Starts Form1 once, as Program does, on a UI thread of its own that runs the message loop,
    /// and runs test code on that thread. Message boxes the program shows are closed and their
    /// texts recorded in Messages.
    /// </summary>
    public sealed class UiFixture : IDisposable
    {
        public Form1 Form;
        public readonly List<string> Messages = new List<string>();
        readonly Thread ui;

        public UiFixture()
        {
            var ready = new ManualResetEvent(false);
            ui = new Thread(() =>
            {
                Form = new Form1(DataPath);
                var closer = new System.Windows.Forms.Timer { Interval = 50 };
                closer.Tick += (s, e) => CloseMessageBoxes();
                closer.Start();
                Form.Shown += (s, e) => ready.Set();
                Application.Run(Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(ready.WaitOne(60000), "Form1 did not show");
        }

        /// <summary>The program's data folder, a new one for each test run.</summary>
        public static readonly string DataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "DorteVelTests" + Guid.NewGuid().ToString("N"))).FullName;

        void CloseMessageBoxes()
        {
            foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>()))
            {
                if (f.GetType().Name.Contains("MessageBox"))
                {
                    lock (Messages) Messages.Add(Reflect.Get<string>(f, "msgbox_text"));
                    var buttons = Reflect.Get<MessageBoxButtons>(f, "msgbox_buttons");
                    f.DialogResult = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
                }
            }
        }

        /// <summary>True when a message box that contains text has been shown since the last ClearMessages.</summary>
        public bool Saw(string text)
        {
            lock (Messages) return Messages.Exists(m => m != null && m.Contains(text));
        }

        public void ClearMessages()
        {
            lock (Messages) Messages.Clear();
        }

        /// <summary>Clicks a menu item's handler without waiting for it, as a user's click would.</summary>
        public void Click(string handler)
        {
            Form.BeginInvoke(new MethodInvoker(() => Reflect.Call(Form, handler, null, EventArgs.Empty)));
        }

        /// <summary>
        /// Presses the right mouse button on a tree node, on the tab in front, as a right-click
        /// starts; its context menu's items are then run by their handlers.
        /// </summary>
        public void RightClick(TreeNode node)
        {
            Run(() =>
            {
                TabPage page = (TabPage)node.TreeView.Parent;
                ((TabControl)page.Parent).SelectedTab = page;
                node.EnsureVisible();
                System.Drawing.Rectangle b = node.Bounds;
                Reflect.Call(node.TreeView, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, b.X + 2, b.Y + b.Height / 2, 0));
            });
        }

        /// <summary>Runs f on the UI thread and returns its result.</summary>
        public T Run<T>(Func<T> f)
        {
            return (T)Form.Invoke(f);
        }

        public void Run(Action a)
        {
            Form.Invoke(a);
        }

        /// <summary>Reads a saved .cno file as Form1's Open does (a Paradise one gives a PCodeplug), leaving Form1.Cp as it is.</summary>
        public ComCodeplug ReadSaved(string path)
        {
            ComCodeplug open = Form1.Cp;
            Form1.Cp = new MCodeplug();
            Assert.Equal(Util.Common.Config.CommEnum.Result.SUCCESS, Form1.Cp.UpdateFromFile(Trident.Cryptography.DecryptString(File.ReadAllText(path), Reflect.Get<string>(Form, "keyString"))));
            ComCodeplug saved = Form1.Cp;
            Form1.Cp = open;
            return saved;
        }

        /// <summary>
        /// Writes the codeplug to a .cno file and opens it with the steps of Form1's Open below its
        /// file dialog; returns the file's path.
        /// </summary>
        public string OpenCodeplug(ComCodeplug cp)
        {
            string path = Path.Combine(DataPath, Guid.NewGuid().ToString("N") + ".cno");
            File.WriteAllText(path, Trident.Cryptography.EncryptString(cp.ComposeXml(), Reflect.Get<string>(Form, "keyString")));
            Run(() =>
            {
                Reflect.Call(Form, "CloseCodeplugAndFreqFiles");
                Reflect.Set(Form, "fileOpenPathCodeplug", path);
                Reflect.Set(Form, "allow_open_newCpfile", true);
                Form1.Cp = ReadSaved(path);
                bool paradise = Form1.Cp.GetModelType() == Model.Paradise;
                Reflect.Set(Form, "isParadiseRadio", paradise);
                Reflect.Call(Form, paradise ? "UpdateParadiseCodeplug" : "UpdateCodeplugControls");
            });
            return path;
        }

        /// <summary>Calls a member of Form1 by name (most of its handlers are private).</summary>
        public object Call(string method, params object[] args)
        {
            return Run(() => Reflect.Call(Form, method, args));
        }

        /// <summary>
        /// Form1 is not closed: closing asks to save an edit a failed test left, and no one would
        /// answer the file dialog. Its background UI thread ends with the test run.
        /// </summary>
        public void Dispose()
        {
            Directory.Delete(DataPath, true);
        }
    }

    static class Reflect
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static object Call(object o, string method, params object[] args)
        {
            foreach (MethodInfo m in o.GetType().GetMethods(All))
            {
                if (m.Name == method && m.GetParameters().Length == args.Length)
                {
                    try { return m.Invoke(o, args); }
                    catch (TargetInvocationException e) { throw e.InnerException; }
                }
            }
            throw new MissingMethodException(o.GetType().Name, method);
        }

        public static T Get<T>(object o, string name)
        {
            Type t = o as Type ?? o.GetType();
            FieldInfo f = t.GetField(name, All);
            if (f != null) return (T)f.GetValue(o is Type ? null : o);
            return (T)t.GetProperty(name, All).GetValue(o is Type ? null : o);
        }

        public static void Set(object o, string name, object value)
        {
            Type t = o as Type ?? o.GetType();
            FieldInfo f = t.GetField(name, All);
            if (f != null) f.SetValue(o is Type ? null : o, value);
            else t.GetProperty(name, All).SetValue(o is Type ? null : o, value);
        }
    }

    [CollectionDefinition("ui")]
    public class UiCollection : ICollectionFixture<UiFixture>
    {
    }
}
