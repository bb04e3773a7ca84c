namespace WatiN.Extensions
{
    /// <summary>
    /// Represents the click javascript event.
    /// </summary>
    public class JSClick : IJSEvent
    {
        /// <summary>
        /// Returns a javascript click statement to be used with an id of an element.
        /// </summary>
        public string ById
        {
            get
            {
                // The {0} placeholder takes an element id through string.Format; the id goes into
                // the selector unescaped.
                return "jQuery('#{0}').click();";
            }
        }

        /// <summary>
        /// Returns a javascript click statement to be used with a class of an element.
        /// </summary>
        public string ByClass
        {
            get
            {
                // A class selector clicks every element carrying that class, in document order.
                return "jQuery('.{0}').click();";
            }
        }

        /// <summary>
        /// Returns a javascript click statement to be used with parameters.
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
