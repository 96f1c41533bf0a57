using System;
using System.Windows.Forms;

namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// The property grid of the designer: shows an element's config or the paper's data and
    /// calls PropertyChanged after each edited value.
    /// </summary>
    public class PropertyEditor : UserControl
    {
        public PropertyGrid property;
        public EventHandler PropertyChanged;

        public PropertyEditor()
        {
            property = new PropertyGrid();
            property.Dock = DockStyle.Fill;
            property.PropertySort = PropertySort.Categorized;
            property.PropertyValueChanged += delegate
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, EventArgs.Empty);
            };
            this.Controls.Add(property);
        }

        /// <summary>
        /// A value is being edited in the grid (it has the focus), so keys belong to it.
        /// </summary>
        public bool IsProcessing
        {
            get { return property.ContainsFocus; }
        }

        public void RefreshData(object _object)
        {
            property.SelectedObject = _object;
            property.Refresh();
        }
    }
}
