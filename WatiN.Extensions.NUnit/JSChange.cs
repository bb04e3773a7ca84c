namespace WatiN.Extensions
{
    /// <summary>
    /// Templates for String.Format; {0} goes unescaped into the jQuery selector, so ids or classes
    /// with selector characters break it.
    /// </summary>
    public class JSChange: IJSEvent
    {
        public string ById
        {
            get { return @"$('#{0}').change()"; } // mehtod on ById takes one string parameter as a element id.

        }

        public string ByClass
        {
            get { return @"$('.{0}').change()"; } // mehtod on ByClass takes one string parameter as a element Class.
        }


        public string ByParameters
        {
            get { return ById; }
        }
    }
}
