/*
 * Adds helpers that append to or replace a TextField's text, replacing either by setting the value
 * attribute or by typing.
 */
using WatiN.Core;

namespace WatiN.Extensions
{
    public static class TextFieldExtensions
    {
        public static void SetText(this TextField textField, string text, bool append = false)
        {
            if (append)
                textField.AppendText(text);
            else
                textField.SetAttributeValue("value", text);
        }
        /// <summary>
        /// C# prefers TextField's own TypeText(string) over this extension, so the inner call does
        /// not recurse.
        /// </summary>
        public static void TypeText(this TextField textField, string text, bool append = false)
        {
            if (append)
                textField.AppendText(text);
            else
            textField.TypeText(text);
        }
    }
}
