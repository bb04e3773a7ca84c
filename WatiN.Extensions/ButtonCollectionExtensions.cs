/*
 * Tells whether any button in the collection matches one string by id, name, value, class or label
 * text.
 */
using WatiN.Core;

namespace WatiN.Extensions
{
    public static class ButtonCollectionExtensions
    {
        /// <summary>
        /// The lookups run in that order and stop at the first match, so the result is false only
        /// when none of the five match.
        /// </summary>
        public static bool Exists(this ButtonCollection buttonCollection, string buttonIdOrNameOrValueorClass, bool extension = true)
        {
            return buttonCollection.Exists(Find.ById(buttonIdOrNameOrValueorClass))
            || buttonCollection.Exists(Find.ByName(buttonIdOrNameOrValueorClass))
            || buttonCollection.Exists(Find.ByValue(buttonIdOrNameOrValueorClass))
            || buttonCollection.Exists(Find.ByClass(buttonIdOrNameOrValueorClass))
            || buttonCollection.Exists(Find.ByLabelText(buttonIdOrNameOrValueorClass));
        }
    }
}
