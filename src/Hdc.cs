/*
 * Wraps a GDI device context for a named printer, created through the WINSPOOL driver, or for the
 * screen when the name is empty. Release deletes it and zeroes the handle, so later calls do
 * nothing. Nothing here releases it automatically.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoRia.VBReport
{
    /// <summary>
    /// プリンタ（名前が "" のときは画面）のデバイスコンテキストです。
    /// </summary>
    internal class Hdc
    {
        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateDC(string driver, string device, string output, IntPtr devMode);

        [DllImport("gdi32.dll")]
        private static extern bool DeleteDC(IntPtr hdc);

        private IntPtr hdc;

        internal Hdc(string printerName)
        {
            // printerName must not be null, since its Length is read directly.
            if (printerName.Length == 0)
            {
                hdc = CreateDC("DISPLAY", null, null, IntPtr.Zero);
            }
            else
            {
                hdc = CreateDC("WINSPOOL", printerName, null, IntPtr.Zero);
            }
        }

        internal IntPtr HDC
        {
            get
            {
                return hdc;
            }
        }

        internal void Release()
        {
            if (hdc != IntPtr.Zero)
            {
                DeleteDC(hdc);
                hdc = IntPtr.Zero;
            }
        }
    }
}
