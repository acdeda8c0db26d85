// Lanrilio.Windows library: a window that restores its
// placement when it opens and hands it back for storing when it closes.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace Lanrilio.Windows
{
    public abstract class SaveStateWindow : Window
    {
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWNORMAL = 1;

        /// <summary>The placement to restore; an empty one leaves the window where WPF puts it.</summary>
        protected abstract WindowPlacement loadWindowPlacement();

        /// <summary>Stores the placement the window had when it closed.</summary>
        protected abstract void saveWindowPlacement(WindowPlacement windowPlacement);

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            var placement = loadWindowPlacement();
            if (placement.IsEmpty)
                return;

            placement.Length = Marshal.SizeOf(typeof(WindowPlacement));
            placement.Flags = 0;
            // A window closed while minimised opens normal.
            if (placement.ShowCmd == SW_SHOWMINIMIZED)
                placement.ShowCmd = SW_SHOWNORMAL;
            SetWindowPlacement(new WindowInteropHelper(this).Handle, ref placement);
        }

        /// <summary>
        /// The placement is handed on before the Closing handlers run: a handler may cancel the
        /// close and end the program itself.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            var placement = new WindowPlacement { Length = Marshal.SizeOf(typeof(WindowPlacement)) };
            if (GetWindowPlacement(new WindowInteropHelper(this).Handle, ref placement))
                saveWindowPlacement(placement);

            base.OnClosing(e);
        }

        [DllImport("user32.dll")]
        private static extern bool SetWindowPlacement(IntPtr hWnd, [In] ref WindowPlacement lpwndpl);

        [DllImport("user32.dll")]
        private static extern bool GetWindowPlacement(IntPtr hWnd, ref WindowPlacement lpwndpl);
    }
}
