/*
 * Delegate type for handlers that receive one ViceController.ViceCmd command.
 */
using System.Windows.Forms;

namespace ViceDisplay
{
    public delegate void ExecutCmd(ViceController.ViceCmd cmd);
}
