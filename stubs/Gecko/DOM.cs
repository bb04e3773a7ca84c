// Stand-in for GeckoFX's Gecko.DOM element wrappers, each over a live element of a page in
// headless Chromium. GCElement compares these full type names.
using System;

namespace Gecko.DOM
{
    /// <summary>
    /// Each member of these wrappers makes one DevTools round trip to Chromium, unlike GeckoFX's
    /// wrappers, which call the Gecko DOM inside the same process. So any read or write here can
    /// throw TimeoutException after 30 seconds without an answer. It throws
    /// InvalidOperationException when the page's script throws or the browser connection closes.
    /// </summary>
    public class GeckoInputElement : GeckoHtmlElement
    {
        internal GeckoInputElement(DevToolsClient client, string objectId) : base(client, objectId)
        {
        }

        public string Value
        {
            get { return (string)Value("return this.value;"); }
            set { Value("this.value = a[0];", value); }
        }

        public string Type
        {
            get { return (string)Value("return this.type;"); }
        }

        public bool Checked
        {
            get { return (bool)Value("return this.checked;"); }
            set { Value("this.checked = a[0];", value); }
        }

        public void select()
        {
            Value("this.select();");
        }
    }

    public class GeckoTextAreaElement : GeckoHtmlElement
    {
        internal GeckoTextAreaElement(DevToolsClient client, string objectId) : base(client, objectId)
        {
        }

        public string Value
        {
            get { return (string)Value("return this.value;"); }
            set { Value("this.value = a[0];", value); }
        }

        public void Select()
        {
            Value("this.select();");
        }
    }

    public class GeckoButtonElement : GeckoHtmlElement
    {
        internal GeckoButtonElement(DevToolsClient client, string objectId) : base(client, objectId)
        {
        }

        public string Type
        {
            get { return (string)Value("return this.type;"); }
        }
    }

    public class GeckoImageElement : GeckoHtmlElement
    {
        internal GeckoImageElement(DevToolsClient client, string objectId) : base(client, objectId)
        {
        }

        public string Src
        {
            get { return (string)Value("return this.src;"); }
        }

        public string Alt
        {
            get { return (string)Value("return this.alt;"); }
        }
    }

    public class GeckoAnchorElement : GeckoHtmlElement
    {
        internal GeckoAnchorElement(DevToolsClient client, string objectId) : base(client, objectId)
        {
        }

        public string Href
        {
            get { return (string)Value("return this.href;"); }
        }
    }

    public class GeckoOptionElement : GeckoHtmlElement
    {
        internal GeckoOptionElement(DevToolsClient client, string objectId) : base(client, objectId)
        {
        }

        public bool Selected
        {
            get { return (bool)Value("return this.selected;"); }
            set { Value("this.selected = a[0];", value); }
        }
    }

    public class GeckoSelectElement : GeckoHtmlElement
    {
        internal GeckoSelectElement(DevToolsClient client, string objectId) : base(client, objectId)
        {
        }
    }

    public class GeckoFormElement : GeckoHtmlElement
    {
        internal GeckoFormElement(DevToolsClient client, string objectId) : base(client, objectId)
        {
        }

        public void submit()
        {
            Value("this.submit();");
        }
    }

    public class GeckoIFrameElement : GeckoHtmlElement
    {
        internal GeckoIFrameElement(DevToolsClient client, string objectId) : base(client, objectId)
        {
        }

        public GeckoDomDocument ContentDocument
        {
            get { return (GeckoDomDocument)Node("return this.contentDocument;"); }
        }
    }

    public class GeckoTableElement : GeckoHtmlElement
    {
        internal GeckoTableElement(DevToolsClient client, string objectId) : base(client, objectId)
        {
        }

        public GeckoElementCollection Rows
        {
            get { return new GeckoElementCollection(this, "this.rows"); }
        }

        public GeckoElementCollection TBodies
        {
            get { return new GeckoElementCollection(this, "this.tBodies"); }
        }
    }

    public class GeckoTableSectionElement : GeckoHtmlElement
    {
        internal GeckoTableSectionElement(DevToolsClient client, string objectId) : base(client, objectId)
        {
        }

        public GeckoElementCollection Rows
        {
            get { return new GeckoElementCollection(this, "this.rows"); }
        }
    }

    public class GeckoTableRowElement : GeckoHtmlElement
    {
        internal GeckoTableRowElement(DevToolsClient client, string objectId) : base(client, objectId)
        {
        }

        public GeckoElementCollection Cells
        {
            get { return new GeckoElementCollection(this, "this.cells"); }
        }
    }
}
