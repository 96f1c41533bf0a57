using System;
using Microsoft.WinControls.Designers.CacheDao.Label;

namespace Microsoft.WinControls.Designers.CacheDao.Print
{
    /// <summary>
    /// Margins of the paper, in mm.
    /// </summary>
    [Serializable]
    public class MarginData
    {
        public decimal Top { get; set; }
        public decimal Left { get; set; }
        public decimal Right { get; set; }
        public decimal Bottom { get; set; }
    }

    /// <summary>
    /// The paper: width and height in mm, margins, direction ("vertical" or "horizontal").
    /// </summary>
    [Serializable]
    public class PrintPaperSetupData
    {
        public PrintPaperSetupData()
        {
            Margin = new MarginData();
        }

        public decimal Width { get; set; }
        public decimal Height { get; set; }
        public MarginData Margin { get; set; }
        public string Direction { get; set; }
    }

    /// <summary>
    /// The labels on the paper: which label, rows and columns per page, their spacing (mm), the
    /// offset of the whole grid (mm), the rotation of each label (0, 90, 180, 270) and the barcode
    /// format (a ZXing BarcodeFormat value) its barcodes are printed in.
    /// </summary>
    [Serializable]
    public class PrintLabelSetupData
    {
        public long LabelId { get; set; }
        public LabelData LabelData { get; set; }
        public int RowCount { get; set; }
        public int RowSpace { get; set; }
        public int ColCount { get; set; }
        public int ColSpace { get; set; }
        public decimal OffsetX { get; set; }
        public decimal OffsetY { get; set; }
        public int ReverseAngle { get; set; }
        public int ApplyBarCodeFormat { get; set; }
    }

    /// <summary>
    /// A print setup: paper and labels; a named one is stored (SetupId, SetupName) per tenant and
    /// branch.
    /// </summary>
    [Serializable]
    public class PrintSetupData
    {
        public PrintSetupData()
        {
            PaperSetupData = new PrintPaperSetupData();
            LabelSetupData = new PrintLabelSetupData();
        }

        public PrintPaperSetupData PaperSetupData { get; set; }
        public PrintLabelSetupData LabelSetupData { get; set; }
        public long TenantId { get; set; }
        public long BranchId { get; set; }
        public long SetupId { get; set; }
        public string SetupName { get; set; }
    }
}
