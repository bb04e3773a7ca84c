using System;

using WatiN.Core;

namespace WatiN.Extensions
{
    /// <summary>
    /// Represents the extension methods for a browser.
    /// </summary>
    public static class BrowserExtensions
    {
        /// <summary>
        /// Fires a JS event using an element's parameters.
        /// </summary>
        /// <typeparam name="TJSEvent">A valid javascript event.</typeparam>
        /// <param name="browser">The browser.</param>
        /// <param name="parameters">The javascript paramaters used to form the jquery javascript statement.</param>
        public static void FireJSEventByParameters<TJSEvent>(
            this Browser browser,
            params string[] parameters)
            where TJSEvent : IJSEvent, new()
        {
            // http://stackoverflow.com/questions/2708476/why-cant-i-use-the-new-constraint-on-a-generic-type-parameter-in-an-abstract-c?rq=1
            TJSEvent jse = default(TJSEvent) != null ?
                default(TJSEvent) : new TJSEvent();

            // Only the first parameter is used, since every template here holds only {0}; more
            // braces in a template would make string.Format throw.
            browser.Eval(
                string.Format(
                    jse.ByParameters,
                    parameters));
        }

        /// <summary>
        /// Fires a JS event using an element's id.
        /// </summary>
        /// <typeparam name="TJSEvent">A valid javascript event.</typeparam>
        /// <param name="browser">The browser.</param>
        /// <param name="elementId">The id used to identify the element.</param>
        public static void FireJSEvent<TJSEvent>(
            this Browser browser,
            string elementId)
            where TJSEvent : IJSEvent, new()
        {
            // http://stackoverflow.com/questions/2708476/why-cant-i-use-the-new-constraint-on-a-generic-type-parameter-in-an-abstract-c?rq=1
            TJSEvent jse = default(TJSEvent) != null ?
                default(TJSEvent) : new TJSEvent();

            // default(TJSEvent) is null for class implementations, so a new instance is made; a
            // struct implementation would use its default value instead.
            browser.Eval(
                string.Format(
                    jse.ById,
                    elementId));
        }

        /// <summary>
        /// Fires a JS event using an element's class.
        /// </summary>
        /// <typeparam name="TJSEvent">A valid javascript event.</typeparam>
        /// <param name="browser">The browser.</param>
        /// <param name="elementClass">The element's class.</param>
        public static void FireJSEventByClass<TJSEvent>(
            this Browser browser,
            string elementClass)
            where TJSEvent : IJSEvent, new()
        {
            // http://stackoverflow.com/questions/2708476/why-cant-i-use-the-new-constraint-on-a-generic-type-parameter-in-an-abstract-c?rq=1
            TJSEvent jse = default(TJSEvent) != null ?
                default(TJSEvent) : new TJSEvent();

            // The class name is inserted into the selector unescaped; jQuery acts on every match.
            browser.Eval(
                string.Format(
                    jse.ByClass,
                    elementClass));
        }

        #region Text Fields

        /// <summary>
        /// Sets the text value of a text field by an element's id by the js interpreter.
        /// </summary>
        /// <param name="browser">The browser.</param>
        /// <param name="textFieldId">The id of the textfield.</param>
        /// <param name="text">The text to set in the textfield.</param>
        public static void SetTextUsingJS(
            this Browser browser,
            string textFieldId,
            string text)
        {
            // The text is escaped for a single-quoted string, but the id is inserted raw into the
            // selector.
            browser.Eval(
                string.Format(
                    "jQuery('#{0}').val('{1}');",
                    textFieldId,
                    EscapeJSString(text)));
        }

        /// <summary>
        /// Sets the text value of a text field by an element's class by the js interpreter.
        /// </summary>
        /// <param name="browser">The browser.</param>
        /// <param name="textFieldClass">The class name of the textfield.</param>
        /// <param name="text">The text to set in the textfield.</param>
        public static void SetTextByClassUsingJS(
            this Browser browser,
            string textFieldClass,
            string text)
        {
            // Sets the value on every element with the class; no change event is raised.
            browser.Eval(
                string.Format(
                    "jQuery('.{0}').val('{1}');",
                    textFieldClass,
                    EscapeJSString(text)));
        }

        /// <summary>
        /// Escapes a value so it can be placed inside a single quoted javascript string.
        /// </summary>
        /// <param name="value">The value to escape.</param>
        /// <returns>The escaped value.</returns>
        private static string EscapeJSString(string value)
        {
            // Null passes through, and string.Format then writes it as an empty string.
            if (value == null)
            {
                return null;
            }

            // Backslashes are replaced first; done later, they would double the backslashes the
            // other replacements add. For example a'b becomes a\'b.
            return value
                .Replace("\\", "\\\\")
                .Replace("'", "\\'")
                .Replace("\r", "\\r")
                .Replace("\n", "\\n");
        }

        #endregion
    }
}
