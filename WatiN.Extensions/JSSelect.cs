/*
 * Gives jQuery script templates that trigger select; {0} is a placeholder for an id or class name,
 * and ByParameters reuses the id form.
 */
namespace WatiN.Extensions
{
    public class JSSelect : IJSEvent
    {
        public string ById
        {
            get { return "jQuery('#{0}').select();"; }
        }

        public string ByClass
        {
            get { return "jQuery('.{0}').select();"; }
        }

        public string ByParameters
        {
            get { return this.ById; }
        }
    }
}
