using System;
using System.Collections.Specialized;
using System.Text;
using Gecko;

namespace WatiN.Core.Native.GeckoFX
{
    /// <summary>
    /// Fires DOM events on one element by script in its page. The browser must be set before
    /// FireEvent is called; GCElement sets it on each FireEvent with a GCWB.
    /// </summary>
    public class GCFireEventHandler
    {
        private readonly GCElement element;
        public GeckoWebBrowser browser;

        public GCFireEventHandler(GCElement element)
        {
            if (element == null) throw new ArgumentNullException("element");
            this.element = element;
        }

        public void FireEvent(string eventName)
        {
            FireEvent(eventName, null);
        }

        /// <summary>
        /// Dispatches a bubbling, cancelable event; a leading "on" is dropped from the name, so
        /// "onchange" fires change. Each property is set on the event, numbers as numbers but key
        /// always as text, and text exactly as given.
        /// </summary>
        public void FireEvent(string eventName, NameValueCollection eventProperties)
        {
            var name = eventName.ToLowerInvariant();
            if (name.StartsWith("on")) name = name.Substring(2);

            var script = new StringBuilder();
            script.AppendFormat("var e = document.createEvent('HTMLEvents'); e.initEvent('{0}', true, true);", name);
            if (eventProperties != null)
            {
                foreach (string key in eventProperties)
                {
                    var value = eventProperties[key];
                    int number;
                    script.AppendFormat("e['{0}'] = {1};", key, key != "key" && int.TryParse(value, out number) ? value : JsString(value));
                }
            }
            script.AppendFormat("{0}.dispatchEvent(e);", element.GetJavaScriptElementReference());

            string result;
            using (var context = new AutoJSContext(browser.JSContext))
            {
                context.EvaluateScript(script.ToString(), out result);
            }
        }

        private static string JsString(string value)
        {
            var literal = new StringBuilder("'");
            foreach (var c in value)
            {
                if (c < ' ' || c > '~' || c == '\\' || c == '\'') literal.AppendFormat("\\u{0:x4}", (int)c);
                else literal.Append(c);
            }
            return literal.Append("'").ToString();
        }
    }
}
