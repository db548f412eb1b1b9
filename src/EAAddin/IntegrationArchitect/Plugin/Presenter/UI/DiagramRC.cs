/*
 * Finds the diagram window by its title inside the current process, then drives it through Win32
 * calls. The found handle is shared by all the methods. Its screen rectangle feeds CaptureSlide,
 * which grabs that area of the screen as a 120-pixel-high JPEG thumbnail, while ReadScrollInfo and
 * the scroll methods read and step its scroll bars. ScrollToPos moves the view toward a target
 * with single-line scroll messages until it is close, stalls, or five seconds pass.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using EA;
using System.Drawing;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.pInvoke;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.UI
{
    class DiagramRC
    {
        /// <summary>
        /// Zero until a matching window is found; most methods do nothing while it is zero.
        /// </summary>
        private IntPtr diagramPtr = IntPtr.Zero;
        private Rectangle diagramSize = new Rectangle();
        private string title = string.Empty;

        public DiagramRC(string title)
        {
            this.title = title;
            RefreshDiagramPointer();
        }

        private static MemoryStream GetThumb(Image img)
        {
            // Example: an 800 by 600 capture gives a ratio of 1.333 and a 160 by 120 thumbnail.
            // The returned stream belongs to the caller and is left positioned at its end after
            // Save.
            double ratio = (double)img.Width / img.Height;
            using (System.Drawing.Image scaledImg = img.GetThumbnailImage(Convert.ToInt32(ratio * 120), 120, null, System.IntPtr.Zero))
            {
                using (System.Drawing.Image bitmap = new System.Drawing.Bitmap(scaledImg))
                {
                    System.IO.MemoryStream memStream = new System.IO.MemoryStream();
                    bitmap.Save(memStream, ImageFormat.Jpeg);
                    return memStream;
                }
            }
        }

        public void RefreshDiagramPointer()
        {
            StringBuilder className = new StringBuilder(100);
            StringBuilder windowText = new StringBuilder(250);
            Process p = Process.GetCurrentProcess();
            p.Refresh();
            List<IntPtr> windows = PInvokes.GetChildWindows(p.MainWindowHandle);

            foreach (IntPtr h in windows)
            {
                if (!PInvokes.GetClassName(h, className, className.Capacity).Equals(IntPtr.Zero))
                {
                    PInvokes.SendMessage(h, PInvokes.WM_GETTEXT, (IntPtr)windowText.Capacity, windowText);
                    // Both the window text and the class name must match. The loop does not break,
                    // so the last matching window wins, and with no match the previous handle is
                    // kept.
                    if (string.Equals(windowText.ToString(), title) && className.ToString().Equals("AfxFrameOrView90su"))
                    {
                        this.diagramPtr = h;
                        RefreshDiagramSize();
                    }
                }
            }
        }

        public void RefreshDiagramSize()
        {
            PInvokes.RECT rect;
            if (!this.diagramPtr.Equals(IntPtr.Zero))
            {
                if (PInvokes.GetWindowRect(this.diagramPtr, out rect))
                {
                    // Example: Left 100, Top 50, Right 900, Bottom 650 gives a rectangle at (100,
                    // 50) sized 800 by 600 in screen coordinates; if the call fails, the previous
                    // size stays.
                    this.diagramSize.X = rect.Left;
                    this.diagramSize.Y = rect.Top;
                    this.diagramSize.Width = rect.Right - rect.Left;
                    this.diagramSize.Height = rect.Bottom - rect.Top;
                }
            }
        }

        public MemoryStream CaptureSlide()
        {
            // Without a diagram window there is nothing to capture, and the slide gets no thumbnail.
            if (this.diagramPtr.Equals(IntPtr.Zero))
            {
                return null;
            }
            // Reading the rectangle again first keeps the capture aligned after the window has
            // moved or been resized.
            RefreshDiagramSize();
            using (Bitmap screenShot = new Bitmap(this.diagramSize.Width, this.diagramSize.Height, PixelFormat.Format32bppArgb))
            using (Graphics g = Graphics.FromImage(screenShot))
            {
                // CopyFromScreen copies whatever is visible at those screen coordinates, including
                // any window lying over the diagram.
                g.CopyFromScreen(this.diagramSize.X, this.diagramSize.Y, 0, 0, this.diagramSize.Size, CopyPixelOperation.SourceCopy);
                return GetThumb(screenShot);
            }
        }

        /// <summary>
        /// The Rectangle is only a container: X and Y hold the horizontal and vertical scroll
        /// positions, and Width and Height hold the horizontal and vertical maxima. Without a
        /// handle, or on any exception, an empty rectangle is returned.
        /// </summary>
        public Rectangle ReadScrollInfo()
        {
            try
            {
                if (!this.diagramPtr.Equals(IntPtr.Zero))
                {
                    PInvokes.SCROLLINFO info = new PInvokes.SCROLLINFO();
                    // Win32 requires cbSize to hold the structure size, and SIF_ALL asks for
                    // range, page and position together.
                    info.cbSize = (uint)Marshal.SizeOf(info);
                    info.fMask = PInvokes.SIF_ALL;
                    PInvokes.GetScrollInfo(this.diagramPtr, PInvokes.SB.Vertical, ref info);

                    PInvokes.SCROLLINFO infoX = new PInvokes.SCROLLINFO();
                    infoX.cbSize = (uint)Marshal.SizeOf(infoX);
                    infoX.fMask = PInvokes.SIF_ALL;
                    PInvokes.GetScrollInfo(this.diagramPtr, PInvokes.SB.Horz, ref infoX);
                    return new Rectangle(infoX.nPos, info.nPos,infoX.nMax, info.nMax);
                }
            }
            catch
            {
            }
            return new Rectangle();
        }

        public void ScrollToPos(Point newPos)
        {
            this.RunTo(newPos);
        }

        /// <summary>
        /// Method to jump to a new position
        /// </summary>
        /// <param name="newPos">position to jump to</param>
        private void JumpTo(Point newPos)
        {
            // Sets both scroll bar positions directly in one step, vertical first, with redraw
            // requested; it does not check the handle, and errors are swallowed.
            try
            {
                PInvokes.SCROLLINFO info = new PInvokes.SCROLLINFO();
                info.cbSize = (uint)Marshal.SizeOf(info);
                info.fMask = PInvokes.SIF_POS;
                info.nPos = newPos.Y;
                PInvokes.SetScrollInfo(this.diagramPtr, PInvokes.SB.Vertical, ref info, true);

                PInvokes.SCROLLINFO infoX = new PInvokes.SCROLLINFO();
                infoX.cbSize = (uint)Marshal.SizeOf(infoX);
                infoX.fMask = PInvokes.SIF_POS;
                infoX.nPos = newPos.X;
                PInvokes.SetScrollInfo(this.diagramPtr, PInvokes.SB.Horz, ref infoX, true);
            }
            catch
            {
            }
        }

        private void RunTo(Point newPos)
        {
            // Positions are compared in units of ten scroll steps, so the loop ends once both axes
            // are within one unit, up to 19 raw steps from the target.
            newPos.X = newPos.X / 10;
            newPos.Y = newPos.Y / 10;
            Rectangle oldPos = this.ReadScrollInfo();
            oldPos.X = oldPos.X / 10;
            oldPos.Y = oldPos.Y / 10;
            DateTime timeOut = DateTime.Now.AddSeconds(5);
            // Seeding lastPos with the target means the first pass cannot stop on the stall check,
            // because the loop only runs while the current position is more than one unit away.
            Point lastPos = newPos;
            while (Math.Abs(oldPos.X - newPos.X) > 1 || Math.Abs(oldPos.Y - newPos.Y) > 1)
            {
                // lastPos holds the position read before the previous scroll and oldPos the one
                // read after it; if they are equal, the view did not move, for example at the end
                // of a scroll bar, and the method gives up.
                if (lastPos.Equals(oldPos.Location))
                {
                    return;
                }
                else
                {
                    lastPos = this.ReadScrollInfo().Location;
                    lastPos.X = lastPos.X / 10;
                    lastPos.Y = lastPos.Y / 10;
                    if(timeOut < DateTime.Now)
                    {
                        return;
                    }
                }
                // Example: a target of 250 becomes 25 and a current position of 100 becomes 10, so
                // dx is -15 and one line right is sent; the vertical axis is handled the same way
                // in the same pass.
                int dx = oldPos.X - newPos.X;
                if (dx > 1)
                {
                    this.ScrollLeft();
                }
                else if (dx < -1)
                {
                    this.ScrollRight();
                }

                int dy = oldPos.Y - newPos.Y;
                if (dy > 1)
                {
                    this.ScrollUp();
                }
                else if (dy < -1)
                {
                    this.ScrollDown();
                }
                oldPos = this.ReadScrollInfo();
                oldPos.X = oldPos.X / 10;
                oldPos.Y = oldPos.Y / 10;
                
            }
        }

        public void ScrollDown()
        {
            if (!diagramPtr.Equals(System.IntPtr.Zero))
            {
                PInvokes.SendMessage(diagramPtr, PInvokes.WM_VSCROLL, (System.IntPtr)PInvokes.SB.LineDown, System.IntPtr.Zero);
            }
        }
        public void ScrollUp()
        {
            if (!diagramPtr.Equals(System.IntPtr.Zero))
            {
                PInvokes.SendMessage(diagramPtr, PInvokes.WM_VSCROLL, (System.IntPtr)PInvokes.SB.LineUp, System.IntPtr.Zero);
            }
        }
        public void ScrollLeft()
        {
            if (!diagramPtr.Equals(System.IntPtr.Zero))
            {
                // Win32 shares codes between directions, so for WM_HSCROLL SB_LINEUP also means
                // line left and SB_LINEDOWN means line right.
                PInvokes.SendMessage(diagramPtr, PInvokes.WM_HSCROLL, (System.IntPtr)PInvokes.SB.LineUp, System.IntPtr.Zero);
            }
        }
        public void ScrollRight()
        {
            if (!diagramPtr.Equals(System.IntPtr.Zero))
            {
                PInvokes.SendMessage(diagramPtr, PInvokes.WM_HSCROLL, (System.IntPtr)PInvokes.SB.LineDown, System.IntPtr.Zero);
            }
        }
    }
}
