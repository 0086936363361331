/*
 * Gives the UI tests one long-lived STA thread, prepared with visual styles, that runs queued
 * actions one at a time. Run hands a test body to that thread and blocks until it finishes.
 * Afterwards every open form is closed, and any exception is rethrown on the test's own thread.
 * Start, Get, Menu and Convert are used inside such a body to show formMain, find controls by name
 * and drive a conversion.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace DataConvert.Tests
{
    /// <summary>
    /// Runs each test body on one STA thread, set up the way Program.Main sets up the application,
    /// and starts formMain with no settings file left from an earlier test.
    /// </summary>
    static class Ui
    {
        public static readonly string IniFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataConvert.ini");
        static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        static Ui()
        {
            Thread thread = new Thread(() =>
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // GetConsumingEnumerable blocks while the queue is empty, so this thread serves
                // all tests in order and never exits on its own.
                foreach (Action action in Work.GetConsumingEnumerable()) action();
            });
            thread.SetApartmentState(ApartmentState.STA);
            // As a background thread, the endless loop does not keep the test process alive.
            thread.IsBackground = true;
            thread.Start();
        }

        public static void Run(Action body)
        {
            Exception error = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                Work.Add(() =>
                {
                    try { File.Delete(IniFile); body(); }
                    catch (Exception e) { error = e; }
                    // ToList copies OpenForms first, because closing a form removes it from that
                    // collection during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Close();
                    done.Set();
                });
                done.WaitOne();
            }
            // Capture keeps the original stack trace when the error is rethrown on the caller's
            // thread.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static formMain Start()
        {
            formMain form = new formMain();
            form.Show();
            // DoEvents handles the messages that Show queued before the test looks at the form.
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(Form form, string name) where T : Control
        {
            // Single fails the test when no control has the name or more than one does.
            return (T)form.Controls.Find(name, true).Single();
        }

        public static ToolStripMenuItem Menu(Form form, string name)
        {
            return Menu(Get<MenuStrip>(form, "mnuMain").Items, name);
        }

        // Mono's ToolStripItemCollection.Find does not look into drop-down items.
        static ToolStripMenuItem Menu(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                // The search is depth-first: an item's own name is checked before its drop-down,
                // the first match wins, and null means no item has the name.
                ToolStripMenuItem found = item.Name == name ? item : Menu(item.DropDownItems, name);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Picks both formats by their texts, types the input and clicks Konvertieren.</summary>
        public static string Convert(Form form, string from, string to, string input)
        {
            Get<ComboBox>(form, "cmbConvertFrom").SelectedItem = from;
            Get<ComboBox>(form, "cmbConvertTo").SelectedItem = to;
            Get<TextBox>(form, "txtInput").Text = input;
            Get<Button>(form, "btnConvert").PerformClick();
            return Get<TextBox>(form, "txtOutput").Text;
        }
    }
}
