using System;
using System.Globalization;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ILOG.Diagrammer.Util {
    /// <exclude/>
    [EditorBrowsable(EditorBrowsableState.Never), 
        SecurityPermissionAttribute(SecurityAction.Assert, Flags=SecurityPermissionFlag.UnmanagedCode)]
    internal sealed class UnsafeNativeMethods
    {
        /// <summary>
        /// Private constructor so the class is never instantiated; it only holds static native
        /// entry points.
        /// </summary>
        private UnsafeNativeMethods()
        {
        }

        /// <summary>
        /// Returns the handle of the desktop window, which is the root of every window hierarchy.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetDesktopWindow")]
        public static extern IntPtr GetDesktopWindow();
        /// <summary>
        /// fdwOptions is passed straight through as the native flag set; hrgnclip may be
        /// IntPtr.Zero when no clip region is wanted.
        /// </summary>
        [DllImport("user32", EntryPoint = "GetDCEx")]
        public static extern IntPtr GetDCEx(IntPtr hwnd, IntPtr hrgnclip, int fdwOptions);
        /// <summary>
        /// Fills rc with the window bounds in screen coordinates; a zero return means the call
        /// failed and rc is not meaningful.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        public static extern int GetWindowRect(IntPtr hwnd, ref RECT rc);
        /// <summary>
        /// A DC obtained here covers the whole window, including the non-client area, and must be
        /// given back with ReleaseDC.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowDC")]
        public static extern IntPtr GetWindowDC(IntPtr hwnd);
        /// <summary>
        /// Must be called once for every DC obtained from GetWindowDC or GetDCEx, with the same
        /// window handle that was used to get it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        public static extern IntPtr ReleaseDC(IntPtr hwnd, IntPtr hdc);

        /// <summary>
        /// The scroll and clip rectangles are passed by reference, so the caller's RECT values are
        /// handed to the native call as they are.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ScrollWindow")]
        public static extern bool ScrollWindow(IntPtr hWnd, int nXAmount, int nYAmount, 
            ref RECT rectScrollRegion, ref RECT rectClip);

        /// <summary>
        /// rectScrollRegion is passed as a COMRECT object rather than by ref, so a null reference
        /// can stand for "whole client area".
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ScrollWindowEx")]
        public static extern int ScrollWindowEx(
                                IntPtr hWnd,
                                int dx,
                                int dy,
                                COMRECT rectScrollRegion,
                                ref RECT rectClip,
                                IntPtr hrgnUpdate,
                                ref RECT prcUpdate,
                                uint flags);

        /// <summary>
        /// type is passed through as the native sound type code.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "MessageBeep")]
        public static extern bool MessageBeep(int type);

        /// <summary>
        /// pHandles is declared as an int rather than a pointer, so callers can only pass a zero
        /// handle array, which fits nCount of 0.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "MsgWaitForMultipleObjects")]
        public static extern int MsgWaitForMultipleObjects(int nCount, int pHandles, bool bWaitAll,
            int dwMilliseconds, int dwWakeMask);

        #region gdi32

        /// <summary>
        /// nIndex selects which device capability is returned; the result is a plain integer whose
        /// meaning depends on that index.
        /// </summary>
        // GetDeviceCaps indexes (wingdi.h).
        public const int HORZSIZE = 4;
        public const int VERTSIZE = 6;
        public const int HORZRES = 8;
        public const int VERTRES = 10;
        public const int PHYSICALOFFSETX = 112;
        public const int PHYSICALOFFSETY = 113;

        [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
        public static extern int GetDeviceCaps([In] IntPtr hDc, [In] int nIndex);

        /// <summary>
        /// The DeleteObject function deletes a logical pen, brush, font, bitmap, region, or palette, freeing all system resources 
        /// associated with the object. After the object is deleted, the specified handle is no longer valid.
        /// </summary>
        /// <param name="hobject">Handle to a logical pen, brush, font, bitmap, region, or palette to delete</param>
        /// <returns>If the function succeeds, the return value is nonzero.</returns>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject([In] IntPtr hobject);

        /// <summary>
        /// The returned region handle is owned by the caller and must be released with
        /// DeleteObject.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateRectRgn(
            [In] int nLeftRect,     
            [In] int nTopRect,      
            [In] int nRightRect,    
            [In] int nBottomRect);

        /// <summary>
        /// Selects a region as the current clipping region for a specified device context.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern int SelectClipRgn([In] IntPtr hdc, [In] IntPtr hrgn);

        /// <summary>
        /// The returned level can later be passed to RestoreDC; zero means the state was not saved.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern int SaveDC([In] IntPtr hdc);

        /// <summary>
        /// Restoring to a level also discards every state saved after that level.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool RestoreDC([In] IntPtr hdc, int nSaveDC);

        /// <summary>
        /// The mapping mode must be set before the viewport and window extents, because extents are
        /// ignored in modes that fix the scale.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern int SetMapMode([In] IntPtr hdc, int fnMapMode);

        /// <summary>
        /// lpPoint may be IntPtr.Zero when the previous origin is not needed.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern int SetViewportOrgEx(
            [In] IntPtr hdc,         
            [In] int x,              
            [In] int y,              
            [In] IntPtr lpPoint);

        /// <summary>
        /// The ratio of viewport extent to window extent sets the scale of the logical-to-device
        /// mapping.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern int SetViewportExtEx(
            [In] IntPtr hdc,         // device context handle 
            [In] int xExtent,        // new horizontal extent of viewport 
            [In] int yExtent,        // new vertical extent of viewport 
            [In] IntPtr lpSize);

        /// <summary>
        /// Works together with SetViewportOrgEx: the window origin is mapped onto the viewport
        /// origin.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern int SetWindowOrgEx(
            [In] IntPtr hdc,         // device context handle 
            [In] int x,              // new x-coordinate of window origin 
            [In] int y,              // new y-coordinate of window origin 
            [In] IntPtr lpPoint);

        /// <summary>
        /// Paired with SetViewportExtEx; one side alone does not define the scale.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern int SetWindowExtEx(
            [In] IntPtr hdc,         // device context handle 
            [In] int xExtent,        // new x-coordinates of window extents 
            [In] int yExtent,        // new y-coordinates of window extents 
            [In] IntPtr lpSize);

        #endregion

        /// <summary>
        /// cmdShow is a short here, so only show-command values that fit in 16 bits can be passed.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern int ShowWindow(IntPtr hWnd, short cmdShow);

        /// <summary>
        /// pvParam is passed by ref as an IntPtr, so this overload suits actions whose value fits
        /// in a pointer-sized field.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern bool SystemParametersInfo(
            [In] int uiAction,
            [In] int uiParam,
            ref IntPtr pvParam,
            [In] int fWinIni);

        #region uxtheme
        /// <summary>
        /// str is the theme class list; the handle returned must be released with CloseThemeData,
        /// and a zero handle means no theme data.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint = "OpenThemeData", CharSet = CharSet.Auto)]
        public extern static IntPtr OpenThemeData(
            [In] IntPtr hWnd,
            [In] string str);

        /// <summary>
        /// Takes the theme handle from OpenThemeData, not a window handle, despite the parameter
        /// name.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint = "CloseThemeData", CharSet = CharSet.Auto)]
        public extern static int CloseThemeData(
            [In] IntPtr hWnd);

        /// <summary>
        /// pClipRect limits drawing to a part of pRect; both are passed by reference.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint = "DrawThemeBackground", CharSet = CharSet.Auto)]
        public extern static int DrawThemeBackground(
            [In] IntPtr hTheme,
            [In] IntPtr hdc,
            [In] int iPartId,
            [In] int iStateId,
            ref RECT pRect,
            ref RECT pClipRect);

        /// <summary>
        /// Passing strings here changes which visual style the window uses.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint = "SetWindowTheme", CharSet = CharSet.Auto)]
        public extern static int SetWindowTheme(
            [In] IntPtr hWnd,
            [In] string appName,
            [In] string className);

        /// <summary>
        /// Reports whether the application uses visual styles; IsThemeActive reports the same for
        /// the system as a whole.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint = "IsAppThemed", CharSet = CharSet.Auto)]
        public extern static bool IsAppThemed();

        [DllImport("uxtheme.dll", EntryPoint = "IsThemeActive", CharSet = CharSet.Auto)]
        public extern static bool IsThemeActive();

        /// <summary>
        /// Returns the flag set that controls where visual styles are applied in this application.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint = "GetThemeAppProperties", CharSet = CharSet.Auto)]
        public extern static int GetThemeAppProperties();
        #endregion

        #region Primary Method
        /// <summary>
        /// The serial number is returned through VolumeSerialNumber; the name buffers only need to
        /// be big enough for the native call.
        /// </summary>
        [DllImport("kernel32.dll")]  
        private static extern long GetVolumeInformation(      
            string PathName,  
            System.Text.StringBuilder VolumeNameBuffer,       
            uint VolumeNameSize,      
            ref uint VolumeSerialNumber, 
            ref uint MaximumComponentLength,              
            ref uint FileSystemFlags,       
            System.Text.StringBuilder FileSystemNameBuffer,       
            uint FileSystemNameSize);
        
        /// <summary>
        /// PathName must be a root path such as "C:\\"; the result is a numeric drive type code.
        /// </summary>
        [DllImport("kernel32.dll")]  
        private static extern int GetDriveType(  
            string PathName);

        /// <summary>
        /// Returns the volume serial number of the given drive as lowercase hex with no leading
        /// zeros, for example 0x1A2B3C4D becomes "1a2b3c4d".
        /// </summary>
        public static string GetVolumeSerial(string strDriveLetter)  
        {  
            // Starts at zero so that, if the native call fails and leaves it untouched, the result
            // is "0".
            uint serNum = 0; 
            
            uint maxCompLen = 0;  
            StringBuilder VolLabel = new StringBuilder(256);
            uint VolFlags = 0;  
            StringBuilder FSName = new StringBuilder(256); 
            // The drive letter alone is not a valid root; "C" becomes "C:\\".
            strDriveLetter += ":\\";  
            
            GetVolumeInformation(strDriveLetter, VolLabel, (uint)VolLabel.Capacity,  
                ref serNum, ref maxCompLen, ref VolFlags, FSName, (uint)FSName.Capacity);  
            

            // Invariant culture keeps the hex text the same on every locale, because
            // Key.ValidHostID compares it with text from a license key.
            return serNum.ToString("x",CultureInfo.InvariantCulture);
        }  

        /// <summary>
        /// Only drives that report type 3 count, so removable, network and CD drives are skipped.
        /// </summary>
        private static bool IsHardDrive(char drive)
        {
            int type = GetDriveType(drive+":\\");
            // 3 means hard drive
            return (type == 3); 
        }

        /// <summary>
        /// Drives are tried in a fixed order, C then A then D, so the same machine always yields
        /// the same ID; "ffffffff" is returned when none of them qualifies.
        /// </summary>
        public static string GetHostID()  
        {  
            // Changing this order or the fallback value would change the host ID that node-bound
            // license keys are checked against.
            if (IsHardDrive('C'))
                return GetVolumeSerial("C");
            else if (IsHardDrive('A'))
                return GetVolumeSerial("A");
            else if (IsHardDrive('D'))
                return GetVolumeSerial("D");
            else return "ffffffff";
 
        }
        #endregion

        /// <summary>
        /// Gets the monitor that has this point.
        /// </summary>
        [DllImport("user32", EntryPoint = "MonitorFromPoint")]
        public static extern IntPtr MonitorFromPoint(POINT p, int mode);

        /// <summary>
        /// info is an [Out] class instance, so the native call fills the managed object in place.
        /// </summary>
        [DllImport("user32", EntryPoint = "GetMonitorInfo")]
        static extern IntPtr GetMonitorInfo([In]IntPtr monitor, [Out] MONITORINFO info);

        /// <summary>
        /// For Retrieving working area
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static Rectangle GetWorkingArea(Point p)
        {
            // Finds the monitor that holds the point; the mode value chooses which monitor is used
            // when no monitor contains it.
            IntPtr monitorhandle = MonitorFromPoint(new POINT(p.X, p.Y), 2);
            MONITORINFO info = new MONITORINFO();
            // The return value is not checked, so if the call fails the result comes from the
            // values the new MONITORINFO was created with.
            UnsafeNativeMethods.GetMonitorInfo(monitorhandle, info);
            
            // rcWork is the work area, which leaves out the taskbar and docked toolbars.
            return Rectangle.FromLTRB(
                info.rcWork.left,
                info.rcWork.top,
                info.rcWork.right,
                info.rcWork.bottom);
        }

        /// <summary>
        ///  Used to determine if one IntPtr owns another
        /// </summary>
        /// <param name="hWndOwner"></param>
        /// <param name="hWndDescendant"></param>
        /// <returns></returns>
        public static bool WindowOwnsWindow(IntPtr hWndOwner, IntPtr hWndDescendant) 
        {
            // A window counts as owning itself.
            if (hWndDescendant == hWndOwner) {
                return true;
            }
            // Walks up the owner chain one step at a time until it reaches the owner or a window
            // with no owner.
            while(hWndDescendant != IntPtr.Zero) {
                // GWL_HWNDPARENT yields the owner window here, not the child-parent link.
                hWndDescendant = GetWindowLong(new HandleRef(null, hWndDescendant), NativeMethods.GWL_HWNDPARENT);
            if (hWndDescendant == IntPtr.Zero) {
                return false;
            }
            if (hWndDescendant == hWndOwner) {
                return true;
            }
        }
            return false;
        }

        /// <summary>
        ///     Sets the window style information.  Poorly named because returns the 
        ///     PREVIOUS style information - NOT GetLong.
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="nIndex"></param>
        /// <param name="dwLong"></param>
        /// <returns></returns>
        public static IntPtr SetWindowLong(HandleRef hWnd, int nIndex, HandleRef dwLong) 
        {
            // Pointer size picks the entry point: 4 bytes means a 32-bit process, which only has
            // SetWindowLong; 64-bit processes need SetWindowLongPtr.
            if (IntPtr.Size == 4) 
                return SetWindowLong32(hWnd, nIndex, dwLong);
            return SetWindowLongPtr64(hWnd, nIndex, dwLong);
        }

        /// <summary>
        ///     Obtains window information that is stored by the system 
        ///     for a given window handle.        
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public static IntPtr GetWindowLong(HandleRef hWnd, int nIndex) 
        {
            // Same pointer-size switch as SetWindowLong, so the call works in both 32-bit and
            // 64-bit processes.
            if (IntPtr.Size == 4)  
            {
                return GetWindowLong32(hWnd, nIndex);
            }
            else 
            {
                return GetWindowLongPtr64(hWnd, nIndex);
            }
        }

        /// <summary>
        ///     Sets the window style information.  Poorly named because returns the 
        ///     PREVIOUS style information - NOT GetLong.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowLong", CharSet = CharSet.Auto)]
        public static extern IntPtr SetWindowLong32(HandleRef hWnd, int nIndex, HandleRef dwNewLong);
        
        /// <summary>
        ///     Sets the window style information.  Poorly named because returns the 
        ///     PREVIOUS style information - NOT GetLong.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowLongPtr", CharSet = CharSet.Auto)]
        public static extern IntPtr SetWindowLongPtr64(HandleRef hWnd, int nIndex, HandleRef dwNewLong);

        /// <summary>
        ///     Sets the window to be a child of the specified IntPtr.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetParent", CharSet = CharSet.Auto)]
        public static extern IntPtr SetParent(HandleRef hWndChild, HandleRef hWndNewParent);
        
        /// <summary>
        ///     Obtains window information that is stored by the system 
        ///     for a given window handle.        
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowLong", CharSet = CharSet.Auto)]
        public static extern IntPtr GetWindowLong32(HandleRef hWnd, int nIndex);
        
        /// <summary>
        ///     Obtains window information that is stored by the system 
        ///     for a given window handle.        
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowLongPtr", CharSet = CharSet.Auto)]
        public static extern IntPtr GetWindowLongPtr64(HandleRef hWnd, int nIndex);

        /// <include file='doc\UnsafeNativeMethods.uex' path='docs/doc[@for="UnsafeNativeMethods.SetActiveWindow"]/*' />
        [DllImport("user32.dll", ExactSpelling=true, CharSet=CharSet.Auto)]
        public static extern IntPtr SetActiveWindow(HandleRef hWnd);

        /// <include file='doc\UnsafeNativeMethods.uex' path='docs/doc[@for="UnsafeNativeMethods.GetCapture"]/*' />
        [DllImport("user32.dll", CharSet=CharSet.Auto)]
        public static extern IntPtr GetCapture();

        /// <include file='doc\UnsafeNativeMethods.uex' path='docs/doc[@for="UnsafeNativeMethods.ReleaseCapture"]/*' />
        [DllImport("user32.dll", CharSet=CharSet.Auto)]
        public static extern bool ReleaseCapture();

        /// <include file='doc\UnsafeNativeMethods.uex' path='docs/doc[@for="UnsafeNativeMethods.SendMessage"]/*' />
        [DllImport("user32.dll", CharSet=CharSet.Auto)]
        public static extern IntPtr SendMessage(HandleRef hWnd, int msg, int wParam, int lParam);

        /// <summary>
        /// Returns the focus window of the calling thread only; it can be zero when another
        /// thread's window has focus.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling=true, CharSet=CharSet.Auto)]
        public static extern IntPtr GetFocus();

        /// <summary>
        /// Returns the active window of the calling thread's message queue, or zero when there is
        /// none.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern IntPtr GetActiveWindow();
    }

}
