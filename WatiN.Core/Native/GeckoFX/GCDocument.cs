/*
 * Wraps a Gecko DOM document behind INativeDocument and hands out GCElement and
 * GCElementCollection wrappers for its body, active element and element lists. Frames walks the
 * iframe elements and builds a child GCDocument for each loaded content document. Each child
 * records its iframe as the containing frame element and gets a copy of the wb browser reference.
 * Script runs through that browser's JavaScript context, so wb must be assigned before RunScript
 * is called on any document.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Gecko;
using Gecko.DOM;

namespace WatiN.Core.Native.GeckoFX
{
    public class GCDocument : INativeDocument
    {
        private readonly GeckoDocument htmlDocument;
        private readonly GCElement containingFrameElement;
        /// <summary>
        /// Assigned from outside after construction and passed on to every frame document; both
        /// RunScript overloads read wb.Wb without checking wb for null.
        /// </summary>
        public GCBrowser wb;

        public GCDocument(GeckoDocument htmlDocument)
            : this(htmlDocument, null)
        {
        }

        /// <summary>
        /// A null containingFrameElement marks a top-level document, which is what the one-argument
        /// constructor creates.
        /// </summary>
        public GCDocument(GeckoDocument htmlDocument, GCElement containingFrameElement)
        {
            if (htmlDocument == null) throw new ArgumentNullException("htmlDocument");

            this.htmlDocument = htmlDocument;
            this.containingFrameElement = containingFrameElement;
        }

        public INativeElementCollection AllElements
        {
            get {

                // The "*" wildcard in the XHTML namespace returns every element in that namespace,
                // so elements in other namespaces are not included.
                return new GCElementCollection(htmlDocument.GetElementsByTagNameNS("http://www.w3.org/1999/xhtml", "*"));
            }
        }

        public INativeElement ContainingFrameElement
        {
            get { return containingFrameElement; }
        }

        public INativeElement Body
        {
            // A new wrapper is built on each read, so two reads give distinct GCElement objects
            // for the same body.
            get { return htmlDocument.Body != null ? new GCElement(htmlDocument.Body) : null; }
        }

        public string Text
        {
            // Uses GCElement's "innertext" pseudo-attribute, which returns the body's TextContent
            // with surrounding whitespace trimmed.
            get { return Body != null ? Body.GetAttributeValue("innertext") : null; }
        }

        public string Url
        {
            get { return htmlDocument.Uri; }
        }

        public string Title
        {
            get { return htmlDocument.Title ; }
        }

        public INativeElement ActiveElement
        {
             // GCElement rejects null, so this throws ArgumentNullException when the document
             // reports no active element.
             get { return new GCElement(htmlDocument.ActiveElement ); }
        }

        public string JavaScriptVariableName
        {
            get { return "document"; }
        }

        public IList<INativeDocument> Frames
        {
            get
            {
                // Find all iframe elements inside the current document.
                var framesCollection = new GCElementCollection(htmlDocument.GetElementsByTagName("iframe"));
                var frames = new List<INativeDocument>();
                foreach (GCElement frameElement in framesCollection.GetElements())
                {
                    // Items whose underlying node is not a GeckoIFrameElement are skipped.
                    var iframeElement = frameElement.AsHtmlElement as GeckoIFrameElement ;
                    if (iframeElement != null)
                    {
                        // Iframes with no content document yet are left out, so the list can be
                        // shorter than the number of iframe tags.
                        if (iframeElement.ContentDocument != null)
                        {
                            var gcDoc =  new GCDocument((GeckoDocument)iframeElement.ContentDocument, frameElement);
                            // The child shares this document's browser, so scripts run against a
                            // frame use the same JavaScript context.
                            gcDoc.wb = wb;
                            frames.Add(gcDoc);
                        }
                    }
                     
                }

                return frames;
            }
        }

        public GeckoDocument HtmlDocument
        {
            get { return htmlDocument; }
        }

        /// <summary>
        /// Evaluates scriptCode in the browser's JavaScript context and returns the result as a
        /// string; language and t are not used, and an empty string comes back when wb.Wb is null.
        /// </summary>
        public string RunScript(string scriptCode, string language, string t)
        {
            string result = "";
            var browser = wb.Wb;
            if (browser != null)
            {
                using (AutoJSContext context = new AutoJSContext(browser.JSContext))
                {
                    context.EvaluateScript(scriptCode, out result);
                }
            }
            return result;
        }

        /// <summary>
        /// Same evaluation as the three-argument overload, but the result is discarded.
        /// </summary>
        public void RunScript(string scriptCode, string language)
        {
            string result = "";
            var browser = wb.Wb;

            if(browser != null)
            {
	            using (AutoJSContext context = new AutoJSContext(browser.JSContext))
	            {
	                context.EvaluateScript(scriptCode, out result);
	            }
            }
        }


        public string GetPropertyValue(string propertyName)
        {
          return null ;
        }

        public IEnumerable<Rectangle> GetTextBounds(string text)
        {
            throw new NotImplementedException();
        }
    }
}
