namespace Microsoft.WinControls.Composite.Common
{
    /// <summary>
    /// One filter condition: the field and the value it must have (or contain, for text
    /// searches: the data source decides).
    /// </summary>
    public class FilterFieldData
    {
        public string FieldName { get; set; }

        public object FieldValue { get; set; }
    }
}
