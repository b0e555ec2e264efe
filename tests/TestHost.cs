using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Galsavik.Tests
{
    /// <summary>
    /// Runs the program's windows inside a test: a data folder of its own, message boxes answered
    /// and recorded, and the message queue pumped until a condition holds.
    /// </summary>
    internal static class TestHost
    {
        public static readonly string DataHome = Path.Combine(Path.GetTempPath(), "galsavik-tests-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Texts of the message boxes shown, in order.
        /// </summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>
        /// The answer the next message boxes get.
        /// </summary>
        public static DialogResult Answer = DialogResult.OK;

        private static System.Windows.Forms.Timer dialogTimer;

        static TestHost()
        {
            Directory.CreateDirectory(DataHome);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", DataHome);
        }

        /// <summary>
        /// Creates the main window and shows it, as the program does, and waits until its start
        /// view is shown.
        /// </summary>
        public static MainForm StartMainForm()
        {
            WatchDialogs();
            MainForm form = new MainForm();
            form.Disposed += delegate
            {
                SessionController session = Get<SessionController>(form, "session");
                if (session != null)
                    session.CloseAsync();
            };
            form.Show();
            Pump(() => Get<System.Timers.Timer>(form, "checkExitTimer").Enabled, 10000);
            Pump(() => false, 800);
            return form;
        }

        /// <summary>
        /// Processes window messages until the condition holds or the time runs out.
        /// </summary>
        public static bool Pump(Func<bool> until, int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (until())
                    return true;
                Thread.Sleep(10);
            }
            return until();
        }

        public static T Get<T>(object target, string field)
        {
            return (T)Find(target.GetType(), field).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        private static FieldInfo Find(Type type, string field)
        {
            for (; type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (info != null)
                    return info;
            }
            throw new MissingFieldException(field);
        }

        /// <summary>
        /// Answers each message box with Answer and records its text.
        /// </summary>
        private static void WatchDialogs()
        {
            if (dialogTimer != null)
                return;
            dialogTimer = new System.Windows.Forms.Timer();
            dialogTimer.Interval = 50;
            dialogTimer.Tick += delegate
            {
                foreach (Form open in new List<Form>(Application.OpenForms.Cast()))
                {
                    if (open.GetType().Name == "MessageBoxForm" && open.Visible)
                    {
                        Messages.Add(Get<string>(open, "msgbox_text"));
                        open.DialogResult = Answer;
                    }
                }
            };
            dialogTimer.Start();
        }

        private static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form form in forms)
                yield return form;
        }
    }
}
