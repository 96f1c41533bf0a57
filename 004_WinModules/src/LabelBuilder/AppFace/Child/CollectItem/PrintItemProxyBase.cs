using System.Collections.Generic;
using Microsoft.Common;
using WinModules.LabelBuilder.AppFace.Child.Grid;

namespace WinModules.LabelBuilder.AppFace.Child.CollectItem
{
    /// <summary>
    /// Which items are asked for: those of a print set (OwnerData, the set), or at most SearchNum
    /// goods matching SearchText.
    /// </summary>
    public class PrintItemQuery
    {
        public object OwnerData { get; set; }
        public string SearchText { get; set; }
        public int SearchNum { get; set; }
    }

    /// <summary>
    /// How the print list and the search drop-down present their rows, and the mapping
    /// ("Target=Source,...") from a found row to a print-list row.
    /// </summary>
    public class PrintItemPresentData
    {
        public GridPresentData PrintListPresent { get; set; }
        public GridPresentData SearchingPresent { get; set; }
        public string SearchingMapping { get; set; }
    }

    /// <summary>
    /// The items of the print sets, handed in by the host.
    /// </summary>
    public abstract class PrintItemProxyBase
    {
        public abstract SQLResult<PrintItemPresentData> GetPresent();

        public abstract SQLResult<List<object>> Select(PrintItemQuery _query);

        public abstract SQLResult<List<object>> SelectBySearchText(PrintItemQuery _query);

        /// <summary>
        /// Adds the rows (each stamped with its set's id) to their set.
        /// </summary>
        public abstract SQLResult<object> Insert(List<object> _list, object _importOptions);

        public abstract SQLResult<object> Update(List<object> _list);

        /// <summary>
        /// Removes the rows of the set whose keys are among the comma-separated ids.
        /// </summary>
        public abstract SQLResult<object> Delete(PrintItemQuery _query, string _ids);
    }
}
