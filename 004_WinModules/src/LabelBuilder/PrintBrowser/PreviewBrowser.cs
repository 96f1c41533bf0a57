using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Designers.CacheDao.Print;
using Microsoft.WinControls.Designers.PrintPraser;
using Microsoft.WinControls.Designers.PrintPraser.Printing;

namespace WinModules.LabelBuilder.PrintBrowser
{
    /// <summary>
    /// The print window's preview: the pages of labels the setup (Config) makes of the rows
    /// (Data), or why it cannot make them.
    /// </summary>
    public class PreviewBrowser : UserControl
    {
        private readonly PrintPreviewControl preview = new PrintPreviewControl();
        private readonly Label lblMessage = new Label();

        public PreviewBrowser()
        {
            this.preview.Name = "preview";
            this.preview.Dock = DockStyle.Fill;
            this.preview.AutoZoom = true;
            this.preview.Columns = 3;
            this.preview.Rows = 2;
            this.preview.BackColor = Color.FromArgb(235, 235, 235);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Dock = DockStyle.Fill;
            this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            this.lblMessage.Font = new Font("微软雅黑", 12F);
            this.lblMessage.ForeColor = Color.Gray;
            this.lblMessage.Visible = false;
            this.Controls.Add(this.preview);
            this.Controls.Add(this.lblMessage);
        }

        public PrintSetupData Config { get; set; }

        public object Data { get; set; }

        /// <summary>
        /// A preview document of the setup and rows.
        /// </summary>
        public LabelPrintDocument CreateDocument()
        {
            LabelPrintDocument document = new LabelPrintDocument();
            document.DocumentName = "标签";
            document.Mode = DocumentDisplayMode.Preview;
            document.Config = this.Config;
            document.Data = this.Data;
            return document;
        }

        /// <summary>
        /// Previews the setup and rows afresh.
        /// </summary>
        public void RefreshDocument()
        {
            LabelPrintDocument document = this.CreateDocument();
            string msg = document.ValidateData(this.Config);
            this.lblMessage.Text = msg;
            this.lblMessage.Visible = !string.IsNullOrEmpty(msg);
            this.preview.Visible = !this.lblMessage.Visible;
            if (this.preview.Visible)
                this.SetDocument(document);
        }

        /// <summary>
        /// Shows the document's pages. Mono hands a document previewed with the print dialog's
        /// printer settings to the printer once more, so a copy with the default settings is shown.
        /// </summary>
        public void SetDocument(LabelPrintDocument _document)
        {
            LabelPrintDocument document = new LabelPrintDocument();
            document.DocumentName = _document.DocumentName;
            document.Mode = _document.Mode;
            document.Config = _document.Config;
            document.Data = _document.Data;
            this.preview.Document = document;
            this.preview.StartPage = 0;
            this.preview.InvalidatePreview();
        }
    }
}
