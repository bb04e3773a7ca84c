namespace WatiN.Extensions
{
    /// <summary>
    /// {0} is inserted unescaped after '#' or '.', so it must be a valid selector fragment for the
    /// double-click to reach the element.
    /// </summary>
    public class JSDoubleClick: IJSEvent 
    {
        public string ById
        {
            get { return @"$('#{0}').dblclick()"; } // mehtod on ById takes one string parameter as a element id.
        }

        public string ByClass
        {
            get { return @"$('.{0}').dblclick()"; } // mehtod on ByClass takes one string parameter as a element Class.
        }


        public string ByParameters
        {
            get { return ById; }
        }
    }
}
