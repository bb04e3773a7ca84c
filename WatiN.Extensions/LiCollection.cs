/*
 * Holds a collection of Li elements; CreateFilteredCollection builds each narrowed copy from the
 * given finder, sharing this collection's DomContainer.
 */
using WatiN.Core;

namespace WatiN.Extensions
{
    public class LiCollection : BaseElementCollection<Li, LiCollection>
    {
        public LiCollection(DomContainer domContainer, ElementFinder elementFinder)
            : base(domContainer, elementFinder)
        {
        }

        protected override LiCollection CreateFilteredCollection(ElementFinder elementFinder)
        {
            return new LiCollection(this.DomContainer, elementFinder);
        }
    }
}
