using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelsaVik.ShiftSimulator.Utils.Config.Tests
{
    /// <summary>
    /// Starts the program as its users do, in a copy of the sample install, and runs a test on
    /// the first idle moment of its message loop.
    /// </summary>
    internal static class Wizard
    {
        public static string CopySample()
        {
            string folder = Path.Combine(Path.GetTempPath(), "configutil-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/SampleInstall");
            foreach (string file in Directory.GetFiles(sample))
            {
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            }
            return folder;
        }

        /// <summary>
        /// Runs Program.Main with the folder as current directory; the body gets the form that
        /// Main built. Main's own entry assembly gives the title and copyright.
        /// </summary>
        public static void Run(string folder, Action<ConfigUtil> body)
        {
            Exception failure = null;
            string directory = Directory.GetCurrentDirectory();
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                Application.Idle -= idle;
                ConfigUtil form = Application.OpenForms.OfType<ConfigUtil>().Single();
                try
                {
                    body(form);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                if (!form.IsDisposed)
                {
                    form.Close();
                }
            };
            // A dialog that no answer takes within a second fails the test instead of hanging it.
            var seen = new HashSet<Form>();
            var watchdog = new Timer { Interval = 1000 };
            watchdog.Tick += (sender, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    if (!seen.Add(dialog))
                    {
                        failure = failure ?? new InvalidOperationException("Unanswered dialog: " + dialog.Text);
                        dialog.DialogResult = DialogResult.Cancel;
                    }
                }
            };
            Application.Idle += idle;
            Directory.SetCurrentDirectory(folder);
            try
            {
                watchdog.Start();
                AppDomain.CurrentDomain.ExecuteAssembly(typeof(ConfigUtil).Assembly.Location);
            }
            finally
            {
                watchdog.Dispose();
                Directory.SetCurrentDirectory(directory);
            }
            if (failure != null)
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        /// <summary>
        /// Runs the action while a timer answers each modal form that opens, in turn, with the
        /// next answer. Returns the message of each message box.
        /// </summary>
        public static List<string> Answering(Action action, params Action<Form>[] answers)
        {
            var messages = new List<string>();
            var pending = new Queue<Action<Form>>(answers);
            var answered = new HashSet<Form>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
                    if (dialog == null || pending.Count == 0)
                    {
                        return;
                    }
                    answered.Add(dialog);
                    FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(dialog));
                    }
                    pending.Dequeue()(dialog);
                };
                timer.Start();
                action();
            }
            Assert.Empty(pending);
            return messages;
        }

        public static Action<Form> Say(DialogResult result)
        {
            return dialog => dialog.DialogResult = result;
        }

        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] arguments)
        {
            return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, arguments);
        }
    }
}
