/*
 * Reports whether the screen is a low-colour display. It opens a device context on the whole
 * display, reads the colour depth from it and then releases it.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.UI.WindowsAPI {
    /// <summary>
    /// Calls into gdi32.dll
    /// </summary>
    public static class Gdi32 {
        #region Public Methods
        /// <summary>
        /// Determines whether the desktop shows 256 colours or fewer
        /// </summary>
        public static bool LowColorDesktop() {
            IntPtr screen = CreateDC( "DISPLAY", null, null, IntPtr.Zero );
            try {
                // Colour depth is bits per pixel times planes: 8 bits × 1 plane = 8 (256 colours)
                // gives true, while 16 × 1 = 16 gives false.
                return GetDeviceCaps( screen, BITSPIXEL ) * GetDeviceCaps( screen, PLANES ) <= 8;
            } finally {
                // Runs even when GetDeviceCaps throws, so the DC created above is always deleted.
                DeleteDC( screen );
            }
        }
        #endregion

        #region Native Methods
        [DllImport( "gdi32.dll", CharSet = CharSet.Unicode )]
        private static extern IntPtr CreateDC( string driver, string device, string output, IntPtr initData );

        [DllImport( "gdi32.dll" )]
        private static extern int GetDeviceCaps( IntPtr hdc, int index );

        [DllImport( "gdi32.dll" )]
        private static extern bool DeleteDC( IntPtr hdc );
        #endregion

        #region Private Fields
        /// <summary>
        /// Index values passed to GetDeviceCaps to choose which capability it returns.
        /// </summary>
        private const int BITSPIXEL = 12;
        private const int PLANES = 14;
        #endregion
    }
}
