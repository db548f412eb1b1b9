// The EA stand-in's side of the user32 stand-in (stubs/user32/user32.c): it answers the Windows
// desktop calls from the controls of the open forms, so that the presenter's own code finds the
// diagram view by its class name and text, captures it from the screen and scrolls it.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace EA
{
    static class User32
    {
        private const uint WM_GETTEXT = 0x000D;
        private const uint WM_HSCROLL = 0x0114;
        private const uint WM_VSCROLL = 0x0115;

        public delegate bool EnumProc(IntPtr window, IntPtr param);
        private delegate bool EnumChildWindowsCall(IntPtr parent, EnumProc proc, IntPtr param);
        private delegate IntPtr GetClassNameCall(IntPtr window, IntPtr name, int capacity);
        private delegate IntPtr SendMessageCall(IntPtr window, uint message, IntPtr wParam, IntPtr lParam);
        private delegate bool GetWindowRectCall(IntPtr window, IntPtr rect);
        private delegate bool GetScrollInfoCall(IntPtr window, int bar, IntPtr info);

        // Kept here, so that the collector leaves the delegates that user32 calls alive.
        private static readonly Delegate[] calls = { new EnumChildWindowsCall(EnumChildWindows), new GetClassNameCall(GetClassName), new SendMessageCall(SendMessage), new GetWindowRectCall(GetWindowRect), new GetScrollInfoCall(GetScrollInfo) };

        [DllImport("user32.dll")]
        private static extern void user32_connect(IntPtr enumChildren, IntPtr className, IntPtr message, IntPtr rect, IntPtr scroll);

        public static void Connect()
        {
            try
            {
                IntPtr[] pointers = calls.Select(Marshal.GetFunctionPointerForDelegate).ToArray();
                user32_connect(pointers[0], pointers[1], pointers[2], pointers[3], pointers[4]);
            }
            catch (DllNotFoundException)
            {
            }
        }

        /// <summary>
        /// The parent argument is ignored: every control of every open form is offered to proc,
        /// depth first, unlike Windows, where EnumChildWindows visits only the descendants of the
        /// given parent.
        /// </summary>
        private static bool EnumChildWindows(IntPtr parent, EnumProc proc, IntPtr param)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!Enum(form, proc, param))
                {
                    break;
                }
            }
            return true;
        }

        private static bool Enum(Control parent, EnumProc proc, IntPtr param)
        {
            foreach (Control control in parent.Controls.Cast<Control>().ToList())
            {
                if (!proc(control.Handle, param) || !Enum(control, proc, param))
                {
                    return false;
                }
            }
            return true;
        }

        private static IntPtr Write(string text, IntPtr buffer, int capacity)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            int length = Math.Min(bytes.Length, capacity - 1);
            Marshal.Copy(bytes, 0, buffer, length);
            Marshal.WriteByte(buffer, length, 0);
            return (IntPtr)length;
        }

        private static IntPtr GetClassName(IntPtr window, IntPtr name, int capacity)
        {
            Control control = Control.FromHandle(window);
            return Write(control is DiagramView ? "AfxFrameOrView90su" : control.GetType().Name, name, capacity);
        }

        private static IntPtr SendMessage(IntPtr window, uint message, IntPtr wParam, IntPtr lParam)
        {
            Control control = Control.FromHandle(window);
            DiagramView view = control as DiagramView;
            if (message == WM_GETTEXT)
            {
                return Write(control.Text, lParam, wParam.ToInt32());
            }
            if ((message == WM_VSCROLL || message == WM_HSCROLL) && !object.Equals(view, null))
            {
                // wParam 0 is a line up (left), 1 a line down (right).
                view.ScrollLine(message == WM_VSCROLL, wParam.ToInt32() == 0 ? -1 : 1);
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Gives the client area in screen coordinates, unlike Windows, where GetWindowRect
        /// includes the window's borders and other non-client area.
        /// </summary>
        private static bool GetWindowRect(IntPtr window, IntPtr rect)
        {
            Control control = Control.FromHandle(window);
            System.Drawing.Rectangle bounds = control.RectangleToScreen(control.ClientRectangle);
            Marshal.Copy(new[] { bounds.Left, bounds.Top, bounds.Right, bounds.Bottom }, 0, rect, 4);
            return true;
        }

        /// <summary>
        /// Writes all five values whatever fMask asks for, with the minimum fixed at 0, unlike
        /// Windows, which fills only the fields that the mask selects.
        /// </summary>
        private static bool GetScrollInfo(IntPtr window, int bar, IntPtr info)
        {
            DiagramView view = Control.FromHandle(window) as DiagramView;
            if (object.Equals(view, null))
            {
                return false;
            }
            bool vertical = bar == 1;
            // nMin, nMax, nPage, nPos and nTrackPos follow cbSize and fMask.
            int position = vertical ? -view.AutoScrollPosition.Y : -view.AutoScrollPosition.X;
            int maximum = vertical ? view.DisplayRectangle.Height : view.DisplayRectangle.Width;
            int page = vertical ? view.ClientSize.Height : view.ClientSize.Width;
            Marshal.Copy(new[] { 0, maximum, page, position, position }, 0, info + 8, 5);
            return true;
        }
    }
}
