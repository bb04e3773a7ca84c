namespace WatiN.Extensions
{
    public class JSFocus : IJSEvent 
    {
        public string ById
        {
            get { return @"$('#{0}').focus()"; } // mehtod on ById takes one string parameter as a element id.
        }

        public string ByClass
        {
            get { return @"$('.{0}').focus()"; } // method on ByClass takes one string parameter as a element Class.
        }



        /// <summary>
        /// Falls back to the id template, so focusing by parameters behaves exactly like ById and
        /// takes the same single argument.
        /// </summary>
        public string ByParameters
        {
            get { return ById; }
        }
    }
}
