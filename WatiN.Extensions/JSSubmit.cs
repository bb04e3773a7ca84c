/*
 * Gives jQuery script templates that trigger submit; {0} is a placeholder for an id or class name,
 * and ByParameters reuses the id form.
 */
namespace WatiN.Extensions
{
    public class JSSubmit : IJSEvent
    {
        public string ById
        {
            get { return "jQuery('#{0}').submit();"; }
        }

        public string ByClass
        {
            get { return "jQuery('.{0}').submit();"; }
        }

        public string ByParameters
        {
            get { return this.ById; }
        }
    }
}
