using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EMLConverterWizard;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EMLConverterWizard.Tests
{
    // Drives MainWindow as a user does: shows it, clicks its buttons, and answers its message boxes.
    public sealed class Harness : IDisposable
    {
        /// <summary>
        /// Reaches MainWindow's private and static members as well as its public ones.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public readonly MainWindow Window;
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Answers only yes/no style boxes. OK and AbortRetryIgnore boxes never reach it.
        /// </summary>
        public Func<string, DialogResult> Answer = text => DialogResult.Yes;
        readonly Thread closer;
        /// <summary>
        /// Written in Dispose on the test thread and read by the closer loop.
        /// </summary>
        volatile bool running = true;

        // Mono's modal dialogs disable every open form, other threads' too: an export thread's message box then
        // repaints the window while the window's own thread paints it, which corrupts libgdiplus's memory. Windows
        // leaves other threads' windows alone, so the window is kept out of Mono's list of open forms. Mono also
        // shares one hover timer between threads, which message boxes opening under the pointer (Xvfb puts it in
        // the middle of the screen) start and stop at once: the pointer goes to a corner that no window covers.
        static Harness()
        {
            // Right and Bottom lie just outside the screen, so minus 1 gives the bottom-right
            // pixel.
            Cursor.Position = new System.Drawing.Point(Screen.PrimaryScreen.Bounds.Right - 1, Screen.PrimaryScreen.Bounds.Bottom - 1);
            BindingFlags hidden = BindingFlags.Static | BindingFlags.NonPublic;
            MethodInfo remove = typeof(Application).GetMethod("RemoveForm", hidden);
            EventInfo added = typeof(Application).GetEvent("FormAdded", hidden);
            // Without these Mono members nothing is hooked, and the window stays in the list.
            if (remove != null && added != null)
                added.GetAddMethod(true).Invoke(null, new object[] { new EventHandler((form, e) =>
                {
                    if (form is MainWindow)
                        remove.Invoke(null, new object[] { form });
                }) });
        }

        public Harness()
        {
            closer = new Thread(CloseMessageBoxes);
            // A background thread, so its endless loop never keeps the test process alive.
            closer.IsBackground = true;
            closer.Start();
            Application.Idle += OnIdle;
            Window = new MainWindow();
            Window.Show();
            // Lets the window finish its first layout and paint before any test touches it.
            Pump(200);
        }

        public T Field<T>(string name)
        {
            return (T)typeof(MainWindow).GetField(name, Any).GetValue(Window);
        }

        public void Set(string name, object value)
        {
            typeof(MainWindow).GetField(name, Any).SetValue(Window, value);
        }

        public object Call(string name, params object[] args)
        {
            return typeof(MainWindow).GetMethod(name, Any).Invoke(Window, args);
        }

        /// <summary>
        /// Looks up the application's own strings by offset, so tests compare against exactly the
        /// text the window shows.
        /// </summary>
        public static string Text(int offset)
        {
            Type table = typeof(MainWindow).Assembly.GetType("StringResources.StringTable");
            return (string)table.GetMethod("DecodeString", Any).Invoke(null, new object[] { offset });
        }

        public void Click(string button)
        {
            Field<Button>(button).PerformClick();
            Pump(100);
        }

        /// <summary>
        /// DoEvents keeps this thread's message loop running, so boxes opened on it are shown and
        /// answered while the test waits.
        /// </summary>
        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public bool WaitFor(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                if (condition())
                    return true;
                Pump(50);
            }
            // One last check, so a condition met during the final pump still counts.
            return condition();
        }

        public bool WaitForMessage(string part, int seconds)
        {
            // Messages is also filled from other forms' threads, hence the lock.
            return WaitFor(() => { lock (Messages) return Messages.Exists(m => m.Contains(part)); }, seconds);
        }

        // Signs in on screen 1 and waits for the sign-in thread.
        public void SignIn(string address, string password)
        {
            Field<TextBox>("sourceTextBox").Text = address;
            Field<TextBox>("sourcePasswordTextBox").Text = password;
            Click("nextButton");
            Assert.True(WaitFor(() => !Field<Thread>("signInThread").IsAlive, 120));
            Pump(200);
        }

        // Signs in as the GoDaddy test account and moves on to the folder tree, waiting for the scan.
        public void ScanFolders()
        {
            SignIn("owner@example.com", "ownerpass");
            Assert.Equal(2, Field<int>("currentMode"));
            Click("nextButton");
            // The scan counts as done only when the worker is idle and Next is enabled again.
            Assert.True(WaitFor(() => !Field<System.ComponentModel.BackgroundWorker>("searchWorker").IsBusy && Field<Button>("nextButton").Enabled, 120));
        }

        // The tree node of a mailbox folder, shown as "Name: count".
        public TreeNode Folder(string name)
        {
            return Find(Field<TreeView>("folderTree").Nodes, name + ": ");
        }

        /// <summary>
        /// Depth-first, returning the first match in tree order. The ": " in the prefix stops a
        /// folder name from matching a longer name that begins with it.
        /// </summary>
        static TreeNode Find(TreeNodeCollection nodes, string prefix)
        {
            foreach (TreeNode node in nodes)
            {
                TreeNode found = node.Text.StartsWith(prefix) ? node : Find(node.Nodes, prefix);
                if (found != null)
                    return found;
            }
            return null;
        }

        // Ticks the folders, moves on to the saving options and picks one.
        public void Choose(int option, params string[] folders)
        {
            foreach (string folder in folders)
                Folder(folder).Checked = true;
            Click("nextButton");
            // Mode 4 is the saving options screen.
            Assert.Equal(4, Field<int>("currentMode"));
            Field<ComboBox>("savingOptionComboBox").SelectedIndex = option;
            Pump(100);
        }

        // Presses Next on the saving options and waits until the export has ended.
        public void Run()
        {
            Click("nextButton");
            // The export has ended when the conversion worker is idle and the export thread was
            // either never started or has finished.
            Assert.True(WaitFor(() => !Field<System.ComponentModel.BackgroundWorker>("conversionWorker").IsBusy
                && (Field<Thread>("exportThread") == null || !Field<Thread>("exportThread").IsAlive), 300));
            Pump(300);
        }

        // Runs a test with a fresh temp folder and deletes it afterwards.
        public static void InNewFolder(Action<string> test)
        {
            // A unique name per call, so no run ever finds leftovers.
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            try
            {
                test(folder);
            }
            finally
            {
                // Deleted recursively even when the test fails.
                System.IO.Directory.Delete(folder, true);
            }
        }

        // Signs in, ticks the folders, picks the option, types the destination, lets setup set the rest and exports.
        public static List<string> Export(int option, string destination, Action<Harness> setup, params string[] folders)
        {
            // The messages are read after Dispose, so boxes raised while the export winds down are
            // included.
            using (Harness h = new Harness())
            {
                h.ScanFolders();
                h.Choose(option, folders);
                if (destination != null)
                    h.Field<TextBox>("directoryTextBox").Text = destination;
                if (setup != null)
                    setup(h);
                h.Run();
                return h.Messages;
            }
        }

        // Message boxes are answered as soon as their own thread is idle, or else by the closer thread.
        void OnIdle(object sender, EventArgs e)
        {
            // Only forms of this thread are answered here. Others wait for the closer, which goes
            // through BeginInvoke.
            foreach (Form form in Application.OpenForms.Cast())
                if (!form.InvokeRequired)
                    Reply(form);
        }

        void CloseMessageBoxes()
        {
            while (running)
            {
                Thread.Sleep(100);
                try
                {
                    // Errors, such as a form closing meanwhile, are ignored and retried on the
                    // next round.
                    foreach (Form form in Application.OpenForms.Cast())
                        form.BeginInvoke(new MethodInvoker(() => Reply(form)));
                }
                catch
                {
                }
            }
        }

        void Reply(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", Any);
            // Only message boxes have msgbox_text. A box that is hidden or already answered is
            // skipped, so OnIdle and the closer never answer the same box twice.
            if (text == null || !form.Visible || form.DialogResult != DialogResult.None)
                return;
            string message = (string)text.GetValue(form);
            MessageBoxButtons buttons = (MessageBoxButtons)form.GetType().GetField("msgbox_buttons", Any).GetValue(form);
            DialogResult result = buttons == MessageBoxButtons.OK ? DialogResult.OK
                : buttons == MessageBoxButtons.AbortRetryIgnore ? DialogResult.Ignore : Answer(message);
            lock (Messages)
                Messages.Add(message);
            form.DialogResult = result;
            form.Close();
        }

        public void Dispose()
        {
            // Any box raised while the export winds down gets Yes.
            Answer = text => DialogResult.Yes;
            try
            {
                Thread export = Field<Thread>("exportThread");
                if (export != null)
                    WaitFor(() => !export.IsAlive, 120);
                Window.Dispose();
            }
            catch
            {
            }
            // Reached even when closing failed, so the closer always stops and the Idle handler is
            // always removed.
            running = false;
            Application.Idle -= OnIdle;
        }
    }

    static class FormsExtensions
    {
        public static IEnumerable<Form> Cast(this FormCollection forms)
        {
            // Copied into a list, so callers loop over a snapshot while forms open and close.
            List<Form> list = new List<Form>();
            foreach (Form form in forms)
                list.Add(form);
            return list;
        }
    }
}
