using WatiN.Core;

namespace WatiN.Extensions
{
    /// <summary>
    /// Exists extensions for links that accept one string and try it against several attributes.
    /// </summary>
    public static class LinkCollectionExtensions
    {
        /// <summary>
        /// Determines whether the Link exists by the specified link id .
        /// </summary>
        /// <param name="linkCollection">The link collection.</param>
        /// <param name="linkIdOrNameOrValueorClass">Input can one of the following link attributes: Id, Name, Value or css class name.</param>
        /// <param name="extension">if set to <c>true</c> [support input attribute].</param>
        /// <returns>
        ///   <c>true</c> if the specified link id or name exists; otherwise, <c>false</c>.
        /// </returns>
        public static bool Exists(this LinkCollection linkCollection, string linkIdOrNameOrValueorClass, bool extension = true)
        {
            // Checks id, name, value, class, then label text, returning true on the first match;
            // the extension parameter has no effect.
            return linkCollection.Exists(Find.ById(linkIdOrNameOrValueorClass)) ||
                linkCollection.Exists(Find.ByName(linkIdOrNameOrValueorClass)) ||
                linkCollection.Exists(Find.ByValue(linkIdOrNameOrValueorClass)) ||
                linkCollection.Exists(Find.ByClass(linkIdOrNameOrValueorClass)) ||
                linkCollection.Exists(Find.ByLabelText(linkIdOrNameOrValueorClass));
        }
    }
}
