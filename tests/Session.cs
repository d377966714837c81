using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BSTBoard;

namespace BMP482.Tests
{
    /// <summary>
    /// Opens the host stand-in with a simulated chip on the test run's one UI thread (as the host program has one),
    /// opens the real plug-in through ShowUI and waits until it has loaded. Message boxes are dismissed and their
    /// texts recorded in Messages.
    /// </summary>
    public sealed class Session : IDisposable
    {
        public Host.HostForm Host { get; private set; }
        public BMP482 Plugin => Host.Plugin;
        public List<string> Messages { get; } = new List<string>();
        private static readonly Control UiThread = StartUiThread();
        private static Session _current;

        public Session(string chip = "BMP482", double pressurePa = 101325, double temperatureC = 25, Action prepare = null)
        {
            Exception failure = Open(chip, pressurePa, temperatureC, prepare);
            if (failure is InvalidOperationException)
            {
                // Under mono the plug-in's window now and then has no handle yet when its Shown handler posts to it
                // (BeginInvoke throws); that view is closed and the chip and the view are opened once more.
                Dispose();
                failure = Open(chip, pressurePa, temperatureC, prepare);
            }
            try
            {
                Assert(failure == null, "the host did not open the plug-in: " + failure);
                Until(() => Plugin.UILoad, 60000);
            }
            catch
            {
                // A view that did not open is closed, so it cannot disturb the next session on the board.
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// Connects the chip and shows the host, which opens the plug-in; returns what stopped it, if anything.
        /// </summary>
        private Exception Open(string chip, double pressurePa, double temperatureC, Action prepare)
        {
            CBoard.Connect(chip, pressurePa, temperatureC);
            prepare?.Invoke();
            _current = this;
            var opened = new ManualResetEvent(false);
            Exception failure = null;
            UiThread.BeginInvoke((Action)(() =>
            {
                try
                {
                    Host = new Host.HostForm();
                    Host.Shown += (s, e) =>
                    {
                        Host.Open(Path.Combine(Path.GetDirectoryName(new Uri(typeof(BMP482).Assembly.CodeBase).LocalPath), "BMP482.xml"));
                        opened.Set();
                    };
                    Host.Show();
                }
                catch (Exception e)
                {
                    failure = e;
                    opened.Set();
                }
            }));
            if (!opened.WaitOne(60000))
            {
                return new TimeoutException("no answer in 60 s");
            }
            return failure;
        }

        /// <summary>
        /// The UI thread that every session's windows live on; its timer dismisses message boxes.
        /// </summary>
        private static Control StartUiThread()
        {
            var control = new Control();
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                control.CreateControl();
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => DismissMessageBoxes();
                timer.Start();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            return control;
        }

        /// <summary>Runs an action on the UI thread.</summary>
        public void Ui(Action action) => Host.Invoke(action);

        public T Ui<T>(Func<T> func) => (T)Host.Invoke(func);

        /// <summary>A private field of the plug-in, e.g. a control the designer made.</summary>
        public T Field<T>(string name) => (T)typeof(BMP482).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Plugin);

        /// <summary>Calls a private method of the plug-in on the UI thread, as its own event wiring would.</summary>
        public object Call(string name, params object[] args) =>
            Ui(() => typeof(BMP482).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Plugin, args));

        public static void Until(Func<bool> condition, int timeoutMs = 20000)
        {
            var end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                Assert(DateTime.Now < end, "condition not met in time");
                Thread.Sleep(50);
            }
        }

        private static void Assert(bool ok, string message)
        {
            if (!ok)
            {
                throw new TimeoutException(message);
            }
        }

        private static void DismissMessageBoxes()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                var text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form) as string;
                lock (_current.Messages)
                {
                    _current.Messages.Add(text ?? form.Text);
                }
                form.Close();
            }
        }

        public void Dispose()
        {
            UiThread.BeginInvoke((Action)(() =>
            {
                if (Host != null)
                {
                    Host.Close();
                }
            }));
            SpinWait.SpinUntil(() => Host == null || Host.IsDisposed, 30000);
        }
    }
}
