/*
 * Checks how a browser's dialog watcher deals with native dialogs, file pickers and windows opened
 * by the page. Handlers are added in order, a GeckoDialogHandler first and the catch-all
 * AcceptingHandler after it, so a title recorded by the catch-all shows the first handler passed
 * on that dialog. The upload test writes two files to the temp folder before opening the browser
 * and deletes them after it is disposed. The window test polls with one shared timer, because
 * windows opened by script appear and disappear some time after the call.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using WatiN.Core;
using WatiN.Core.DialogHandlers;
using WatiN.Core.Native.Windows;
using Xunit;

namespace WatiN.Tests
{
    /// <summary>
    /// Native dialogs, file upload and HTML dialogs on the stand-in desktop.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// Catch-all handler: it claims every dialog, records its title in Titles and sends one
        /// message to the dialog's window handle; an empty Titles means an earlier handler took
        /// every dialog.
        /// </summary>
        private class AcceptingHandler : BaseDialogHandler
        {
            public readonly List<string> Titles = new List<string>();

            public override bool CanHandleDialog(Window window)
            {
                return true;
            }

            public override bool HandleDialog(Window window)
            {
                Titles.Add(window.Title);
                NativeMethods.SendMessage(window.Hwnd, 0x100, 0x0D, 0);
                return true;
            }
        }

        [Fact]
        public void GeckoDialogHandlerAcceptsTheAlertSoTheClickCompletes()
        {
            using (var browser = new FireFox())
            {
                browser.GoTo(Pages.Url("dialogs.html"));
                var fallback = new AcceptingHandler();
                // The Gecko handler is added first so it gets the alert; the click can only finish
                // once the alert is accepted, and the fallback's list stays empty.
                browser.DialogWatcher.Add(new GeckoDialogHandler());
                browser.DialogWatcher.Add(fallback);
                browser.Button(Find.ById("warn")).Click();
                Assert.Equal("done", browser.Span(Find.ById("after")).Text);
                Assert.Empty(fallback.Titles);
            }
        }

        [Fact]
        public void GeckoDialogHandlerLeavesAuthenticationRequiredAlone()
        {
            using (var browser = new FireFox())
            {
                browser.GoTo(Pages.Url("dialogs.html"));
                // After the retitle, the fallback records exactly that title, so the Gecko handler
                // left the dialog alone.
                browser.Eval("document.title = 'Authentication Required'");
                var fallback = new AcceptingHandler();
                browser.DialogWatcher.Add(new GeckoDialogHandler());
                browser.DialogWatcher.Add(fallback);
                browser.Button(Find.ById("warn")).Click();
                Assert.Equal(new[] { "Authentication Required" }, fallback.Titles);
            }
        }

        [Fact]
        public void FileUploadSetsTheFileThroughTheFileDialogPastGeckoDialogHandler()
        {
            var file = Path.Combine(Path.GetTempPath(), "upload-test.txt");
            var second = Path.Combine(Path.GetTempPath(), "upload-second.txt");
            File.WriteAllText(file, "content");
            File.WriteAllText(second, "more");
            using (var browser = new FireFox())
            {
                browser.GoTo(Pages.Url("dialogs.html"));
                browser.DialogWatcher.Add(new GeckoDialogHandler());
                // Set picks the file through the browser's file dialog, which has to get past the
                // Gecko handler on the watcher; the file's name is then read back from the input
                // by script.
                browser.ElementOfType<FileUpload>(Find.ById("upload")).Set(file);
                Assert.Equal("upload-test.txt", browser.Eval("document.getElementById('upload').files[0].name"));
                browser.ElementOfType<FileUpload>(Find.ById("second")).Set(second);
                Assert.Equal("upload-second.txt", browser.Eval("document.getElementById('second').files[0].name"));
            }
            // Deletes run only after the browser is disposed; if an assert fails they are skipped
            // and the files stay in the temp folder.
            File.Delete(file);
            File.Delete(second);
        }

        [Fact]
        public void HtmlDialogsHoldTheWindowsThePageOpened()
        {
            using (var browser = new IE(false))
            {
                browser.GoTo(Pages.Url("dialogs.html"));
                Assert.Equal(0, browser.HtmlDialogs.Count);
                browser.Button(Find.ById("open")).Click();
                // One ten-second timer bounds all three polling loops below, so they share one
                // budget rather than ten seconds each.
                var timer = new WatiN.Core.UtilityClasses.SimpleTimer(System.TimeSpan.FromSeconds(10));
                while (browser.HtmlDialogs.Count == 0 && !timer.Elapsed) Thread.Sleep(100);
                Assert.True(browser.HtmlDialogs.Exists(Find.ByName("helper")));
                Assert.False(browser.HtmlDialogs.Exists(Find.ByName("other")));
                // HtmlDialogs[0] is the helper window opened by the button, the only one open at
                // this point.
                var dialog = browser.HtmlDialogs[0];
                Assert.Equal("Inner", dialog.Title);
                Assert.Equal("inside", dialog.TextField(Find.ById("field")).Text);

                browser.Eval("window.open('frame-content.html', 'other')");
                while (browser.HtmlDialogs.Count < 2 && !timer.Elapsed) Thread.Sleep(100);
                // Closing the helper must leave only the window opened by script, named other.
                dialog.Close();
                while (browser.HtmlDialogs.Count > 1 && !timer.Elapsed) Thread.Sleep(100);
                Assert.False(browser.HtmlDialogs.Exists(Find.ByName("helper")));
                Assert.True(browser.HtmlDialogs.Exists(Find.ByName("other")));
            }
        }
    }
}
