using WatiN.Core;

namespace WatiN.Extensions
{
    /// <summary>
    /// Represents extension methods for a TextField.
    /// </summary>
    public static class TextFieldExtensions
    {
        #region SetText

        /// <summary>
        /// Sets the text of an element.
        /// </summary>
        /// <param name="textField">The element.</param>
        /// <param name="text">The text.</param>
        /// <param name="append">append by default</param>
        public static void SetText(
            this TextField textField,
            string text,
            bool append = false)
        {
            // The default is false, which replaces the text; the append parameter's description
            // reads the other way.
            if (append)
            {
                // AppendText keeps the existing content and types after it.
                textField.AppendText(text);
            }
            else 
            {
                // TypeText clears the field first and then types each character, which raises the
                // key events.
                textField.TypeText(text);
            }
        }

        #endregion
    }
}
