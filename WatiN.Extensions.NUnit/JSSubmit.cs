namespace WatiN.Extensions
{
    /// <summary>
    /// This provides the ability to submit, jquery would provide submit.
    /// </summary>
    public class JSSubmit : IJSEvent
    {
        public string ById
        {
            get { return @"$('#{0}').submit()"; } // mehtod on ById takes one string parameter as a element id.
        }

        public string ByClass
        {
            get { return @"$('.{0}').submit()"; } // mehtod on ByClass takes one string parameter as a element Class.
        }


        /// <summary>
        /// ByParameters returns the id template, so parameter-based callers submit the element
        /// found by id; the ById and ByClass templates insert {0} unescaped.
        /// </summary>
        public string ByParameters
        {
            get { return ById; }
        }
    }
}
