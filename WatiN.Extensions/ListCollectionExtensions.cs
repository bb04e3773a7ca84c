using WatiN.Core;

namespace WatiN.Extensions
{
    /// <summary>
    /// Exists extensions for lists that accept one string and try it against several attributes.
    /// </summary>
    public static class ListCollectionExtensions
    {
        /// <summary>
        /// Determines whether the List exists by the specified list id .
        /// </summary>
        /// <param name="listCollection">The list collection.</param>
        /// <param name="listIdOrNameOrValueorClass">Input can one of the following list attributes: Id, Name, Value or css class name.</param>
        /// <param name="extension">if set to <c>true</c> [support input attribute].</param>
        /// <returns>
        ///   <c>true</c> if the specified list id or name exists; otherwise, <c>false</c>.
        /// </returns>
        public static bool Exists(this ListCollection listCollection, string listIdOrNameOrValueorClass, bool extension = true)
        {
            // Each lookup is tried in turn, id, name, value, class, then label text, until one
            // exists; the extension flag is ignored.
            return listCollection.Exists(Find.ById(listIdOrNameOrValueorClass)) ||
                listCollection.Exists(Find.ByName(listIdOrNameOrValueorClass)) ||
                listCollection.Exists(Find.ByValue(listIdOrNameOrValueorClass)) ||
                listCollection.Exists(Find.ByClass(listIdOrNameOrValueorClass)) ||
                listCollection.Exists(Find.ByLabelText(listIdOrNameOrValueorClass));
        }
    }
}
