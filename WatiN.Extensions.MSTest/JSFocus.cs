namespace WatiN.Extensions
{
    /// <summary>
    /// Represents the focus javascript event.
    /// </summary>
    public class JSFocus : IJSEvent
    {
        /// <summary>
        /// Returns a javascript focus statement to be used with an id of an element.
        /// </summary>
        public string ById
        {
            get
            {
                // The {0} placeholder takes an element id through string.Format; the id goes into
                // the selector unescaped.
                return "jQuery('#{0}').focus();";
            }
        }

        /// <summary>
        /// Returns a javascript focus statement to be used with a class of an element.
        /// </summary>
        public string ByClass
        {
            get
            {
                // A class selector focuses each matching element in turn, so the last one ends up
                // with focus.
                return "jQuery('.{0}').focus();";
            }
        }

        /// <summary>
        /// Returns a javascript focus statement to be used with parameters.
        /// </summary>
        public string ByParameters 
        {
            get
            {
                // Parameter-based calls reuse the id template, so only the first parameter is
                // used.
                return ById;
            }
        }
    }
}
