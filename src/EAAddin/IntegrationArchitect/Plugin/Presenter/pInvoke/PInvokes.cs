/*
 * Declares the user32 functions, constants and structures for finding a window and driving its
 * scroll bars from outside it. GetChildWindows collects every descendant handle of a parent
 * window. GetClassName and WM_GETTEXT can then tell the handles apart, and GetWindowRect gives a
 * window's screen rectangle. GetScrollInfo and SetScrollInfo read and write a bar's range and
 * position, and WM_HSCROLL and WM_VSCROLL ask the window itself to scroll.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.pInvoke
{
    /// <summary>
    /// The user32 declarations used to drive the diagram window.
    /// </summary>
    static class PInvokes
    {
        public const uint SIF_POS = 0x4;
        public const uint SIF_ALL = 0x17;
        public const uint WM_GETTEXT = 0x000D;
        public const uint WM_HSCROLL = 0x0114;
        public const uint WM_VSCROLL = 0x0115;

        /// <summary>
        /// Scroll bars, and the scroll request codes of WM_HSCROLL and WM_VSCROLL
        /// </summary>
        public enum SB
        {
            /// <summary>
            /// The bar selectors (the fnBar argument) and the scroll request codes (the low word of
            /// wParam in WM_HSCROLL and WM_VSCROLL) share the values 0 and 1. Horz equals LineUp
            /// and Vertical equals LineDown, so the name used only documents the intent.
            /// </summary>
            Horz = 0,
            Vertical = 1,
            LineUp = 0,
            LineDown = 1
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// The field order must match the native SCROLLINFO. Set cbSize to Marshal.SizeOf of this
        /// struct and set fMask to the fields wanted, SIF_POS or SIF_ALL, before calling
        /// GetScrollInfo or SetScrollInfo.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SCROLLINFO
        {
            public uint cbSize;
            public uint fMask;
            public int nMin;
            public int nMax;
            public uint nPage;
            public int nPos;
            public int nTrackPos;
        }

        public delegate bool EnumWindowProc(IntPtr hWnd, IntPtr parameter);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool EnumChildWindows(IntPtr hWndParent, EnumWindowProc lpEnumFunc, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        /// <summary>
        /// With WM_GETTEXT, wParam carries the StringBuilder's capacity in characters, and the
        /// window text is copied into the builder.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, StringBuilder lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetScrollInfo(IntPtr hWnd, SB fnBar, ref SCROLLINFO lpsi);

        [DllImport("user32.dll")]
        public static extern int SetScrollInfo(IntPtr hWnd, SB fnBar, ref SCROLLINFO lpsi, bool fRedraw);

        /// <summary>
        /// Lists the child windows of a window
        /// </summary>
        /// <param name="parent">The parent window</param>
        /// <returns>The handles of the child windows</returns>
        public static List<IntPtr> GetChildWindows(IntPtr parent)
        {
            List<IntPtr> result = new List<IntPtr>();
            // The list passes through the native lParam as an IntPtr, and EnumWindow turns it
            // back. Freeing the handle in finally releases it even if the enumeration throws.
            GCHandle listHandle = GCHandle.Alloc(result);
            try
            {
                // EnumChildWindows also visits the children of children, so the list holds every
                // descendant, not just the direct children.
                EnumChildWindows(parent, new EnumWindowProc(EnumWindow), GCHandle.ToIntPtr(listHandle));
            }
            finally
            {
                listHandle.Free();
            }
            return result;
        }

        private static bool EnumWindow(IntPtr handle, IntPtr pointer)
        {
            List<IntPtr> list = GCHandle.FromIntPtr(pointer).Target as List<IntPtr>;
            list.Add(handle);
            // Returning true lets the enumeration go on to the next window; false would stop it.
            return true;
        }
    }
}
