// Stand-in for the Windows desktop: the open dialog windows of the stand-in browsers, each with a
// handle, and SendMessage, which accepts a dialog on Enter.
using System;
using System.Collections.Generic;
using System.Threading;

namespace WatiN.Core.Native.Windows
{
    public class Window
    {
        private static readonly Dictionary<IntPtr, Window> Open = new Dictionary<IntPtr, Window>();
        private static int lastHandle;
        private readonly Action accept;
        private readonly Action<string[]> choose;

        internal Window(string className, string title, int[] buttons, Action accept, Action<string[]> choose)
        {
            ClassName = className;
            Title = title;
            Buttons = buttons;
            this.accept = accept;
            this.choose = choose;
            Hwnd = new IntPtr(Interlocked.Increment(ref lastHandle));
            lock (Open) Open[Hwnd] = this;
        }

        public IntPtr Hwnd { get; private set; }

        public string Title { get; private set; }

        public string ClassName { get; private set; }

        internal int[] Buttons { get; private set; }

        internal static Window Find(IntPtr hwnd)
        {
            Window window;
            lock (Open) return Open.TryGetValue(hwnd, out window) ? window : null;
        }

        /// <summary>
        /// Enter on a JavaScript dialog accepts it; on a file dialog with no file it closes it.
        /// </summary>
        internal void PressEnter()
        {
            if (accept != null) accept();
            Close();
        }

        internal bool ChooseFiles(string[] files)
        {
            if (choose == null) return false;
            choose(files);
            Close();
            return true;
        }

        private void Close()
        {
            lock (Open) Open.Remove(Hwnd);
        }
    }

    public static class NativeMethods
    {
        public const int WM_KEYDOWN = 0x100;
        public const int VK_RETURN = 0x0D;

        public static IntPtr SendMessage(IntPtr hWnd, int msg, uint wParam, int lParam)
        {
            var window = Window.Find(hWnd);
            if (window != null && msg == WM_KEYDOWN && wParam == VK_RETURN) window.PressEnter();
            return IntPtr.Zero;
        }
    }
}
