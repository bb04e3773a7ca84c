/*
 * Checks whether a text field exists by one string, trying it in turn as id, name, value, class
 * and then label text.
 */
using WatiN.Core;
using WatiN.Core.Constraints;

namespace WatiN.Extensions
{
    public static class TextFieldCollectionExtensions
    {
        public static bool Exists(this TextFieldCollection textFieldCollection, string textFieldIdOrNameOrValueorClass, bool extension = true)
        {
            // Each Find constraint is tried only if the ones before it found nothing, so a match
            // by id returns after one lookup, while a miss runs all five.
            return
                textFieldCollection.Exists(Find.ById(textFieldIdOrNameOrValueorClass)) ||
                textFieldCollection.Exists(Find.ByName(textFieldIdOrNameOrValueorClass)) ||
                textFieldCollection.Exists(Find.ByValue(textFieldIdOrNameOrValueorClass)) ||
                textFieldCollection.Exists(Find.ByClass(textFieldIdOrNameOrValueorClass)) ||
                textFieldCollection.Exists(Find.ByLabelText(textFieldIdOrNameOrValueorClass));
        }
    }
}
