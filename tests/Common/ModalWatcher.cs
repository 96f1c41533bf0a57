using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Front.Tests.Common
{
    /// <summary>
    /// Answers the modal message boxes (and, through OnForm, any other modal form) that the code
    /// under test opens on this thread: records each message text (Mono's MessageBoxForm keeps it in
    /// msgbox_text) and closes the box with Answer, or, when Answer is null, presses its default
    /// button.
    /// </summary>
    public sealed class ModalWatcher : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 100 };
        private readonly HashSet<Form> _seen = new HashSet<Form>();
        public readonly List<string> Messages = new List<string>();
        public DialogResult? Answer = DialogResult.OK;
        /// <summary>Called once for each new form that is not a message box; true closes nothing.</summary>
        public Action<Form> OnForm;

        public ModalWatcher()
        {
            foreach (Form f in Application.OpenForms)
            {
                _seen.Add(f);
            }
            _timer.Tick += delegate { Check(); };
            _timer.Start();
        }

        private void Check()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (_seen.Contains(f))
                {
                    continue;
                }
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null && Answer == null && f.AcceptButton == null)
                {
                    // The box has not laid out its buttons yet: next tick.
                    continue;
                }
                _seen.Add(f);
                if (text != null)
                {
                    Messages.Add((string)text.GetValue(f));
                    if (Answer == null)
                    {
                        f.AcceptButton.PerformClick();
                    }
                    else
                    {
                        f.DialogResult = Answer.Value;
                        f.Close();
                    }
                }
                else if (OnForm != null)
                {
                    OnForm(f);
                }
            }
        }

        /// <summary>Runs the message loop until the condition holds or the time is up.</summary>
        public bool WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return condition();
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }
    }
}
