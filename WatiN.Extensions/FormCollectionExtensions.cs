/*
 * Checks whether a form exists by one string, trying it in turn as id, name, value, class and then
 * label text.
 */
using WatiN.Core;
using WatiN.Core.Constraints;

namespace WatiN.Extensions
{
    public static class FormCollectionExtensions
    {
        public static bool Exists(this FormCollection formCollection, string formIdOrNameOrValueorClass, bool extension = true)
        {
            // The || chain stops at the first search that finds a form; a string that matches
            // nothing runs all five lookups.
            return
                formCollection.Exists(Find.ById(formIdOrNameOrValueorClass)) ||
                formCollection.Exists(Find.ByName(formIdOrNameOrValueorClass)) ||
                formCollection.Exists(Find.ByValue(formIdOrNameOrValueorClass)) ||
                formCollection.Exists(Find.ByClass(formIdOrNameOrValueorClass)) ||
                formCollection.Exists(Find.ByLabelText(formIdOrNameOrValueorClass));
        }
    }
}
