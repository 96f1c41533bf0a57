using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Front.Tests.Dorredex
{
    /// <summary>
    /// Answers the message boxes the code under test shows on this thread: records each box's text
    /// (Mono's MessageBoxForm keeps it in msgbox_text) and presses its default button.
    /// </summary>
    sealed class MessageBoxes : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        readonly Timer _timer = new Timer { Interval = 200 };

        public MessageBoxes()
        {
            _timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text == null || f.AcceptButton == null)
                        continue;
                    Texts.Add((string)text.GetValue(f));
                    f.AcceptButton.PerformClick();
                }
            };
            _timer.Start();
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
