using System.Collections.Generic;
using Microsoft.Common;

namespace WinModules.LabelBuilder.AppFace.Child.CollectSet
{
    /// <summary>
    /// A print set: a named list of goods to print labels for.
    /// </summary>
    public class PrintSetData
    {
        public long SetId { get; set; }
        public string SetName { get; set; }
    }

    /// <summary>
    /// The print sets, handed in by the host.
    /// </summary>
    public abstract class PrintSetProxyBase
    {
        public abstract SQLResult<List<PrintSetData>> Select();

        /// <summary>
        /// Stores the set (when given) and its items as they are now.
        /// </summary>
        public abstract SQLResult<object> Update(object _set, object _items);
    }
}
