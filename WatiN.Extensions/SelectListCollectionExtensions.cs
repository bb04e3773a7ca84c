/*
 * Checks whether a select list exists by one string, trying it in turn as id, name, value, class
 * and then label text.
 */
using WatiN.Core;
using WatiN.Core.Constraints;

namespace WatiN.Extensions
{
    public static class SelectListCollectionExtensions
    {
        public static bool Exists(this SelectListCollection selectListCollection, string selectListIdOrNameOrValueorClass, bool extension = true)
        {
            // Each Find constraint is tried only if the ones before it found nothing, so a match
            // by id returns after one lookup, while a miss runs all five.
            return
                selectListCollection.Exists(Find.ById(selectListIdOrNameOrValueorClass)) ||
                selectListCollection.Exists(Find.ByName(selectListIdOrNameOrValueorClass)) ||
                selectListCollection.Exists(Find.ByValue(selectListIdOrNameOrValueorClass)) ||
                selectListCollection.Exists(Find.ByClass(selectListIdOrNameOrValueorClass)) ||
                selectListCollection.Exists(Find.ByLabelText(selectListIdOrNameOrValueorClass));
        }
    }
}
