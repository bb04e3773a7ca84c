using WatiN.Core;

namespace WatiN.Extensions
{
    /// <summary>
    /// Exists extensions for tables that accept one string and try it against several attributes.
    /// </summary>
    public static class TableCollectionExtensions
    {
        /// <summary>
        /// Determines whether the Table exists by the specified table id .
        /// </summary>
        /// <param name="tableCollection">The table collection.</param>
        /// <param name="tableIdOrNameOrValueorClass">Input can one of the following table attributes: Id, Name, Value or css class name.</param>
        /// <param name="extension">if set to <c>true</c> [support input attribute].</param>
        /// <returns>true if the element exists</returns>
        public static bool Exists(this TableCollection tableCollection, string tableIdOrNameOrValueorClass, bool extension = true)
        {
            // Tries id, name, value, class and finally label text, stopping at the first match, so
            // a string that matches any one of them counts as found; the extension flag is not
            // read.
            return tableCollection.Exists(Find.ById(tableIdOrNameOrValueorClass)) ||
                tableCollection.Exists(Find.ByName(tableIdOrNameOrValueorClass)) ||
                tableCollection.Exists(Find.ByValue(tableIdOrNameOrValueorClass)) ||
                tableCollection.Exists(Find.ByClass(tableIdOrNameOrValueorClass)) ||
                tableCollection.Exists(Find.ByLabelText(tableIdOrNameOrValueorClass));
        }
    }
}
