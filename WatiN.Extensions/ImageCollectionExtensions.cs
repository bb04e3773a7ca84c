/*
 * Checks whether an image exists by one string, trying it in turn as id, name, value, class and
 * then label text.
 */
using WatiN.Core;
using WatiN.Core.Constraints;

namespace WatiN.Extensions
{
    public static class ImageCollectionExtensions
    {
        public static bool Exists(this ImageCollection imageCollection, string imageIdOrNameOrValueorClass, bool extension = true)
        {
            // The || chain stops at the first search that finds an image; a string that matches
            // nothing runs all five lookups.
            return
                imageCollection.Exists(Find.ById(imageIdOrNameOrValueorClass)) ||
                imageCollection.Exists(Find.ByName(imageIdOrNameOrValueorClass)) ||
                imageCollection.Exists(Find.ByValue(imageIdOrNameOrValueorClass)) ||
                imageCollection.Exists(Find.ByClass(imageIdOrNameOrValueorClass)) ||
                imageCollection.Exists(Find.ByLabelText(imageIdOrNameOrValueorClass));
        }
    }
}
