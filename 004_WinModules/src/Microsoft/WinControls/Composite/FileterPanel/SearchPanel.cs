using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Composite.FileterPanel
{
    /// <summary>
    /// The strip that holds a dialog's search fields.
    /// </summary>
    public class SearchPanel : Panel
    {
        public SearchPanel()
        {
            this.BackColor = Color.White;
        }
    }
}
