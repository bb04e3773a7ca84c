// Stand-in for GeckoFX's DOM wrappers: each is a thin wrapper over a live object of a page in
// headless Chromium, reached over the DevTools protocol. The wrapper class is picked from the
// object's class name, or for an element of another class, such as a custom one, from what it is.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Gecko.DOM;
using Newtonsoft.Json.Linq;

namespace Gecko
{
    public class GeckoNode
    {
        private static readonly Dictionary<string, Func<DevToolsClient, string, GeckoNode>> Wrappers = new Dictionary<string, Func<DevToolsClient, string, GeckoNode>>
        {
            { "HTMLInputElement", (c, id) => new GeckoInputElement(c, id) },
            { "HTMLImageElement", (c, id) => new GeckoImageElement(c, id) },
            { "HTMLAnchorElement", (c, id) => new GeckoAnchorElement(c, id) },
            { "HTMLButtonElement", (c, id) => new GeckoButtonElement(c, id) },
            { "HTMLTextAreaElement", (c, id) => new GeckoTextAreaElement(c, id) },
            { "HTMLOptionElement", (c, id) => new GeckoOptionElement(c, id) },
            { "HTMLSelectElement", (c, id) => new GeckoSelectElement(c, id) },
            { "HTMLFormElement", (c, id) => new GeckoFormElement(c, id) },
            { "HTMLIFrameElement", (c, id) => new GeckoIFrameElement(c, id) },
            { "HTMLTableElement", (c, id) => new GeckoTableElement(c, id) },
            { "HTMLTableSectionElement", (c, id) => new GeckoTableSectionElement(c, id) },
            { "HTMLTableRowElement", (c, id) => new GeckoTableRowElement(c, id) },
            { "HTMLDocument", (c, id) => new GeckoDocument(c, id) },
            { "Document", (c, id) => new GeckoDocument(c, id) }
        };

        internal readonly DevToolsClient Client;
        internal readonly string ObjectId;

        internal GeckoNode(DevToolsClient client, string objectId)
        {
            Client = client;
            ObjectId = objectId;
        }

        /// <summary>
        /// A wrapper keeps only Chromium's remote object id. That id stops resolving once its page
        /// navigates away, so a later call on an element of an old page throws
        /// InvalidOperationException here, whereas a GeckoFX wrapper holds a reference to the node
        /// itself.
        /// </summary>
        internal static GeckoNode Wrap(DevToolsClient client, JToken remote)
        {
            var objectId = (string)remote["objectId"];
            if (objectId == null || (string)remote["subtype"] == "null") return null;
            var className = (string)remote["className"] ?? "";
            Func<DevToolsClient, string, GeckoNode> wrapper;
            if (Wrappers.TryGetValue(className, out wrapper)) return wrapper(client, objectId);
            if (className.StartsWith("HTML") && className.EndsWith("Element")) return new GeckoHtmlElement(client, objectId);
            if (className.EndsWith("Element")) return new GeckoElement(client, objectId);
            var node = new GeckoNode(client, objectId);
            if ((string)remote["subtype"] != "node") return node;
            var kind = (long)node.Value("return this instanceof HTMLElement ? 2 : this instanceof Element ? 1 : 0;");
            return kind == 2 ? new GeckoHtmlElement(client, objectId) : kind == 1 ? new GeckoElement(client, objectId) : node;
        }

        internal static string Describe(JObject result)
        {
            var details = result["exceptionDetails"];
            return (string)details["exception"]?["description"] ?? (string)details["text"];
        }

        private JObject CallFunction(string body, bool byValue, object[] args)
        {
            var arguments = args.Select(a => a is GeckoNode ? (object)new { objectId = ((GeckoNode)a).ObjectId } : new { value = a }).ToArray();
            var result = Client.Send("Runtime.callFunctionOn", new
            {
                functionDeclaration = "function() { var a = arguments; " + body + " }",
                objectId = ObjectId,
                arguments,
                returnByValue = byValue,
                userGesture = true
            });
            // A script error inside the called function surfaces as InvalidOperationException
            // carrying the page's exception description. GeckoFX's DOM properties report no such
            // script errors.
            if (result["exceptionDetails"] != null) throw new InvalidOperationException(Describe(result));
            return (JObject)result["result"];
        }

        /// <summary>
        /// Runs a function body on this object, with this as the object and a as the arguments,
        /// and returns its result by value.
        /// </summary>
        internal JToken Value(string body, params object[] args)
        {
            return CallFunction(body, true, args)["value"];
        }

        internal GeckoNode Node(string body, params object[] args)
        {
            return Wrap(Client, CallFunction(body, false, args));
        }

        internal IEnumerable<GeckoNode> Nodes(string body, object[] args)
        {
            var array = (string)CallFunction("return Array.from(" + body + ");", false, args)["objectId"];
            var properties = Client.Send("Runtime.getProperties", new { objectId = array, ownProperties = true })["result"];
            int index;
            return properties.Where(p => int.TryParse((string)p["name"], out index))
                .OrderBy(p => int.Parse((string)p["name"]))
                .Select(p => Wrap(Client, p["value"]))
                .ToList();
        }

        public GeckoNodeCollection ChildNodes
        {
            get { return new GeckoNodeCollection(this, "this.childNodes"); }
        }

        public GeckoNode NextSibling
        {
            get { return Node("return this.nextSibling;"); }
        }

        public GeckoNode PreviousSibling
        {
            get { return Node("return this.previousSibling;"); }
        }

        public GeckoNode ParentNode
        {
            get { return Node("return this.parentNode;"); }
        }

        public string TextContent
        {
            get { return (string)Value("return this.textContent;"); }
        }
    }

    public class GeckoElement : GeckoNode
    {
        internal GeckoElement(DevToolsClient client, string objectId) : base(client, objectId)
        {
        }

        public string TagName
        {
            get { return (string)Value("return this.tagName;"); }
        }

        public string GetAttribute(string name)
        {
            return (string)Value("return this.getAttribute(a[0]);", name);
        }

        public void SetAttribute(string name, string value)
        {
            Value("this.setAttribute(a[0], a[1]);", name, value);
        }

        public GeckoElementCollection GetElementsByTagName(string tagName)
        {
            return new GeckoElementCollection(this, "this.getElementsByTagName(a[0])", tagName);
        }

        public GeckoElementCollection GetElementsByTagNameNS(string namespaceUri, string localName)
        {
            return new GeckoElementCollection(this, "this.getElementsByTagNameNS(a[0], a[1])", namespaceUri, localName);
        }
    }

    public class GeckoHtmlElement : GeckoElement
    {
        internal GeckoHtmlElement(DevToolsClient client, string objectId) : base(client, objectId)
        {
        }

        public string Id
        {
            get { return (string)Value("return this.id;"); }
            set { Value("if (a[0]) this.id = a[0]; else this.removeAttribute('id');", value); }
        }

        public string ClassName
        {
            get { return (string)Value("return this.className;"); }
        }

        public string OuterHtml
        {
            get { return (string)Value("return this.outerHTML;"); }
        }

        public GeckoStyle Style
        {
            get { return new GeckoStyle(this); }
        }

        public GeckoElement OffsetParent
        {
            get { return (GeckoElement)Node("return this.offsetParent;"); }
        }

        public GeckoDomDocument OwnerDocument
        {
            get { return (GeckoDomDocument)Node("return this.ownerDocument;"); }
        }

        public void Click()
        {
            Value("this.click();");
        }

        public void Focus()
        {
            Value("this.focus();");
        }
    }

    /// <summary>
    /// The inline style of an element: its CSS properties by name, and its whole text.
    /// </summary>
    public class GeckoStyle
    {
        private readonly GeckoHtmlElement element;

        internal GeckoStyle(GeckoHtmlElement element)
        {
            this.element = element;
        }

        public string CssText
        {
            get { return (string)element.Value("return this.style.cssText;"); }
        }

        public string GetPropertyValue(string propertyName)
        {
            return (string)element.Value("return this.style.getPropertyValue(a[0]);", propertyName);
        }

        public void SetPropertyValue(string propertyName, string value)
        {
            element.Value("this.style.setProperty(a[0], a[1]);", propertyName, value);
        }
    }

    public class GeckoDomDocument : GeckoNode
    {
        internal GeckoDomDocument(DevToolsClient client, string objectId) : base(client, objectId)
        {
        }

        public string Uri
        {
            get { return (string)Value("return this.URL;"); }
        }

        public string Title
        {
            get { return (string)Value("return this.title;"); }
        }

        public GeckoElement ActiveElement
        {
            get { return (GeckoElement)Node("return this.activeElement;"); }
        }

        public GeckoElementCollection GetElementsByTagName(string tagName)
        {
            return new GeckoElementCollection(this, "this.getElementsByTagName(a[0])", tagName);
        }

        public GeckoElementCollection GetElementsByTagNameNS(string namespaceUri, string localName)
        {
            return new GeckoElementCollection(this, "this.getElementsByTagNameNS(a[0], a[1])", namespaceUri, localName);
        }

        public GeckoElementCollection GetElementsByName(string name)
        {
            return new GeckoElementCollection(this, "this.getElementsByName(a[0])", name);
        }
    }

    public class GeckoDocument : GeckoDomDocument
    {
        internal GeckoDocument(DevToolsClient client, string objectId) : base(client, objectId)
        {
        }

        public GeckoHtmlElement Body
        {
            get { return (GeckoHtmlElement)Node("return this.body;"); }
        }
    }

    /// <summary>
    /// A live list of the page, read anew on each enumeration: an expression on the owner, with
    /// its arguments as a.
    /// </summary>
    public class GeckoNodeCollection : IEnumerable<GeckoNode>
    {
        private readonly GeckoNode owner;
        private readonly string expression;
        private readonly object[] args;

        internal GeckoNodeCollection(GeckoNode owner, string expression, params object[] args)
        {
            this.owner = owner;
            this.expression = expression;
            this.args = args;
        }

        public int Count
        {
            get { return (int)owner.Value("return (" + expression + ").length;", args); }
        }

        public IEnumerator<GeckoNode> GetEnumerator()
        {
            return owner.Nodes(expression, args).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class GeckoElementCollection : IEnumerable<GeckoElement>
    {
        private readonly GeckoNodeCollection nodes;

        internal GeckoElementCollection(GeckoNode owner, string expression, params object[] args)
        {
            nodes = new GeckoNodeCollection(owner, expression, args);
        }

        public int Count
        {
            get { return nodes.Count; }
        }

        public IEnumerator<GeckoElement> GetEnumerator()
        {
            return nodes.Cast<GeckoElement>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
