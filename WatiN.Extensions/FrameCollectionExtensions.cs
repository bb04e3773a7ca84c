/*
 * Checks whether a frame exists by one string, trying it in turn as id, name, value, class and
 * then label text.
 */
using WatiN.Core;
using WatiN.Core.Constraints;

namespace WatiN.Extensions
{
    public static class FrameCollectionExtensions
    {
        public static bool Exists(this FrameCollection frameCollection, string frameIdOrNameOrValueorClass, bool extension = true)
        {
            // The || chain stops at the first search that finds a frame; a string that matches
            // nothing runs all five lookups.
            return
                frameCollection.Exists(Find.ById(frameIdOrNameOrValueorClass)) ||
                frameCollection.Exists(Find.ByName(frameIdOrNameOrValueorClass)) ||
                frameCollection.Exists(Find.ByValue(frameIdOrNameOrValueorClass)) ||
                frameCollection.Exists(Find.ByClass(frameIdOrNameOrValueorClass)) ||
                frameCollection.Exists(Find.ByLabelText(frameIdOrNameOrValueorClass));
        }
    }
}
