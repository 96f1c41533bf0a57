using System.Collections.Generic;
using Microsoft.Common;
using Microsoft.WinControls.Composite.Common;
using WinModules.Common.SelectDialogs.Default;
using WinModules.LabelBuilder.AppFace.Child.Grid;

namespace WinModules.LabelBuilder.AppFace.Child.ImportSource
{
    /// <summary>
    /// A query of an import source: the caller's request, options, filters and, for the rows to
    /// import, the chosen record (Tag).
    /// </summary>
    public class ImportSourceQuery
    {
        private List<FilterFieldData> m_filterList = new List<FilterFieldData>();

        public object SoruceData { get; set; }

        public object OptionData { get; set; }

        public List<FilterFieldData> FilterList
        {
            get { return m_filterList; }
            set { m_filterList = value; }
        }

        public object Tag { get; set; }
    }

    /// <summary>
    /// Where the select dialogs get their records: the host hands in the concrete source.
    /// Page indexes are 1-based.
    /// </summary>
    public abstract class ImportSourceProxyBase
    {
        /// <summary>
        /// The grid presentation (a GridPresentData in Data) of the given grid.
        /// </summary>
        public abstract SQLResult<object> GetPresent(LabelBuilderGridStyleType _type, object _requestData);

        /// <summary>
        /// The navigator's blocks.
        /// </summary>
        public abstract SQLResult<List<NavigatorBlockData>> SelectNavigateSources(object _requestData);

        /// <summary>
        /// One page of records that pass the query's filters; with _isCount the total too. Null
        /// when the source cannot page.
        /// </summary>
        public abstract PaginationResult<List<object>> SelectPage(ImportSourceQuery _query, int _pageIndex, int _pageSize, bool _isCount);

        /// <summary>
        /// The rows to import for the chosen record (query.Tag).
        /// </summary>
        public abstract SQLResult<List<object>> SelectReturnResult(ImportSourceQuery _query);
    }
}
