using System;
using System.Drawing;
using System.Windows.Forms;

namespace PublicCtl
{
    /// <summary>
    /// On-screen numeric keypad for touch tills: digits, backspace and Enter. Its keys never take the
    /// focus, so each press is typed into the control that has it (the form's barcode box); Enter then
    /// reaches the form's KeyDown through KeyPreview. The right column's middle cell is left free: the
    /// forms lay their own cancel picture over it.
    /// </summary>
    public class NumKeyBoard : UserControl
    {
        public NumKeyBoard()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Selectable, false);
            Size = new Size(360, 212);
            string[] keys = { "7", "8", "9", "4", "5", "6", "1", "2", "3", "0" };
            for (int i = 0; i < keys.Length; i++)
            {
                AddKey(keys[i], Keys.D0 + (keys[i][0] - '0'), keys[i][0], i % 3, i / 3, i == 9 ? 3 : 1);
            }
            AddKey("←", Keys.Back, '\b', 3, 0, 1);
            AddKey("确认", Keys.Return, '\r', 3, 3, 1);
        }

        void AddKey(string text, Keys key, char ch, int col, int row, int span)
        {
            KeyButton b = new KeyButton();
            b.Text = text;
            b.Font = new Font(Font.FontFamily, 14F);
            b.Bounds = new Rectangle(col * 90 + 2, row * 53 + 2, span * 90 - 4, 49);
            b.Click += delegate { Press(key, ch); };
            Controls.Add(b);
        }

        /// <summary>Types the key into the focused control as the keyboard would (key down, character, key up).</summary>
        void Press(Keys key, char ch)
        {
            Control c = FindForm();
            while (c is ContainerControl && ((ContainerControl)c).ActiveControl != null)
            {
                c = ((ContainerControl)c).ActiveControl;
            }
            if (c == null || c == this)
            {
                return;
            }
            Message down = Message.Create(c.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            c.WindowTarget.OnMessage(ref down);
            if (ch != '\0')
            {
                Message chr = Message.Create(c.Handle, 0x102, (IntPtr)ch, IntPtr.Zero);
                c.WindowTarget.OnMessage(ref chr);
            }
            Message up = Message.Create(c.Handle, 0x101, (IntPtr)key, IntPtr.Zero);
            c.WindowTarget.OnMessage(ref up);
        }

        class KeyButton : Button
        {
            public KeyButton()
            {
                SetStyle(ControlStyles.Selectable, false);
                TabStop = false;
            }
        }
    }
}
