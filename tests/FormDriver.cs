using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IGSDataDownloader.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IGSDataDownloader.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: controls found by name, modal dialogs and
    /// message boxes answered from a timer while they are shown.
    /// </summary>
    static class FormDriver
    {
        static readonly BlockingCollection<Action> uiWork = new BlockingCollection<Action>();
        static readonly string settingsHome = Path.Combine(Path.GetTempPath(), "igs-settings-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// One STA thread for all forms, as in the program: Windows Forms posts the worker's
        /// events to the thread that first set up its synchronisation context.
        /// </summary>
        static FormDriver()
        {
            // The program's user settings go to a folder of this run's own.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", settingsHome);

            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (Action action in uiWork.GetConsumingEnumerable())
                    action();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Runs a test body on the forms' thread and rethrows what it threw.
        /// </summary>
        public static void Run(Action body)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                uiWork.Add(() =>
                {
                    try { body(); }
                    catch (Exception ex) { error = ex; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
                throw new Exception("UI test failed", error);
        }

        /// <summary>
        /// The settings of a fresh install: nothing stored yet.
        /// </summary>
        public static void FreshSettings()
        {
            if (Directory.Exists(settingsHome))
                Directory.Delete(settingsHome, true);
            Settings.Default.Reload();
        }

        public static frmMain ShowMain()
        {
            var form = new frmMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// The main form on a chosen date, with the data centre set as 更多设置 saves it.
        /// </summary>
        public static frmMain ShowMainFor(DateTime date, string server = "WHU")
        {
            Settings.Default.ServerAddress = server;
            var form = ShowMain();
            Find<DateTimePicker>(form, "dateTimePicker1").Value = date;
            return form;
        }

        /// <summary>
        /// Picks a data type and clicks 添加.
        /// </summary>
        public static void Add(frmMain form, string type)
        {
            Find<ComboBox>(form, "comboBox_DataType").SelectedItem = type;
            Click(form, "button_AddDataType");
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Click(Control parent, string buttonName)
        {
            Find<Button>(parent, buttonName).PerformClick();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static List<string> Urls(frmMain form)
        {
            return Field<Utility.DownLoadInfo>(form, "downList").fileURLs;
        }

        public static string[] Rows(frmMain form)
        {
            return Find<ListView>(form, "listView_Data").Items.Cast<ListViewItem>()
                .Select(i => i.SubItems[0].Text + " / " + i.SubItems[1].Text).ToArray();
        }

        /// <summary>
        /// Answers the next shown form of type T with the given action.
        /// </summary>
        public static void WhenShown<T>(Action<T> answer) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                timer.Stop();
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }
    }

    /// <summary>
    /// Closes every message box shown while it lives and keeps their texts.
    /// </summary>
    sealed class MessageBoxes : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

        public MessageBoxes()
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
