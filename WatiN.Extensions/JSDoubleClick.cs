/*
 * Gives jQuery script templates that trigger a double click; {0} is a placeholder for an id or
 * class name, and ByParameters reuses the id form.
 */
namespace WatiN.Extensions
{
    public class JSDoubleClick : IJSEvent
    {
        public string ById
        {
            get { return "jQuery('#{0}').dblclick();"; }
        }

        public string ByClass
        {
            get { return "jQuery('.{0}').dblclick();"; }
        }

        public string ByParameters
        {
            get { return this.ById; }
        }
    }
}
