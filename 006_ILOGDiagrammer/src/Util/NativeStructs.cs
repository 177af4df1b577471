using System;
using System.Runtime.InteropServices;

namespace ILOG.Diagrammer.Util
{
    /// <summary>Win32 constants.</summary>
    internal static class NativeMethods
    {
        /// <summary>GetWindowLong index of the owner window.</summary>
        internal const int GWL_HWNDPARENT = -8;
    }

    /// <summary>Win32 RECT.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;

        public RECT(int left, int top, int right, int bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }
    }

    /// <summary>Win32 RECT passed by reference as a class, so null can be given.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal class COMRECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;

        public COMRECT()
        {
        }

        public COMRECT(int left, int top, int right, int bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }
    }

    /// <summary>Win32 POINT.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct POINT
    {
        public int x;
        public int y;

        public POINT(int x, int y)
        {
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>Win32 MONITORINFO, passed as a class so the callee fills it.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal class MONITORINFO
    {
        public int cbSize = Marshal.SizeOf(typeof(MONITORINFO));
        public RECT rcMonitor;
        public RECT rcWork;
        public int dwFlags;
    }
}
