using System;
using System.Collections.Generic;
using Microsoft.WinControls.Default.DataGrid;

namespace WinModules.LabelBuilder.AppFace.Child.Grid
{
    /// <summary>
    /// Which grid a data source is asked to present.
    /// </summary>
    public enum LabelBuilderGridStyleType
    {
        NavigatorChecked,
        NavigatorUnchecked,
        Import_Order
    }

    /// <summary>
    /// How a grid presents a data source's rows: the row class, the field that holds the parent
    /// id, the check and key fields and the columns.
    /// </summary>
    public class GridPresentData
    {
        private List<GridColumnStyle> m_columns = new List<GridColumnStyle>();

        public Type DataObjectType { get; set; }

        public string ParentName { get; set; }

        public string CheckColumnName { get; set; }

        public string PrimaryKeyField { get; set; }

        public List<GridColumnStyle> Columns
        {
            get { return m_columns; }
            set { m_columns = value; }
        }
    }
}
