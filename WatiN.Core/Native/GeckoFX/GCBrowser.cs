using System;
using Gecko;

namespace WatiN.Core.Native.GeckoFX
{
    /// <summary>
    /// The native browser over a GeckoWebBrowser. Each NativeDocument is a new GCDocument of the
    /// current page with its wb set, so RunScript can reach the browser.
    /// </summary>
    public class GCBrowser : INativeBrowser
    {
        public GCBrowser(GeckoWebBrowser wb)
        {
            if (wb == null) throw new ArgumentNullException("wb");
            Wb = wb;
        }

        public GeckoWebBrowser Wb { get; private set; }

        public void NavigateTo(Uri url)
        {
            Wb.Navigate(url.AbsoluteUri);
        }

        public bool IsLoading
        {
            get { return Wb.IsBusy; }
        }

        public INativeDocument NativeDocument
        {
            get
            {
                var document = new GCDocument(Wb.Document);
                document.wb = this;
                return document;
            }
        }
    }
}
