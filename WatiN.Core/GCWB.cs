using Gecko;
using WatiN.Core.DialogHandlers;
using WatiN.Core.Native;
using WatiN.Core.Native.GeckoFX;

namespace WatiN.Core
{
    /// <summary>
    /// A Browser hosting a GeckoWebBrowser. Its native browser is a GCBrowser, and its
    /// DialogWatcher watches the dialogs of the hosted browser's page.
    /// </summary>
    public class GCWB : Browser, IGCWB
    {
        private readonly GCBrowser nativeBrowser;

        public GCWB(GeckoWebBrowser wb)
        {
            nativeBrowser = new GCBrowser(wb);
            DialogWatcher = new DialogWatcher(wb);
        }

        public override INativeBrowser NativeBrowser
        {
            get { return nativeBrowser; }
        }

        /// <summary>
        /// Disposes the hosted browser.
        /// </summary>
        public override void Close()
        {
            nativeBrowser.Wb.Dispose();
        }
    }
}
