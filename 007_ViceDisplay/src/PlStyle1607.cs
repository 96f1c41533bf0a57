/*
 * Defines the abstract set of layout values that a checkout-detail display reads: column widths,
 * row and panel heights, a row separator colour, and one TextStyle for each item-detail column and
 * each total line. Subclasses supply every one of these values. The base class only resolves
 * FontName, which concrete styles pass into their Font constructors, so it is read whenever a
 * subclass builds one of those styles.
 */
using System;
using System.Drawing;

namespace ViceDisplay
{
    /// <summary>
    /// 顯示樣式 -> 結帳明細模式
    /// </summary>
    public abstract class PlStyle1607
    {
        /// <summary>
        /// 優先使用 "微软雅黑"
        /// </summary>
        public string FontName
        {
            get
            {
                // Resolution runs only while the cached name is empty. Once either the preferred
                // name or the fallback is stored, later reads return it without enumerating the
                // installed fonts again.
                if (string.IsNullOrEmpty(_fontName))
                {
                    try
                    {
                        System.Drawing.Text.InstalledFontCollection col = new System.Drawing.Text.InstalledFontCollection();
                        // Family names are compared with ordinal string equality, so the preferred
                        // name must match the installed family name character for character to be
                        // chosen.
                        foreach (System.Drawing.FontFamily family in col.Families)
                        {
                            if (family.Name == "微软雅黑")
                            {
                                _fontName = "微软雅黑";
                                            break;
                            }
                                            }
                    }
                    catch (System.Exception eee)
                    {
                        // A failure while enumerating fonts is logged and not rethrown. The name
                        // stays empty, so the fallback assignment below still applies.
                        LogWriter.WriteErrLog(eee);
                    }

                    if (string.IsNullOrEmpty(_fontName))
                    {
                        _fontName = "宋体";
                    }
                }

                return _fontName;
            }
        }
        private string _fontName = string.Empty;

        //---左 項目明細欄位寬度---//
        /// <summary>
        /// 項目名稱欄位寬度
        /// </summary>
        public abstract int PlLeftWidth { get; }

        //---項目明細列高度---//
        public abstract int PlPay_dgvItems_Row_Height { get; }

        /// <summary>
        /// 列與列之間額外繪製的線色
        /// </summary>
        public abstract Color RowSeparatorLineColor { get; }

        //---項目明細-項次樣式---//
        public abstract TextStyle DgvItems_ItemIndex_Style { get; }

        //---項目明細-品名樣式---//
        public abstract TextStyle DgvItems_ItemName_Style { get; }

        //---項目明細-品名_附屬資訊(指定品項)---//
        public abstract TextStyle DgvItems_ItemNameAffix_Style { get; }

        //---項目明細-價格欄位---//
        public abstract TextStyle DgvItems_ItemPrice_Style { get; }

        //---項目明細-數量---//
        public abstract TextStyle DgvItems_ItemQty_Style { get; }

        //---項目明細-金額---//
        public abstract TextStyle DgvItems_ItemAmt_Style { get; }

        //---應付(面板高度)---//
        public abstract int PlPay_plTotal_Height { get; }

        //---應付分類 顯示樣式---//

        /// <summary>
        /// 應付分類之金額
        /// </summary>
        public abstract TextStyle PlPay_plTotal_Title_Style { get; }

        /// <summary>
        /// 應付金額之金額
        /// </summary>
        public abstract TextStyle PlTotal_Amt_Style { get; }

    }
}
