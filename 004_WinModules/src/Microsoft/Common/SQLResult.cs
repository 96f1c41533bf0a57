namespace Microsoft.Common
{
    /// <summary>
    /// Result of a data call: the data, or an error message with its key (a key containing
    /// "validate" marks a user input problem, anything else a runtime error).
    /// </summary>
    public class SQLResult<T>
    {
        public T Data { get; set; }

        public string ErrMessage { get; set; }

        public string ErrKey { get; set; }
    }

    /// <summary>
    /// One page of a paged query. PageIndex is 1-based; PageCount follows from TotalCount and
    /// PageSize when the source leaves it 0.
    /// </summary>
    public class PaginationResult<T> : SQLResult<T>
    {
        public int PageIndex { get; set; }

        public int PageSize { get; set; }

        public int TotalCount { get; set; }

        private int m_pageCount;

        public int PageCount
        {
            get
            {
                if (m_pageCount > 0 || PageSize <= 0)
                    return m_pageCount;
                return (TotalCount + PageSize - 1) / PageSize;
            }
            set { m_pageCount = value; }
        }
    }
}
