/*
 * Drives a WatiN Browser by evaluating JavaScript in the page: it fires events from IJSEvent
 * templates, sets field values through jQuery and resolves an XPath to an element. GetByXPath
 * gives the matched element an id in the page so WatiN can then look it up by id.
 */
using System;
using System.Text;
using WatiN.Core;
using WatiN.Core.Exceptions;
using WatiN.Core.Interfaces;

namespace WatiN.Extensions
{
    public static class BrowserExtensions
    {
        /// <summary>
        /// TJSEvent supplies a format template, and each parameter fills the placeholder of its own
        /// index.
        /// </summary>
        public static void FireJSEventByParameters<TJSEvent>(this Browser browser, params string[] parameters) where TJSEvent : IJSEvent, new()
        {
            var jsEvent = new TJSEvent();
            browser.Eval(string.Format(jsEvent.ByParameters, parameters));
        }
        public static void FireJSEvent<TJSEvent>(this Browser browser, string elementId) where TJSEvent : IJSEvent, new()
        {
            var jsEvent = new TJSEvent();
            browser.Eval(string.Format(jsEvent.ById, elementId));
        }
        public static void FireJSEventByClass<TJSEvent>(this Browser browser, string elementClass) where TJSEvent : IJSEvent, new()
        {
            var jsEvent = new TJSEvent();
            browser.Eval(string.Format(jsEvent.ByClass, elementClass));
        }
        public static void SetTextUsingJS(this Browser browser, string textFieldId, string text)
        {
            // Only the text is escaped; the id goes into the selector as given. For the text
            // O'Neil the script becomes val('O\'Neil').
            browser.Eval(string.Format("jQuery('#{0}').val('{1}');", textFieldId, EscapeJsString(text)));
        }
        public static void SetTextByClassUsingJS(this Browser browser, string textFieldClass, string text)
        {
            browser.Eval(string.Format("jQuery('.{0}').val('{1}');", textFieldClass, EscapeJsString(text)));
        }
        /// <summary>
        /// Gets HTML element by xpath.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="browser">Browser instance.</param>
        /// <param name="xpath">XPath query.</param>
        /// <returns>Return HTML element.</returns>
        public static TElement GetByXPath<TElement>(this Browser browser, string xpath) where TElement : Element
        {
            // Loads an XPath library into the page before document.evaluate is called below.
            string resource = "var script=document.createElement('script');script.src=" +
                                    "'http://svn.coderepos.org/share/lang/javascript/" +
                                    "javascript-xpath/trunk/release/javascript-xpath-latest-cmp.js';" +
                                    "script.type='text/javascript';" +
                                    "document.getElementsByTagName('head')[0].appendChild(script);";

            browser.Eval(resource);

            string elementId = Guid.NewGuid().ToString();
            var sb = new StringBuilder();

            // Single quotes in the XPath become double quotes so they do not end the JS string
            // literal; 7 is the DOM ordered-node-snapshot result type, and item 0 is the first
            // match.
            sb.Append("function getId(){var result = document.evaluate('" + xpath.Replace("'", "\"") + "', document, null, 7, null);");

            sb.Append("var ele = result.snapshotItem(0);");

            sb.Append("if (ele.id.length > 0) {return ele.id;} else {ele.setAttribute('id', '" + elementId + "'); return '" + elementId + "';}}getId();");

            // Eval returns the element's own id, or the new GUID if it had none, and WatiN
            // resolves that id to TElement.
            elementId = browser.Eval(sb.ToString());
            return browser.Get<TElement>(elementId);
        }

        private static string EscapeJsString(string value)
        {
            // Backslashes are doubled first so the escapes added for quotes and line breaks are
            // not doubled again; null passes through unchanged.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
        }
    }
}
