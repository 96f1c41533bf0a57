/*
 * Lists the paper sizes of a new PrinterSettings, which describes the default printer, converts
 * each to millimetres, and returns the picked one as a PaperSizeData. Each list entry is a private
 * item that pairs its display text with the data. Double-clicking runs confirm. With nothing
 * selected, Confirm returns false without a message and the dialog stays open.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace WinModules.Common.OtherDialogs
{
    /// <summary>
    /// A paper size in mm.
    /// </summary>
    public class PaperSizeData
    {
        public double Width { get; set; }
        public double Height { get; set; }
    }

    /// <summary>
    /// Picks one of the paper sizes the default printer offers.
    /// </summary>
    public class FrmPaperList : FrmDialogBase
    {
        private readonly ListBox lstPaper = new ListBox();

        public FrmPaperList()
        {
            this.Text = "选择纸张";
            this.ClientSize = new Size(360, 400);
            this.lstPaper.Name = "lstPaper";
            this.lstPaper.Dock = DockStyle.Fill;
            this.lstPaper.DoubleClick += delegate { this.btnConfirm.PerformClick(); };
            this.body.Controls.Add(this.lstPaper);
        }

        public PaperSizeData Result { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (PaperSize size in new PrinterSettings().PaperSizes)
            {
                // Hundredths of an inch to mm.
                PaperSizeData data = new PaperSizeData { Width = Math.Round(size.Width * 0.254, 1), Height = Math.Round(size.Height * 0.254, 1) };
                // For example, A4 reported as 827×1169 hundredths of an inch becomes 210.1×296.9
                // mm, and the entry reads "A4  210.1×296.9mm".
                this.lstPaper.Items.Add(new KeyValuePairItem(size.PaperName + "  " + data.Width + "×" + data.Height + "mm", data));
            }
        }

        protected override bool Confirm()
        {
            KeyValuePairItem item = this.lstPaper.SelectedItem as KeyValuePairItem;
            if (item == null)
                return false;
            this.Result = item.Data;
            return true;
        }

        private class KeyValuePairItem
        {
            private readonly string m_text;

            public KeyValuePairItem(string _text, PaperSizeData _data)
            {
                m_text = _text;
                this.Data = _data;
            }

            public PaperSizeData Data { get; private set; }

            /// <summary>
            /// ListBox draws each item through ToString, so this text is what the user sees.
            /// </summary>
            public override string ToString()
            {
                return m_text;
            }
        }
    }
}
