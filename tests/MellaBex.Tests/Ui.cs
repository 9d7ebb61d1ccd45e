using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace MellaBex.Tests
{
    /// <summary>
    /// One message-loop thread for every Windows Forms test. Message boxes are answered from a
    /// queue (default: their first button) and their texts recorded.
    /// </summary>
    internal static class Ui
    {
        public static readonly List<string> Messages = new List<string>();
        public static readonly ConcurrentQueue<DialogResult> Answers = new ConcurrentQueue<DialogResult>();
        /// <summary>Texts typed into the input boxes of Microsoft.VisualBasic (plain forms with a text box).</summary>
        public static readonly ConcurrentQueue<string> Inputs = new ConcurrentQueue<string>();
        /// <summary>Files chosen in the next open-file dialogs.</summary>
        public static readonly ConcurrentQueue<string> Files = new ConcurrentQueue<string>();
        private static readonly Control Invoker;

        static Ui()
        {
            var ready = new ManualResetEvent(false);
            Control invoker = null;
            var thread = new Thread(() =>
            {
                invoker = new Control();
                invoker.CreateControl();
                var handle = invoker.Handle;
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (sender, e) => AnswerMessageBoxes();
                timer.Start();
                ready.Set();
                // Mono's finalizer thread can dispose a timer of an unreferenced component while this
                // loop walks its timers; the loop then throws from inside Mono and is started again.
                while (true)
                {
                    try { Application.Run(); return; }
                    catch (ArgumentNullException e) when (e.StackTrace.Contains("KillTimer")) { Console.Error.WriteLine("UI loop restarted: " + e.Message); }
                }
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            Invoker = invoker;
        }

        public static T Run<T>(Func<T> action) => (T)Invoker.Invoke(action);

        public static void Run(Action action) => Invoker.Invoke(action);

        /// <summary>Runs the action on the UI thread without waiting (for clicks that open modal dialogs).</summary>
        public static IAsyncResult Post(Action action) => Invoker.BeginInvoke(action);

        /// <summary>
        /// Waits, with the message loop running, until the condition (checked on the UI thread) holds.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int milliseconds = 20000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!Run(condition))
            {
                if (DateTime.Now > end) throw new TimeoutException("Condition not reached; messages: " + string.Join(" | ", Messages));
                Thread.Sleep(100);
            }
        }

        public static bool MessageSeen(string text) { lock (Messages) return Messages.Any(m => m.Contains(text)); }

        public static T OpenForm<T>(Func<T, bool> condition = null) where T : System.Windows.Forms.Form =>
            Application.OpenForms.OfType<T>().FirstOrDefault(f => condition == null || condition(f));

        private static IEnumerable<Control> Descendants(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        private static bool Type(System.Windows.Forms.Form form, string text)
        {
            form.Controls.OfType<TextBox>().First().Text = text;
            return true;
        }

        /// <summary>
        /// Closed modal dialogs are not disposed by Windows Forms; Mono's finalizer would dispose
        /// them on its own thread, where the layout it runs can throw and end the test run.
        /// </summary>
        private static readonly List<System.Windows.Forms.Form> Dialogs = new List<System.Windows.Forms.Form>();

        private static void AnswerMessageBoxes()
        {
            foreach (var dialog in Dialogs.Where(d => !d.Visible).ToList())
            {
                Dialogs.Remove(dialog);
                if (!dialog.IsDisposed) dialog.Dispose();
            }
            foreach (var form in Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList())
            {
                if (form.Modal && !Dialogs.Contains(form)) Dialogs.Add(form);
                if (!form.Visible) continue;
                if (form is MellaBex.Form.BigMessage || form.GetType() == typeof(System.Windows.Forms.Form) && Inputs.TryDequeue(out var input) && Type(form, input))
                {
                    lock (Messages) Messages.Add(form.Text + ": " + string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)));
                    form.Controls.OfType<Button>().First(b => b.Name == "OkButton" || b.Text == "OK").PerformClick();
                    continue;
                }
                var all = Descendants(form).ToList();
                var open = all.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Open");
                if (open != null && Files.TryDequeue(out var file))
                {
                    all.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    open.PerformClick();
                    continue;
                }
                if (form.GetType().Name != "MessageBoxForm") continue;
                var text = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                var buttons = (Button[])form.GetType().GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                var answer = Answers.TryDequeue(out var result) ? buttons.First(b => b != null && (b.DialogResult == result || b.Text.Replace("&", "") == result.ToString())) : buttons[0];
                lock (Messages) Messages.Add(form.Text + ": " + text);
                answer.PerformClick();
            }
        }
    }
}
