/*
 * Tells whether any checkbox in the collection matches one string by id, name, value, class or
 * label text.
 */
using WatiN.Core;

namespace WatiN.Extensions
{
    public static class CheckBoxCollectionExtensions
    {
        /// <summary>
        /// The lookups run in that order and stop at the first hit, so the result is false only
        /// when all five lookups fail.
        /// </summary>
        public static bool Exists(this CheckBoxCollection checkBoxCollection, string checkBoxIdOrNameOrValueOrClass, bool extension = true)
        {
            return checkBoxCollection.Exists(Find.ById(checkBoxIdOrNameOrValueOrClass))
            || checkBoxCollection.Exists(Find.ByName(checkBoxIdOrNameOrValueOrClass))
            || checkBoxCollection.Exists(Find.ByValue(checkBoxIdOrNameOrValueOrClass))
            || checkBoxCollection.Exists(Find.ByClass(checkBoxIdOrNameOrValueOrClass))
            || checkBoxCollection.Exists(Find.ByLabelText(checkBoxIdOrNameOrValueOrClass));
        }
    }
}
