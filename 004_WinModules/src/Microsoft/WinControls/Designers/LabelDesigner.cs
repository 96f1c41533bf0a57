/*
 * Keeps a label design as child controls of the paper panel and turns mouse, keyboard and
 * drag-and-drop input into edits of each element's DesignerElementConfig. ShowData builds the
 * element controls from a PaperData, and GetData rebuilds the element list from those controls.
 * Drag handlers add elements, the paper and element mouse handlers change the m_selected list and
 * the drag state, and the edit methods work on m_selected with its first entry as reference.
 * Changes that alter the design go through Modified, which sets IsModify and raises
 * AfterDataChanged; selection-only changes go through Changed. InitFace must be called once so the
 * paper is placed in this control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Designers.Designer.Paper;

namespace Microsoft.WinControls.Designers
{
    /// <summary>
    /// The label designer: the paper and its elements. Elements are added by dropping a
    /// ToolStripButton whose Tag is a DesignerElementConfig, selected by click, Ctrl+click or a
    /// rubber band on the paper, moved by dragging or the arrow keys and resized by the grip or
    /// Ctrl+arrows. The first selected element is the reference of align and same size.
    /// AfterDataChanged is called after every change of the design or the selection.
    /// </summary>
    public class LabelDesigner : UserControl
    {
        public DesignerPaper paper;
        public EventHandler AfterDataChanged;
        private PaperData m_data;
        /// <summary>
        /// Selection order matters: entry 0 is the reference for SetAlign and AdjustSize.
        /// </summary>
        private readonly List<DesignerElementBase> m_selected = new List<DesignerElementBase>();
        /// <summary>
        /// Bounds of each dragged element at mouse-down. Moves and resizes are computed from these,
        /// so rounding does not build up. An empty map means no drag is running.
        /// </summary>
        private readonly Dictionary<DesignerElementBase, Rectangle> m_dragFrom = new Dictionary<DesignerElementBase, Rectangle>();
        /// <summary>
        /// Holds a screen point during an element drag, but a paper-client point during a rubber
        /// band.
        /// </summary>
        private Point m_mouseFrom;
        private bool m_isResizing;
        /// <summary>
        /// Set once the mouse has really moved an element, so a plain click does not mark the
        /// design modified.
        /// </summary>
        private bool m_isMoved;
        private bool m_isBanding;

        public LabelDesigner()
        {
            this.AutoScroll = true;
            this.BackColor = Color.FromArgb(225, 225, 225);
            this.CopyElements = new List<DesignerElementBase>();
            // The paper is created here but only added to the control in InitFace.
            this.paper = new DesignerPaper(this);
            this.paper.Location = new Point(20, 20);
            // DragEnter and DragOver share one handler that only sets the allowed effect.
            this.paper.DragEnter += element_dragOver;
            this.paper.DragOver += element_dragOver;
            this.paper.DragDrop += element_dragDrop;
        }

        /// <summary>
        /// The design has changes not yet saved.
        /// </summary>
        public bool IsModify { get; set; }

        /// <summary>
        /// The copied elements (not on the paper).
        /// </summary>
        public List<DesignerElementBase> CopyElements { get; private set; }

        private IEnumerable<DesignerElementBase> Elements
        {
            get
            {
                // Controls lists the top element first; the design keeps the bottom one first.
                for (int i = paper.Controls.Count - 1; i >= 0; i--)
                    yield return (DesignerElementBase)paper.Controls[i];
            }
        }

        public void InitFace()
        {
            this.Controls.Add(paper);
        }

        /// <summary>
        /// Shows a copy of the paper (null: none, the paper is hidden).
        /// </summary>
        public void ShowData(PaperData _paper)
        {
            // Disposes the old element controls and clears the selection before the new paper's
            // elements are added.
            ClearData();
            m_data = _paper == null ? null : (PaperData)Serial.Copy(_paper);
            if (m_data != null && m_data.ElementList != null)
            {
                // Elements are added in list order, each on top of the previous one, so GetData
                // returns them in the same order.
                foreach (DesignerElementConfig config in m_data.ElementList)
                    AddElement(config);
            }
            ApplyPaper();
            // With null data the paper keeps the default 60 × 40 mm size from ApplyPaper but is
            // hidden.
            paper.Visible = m_data != null;
            // Loading a design counts as unmodified. It is set after the elements are built so
            // that adding them does not mark it.
            IsModify = false;
            Changed();
        }

        /// <summary>
        /// A copy of the paper as designed, elements bottom first.
        /// </summary>
        public PaperData GetData()
        {
            if (m_data == null)
                return null;
            // The element list is rebuilt from the live controls, so deleted and pasted elements
            // are reflected. The stored list is replaced each call.
            m_data.ElementList = new List<DesignerElementConfig>();
            foreach (DesignerElementBase element in Elements)
                m_data.ElementList.Add(element.Config);
            // The caller gets the result of Serial.Copy, not m_data itself.
            return (PaperData)Serial.Copy(m_data);
        }

        /// <summary>
        /// Lays paper and elements out again after their data was edited.
        /// </summary>
        public void RefreshFace()
        {
            foreach (DesignerElementBase element in Elements)
                element.ApplyConfig();
            ApplyPaper();
            IsModify = true;
        }

        public void ClearData()
        {
            m_selected.Clear();
            // Disposing a control removes it from paper.Controls, so the count drops each pass
            // until the loop ends.
            while (paper.Controls.Count > 0)
                paper.Controls[0].Dispose();
            paper.Invalidate();
        }

        /// <summary>
        /// What the property grid edits: the selected elements when there are several, the one
        /// selected element's config, or the paper's data.
        /// </summary>
        public object GetSelectedObjects()
        {
            // With several elements selected, a new list is returned, so the caller cannot change
            // m_selected through it.
            if (m_selected.Count > 1)
                return new List<DesignerElementBase>(m_selected);
            if (m_selected.Count == 1)
                return m_selected[0].Config;
            return m_data;
        }

        public List<DesignerElementBase> GetSelectedElements()
        {
            return new List<DesignerElementBase>(m_selected);
        }

        /// <summary>
        /// Aligns the selected elements' "Top", "Bottom", "Left" or "Right" side with the first
        /// selected one's.
        /// </summary>
        public void SetAlign(string _side)
        {
            if (m_selected.Count < 2)
                return;
            DesignerElementConfig first = m_selected[0].Config;
            // The reference element is in the loop too; the assignments leave it where it is.
            // Example for "Bottom": the reference has Y 10 and Height 30, and an element of Height
            // 20 gets Y 20, so both bottoms are at 40. Any other string moves nothing but still
            // marks the design modified.
            foreach (DesignerElementBase element in m_selected)
            {
                DesignerElementConfig c = element.Config;
                switch (_side)
                {
                    case "Top": c.Y = first.Y; break;
                    case "Bottom": c.Y = first.Y + first.Height - c.Height; break;
                    case "Left": c.X = first.X; break;
                    case "Right": c.X = first.X + first.Width - c.Width; break;
                }
                element.ApplyConfig();
            }
            Modified();
        }

        /// <summary>
        /// Gives the selected elements the first selected one's "Width", "Height" or "Size".
        /// </summary>
        public void AdjustSize(string _what)
        {
            if (m_selected.Count < 2)
                return;
            DesignerElementConfig first = m_selected[0].Config;
            foreach (DesignerElementBase element in m_selected)
            {
                element.Config.AutoSize = false;
                // "Width" sets only the width and "Height" only the height. "Size", or any other
                // string, sets both.
                if (_what != "Height")
                    element.Config.Width = first.Width;
                if (_what != "Width")
                    element.Config.Height = first.Height;
                element.ApplyConfig();
            }
            Modified();
        }

        public void DeleteSelectedItems()
        {
            if (m_selected.Count == 0)
                return;
            // Dispose also removes each element from the paper, which is why no Controls.Remove is
            // needed.
            foreach (DesignerElementBase element in m_selected)
                element.Dispose();
            m_selected.Clear();
            Modified();
        }

        public void Copy()
        {
            CopyElements = new List<DesignerElementBase>();
            // The copies are element objects that are never added to the paper. Only their configs
            // are used later, by Paste.
            foreach (DesignerElementBase element in m_selected)
                CopyElements.Add(new DesignerElementBase(this, (DesignerElementConfig)Serial.Copy(element.Config)));
            Changed();
        }

        /// <summary>
        /// Adds the copied elements 10 pixels lower right (again from there on the next paste)
        /// and selects them.
        /// </summary>
        public void Paste()
        {
            if (CopyElements.Count == 0 || m_data == null)
                return;
            SelectOnly(null);
            foreach (DesignerElementBase copied in CopyElements)
            {
                // The stored copy itself is shifted. The first paste lands 10 px right and down of
                // the original, the second 20 px, and so on.
                copied.Config.X += 10;
                copied.Config.Y += 10;
                // The new element is built from Serial.Copy of the shifted config, not from the
                // stored copy's config object.
                DesignerElementBase element = AddElement((DesignerElementConfig)Serial.Copy(copied.Config));
                m_selected.Add(element);
                element.IsSelected = true;
            }
            Modified();
        }

        /// <summary>
        /// Sets the paper's background picture from a file; null clears it.
        /// </summary>
        public void SetBackgroundImage(string _fileName)
        {
            if (m_data == null)
                return;
            // No error is caught here. File.ReadAllBytes throws for a missing or unreadable file,
            // and that exception reaches the caller.
            m_data.BackgroundImage = _fileName == null ? null : Convert.ToBase64String(File.ReadAllBytes(_fileName));
            ApplyPaper();
            Modified();
        }

        public void HideCrossPointer()
        {
            // A negative X is the "no cross pointer" marker that DesignerPaper.OnPaint checks.
            paper.CrossPoint = new Point(-1, -1);
            paper.Invalidate();
        }

        /// <summary>
        /// Arrows move the selected elements by a pixel, Ctrl+arrows resize them.
        /// </summary>
        public void ProcessKeys(Keys _keyData)
        {
            Keys key = _keyData & Keys.KeyCode;
            int dx = key == Keys.Left ? -1 : key == Keys.Right ? 1 : 0;
            int dy = key == Keys.Up ? -1 : key == Keys.Down ? 1 : 0;
            if ((dx == 0 && dy == 0) || m_selected.Count == 0)
                return;
            // Only Ctrl alone resizes. Ctrl+Shift or Alt with an arrow moves the elements instead.
            bool isResize = (_keyData & Keys.Modifiers) == Keys.Control;
            foreach (DesignerElementBase element in m_selected)
            {
                DesignerElementConfig c = element.Config;
                if (isResize)
                {
                    c.AutoSize = false;
                    // Example: Ctrl+Right adds 1 px to Width and Ctrl+Up takes 1 px from Height.
                    // Neither size goes below 5 px.
                    c.Width = Math.Max(5, c.Width + dx);
                    c.Height = Math.Max(5, c.Height + dy);
                }
                else
                {
                    c.X += dx;
                    c.Y += dy;
                }
                element.ApplyConfig();
            }
            Modified();
        }

        #region 元素、选择与鼠标

        private DesignerElementBase AddElement(DesignerElementConfig _config)
        {
            DesignerElementBase element = new DesignerElementBase(this, _config);
            // Elements take the same drag handlers as the paper, so a tool button can be dropped
            // on top of an existing element.
            element.DragEnter += element_dragOver;
            element.DragOver += element_dragOver;
            element.DragDrop += element_dragDrop;
            paper.Controls.Add(element);
            // Puts the new element above all the others, which keeps the order the Elements
            // property relies on.
            element.BringToFront();
            element.ApplyConfig();
            return element;
        }

        private void ApplyPaper()
        {
            // Without data, a default PaperData (60 × 40 mm) still gives the hidden paper a size.
            PaperData data = m_data ?? new PaperData();
            // Example: 60 mm × 96 / 25.4 is 226.8, rounded to 227 px; 40 mm is 151.2, rounded to
            // 151 px.
            paper.Size = new Size((int)Math.Round(data.mmWidth * DesignerPaper.PixelPerMm), (int)Math.Round(data.mmHeight * DesignerPaper.PixelPerMm));
            Image old = paper.BackgroundImage;
            paper.BackgroundImage = data.BackgroundImage == null ? null : Image.FromStream(new MemoryStream(Convert.FromBase64String(data.BackgroundImage)));
            // The previous background image is disposed only after the new one is assigned, so the
            // panel never holds a disposed image.
            if (old != null)
                old.Dispose();
            paper.Invalidate();
        }

        /// <summary>
        /// Selects only this element (null: none).
        /// </summary>
        internal void SelectOnly(DesignerElementBase _element)
        {
            foreach (DesignerElementBase element in m_selected)
                element.IsSelected = false;
            m_selected.Clear();
            if (_element != null)
            {
                m_selected.Add(_element);
                _element.IsSelected = true;
            }
            // Changed is raised even when nothing was selected before, so the property grid
            // refreshes on every click on the paper.
            Changed();
        }

        private void Changed()
        {
            if (AfterDataChanged != null)
                AfterDataChanged(this, EventArgs.Empty);
        }

        private void Modified()
        {
            IsModify = true;
            Changed();
        }

        private void element_dragOver(object sender, DragEventArgs e)
        {
            ToolStripButton button = e.Data.GetData(typeof(ToolStripButton)) as ToolStripButton;
            // Copy is offered only when a design is loaded and the dragged object is a
            // ToolStripButton whose Tag is an element config. Anything else shows the no-drop
            // cursor.
            e.Effect = m_data != null && button != null && button.Tag is DesignerElementConfig ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// Adds a copy of the dropped button's element config where it was dropped, and selects it.
        /// </summary>
        private void element_dragDrop(object sender, DragEventArgs e)
        {
            ToolStripButton button = e.Data.GetData(typeof(ToolStripButton)) as ToolStripButton;
            if (m_data == null || button == null || !(button.Tag is DesignerElementConfig))
                return;
            // The button's Tag stays as a template; the new element gets the result of
            // Serial.Copy.
            DesignerElementConfig config = (DesignerElementConfig)Serial.Copy(button.Tag);
            // DragEventArgs gives screen coordinates. They are converted to paper coordinates, so
            // the drop point becomes the element's top-left corner even when the drop was on
            // another element.
            Point at = paper.PointToClient(new Point(e.X, e.Y));
            config.X = at.X;
            config.Y = at.Y;
            if (config.ElementType == DesignerElementType.Label && string.IsNullOrEmpty(config.Text))
                config.Text = "固定文本";
            paper.IsFocused = false;
            SelectOnly(AddElement(config));
            paper.Focus();
            Modified();
        }

        internal void ElementMouseDown(DesignerElementBase _element, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            paper.Focus();
            paper.IsFocused = false;
            // Ctrl+click toggles one element in or out of the selection and starts no drag.
            // Toggling the reference element off makes the next one in the list the reference.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                _element.IsSelected = !_element.IsSelected;
                if (_element.IsSelected)
                    m_selected.Add(_element);
                else
                    m_selected.Remove(_element);
                Changed();
                return;
            }
            // Clicking an element that is already selected keeps the whole selection, so a group
            // can be dragged together.
            if (!_element.IsSelected)
                SelectOnly(_element);
            // A press on the grip resizes only the clicked element; anywhere else moves every
            // selected element.
            m_isResizing = _element.IsOnGrip(e.Location);
            m_isMoved = false;
            // Screen coordinates are used because the element moves under the mouse, which would
            // shift its own client coordinates.
            m_mouseFrom = Control.MousePosition;
            m_dragFrom.Clear();
            foreach (DesignerElementBase element in m_isResizing ? new List<DesignerElementBase> { _element } : m_selected)
                m_dragFrom[element] = element.Bounds;
        }

        internal void ElementMouseMove(DesignerElementBase _element, MouseEventArgs e)
        {
            // Without a left-button drag this only updates the cursor: resize arrows over the
            // grip, move arrows elsewhere.
            if (e.Button != MouseButtons.Left || m_dragFrom.Count == 0)
            {
                _element.Cursor = _element.IsOnGrip(e.Location) ? Cursors.SizeNWSE : Cursors.SizeAll;
                return;
            }
            Point now = Control.MousePosition;
            // Offsets are measured from the mouse-down point, not from the last move. Example:
            // starting bounds (40, 30) and a mouse now 7 px right and 3 px up give X 47 and Y 27.
            int dx = now.X - m_mouseFrom.X, dy = now.Y - m_mouseFrom.Y;
            if (dx == 0 && dy == 0)
                return;
            foreach (KeyValuePair<DesignerElementBase, Rectangle> pair in m_dragFrom)
            {
                DesignerElementConfig c = pair.Key.Config;
                if (m_isResizing)
                {
                    c.AutoSize = false;
                    c.Width = Math.Max(5, pair.Value.Width + dx);
                    c.Height = Math.Max(5, pair.Value.Height + dy);
                }
                else
                {
                    c.X = pair.Value.X + dx;
                    c.Y = pair.Value.Y + dy;
                }
                pair.Key.ApplyConfig();
            }
            m_isMoved = true;
        }

        internal void ElementMouseUp(DesignerElementBase _element, MouseEventArgs e)
        {
            // Clearing the map ends the drag, so later moves without a fresh mouse-down only
            // change the cursor.
            m_dragFrom.Clear();
            if (m_isMoved)
            {
                m_isMoved = false;
                Modified();
            }
        }

        internal void PaperMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            paper.Focus();
            // Ctrl+press on empty paper keeps the current selection, so the band adds to it.
            if ((Control.ModifierKeys & Keys.Control) != Keys.Control)
                SelectOnly(null);
            // The paper counts as focused only while no element is selected.
            paper.IsFocused = m_selected.Count == 0;
            m_isBanding = true;
            // The band starts in paper coordinates, unlike an element drag.
            m_mouseFrom = e.Location;
            Changed();
        }

        internal void PaperMouseMove(MouseEventArgs e)
        {
            paper.CrossPoint = e.Location;
            if (m_isBanding)
            {
                // The rectangle is normalised, so a drag up and to the left works too. Example:
                // from (50, 40) to (20, 60) gives left 20, top 40, right 50, bottom 60.
                paper.RubberBand = Rectangle.FromLTRB(Math.Min(m_mouseFrom.X, e.X), Math.Min(m_mouseFrom.Y, e.Y),
                    Math.Max(m_mouseFrom.X, e.X), Math.Max(m_mouseFrom.Y, e.Y));
            }
            paper.Invalidate();
        }

        /// <summary>
        /// Ends the rubber band: the elements it touches join the selection.
        /// </summary>
        internal void PaperMouseUp(MouseEventArgs e)
        {
            if (!m_isBanding)
                return;
            m_isBanding = false;
            Rectangle band = paper.RubberBand;
            paper.RubberBand = Rectangle.Empty;
            paper.Invalidate();
            // A band under 2 px in both directions is treated as a click and selects nothing more.
            if (band.Width < 2 && band.Height < 2)
                return;
            foreach (DesignerElementBase element in Elements)
            {
                // Elements that only touch the band join as well. Already selected ones are
                // skipped so m_selected holds no duplicates.
                if (!element.IsSelected && element.Bounds.IntersectsWith(band))
                {
                    m_selected.Add(element);
                    element.IsSelected = true;
                }
            }
            paper.IsFocused = m_selected.Count == 0;
            Changed();
        }

        #endregion
    }
}
