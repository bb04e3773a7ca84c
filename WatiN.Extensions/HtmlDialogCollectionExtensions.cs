/*
 * Checks whether an HTML dialog exists by one string, trying it in turn as id, name, value, class
 * and then label text.
 */
using WatiN.Core;
using WatiN.Core.Constraints;

namespace WatiN.Extensions
{
    public static class HtmlDialogCollectionExtensions
    {
        public static bool Exists(this HtmlDialogCollection htmlDialogCollection, string htmlDialogIdOrNameOrValueorClass, bool extension = true)
        {
            // Each Find constraint is tried only if the ones before it found nothing, so a match
            // by id returns after one lookup, while a miss runs all five.
            return
                htmlDialogCollection.Exists(Find.ById(htmlDialogIdOrNameOrValueorClass)) ||
                htmlDialogCollection.Exists(Find.ByName(htmlDialogIdOrNameOrValueorClass)) ||
                htmlDialogCollection.Exists(Find.ByValue(htmlDialogIdOrNameOrValueorClass)) ||
                htmlDialogCollection.Exists(Find.ByClass(htmlDialogIdOrNameOrValueorClass)) ||
                htmlDialogCollection.Exists(Find.ByLabelText(htmlDialogIdOrNameOrValueorClass));
        }
    }
}
