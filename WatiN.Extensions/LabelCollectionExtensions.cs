using WatiN.Core;

namespace WatiN.Extensions
{
    /// <summary>
    /// Exists extensions for labels that accept one string and try it against several attributes.
    /// </summary>
    public static class LabelCollectionExtensions
    {
        /// <summary>
        /// Determines whether the Label exists by the specified label id .
        /// </summary>
        /// <param name="labelCollection">The label collection.</param>
        /// <param name="labelIdOrNameOrValueorClass">Input can one of the following list attributes: Id, Name, Value or css class name.</param>
        /// <param name="extension">if set to <c>true</c> [support input attribute].</param>
        /// <returns>
        ///   <c>true</c> if the specified label id or name exists; otherwise, <c>false</c>.
        /// </returns>
        public static bool Exists(this LabelCollection labelCollection, string labelIdOrNameOrValueorClass, bool extension = true)
        {
            // Stops at the first of id, name, value, class or label text that finds an element;
            // the extension flag is not used.
            return labelCollection.Exists(Find.ById(labelIdOrNameOrValueorClass)) ||
                labelCollection.Exists(Find.ByName(labelIdOrNameOrValueorClass)) ||
                labelCollection.Exists(Find.ByValue(labelIdOrNameOrValueorClass)) ||
                labelCollection.Exists(Find.ByClass(labelIdOrNameOrValueorClass)) ||
                labelCollection.Exists(Find.ByLabelText(labelIdOrNameOrValueorClass));
        }
    }
}
