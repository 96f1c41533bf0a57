/*
 * Supplies fixed layout numbers and lazily built text styles for an 800 by 600 checkout-detail
 * screen. Integer properties return constants. Each TextStyle getter creates its style on first
 * read, stores it in a private field and returns that same instance afterwards. Most styles take
 * their font name from the base FontName, so the first of them to be read triggers the
 * installed-font lookup. Item columns mix fixed widths with IsPecent = false and fractional widths
 * with IsPecent = true, and the two total-line styles follow the same split.
 */
using System.Drawing;

namespace ViceDisplay
{
    /// <summary>
    /// 顯示樣式 -> 結帳明細模式 -> 寬 800 高 600
    /// </summary>
    /// <remarks>
    /// 螢幕模式建議選用 800 X 600 影像更新較快
    /// </remarks>
    public class PlStyle1607_800X600 : PlStyle1607
    {
        //---項目明細-項次
        #region ItemIndex_Style
        private TextStyle _dgvItems_ItemIndex_Style;

        #endregion

        //---項目明細-品名
        #region ItemIndex_Style
        private TextStyle _dgvItems_ItemName_Style;

        #endregion

        //---項目明細-品名_附屬資訊(指定品項)
        #region EmpIndex_Style
        private TextStyle _dgvItems_ItemNameAffix_Style;

        #endregion

        //---項目明細-價格欄位
        #region Price_Style
        private TextStyle _dgvItems_Price_Style;
        #endregion

        //---項目明細-數量
        #region Qty_Style
        private TextStyle _dgvItems_ItemQty_Style;
        #endregion

        //---項目明細-金額
        #region Amt_Style
        private TextStyle _dgvItems_Amt_Style;
        #endregion

        //---應付 樣式---//
        #region EmpAccTotal_Style

        private TextStyle _plPay_plTotal_Title_Style;
        /// <summary>
        /// Like the item-column fields above, this field stays null until its property is first
        /// read and assigns it. No other member of the class writes these style fields.
        /// </summary>
        private TextStyle _plTotal_Amt_Style;

        #endregion

        //---左 項目明細欄位寬度
        public override int PlLeftWidth { get { return 245; } }

        //---項目明細列高度
        public override int PlPay_dgvItems_Row_Height { get { return 50; } }

        /// <summary>
        /// Returned unchanged by RowSeparatorLineColor; nothing in the class reassigns it.
        /// </summary>
        private Color _rowSeparatorLineColor = Color.DarkGray;
        /// <summary>
        /// 列與列之間額外繪製的線色
        /// </summary>
        public override Color RowSeparatorLineColor { get { return _rowSeparatorLineColor; } }

        //---項目明細-項次樣式
        public override TextStyle DgvItems_ItemIndex_Style
        {
            // In every Font constructor in this class, GraphicsUnit.Point makes the sizes point
            // sizes, and the trailing byte is the GDI character-set argument.
            get
            {
                // The null check is the only guard, so the style, its Font and its black
                // SolidBrush are created once per instance, and the same objects are returned on
                // every later read.
                if (_dgvItems_ItemIndex_Style == null)
                {
                    //---控制項 DataGridView => dgvItems 中 ItemName_Column 內容---//
                    _dgvItems_ItemIndex_Style = new TextStyle()
                    {
                        //410/21*22，實際為起始位置+地一欄之寬度
                        Width = 30,
                        TextFont = new Font(FontName, 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point,((byte)(134))),
                        FontBrush = new SolidBrush(Color.Black),
                        Align = TextAlign.Center,
                        IsPecent = false,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Center,
                            LineAlignment = StringAlignment.Center
                        }
                    };

                }

                return _dgvItems_ItemIndex_Style;
            }
        }


        //---項目明細-品名樣式---//
        public override TextStyle DgvItems_ItemName_Style
        {
            get
            {
                // This fixed width of 190, together with the index width of 30 and the affix width
                // of 20, gives 30 + 190 + 20 = 240, against the PlLeftWidth of 245.
                if (_dgvItems_ItemName_Style == null)
                {
                    //---控制項 DataGridView => dgvItems 中 ItemName_Column 內容---//
                    _dgvItems_ItemName_Style = new TextStyle()
                    {
                        //410/21*22，實際為起始位置+地一欄之寬度
                        Width = 190,
                        TextFont = new Font(FontName, 9F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new SolidBrush(Color.Black),
                        Align = TextAlign.Top,
                        IsPecent = false,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Near,
                            LineAlignment = StringAlignment.Center
                        }
                    };

                }

                // Callers receive the cached instance, so a change to this TextStyle's properties
                // affects every later reader of the same style.
                return _dgvItems_ItemName_Style;
            }
        }

        //---項目明細-品名_附屬資訊(指定品項)---//
        public override TextStyle DgvItems_ItemNameAffix_Style
        {
            get
            {
                // Unlike the name style, the affix draws with a red brush and StringAlignment.Far,
                // which places its text at the far edge of its 20-wide area (the right edge for
                // left-to-right text).
                if (_dgvItems_ItemNameAffix_Style == null)
                {
                    _dgvItems_ItemNameAffix_Style = new TextStyle()
                    {
                        Width = 20,
                        TextFont = new Font(FontName, 9F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new SolidBrush(Color.Red),
                        Align = TextAlign.Top,
                        IsPecent = false,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Far,
                            LineAlignment = StringAlignment.Center
                        }
                    };

                }

                return _dgvItems_ItemNameAffix_Style;
            }
        }

        //---項目明細-價格欄位---//
        #region Price_Style
        public override TextStyle DgvItems_ItemPrice_Style
        {
            get
            {
                // Width 0.45 is paired with IsPecent = true, and together with the 0.55 of the
                // amount style the two fractions sum to 1.0. This style passes its font name as a
                // literal instead of reading FontName, so building it does not trigger the
                // installed-font lookup.
                if (_dgvItems_Price_Style == null)
                {
                    //---控制項 DataGridView => dgvItems 中 ItemPrice_Column 內容---//
                    _dgvItems_Price_Style = new TextStyle()
                    {
                        Width = 0.45f,
                        TextFont = new Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new SolidBrush(Color.Black),
                        Align = TextAlign.Bottom,
                        IsPecent = true,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Near,
                            LineAlignment = StringAlignment.Center
                        }
                    };
                }

                return _dgvItems_Price_Style;

            }
        }
        #endregion

        //---項目明細-數量---//
        #region Qty_Style

        public override TextStyle DgvItems_ItemQty_Style
        {
            get
            {
                // Quantity keeps a fixed width of 50 with IsPecent = false, unlike the price and
                // amount styles around it, which use fractions.
                if (_dgvItems_ItemQty_Style == null)
                {
                    //---控制項 DataGridView => dgvItems 中 QTY_Column 內容---//
                    _dgvItems_ItemQty_Style = new TextStyle()
                    {
                        Width = 50,
                        TextFont = new Font(FontName, 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new SolidBrush(Color.Black),
                        Align = TextAlign.Bottom,
                        IsPecent = false,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Near,
                            LineAlignment = StringAlignment.Center
                        }
                    };
                }

                return _dgvItems_ItemQty_Style;

            }
        }
        #endregion

        //---項目明細-金額---//
        #region Amt_Style
        public override TextStyle DgvItems_ItemAmt_Style
        {
            get
            {
                // The fraction 0.55 is the remainder of 1.0 after the price style's 0.45.
                if (_dgvItems_Amt_Style == null)
                {
                    //---控制項 DataGridView => dgvItems 中 Amt_Column 內容---//
                    _dgvItems_Amt_Style = new TextStyle()
                    {
                        //410/21*22，實際為起始位置+地一欄之寬度
                        Width = 0.55f,
                        TextFont = new Font(FontName, 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new SolidBrush(Color.Black),
                        Align = TextAlign.Bottom,
                        IsPecent = true,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Near,
                            LineAlignment = StringAlignment.Center
                        }
                    };

                }

                return _dgvItems_Amt_Style;
            }
        }
        #endregion

        //---應付(面板高度)---//
        #region EmpAccTotal_plTotal_Height
        public override int PlPay_plTotal_Height { get { return 30; } }
        #endregion

        //---應付 樣式---//

        #region EmpAccTotal_Style
        /// <summary>
        /// 帳款分類總金額樣式
        /// </summary>
        public override TextStyle PlPay_plTotal_Title_Style
        {
            get
            {
                // The title uses a fixed width of 60 at 14 point bold, larger than the 9 point
                // item fonts, and reads FontName on its first build like the item styles.
                if (_plPay_plTotal_Title_Style == null)
                {
                    _plPay_plTotal_Title_Style = new TextStyle()
                    {
                        //---快速結帳-代收款減免
                        Width = 60,//60
                        TextFont = new Font(FontName, 14F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new SolidBrush(Color.Black),
                        Align = TextAlign.Center,
                        IsPecent = false,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Near,
                            LineAlignment = StringAlignment.Center
                        }
                    };
                }

                return _plPay_plTotal_Title_Style;
            }
        }

        /// <summary>
        /// 單項帳款總金額樣式
        /// </summary>
        public override TextStyle PlTotal_Amt_Style
        {
            get
            {
                if (_plTotal_Amt_Style == null)
                {
                    // Paired with IsPecent = true, this width is the full 1.0 share, unlike the
                    // fixed 60 of the title style. StringAlignment.Far puts the red 14.25 point
                    // bold amount at the far edge of that span.
                    _plTotal_Amt_Style = new TextStyle()
                    {
                        //---快速結帳-代收款減免
                        Width = 1, //100% AccForm.Width = 790
                        TextFont = new Font(FontName, 14.25F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new SolidBrush(Color.Red),
                        Align = TextAlign.Center,
                        IsPecent = true,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Far,
                            LineAlignment = StringAlignment.Center
                        }
                    };
                }

                return _plTotal_Amt_Style;

            }
        }
        #endregion

    }
}
