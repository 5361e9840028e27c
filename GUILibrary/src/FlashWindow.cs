/*
 * Flashes a window's caption and taskbar button to draw the user's eye to it, through the
 * Windows FlashWindowEx call. Elsewhere (Mono on Linux) there is no such call and nothing
 * happens.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GUILibrary
{
    public static class FlashWindow
    {
        [StructLayout(LayoutKind.Sequential)]
        struct FLASHWINFO
        {
            public uint cbSize;
            public IntPtr hwnd;
            public uint dwFlags;
            public uint uCount;
            public uint dwTimeout;
        }

        const uint FLASHW_ALL = 3;

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool FlashWindowEx(ref FLASHWINFO pwfi);

        /// <summary>
        /// Flashes the caption and taskbar button count times, ms milliseconds apart.
        /// </summary>
        public static bool Flash(Form form, uint count, uint ms)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return false;

            FLASHWINFO fi = new FLASHWINFO();
            fi.cbSize = (uint)Marshal.SizeOf(fi);
            fi.hwnd = form.Handle;
            fi.dwFlags = FLASHW_ALL;
            fi.uCount = count;
            fi.dwTimeout = ms;
            return FlashWindowEx(ref fi);
        }
    }
}
