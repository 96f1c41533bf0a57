/*
 * Declares P/Invoke bindings to user32: FindWindow returns IntPtr.Zero when no window matches, and
 * SetForegroundWindow returns false when refused.
 */
using System;
using System.Runtime.InteropServices;

namespace DalreVo
{
    public class SINativeMethods
    {
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
    }
}
