namespace WatiN.Extensions
{
    /// <summary>
    /// Represents the select javascript event.
    /// </summary>
    public class JSSelect : IJSEvent
    {
        /// <summary>
        /// Returns a javascript select statement to be used with an id of an element.
        /// </summary>
        public string ById
        {
            get
            {
                // The {0} placeholder is filled by string.Format with an element id; the id is
                // inserted unescaped, so characters special to jQuery selectors change what is
                // matched.
                return "jQuery('#{0}').select();";
            }
        }

        /// <summary>
        /// Returns a javascript select statement to be used with an class of an element.
        /// </summary>
        public string ByClass
        {
            get
            {
                // With a class name every matching element is selected, not just the first.
                return "jQuery('.{0}').select();";
            }
        }

        /// <summary>
        /// Returns a javascript select statement to be used with parameters.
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
