// Replacement for the WatiN library's dialog handling, on the stand-in desktop: a JavaScript
// dialog or a file chooser of a GeckoWebBrowser's page shows up as a Window, which the
// browser's DialogWatcher offers to its handlers in order.
using System;
using System.Collections.Generic;
using System.Linq;
using Gecko;
using Newtonsoft.Json.Linq;
using WatiN.Core.Native.Windows;

namespace WatiN.Core.DialogHandlers
{
    public class DialogWatcher
    {
        private readonly List<BaseDialogHandler> handlers = new List<BaseDialogHandler>();
        private readonly GeckoWebBrowser browser;

        public DialogWatcher(GeckoWebBrowser browser)
        {
            this.browser = browser;
            browser.DevTools.EventReceived += OnEvent;
        }

        public void Add(BaseDialogHandler handler)
        {
            lock (handlers) handlers.Add(handler);
        }

        private void OnEvent(string method, JObject parameters)
        {
            Window window;
            if (method == "Page.javascriptDialogOpening")
            {
                var buttons = (string)parameters["type"] == "alert" ? new[] { 1 } : new[] { 1, 2 };
                var title = (string)browser.DevTools.Send("Target.getTargetInfo")["targetInfo"]["title"];
                window = new Window("MozillaDialogClass", title, buttons, () => browser.DevTools.Send("Page.handleJavaScriptDialog", new { accept = true }), null);
            }
            else if (method == "Page.fileChooserOpened")
            {
                var node = (int)parameters["backendNodeId"];
                window = new Window("#32770", "File Upload", new[] { 1, 2 }, null, files => browser.DevTools.Send("DOM.setFileInputFiles", new { files, backendNodeId = node }));
            }
            else return;
            BaseDialogHandler[] offered;
            lock (handlers) offered = handlers.ToArray();
            offered.Any(h => h.CanHandleDialog(window) && h.HandleDialog(window));
        }
    }

    public abstract class BaseDialogHandler
    {
        public abstract bool HandleDialog(Window window);

        public abstract bool CanHandleDialog(Window window);
    }

    /// <summary>
    /// Answers one file dialog with its file; a later dialog is left to the next upload's handler.
    /// </summary>
    public class FileUploadDialogHandler : BaseDialogHandler
    {
        private readonly string fileName;
        private bool handled;

        public FileUploadDialogHandler(string fileName)
        {
            this.fileName = fileName;
        }

        public override bool CanHandleDialog(Window window)
        {
            return !handled && window.ClassName == "#32770";
        }

        public override bool HandleDialog(Window window)
        {
            handled = window.ChooseFiles(new[] { System.IO.Path.GetFullPath(fileName) });
            return handled;
        }
    }

    public class WinButton
    {
        private readonly int id;
        private readonly IntPtr hwnd;

        public WinButton(int id, IntPtr hwnd)
        {
            this.id = id;
            this.hwnd = hwnd;
        }

        /// <summary>
        /// True while the window is open and has a button with this id: 1 accepts, 2 cancels.
        /// </summary>
        public bool Exists()
        {
            var window = Window.Find(hwnd);
            return window != null && window.Buttons.Contains(id);
        }
    }
}
