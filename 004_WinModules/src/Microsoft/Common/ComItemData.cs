namespace Microsoft.Common.ShareModel
{
    /// <summary>
    /// A text/value pair for combo boxes and lists.
    /// </summary>
    public class ComItemData
    {
        public string Text { get; set; }

        public string Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}

namespace Microsoft.Common.Enums
{
}
