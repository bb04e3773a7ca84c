namespace WatiN.Extensions
{
    /// <summary>
    /// Represents the change javascript event.
    /// </summary>
    public class JSChange : IJSEvent
    {
        /// <summary>
        /// Returns a javascript change statement to be used with an id of an element.
        /// </summary>
        public string ById
        {
            get
            {
                // The {0} placeholder takes an element id through string.Format; the id goes into
                // the selector unescaped.
                return "jQuery('#{0}').change();";
            }
        }

        /// <summary>
        /// Returns a javascript change statement to be used with an class of an element.
        /// </summary>
        public string ByClass
        {
            get
            {
                // A class selector fires change on every element carrying that class.
                return "jQuery('.{0}').change();";
            }
        }

        /// <summary>
        /// Returns a javascript change statement to be used with parameters.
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
