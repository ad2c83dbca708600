using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace Polenter.ElvaVia.Tests
{
    /// <summary>
    /// Answers the program's dialogs the way a user would: each step waits, on the message loop of
    /// the dialog that is showing, until its window is up, then clicks. Whatever is still open after
    /// 20 seconds is closed, so no test waits on a dialog forever.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private readonly Queue<Func<Action>> _steps;
        private readonly Timer _timer = new Timer { Interval = 100 };
        private readonly Stopwatch _watch = Stopwatch.StartNew();
        public readonly List<string> MessageBoxCaptions = new List<string>();

        private Dialogs(Func<Dialogs, Func<Action>>[] steps)
        {
            _steps = new Queue<Func<Action>>(steps.Select(step => step(this)));
            _timer.Tick += OnTick;
            _timer.Start();
        }

        public static Dialogs Answer(params Func<Dialogs, Func<Action>>[] steps)
        {
            return new Dialogs(steps);
        }

        public bool Done
        {
            get { return _steps.Count == 0; }
        }

        /// <summary>
        /// Clicks the button with the given text on the open form of type T, once ready(form) holds.
        /// </summary>
        public static Func<Dialogs, Func<Action>> Click<T>(string button, Func<T, bool> ready = null) where T : Form
        {
            return dialogs => () =>
            {
                var form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
                if (form == null || (ready != null && !ready(form)))
                {
                    return null;
                }
                return () => form.BeginInvoke(new MethodInvoker(FindButton(form, button).PerformClick));
            };
        }

        /// <summary>
        /// Clicks a button of the message box that is showing and keeps its caption.
        /// </summary>
        public static Func<Dialogs, Func<Action>> ClickMessageBox(string button)
        {
            return dialogs => () =>
            {
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (form == null)
                {
                    return null;
                }
                dialogs.MessageBoxCaptions.Add(form.Text);
                return () => form.BeginInvoke(new MethodInvoker(FindButton(form, button).PerformClick));
            };
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static Button FindButton(Control parent, string text)
        {
            return All(parent).OfType<Button>()
                .First(b => b.Text.Replace("&", string.Empty) == text);
        }

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (var grandChild in All(child))
                {
                    yield return grandChild;
                }
            }
        }

        private void OnTick(object sender, EventArgs e)
        {
            // A click may open the next dialog, whose loop must run the next ticks: Mono's timer
            // does not tick while its handler runs, so the click is posted to run after it.
            var click = _steps.Count > 0 ? _steps.Peek()() : null;
            if (click != null)
            {
                _steps.Dequeue();
                click();
            }
            if (_watch.Elapsed > TimeSpan.FromSeconds(20))
            {
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    form.Close();
                }
            }
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
