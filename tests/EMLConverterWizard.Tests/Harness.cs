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
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public readonly MainWindow Window;
        public readonly List<string> Messages = new List<string>();
        public Func<string, DialogResult> Answer = text => DialogResult.Yes;
        readonly Thread closer;
        volatile bool running = true;

        public Harness()
        {
            closer = new Thread(CloseMessageBoxes);
            closer.IsBackground = true;
            closer.Start();
            Window = new MainWindow();
            Window.Show();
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
            return condition();
        }

        public bool WaitForMessage(string part, int seconds)
        {
            return WaitFor(() => { lock (Messages) return Messages.Exists(m => m.Contains(part)); }, seconds);
        }

        void CloseMessageBoxes()
        {
            while (running)
            {
                Thread.Sleep(100);
                try
                {
                    foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", Any);
                        if (text == null || !form.Visible)
                            continue;
                        string message = (string)text.GetValue(form);
                        MessageBoxButtons buttons = (MessageBoxButtons)form.GetType().GetField("msgbox_buttons", Any).GetValue(form);
                        DialogResult result = buttons == MessageBoxButtons.OK ? DialogResult.OK
                            : buttons == MessageBoxButtons.AbortRetryIgnore ? DialogResult.Ignore : Answer(message);
                        lock (Messages)
                            Messages.Add(message);
                        form.Invoke(new MethodInvoker(() => { form.DialogResult = result; form.Close(); }));
                    }
                }
                catch
                {
                }
            }
        }

        public void Dispose()
        {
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
            running = false;
        }
    }

    static class FormsExtensions
    {
        public static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form form in forms)
                yield return form;
        }
    }
}
