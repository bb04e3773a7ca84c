/*
 * Checks whether a radio button exists by one string, trying it in turn as id, name, value, class
 * and then label text.
 */
using WatiN.Core;
using WatiN.Core.Constraints;

namespace WatiN.Extensions
{
    public static class RadioButtonCollectionExtensions
    {
        public static bool Exists(this RadioButtonCollection radioButtonCollection, string radioButtonIdOrNameOrValueorClass, bool extension = true)
        {
            // Each Find constraint is tried only if the ones before it found nothing, so a match
            // by id returns after one lookup, while a miss runs all five.
            return
                radioButtonCollection.Exists(Find.ById(radioButtonIdOrNameOrValueorClass)) ||
                radioButtonCollection.Exists(Find.ByName(radioButtonIdOrNameOrValueorClass)) ||
                radioButtonCollection.Exists(Find.ByValue(radioButtonIdOrNameOrValueorClass)) ||
                radioButtonCollection.Exists(Find.ByClass(radioButtonIdOrNameOrValueorClass)) ||
                radioButtonCollection.Exists(Find.ByLabelText(radioButtonIdOrNameOrValueorClass));
        }
    }
}
