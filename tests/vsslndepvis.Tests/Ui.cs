using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace vsslndepvis.Tests
{
    /// <summary>
    /// Runs a test on a thread of its own with the Windows Forms synchronization context, as
    /// Application.Run gives the program, and reaches controls by their designer names.
    /// </summary>
    static class Ui
    {
        // Mono's Windows Forms marshals every post to the thread that used it first, so all form
        // tests share one thread.
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Ui()
        {
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (var action in work.GetConsumingEnumerable())
                    action();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action<FormMain> test)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            work.Add(() =>
            {
                try
                {
                    using (var form = new FormMain())
                    {
                        form.Show();
                        Application.DoEvents();
                        test(form);
                        form.Close();
                    }
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                done.Set();
            });
            done.Wait();
            if (error != null)
                throw new Exception(error.Message, error);
        }

        public static T Get<T>(this Control form, string name) where T : Control
        {
            return (T) form.Controls.Find(name, true)[0];
        }

        public static object Call(this object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>
        /// Lets the form handle its messages until the condition holds.
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            var sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.Elapsed.TotalSeconds > 60)
                    throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Opens the sample as btnOpen_Click does after its dialog.
        /// </summary>
        public static void Open(this FormMain form)
        {
            var tree = form.Get<Controls.SolutionInfoTreeView>("tvProjects");
            tree.IgnoreTreeViewCheck = true;
            form.Call("Open", Sample.SlnName);
            tree.IgnoreTreeViewCheck = false;
        }

        /// <summary>
        /// Brings a tab to the front, as a click on it does.
        /// </summary>
        public static void ShowTab(this FormMain form, string page)
        {
            form.Get<TabControl>("TabControlMain").SelectedTab = form.Get<TabPage>(page);
            Application.DoEvents();
        }

        public static void Analyze(this FormMain form)
        {
            form.Open();
            form.Get<CheckBox>("chkIncludeAssemblies").Checked = true;
            form.Get<CheckBox>("chkIncludeGACAssemblies").Checked = true;
            form.Get<CheckBox>("chkIncludeFilesInProjects").Checked = true;
            form.Get<Button>("btnAnalyze").PerformClick();
            WaitFor(() => form.Get<Button>("btnAnalyze").Enabled);
        }
    }
}
