/*
 * Gives jQuery script templates that trigger blur; {0} is a placeholder for an id or class name,
 * and ByParameters reuses the id form.
 */
namespace WatiN.Extensions
{
    public class JSBlur : IJSEvent
    {
        public string ById
        {
            get { return "jQuery('#{0}').blur();"; }
        }

        public string ByClass
        {
            get { return "jQuery('.{0}').blur();"; }
        }

        public string ByParameters
        {
            get { return this.ById;}
        }
    }
}
