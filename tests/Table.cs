using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The program and its tests share the ini file, the deck file and the thread slot "b4p".
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dbasic.Tests
{
    /// <summary>
    /// Starts the program with new b4p(...) on the test's thread and plays the steps from its
    /// message loop, one after another once the table is shown; then the window is closed.
    /// </summary>
    static class Table
    {
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string IniPath = Path.Combine(Dir, "Punto 2000.ini");

        /// <summary>
        /// ini is written beside the program first; null removes it.
        /// </summary>
        public static void Play(string ini, params Action<b4p>[] steps)
        {
            if (ini == null)
                File.Delete(IniPath);
            else
                File.WriteAllText(IniPath, ini);
            Exception failure = null;
            int next = 0;
            var stepper = new System.Windows.Forms.Timer { Interval = 100 };
            stepper.Tick += delegate
            {
                var program = (b4p)Thread.GetData(Thread.GetNamedDataSlot("b4p"));
                if (program == null || program.mainForm == null || !program.mainForm.Visible)
                    return;
                stepper.Stop();
                try
                {
                    steps[next++](program);
                }
                catch (Exception e)
                {
                    failure = e;
                    next = steps.Length;
                }
                if (next < steps.Length)
                    stepper.Start();
                else if (!program.mainForm.IsDisposed)
                    program.mainForm.Close();
            };
            // A box or a step that never ends would hold the test forever.
            var watchdog = new System.Windows.Forms.Timer { Interval = 120000 };
            watchdog.Tick += delegate
            {
                watchdog.Stop();
                failure = new TimeoutException("The program did not end.");
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    form.Close();
            };
            stepper.Start();
            watchdog.Start();
            new b4p(new string[0]);
            stepper.Dispose();
            watchdog.Dispose();
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        /// <summary>
        /// Clicks the button of the next message box that opens and adds the box's text to seen.
        /// </summary>
        public static void Answer(string button, List<string> seen)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    var answer = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text == button);
                    if (form is EnhancedControls.CEnhancedForm || answer == null)
                        continue;
                    timer.Dispose();
                    // Mono's message box keeps its text in this field.
                    seen.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    answer.PerformClick();
                    return;
                }
            };
            timer.Start();
        }

        public static T Get<T>(this b4p program, string name)
        {
            return (T)program.htControls["__main_" + name];
        }

        public static void Click(this b4p program, string button)
        {
            program.Get<Button>(button + "button").PerformClick();
        }

        public static string Chips(this b4p program)
        {
            return program.Get<Label>("chips").Text;
        }

        /// <summary>
        /// The card ids in dealing order.
        /// </summary>
        public static int[] Deck(this b4p program)
        {
            return (int[])typeof(b4p).GetField("var__main_deck", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(program);
        }

        /// <summary>
        /// Puts cards of these baccarat values (0 for a ten) on top of the deck, in dealing order.
        /// </summary>
        public static void Stack(this b4p program, params int[] values)
        {
            var deck = program.Deck();
            for (int i = 0; i < values.Length; i++)
                deck[i] = values[i] == 0 ? 9 : values[i] - 1;
        }
    }
}
