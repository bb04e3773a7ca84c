/*
 * Tells whether any element in the collection matches one string by id, name, value, class or
 * label text.
 */
using WatiN.Core;

namespace WatiN.Extensions
{
    public static class ElementCollectionExtensions
    {
        /// <summary>
        /// The lookups run in that order and stop at the first hit, so the result is false only
        /// when all five lookups fail.
        /// </summary>
        public static bool Exists(this ElementCollection elementCollection, string elementIdOrNameOrValueorClass, bool extension = true)
        {
            return elementCollection.Exists(Find.ById(elementIdOrNameOrValueorClass))
            || elementCollection.Exists(Find.ByName(elementIdOrNameOrValueorClass))
            || elementCollection.Exists(Find.ByValue(elementIdOrNameOrValueorClass))
            || elementCollection.Exists(Find.ByClass(elementIdOrNameOrValueorClass))
            || elementCollection.Exists(Find.ByLabelText(elementIdOrNameOrValueorClass));
        }
    }
}
