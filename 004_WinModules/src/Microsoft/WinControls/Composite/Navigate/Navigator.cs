/*
 * Builds a scrolling stack of blocks, one per AddBlock call, each made of a title label and a flow
 * panel of item labels. An item click goes through item_click to Select, which recolours the old
 * and new choice, stores it in the block's Selected and rewrites the title through SetTitle.
 * GetFilter and GetFilterSummary later read those Selected labels in the order the blocks were
 * added. A title click only shows or hides the block's items. InitEcStatus applies IsCollapsed
 * only to blocks already added, so it belongs after the AddBlock calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Composite.BaseBlock;
using Microsoft.WinControls.Composite.Common;

namespace Microsoft.WinControls.Composite.Navigate
{
    /// <summary>
    /// A stack of blocks (categories, brands, ...), each a title that collapses or expands it and
    /// a list of items. Clicking an item chooses it as the block's filter, clicking it again drops
    /// the choice; each change calls AfterSelectChanged.
    /// </summary>
    public class Navigator : UserControl
    {
        /// <summary>
        /// Ties a config to its controls; Title.Tag points back to the Block so title_click can
        /// find it, and Selected is the chosen item label, or null when the block has no choice.
        /// </summary>
        private class Block
        {
            public BlockConfig Config;
            public Label Title;
            public FlowLayoutPanel Items;
            public Label Selected;
        }

        private readonly List<Block> m_blocks = new List<Block>();
        private readonly Panel bannerBlocks;
        /// <summary>
        /// Back colour of a chosen item; Select puts unchosen items back to white on black.
        /// </summary>
        private static readonly Color SelectedBackColor = Color.FromArgb(61, 120, 204);

        /// <summary>
        /// A public delegate field rather than an event, so assigning it replaces any earlier
        /// handler; item clicks and ClearSelect call it through RaiseAfterSelectChanged.
        /// </summary>
        public EventHandler AfterSelectChanged;

        public Navigator()
        {
            bannerBlocks = new Panel();
            bannerBlocks.Name = "bannerBlocks";
            bannerBlocks.Dock = DockStyle.Fill;
            // Lets a stack taller than the control scroll inside the fill area.
            bannerBlocks.AutoScroll = true;
            bannerBlocks.BackColor = Color.White;
            this.Controls.Add(bannerBlocks);
        }

        /// <summary>
        /// Adds a block under the others: _data is the list of its items.
        /// </summary>
        public void AddBlock(BlockConfig _config, object _data)
        {
            // A null config becomes an empty one, so the title shows only its arrow and the filter
            // gets a null FieldName.
            BlockConfig config = _config ?? new BlockConfig();
            // The block's position before it is added, used only in control names: the third block
            // gets "lblBlock2" and its items "item2_0", "item2_1", and so on.
            int index = m_blocks.Count;
            Block block = new Block();
            block.Config = config;
            block.Title = new Label();
            block.Title.Name = "lblBlock" + index;
            block.Title.Dock = DockStyle.Top;
            block.Title.Height = 28;
            block.Title.TextAlign = ContentAlignment.MiddleLeft;
            block.Title.BackColor = Color.FromArgb(240, 240, 240);
            block.Title.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            block.Title.Cursor = Cursors.Hand;
            block.Title.Tag = block;
            block.Title.Click += title_click;
            block.Items = new FlowLayoutPanel();
            block.Items.Name = "flowBlock" + index;
            block.Items.Dock = DockStyle.Top;
            // Grow-and-shrink sizing makes the panel's height follow its wrapped items, so the
            // next block starts right under them.
            block.Items.AutoSize = true;
            block.Items.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            block.Items.Padding = new Padding(6, 4, 6, 6);
            int i = 0;
            // Data that is not enumerable, null included, gives a block with a title and no items.
            IEnumerable items = _data as IEnumerable;
            if (items != null)
            {
                foreach (object item in items)
                {
                    Label lbl = new Label();
                    lbl.Name = "item" + index + "_" + i++;
                    lbl.AutoSize = true;
                    lbl.Padding = new Padding(6, 3, 6, 3);
                    lbl.Margin = new Padding(3);
                    lbl.BorderStyle = BorderStyle.FixedSingle;
                    lbl.Cursor = Cursors.Hand;
                    // Without a DisplayMember the item's own string form is shown; otherwise the
                    // named member is read from it.
                    lbl.Text = string.IsNullOrEmpty(config.DisplayMember) ? Convert.ToString(item) : Entity.GetValue<string>(item, config.DisplayMember);
                    // The Tag is what GetFilter later returns as FieldValue: the item itself when
                    // ValueMember is empty.
                    lbl.Tag = string.IsNullOrEmpty(config.ValueMember) ? item : Entity.GetValue<object>(item, config.ValueMember);
                    lbl.Click += item_click;
                    block.Items.Controls.Add(lbl);
                }
            }
            m_blocks.Add(block);
            // Docked to the top: later blocks go in front so that they stack below the earlier ones.
            bannerBlocks.Controls.Add(block.Title);
            bannerBlocks.Controls.Add(block.Items);
            // Bringing the title forward before the items places the items under their own title.
            block.Title.BringToFront();
            block.Items.BringToFront();
            // The items start visible, so a block with title "Brand" first reads "▼ Brand".
            SetTitle(block);
        }

        /// <summary>
        /// Sets each block's expanded or collapsed state from its config.
        /// </summary>
        public void InitEcStatus()
        {
            foreach (Block block in m_blocks)
            {
                // Changes only visibility; a block's choice is kept when it is collapsed.
                block.Items.Visible = !block.Config.IsCollapsed;
                SetTitle(block);
            }
        }

        /// <summary>
        /// The chosen items as filters, one per block that has a choice.
        /// </summary>
        public List<FilterFieldData> GetFilter()
        {
            // One entry per block with a choice, in block order; the list is empty when nothing is
            // chosen.
            List<FilterFieldData> list = new List<FilterFieldData>();
            foreach (Block block in m_blocks)
            {
                if (block.Selected == null)
                    continue;
                FilterFieldData filter = new FilterFieldData();
                filter.FieldName = block.Config.FieldName;
                filter.FieldValue = block.Selected.Tag;
                list.Add(filter);
            }
            return list;
        }

        /// <summary>
        /// "Title：item" of each choice, or "" when nothing is chosen.
        /// </summary>
        public string GetFilterSummary()
        {
            List<string> parts = new List<string>();
            foreach (Block block in m_blocks)
            {
                if (block.Selected != null)
                    parts.Add(block.Config.Title + "：" + block.Selected.Text);
            }
            // With "Brand" set to A and "Size" set to L, the result is "Brand：A；Size：L".
            return parts.Count == 0 ? "" : string.Join("；", parts.ToArray());
        }

        /// <summary>
        /// Drops every choice; AfterSelectChanged is called once when there was any.
        /// </summary>
        public void ClearSelect()
        {
            // Lets the handler run once however many blocks are cleared: three chosen blocks mean
            // three Select calls and one notification.
            bool isChanged = false;
            foreach (Block block in m_blocks)
            {
                if (block.Selected == null)
                    continue;
                Select(block, null);
                isChanged = true;
            }
            if (isChanged)
                RaiseAfterSelectChanged();
        }

        private void item_click(object sender, EventArgs e)
        {
            Label lbl = sender as Label;
            // The block is found by matching its item panel to the clicked label's parent.
            Block block = m_blocks.Find(x => x.Items == lbl.Parent);
            // Clicking the chosen label again passes null and drops the choice; clicking another
            // label replaces it, and either way the handler is called.
            Select(block, block.Selected == lbl ? null : lbl);
            RaiseAfterSelectChanged();
        }

        private void title_click(object sender, EventArgs e)
        {
            Block block = (sender as Control).Tag as Block;
            block.Items.Visible = !block.Items.Visible;
            SetTitle(block);
        }

        private void Select(Block _block, Label _item)
        {
            // The previous choice is reset to white on black before the new one is marked.
            if (_block.Selected != null)
            {
                _block.Selected.BackColor = Color.White;
                _block.Selected.ForeColor = Color.Black;
            }
            _block.Selected = _item;
            if (_item != null)
            {
                _item.BackColor = SelectedBackColor;
                _item.ForeColor = Color.White;
            }
            SetTitle(_block);
        }

        private void SetTitle(Block _block)
        {
            // An expanded block "Brand" with A chosen reads "▼ Brand（A）"; collapsed with no choice
            // it reads "▶ Brand".
            _block.Title.Text = (_block.Items.Visible ? "▼ " : "▶ ") + _block.Config.Title
                + (_block.Selected != null ? "（" + _block.Selected.Text + "）" : "");
        }

        private void RaiseAfterSelectChanged()
        {
            if (AfterSelectChanged != null)
                AfterSelectChanged(this, EventArgs.Empty);
        }
    }
}
