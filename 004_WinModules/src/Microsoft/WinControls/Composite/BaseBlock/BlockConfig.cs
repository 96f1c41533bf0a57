namespace Microsoft.WinControls.Composite.BaseBlock
{
    /// <summary>
    /// A navigator block: its title, the field its choice filters on and which members of the
    /// block's items give the shown text and the filter value (the item itself when empty).
    /// </summary>
    public class BlockConfig
    {
        public string Title { get; set; }

        public string FieldName { get; set; }

        public string DisplayMember { get; set; }

        public string ValueMember { get; set; }

        /// <summary>
        /// The block starts collapsed (InitEcStatus).
        /// </summary>
        public bool IsCollapsed { get; set; }
    }
}
