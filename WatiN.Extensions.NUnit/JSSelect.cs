namespace WatiN.Extensions
{
    /// <summary>
    /// Templates for String.Format; {0} is inserted as-is after '#' or '.', so it must be a plain
    /// id or class.
    /// </summary>
    public class JSSelect : IJSEvent
    {
        public string ById 
        {
            get { return @"$('#{0}').select()"; } // mehtod on ById takes one string parameter as a element id.
        }

        public string ByClass
        {
            get { return @"$('.{0}').select()"; }// mehtod on ByClass takes one string parameter as a element Class.
        }

        /// <summary>
        /// ByParameters reuses the id template, so callers going by parameters still select one
        /// element by its id.
        /// </summary>
        public string ByParameters
        {
            get { return ById; }
        }
    }
}
