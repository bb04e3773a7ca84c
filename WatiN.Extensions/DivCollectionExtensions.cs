/*
 * Tells whether any div in the collection matches one string by id, name, value, class or label
 * text.
 */
using WatiN.Core;

namespace WatiN.Extensions
{
    public static class DivCollectionExtensions
    {
        /// <summary>
        /// The lookups run in that order and stop at the first match, so the result is false only
        /// when none of them match.
        /// </summary>
        public static bool Exists(this DivCollection divCollection, string divIdOrNameOrValueorClass, bool extension = true)
        {
            return divCollection.Exists(Find.ById(divIdOrNameOrValueorClass))
            || divCollection.Exists(Find.ByName(divIdOrNameOrValueorClass))
            || divCollection.Exists(Find.ByValue(divIdOrNameOrValueorClass))
            || divCollection.Exists(Find.ByClass(divIdOrNameOrValueorClass))
            || divCollection.Exists(Find.ByLabelText(divIdOrNameOrValueorClass));
        }
    }
}
