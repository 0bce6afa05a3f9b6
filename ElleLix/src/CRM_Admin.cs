/*
 * Lists the selectable CRMs and exposes the Win32 calls and constants used to drag a borderless
 * window.
 */
namespace ElleLix
{
    using System;

    public enum CRM
    {
        None = 0,
        Outlook = 1,
        HubSpot = 2,
        MSDynamics365 = 3,
        GoogleGSuite = 4
    }

    public static class Constants
    {
        /// <summary>
        /// ReleaseCapture followed by SendMessage with WM_NCLBUTTONDOWN and HT_CAPTION makes
        /// Windows treat the mouse press as a title-bar press, which starts a window drag.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        [System.Runtime.InteropServices.DllImportAttribute("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();
    }
}
