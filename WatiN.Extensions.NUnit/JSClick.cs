namespace WatiN.Extensions
{
    /// <summary>
    /// String.Format templates; {0} goes unescaped into a jQuery selector, so selector characters
    /// change which elements are clicked.
    /// </summary>
    public class JSClick: IJSEvent
    {
        public string ById
        {
            get { return @"$('#{0}').click()"; } // mehtod on ById takes one string parameter as a element id.

        }

        public string ByClass
        {
            get { return @"$('.{0}').click()"; } // mehtod on ByClass takes one string parameter as a element Class.
        }


        public string ByParameters
        {
            get { return ById; }
        }
    }
}
