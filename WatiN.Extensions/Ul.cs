/*
 * Wraps a ul element as a WatiN element container and exposes the li elements under it as a
 * collection.
 */
using WatiN.Core;
using WatiN.Core.Native;

namespace WatiN.Extensions
{
    [ElementTag("ul")]
    public class Ul : ElementContainer<Ul>
    {
        public Ul(DomContainer domContainer, INativeElement nativeElement)
            : base(domContainer, nativeElement)
        {
        }

        public Ul(DomContainer domContainer, ElementFinder elementFinder)
            : base(domContainer, elementFinder)
        {
        }

        /// <summary>
        /// Gets the li collection from the current ul element.
        /// </summary>
        public LiCollection Items
        {
            get {
                // The finder searches the native element's Children rather than all of its
                // descendants, and a new collection is built each time Items is read.
                return new LiCollection(DomContainer, CreateElementFinder<Li>(nativeElement => nativeElement.Children, null));
            }
        }
    }
}
