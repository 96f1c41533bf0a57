/*
 * Adds a left-hand list of the sale's rows and a two-line totals strip to the base FrmDisplay1607
 * secondary-screen view. Execut hands each command to the base class first; for a sell_list or
 * leave_sell command it then resets the visibility mode and repaints both panels. The two Paint
 * handlers draw directly from fields shared with the base class: _sellRows, _currentRowIndex,
 * _totalAmt and _totalQty. The constructor sizes the panels from the 800x600 PlStyle1607.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ViceController;

namespace ViceDisplay
{
    /// <summary>
    /// 副屏显示界面(左侧显示商品列表)
    /// </summary>
    public partial class FrmDisplayItemList1607 : FrmDisplay1607
    {
        /// <summary>
        /// 列表显示样式(800 X 600)
        /// </summary>
        private readonly PlStyle1607 _style = new PlStyle1607_800X600();

        public FrmDisplayItemList1607()
        {
            this.InitializeComponent();
            // The designer's fixed sizes are replaced by the style's values.
            plLeft.Width = _style.PlLeftWidth;
            // The strip is two lines high because plListTotal_Paint draws the amount on one line
            // and the quantity on the line below it.
            plListTotal.Height = _style.PlPay_plTotal_Height * 2;
        }

        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="cmd"></param>
        internal override void Execut(ViceCmd cmd)
        {
            // The base call runs first, so the repaint below reads whatever shared state it has
            // just set.
            base.Execut(cmd);
            if (cmd != null && (cmd.Cmds.ContainsKey("sell_list") || cmd.Cmds.ContainsKey("leave_sell")))
            {
                this.ResetMode();
                plList.Invalidate();
                plListTotal.Invalidate();
            }
        }

        protected override void ResetMode()
        {
            base.ResetMode();
            // While selling the list is always shown; when idle it is shown only if full-screen
            // play is off, which leaves full-screen play the whole width.
            plLeft.Visible = _isSelling || !_setting.IsFullScreenPlay;
            // 列表已显示当前行时不再重复显示单行商品信息
            plItemInfo.Visible = _isSelling && _sellRows.Count == 0;
        }

        /// <summary>
        /// 绘制商品列表：上半行项次、品名(附加属性)，下半行价格、数量、金额；当前行高亮且保持可见
        /// </summary>
        private void plList_Paint(object sender, PaintEventArgs e)
        {
            int rowHeight = _style.PlPay_dgvItems_Row_Height;
            // This picks the first row so that the current row lands on the last visible line. For
            // example, with a 540-pixel panel and 45-pixel rows, 12 rows fit, so current row 20
            // starts the view at row 9. The inner Max keeps a panel shorter than one row from
            // giving a count of zero, and the outer Max stops at row 0.
            int first = Math.Max(0, _currentRowIndex - Math.Max(1, plList.Height / rowHeight) + 1);
            using (Pen pen = new Pen(_style.RowSeparatorLineColor))
            using (Brush selected = new SolidBrush(Color.FromArgb(209, 218, 240)))
            {
                for (int i = first, y = 0; i < _sellRows.Count && y < plList.Height; i++, y += rowHeight)
                {
                    // The row's columns are read as follows: 1 is the name, 2 the name affix, 3
                    // the quantity, 4 the price and 5 the amount. Column 0 is not read, and the
                    // number shown is i + 1.
                    string[] row = _sellRows[i];
                    Rectangle rect = new Rectangle(0, y, plList.Width, rowHeight);
                    if (i == _currentRowIndex)
                    {
                        e.Graphics.FillRectangle(selected, rect);
                    }
                    PaintModel name = Cell(row[1], _style.DgvItems_ItemName_Style);
                    if (!string.IsNullOrEmpty(row[2]))
                    {
                        name.AffixModel = Cell(row[2], _style.DgvItems_ItemNameAffix_Style);
                    }
                    PaintFunc.RePaint(e.Graphics, 0, rect, new List<PaintModel> { Cell((i + 1).ToString(), _style.DgvItems_ItemIndex_Style), name });
                    // This call is offset by the index column's width, so price, quantity and
                    // amount line up under the name rather than under the index.
                    PaintFunc.RePaint(e.Graphics, _style.DgvItems_ItemIndex_Style.Width, rect, new List<PaintModel> {
                        Cell(row[4], _style.DgvItems_ItemPrice_Style), Cell(row[3], _style.DgvItems_ItemQty_Style), Cell(row[5], _style.DgvItems_ItemAmt_Style) });
                    // The separator goes on the row's last pixel line so it stays inside the row's
                    // own rectangle.
                    e.Graphics.DrawLine(pen, 0, y + rowHeight - 1, plList.Width, y + rowHeight - 1);
                }
            }
        }

        /// <summary>
        /// 绘制合计：金额带干扰线(参数来自联机安全方案)，数量不带
        /// </summary>
        private void plListTotal_Paint(object sender, PaintEventArgs e)
        {
            int height = _style.PlPay_plTotal_Height;
            // When no online security parameters are present, a default ClientParamSecurityOnline
            // supplies the line weight, spacing and angle.
            ClientParamSecurityOnline security = StartParam.SecurityOnline ?? new ClientParamSecurityOnline();
            // Unlike Cell, this model leaves DrawingInterferenceLine unset, and its lines start
            // after the title column's width.
            PaintModel amt = new PaintModel()
            {
                Text = _totalAmt,
                TextStyle = _style.PlTotal_Amt_Style,
                InterferenceLineOffsetLeft = (int)_style.PlPay_plTotal_Title_Style.Width,
                InterferenceLineWeight = security.AmountInterferenceLineWeight,
                InterferenceLineSpace = security.AmountInterferenceLineSpacing,
                InterferenceLineAngle = security.AmountInterferenceLineAngle
            };
            PaintFunc.RePaint(e.Graphics, 0, new Rectangle(0, 0, plListTotal.Width, height), new List<PaintModel> { Cell("合计", _style.PlPay_plTotal_Title_Style), amt });
            PaintFunc.RePaint(e.Graphics, 0, new Rectangle(0, height, plListTotal.Width, height), new List<PaintModel> { Cell("数量", _style.PlPay_plTotal_Title_Style), Cell(_totalQty, _style.PlTotal_Amt_Style) });
        }

        private static PaintModel Cell(string text, TextStyle style)
        {
            // Cell turns interference lines off, so only the total amount can carry them.
            return new PaintModel() { Text = text, TextStyle = style, DrawingInterferenceLine = false };
        }
    }
}
