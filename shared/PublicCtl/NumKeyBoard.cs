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
            string[] keys = { "7", "8", "9", "4", "5", "6", "1", "2", "3", "0" };
            for (int i = 0; i < keys.Length; i++)
            {
                AddKey(keys[i], keys[i], i % 3, i / 3, i == 9 ? 3 : 1);
            }
            AddKey("←", "{BACKSPACE}", 3, 0, 1);
            AddKey("确认", "{ENTER}", 3, 3, 1);
            Size = new Size(360, 212);
        }

        void AddKey(string text, string send, int col, int row, int span)
        {
            KeyButton b = new KeyButton();
            b.Text = text;
            b.Font = new Font(Font.FontFamily, 14F);
            b.Bounds = new Rectangle(col * 90 + 2, row * 53 + 2, span * 90 - 4, 49);
            b.Anchor = AnchorStyles.None;
            b.Click += delegate { SendKeys.Send(send); };
            Controls.Add(b);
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
