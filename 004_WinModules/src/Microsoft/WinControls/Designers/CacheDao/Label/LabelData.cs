using System;
using System.Collections.Generic;
using Microsoft.Common;
using Microsoft.WinControls.Designers.Common;
using WinModules.LabelBuilder.AppFace.Child.Grid;

namespace Microsoft.WinControls.Designers.CacheDao.Label
{
    /// <summary>
    /// A label: its id in the store (0 until first saved), name and paper. IsNew marks a label not
    /// yet saved (a save inserts it).
    /// </summary>
    [Serializable]
    public class LabelData
    {
        public long LabelId { get; set; }

        public string LabelName { get; set; }

        public bool IsNew { get; set; }

        public PaperData PaperData { get; set; }
    }

    /// <summary>
    /// A data field the designer offers: its name on screen, the property of a printed row it
    /// prints, and as what element.
    /// </summary>
    public class FieldElementConfigData
    {
        public string DisplayName { get; set; }

        public string FieldName { get; set; }

        public DesignerElementType DesignerType { get; set; }

        public DesignerElementPresentType PresentType { get; set; }

        public bool AutoSize { get; set; }
    }

    /// <summary>
    /// How a list of labels is presented (the label select dialog's grid).
    /// </summary>
    public class LabelPresentData
    {
        public GridPresentData ListPresent { get; set; }
    }

    public class LabelQuery
    {
        public long LabelId { get; set; }
    }

    /// <summary>
    /// The designer's data, handed in by the host: the fields it offers, how labels are listed,
    /// and the labels themselves.
    /// </summary>
    public abstract class LabelProxyBase
    {
        public abstract SQLResult<List<FieldElementConfigData>> GetDesignerFields();

        public abstract SQLResult<LabelPresentData> GetPresent();

        /// <summary>
        /// All labels, in the order they were made.
        /// </summary>
        public abstract SQLResult<List<LabelData>> Select(LabelQuery _query);

        /// <summary>
        /// Stores a new label; Data is the label with its new id.
        /// </summary>
        public abstract SQLResult<LabelData> Insert(LabelData _label);

        /// <summary>
        /// Stores the name and paper of an existing label.
        /// </summary>
        public abstract SQLResult<LabelData> Update(LabelData _label);

        public abstract SQLResult<object> Delete(LabelQuery _query);
    }
}
