/*
 * Builds a pager strip of four navigation buttons around an info label and keeps them in step with
 * three counters. ShowData copies the counts from a PaginationResult and enables the control. A
 * click computes the target page, checks its range, sets PageIndex and then invokes PageChanged,
 * so the handler already sees the new index. RefreshFace alone writes the label and button states,
 * and every counter change ends with it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;

namespace Microsoft.WinControls
{
    /// <summary>
    /// Pager: first / previous / next / last and "page i of n, total rows". PageIndex is 1-based.
    /// A click changes PageIndex and calls PageChanged, whose handler reloads that page and hands
    /// the result back through ShowData.
    /// </summary>
    public class PageBar : UserControl
    {
        private int m_pageIndex = 1;
        private int m_pageCount;
        private int m_totalCount;
        private readonly Button btnFirst;
        private readonly Button btnPrev;
        private readonly Button btnNext;
        private readonly Button btnLast;
        private readonly Label lblInfo;

        public EventHandler PageChanged;

        public PageBar()
        {
            btnFirst = CreateButton("btnFirst", "首页");
            btnPrev = CreateButton("btnPrev", "上一页");
            lblInfo = new Label();
            lblInfo.Name = "lblInfo";
            lblInfo.AutoSize = false;
            lblInfo.Width = 190;
            lblInfo.Height = 24;
            lblInfo.TextAlign = ContentAlignment.MiddleCenter;
            btnNext = CreateButton("btnNext", "下一页");
            btnLast = CreateButton("btnLast", "末页");
            FlowLayoutPanel flow = new FlowLayoutPanel();
            flow.Dock = DockStyle.Fill;
            flow.WrapContents = false;
            flow.Controls.AddRange(new Control[] { btnFirst, btnPrev, lblInfo, btnNext, btnLast });
            this.Controls.Add(flow);
            this.Size = new Size(473, 28);
            // Both counts start at 0, so the bar first shows page 0 of 0 with all four buttons
            // disabled.
            RefreshFace();
        }

        private Button CreateButton(string _name, string _text)
        {
            Button button = new Button();
            // button_click switches on this name, so it must match the case labels there.
            button.Name = _name;
            button.Text = _text;
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderColor = Color.Silver;
            button.Size = new Size(60, 24);
            button.Margin = new Padding(2, 1, 2, 1);
            button.Click += button_click;
            return button;
        }

        public int PageIndex
        {
            get { return m_pageIndex; }
            set { m_pageIndex = value; RefreshFace(); }
        }

        public int PageCount
        {
            get { return m_pageCount; }
        }

        public int TotalCount
        {
            get { return m_totalCount; }
        }

        /// <summary>
        /// Shows the page the result holds and enables the bar.
        /// </summary>
        public void ShowData<T>(PaginationResult<T> _result)
        {
            if (_result == null)
                return;
            m_totalCount = _result.TotalCount;
            m_pageCount = _result.PageCount;
            // A result whose PageIndex is 0 or less keeps the current index instead of resetting
            // it.
            if (_result.PageIndex > 0)
                m_pageIndex = _result.PageIndex;
            this.Enabled = true;
            RefreshFace();
        }

        private void RefreshFace()
        {
            // With no pages the label shows 0 rather than the current index, e.g. 0/0 instead of
            // 1/0.
            lblInfo.Text = string.Format("第 {0}/{1} 页  共 {2} 条", m_pageCount == 0 ? 0 : m_pageIndex, m_pageCount, m_totalCount);
            btnFirst.Enabled = btnPrev.Enabled = m_pageIndex > 1;
            btnNext.Enabled = btnLast.Enabled = m_pageIndex < m_pageCount;
        }

        private void button_click(object sender, EventArgs e)
        {
            int index = m_pageIndex;
            switch ((sender as Control).Name)
            {
                case "btnFirst": index = 1; break;
                case "btnPrev": index = m_pageIndex - 1; break;
                case "btnNext": index = m_pageIndex + 1; break;
                case "btnLast": index = m_pageCount; break;
            }
            // Rejects targets outside 1 to max(1, PageCount) and clicks that would not move.
            // Example: on page 1 of 1, Next gives 2, which is above 1, so nothing is raised. With
            // PageCount 0, Last gives 0, which is below 1.
            if (index < 1 || index > Math.Max(1, m_pageCount) || index == m_pageIndex)
                return;
            // The property, not the field, is set so the buttons refresh before the handler runs.
            PageIndex = index;
            if (PageChanged != null)
                PageChanged(this, EventArgs.Empty);
        }
    }
}
