using System;
using WatiN.Core;

namespace WatiN.Extensions
{
    /// <summary>
    /// Exists extensions for spans that accept one string and try it against several attributes.
    /// </summary>
    public static class SpanCollectionExtensions
    {
        /// <summary>
        /// Determines whether the Span exists by the specified span id .
        /// </summary>
        /// <param name="spanCollection">The span collection.</param>
        /// <param name="spanIdOrNameOrValueorClass">Input can one of the following table attributes: Id, Name, Value or css class name.</param>
        /// <param name="extension">if set to <c>true</c> [support input attribute].</param>
        /// <returns>true if the element exists</returns>
        public static bool Exists(this SpanCollection spanCollection, string spanIdOrNameOrValueorClass, bool extension = true)
        {
            // Same order as the other collections: id, name, value, class, then label text; the
            // first hit returns true and the extension flag is not read.
            return spanCollection.Exists(Find.ById(spanIdOrNameOrValueorClass)) ||
                spanCollection.Exists(Find.ByName(spanIdOrNameOrValueorClass)) ||
                spanCollection.Exists(Find.ByValue(spanIdOrNameOrValueorClass)) ||
                spanCollection.Exists(Find.ByClass(spanIdOrNameOrValueorClass)) ||
                spanCollection.Exists(Find.ByLabelText(spanIdOrNameOrValueorClass));
        }
    }
}
