using System;
using System.Runtime.InteropServices;

namespace App.Designer
{
    /// <summary>
    /// Scroll position of a window (bar 0 horizontal, 1 vertical). Native on Windows; elsewhere
    /// there is no native scroll bar to ask, so 0 and no change.
    /// </summary>
    static class Win32
    {
        private static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

        [DllImport("user32.dll", EntryPoint = "GetScrollPos")]
        private static extern int NativeGetScrollPos(IntPtr hWnd, int bar);

        [DllImport("user32.dll", EntryPoint = "SetScrollPos")]
        private static extern int NativeSetScrollPos(IntPtr hWnd, int bar, int pos, bool redraw);

        public static int GetScrollPos(IntPtr hWnd, int bar) => IsWindows ? NativeGetScrollPos(hWnd, bar) : 0;

        public static int SetScrollPos(IntPtr hWnd, int bar, int pos, bool redraw) => IsWindows ? NativeSetScrollPos(hWnd, bar, pos, redraw) : 0;
    }
}
