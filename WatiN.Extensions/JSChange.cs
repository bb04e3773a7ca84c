/*
 * Gives jQuery script templates that trigger change; {0} is a placeholder for an id or class name,
 * and ByParameters reuses the id form.
 */
namespace WatiN.Extensions
{
    public class JSChange : IJSEvent
    {
        public string ById
        {
            get { return "jQuery('#{0}').change();"; }
        }

        public string ByClass
        {
            get { return "jQuery('.{0}').change();"; }
        }

        public string ByParameters
        {
            get { return this.ById; }
        }
    }
}
