using WatiN.Core;
using WatiN.Core.Native;

namespace WatiN.Extensions
{
    /// <summary>
    /// Represents an H3 element.
    /// </summary>
    [ElementTag("h3")]
    public class H3 : Element
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="H3"/> class.
        /// </summary>
        /// <param name="domContainer">The DOM container.</param>
        /// <param name="nativeElement">The native element.</param>
        public H3(DomContainer domContainer, INativeElement nativeElement)
            : base(domContainer, nativeElement)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="H3"/> class.
        /// </summary>
        /// <param name="domContainer">The DOM container.</param>
        /// <param name="elementFinder">The element finder.</param>
        public H3(DomContainer domContainer, ElementFinder elementFinder) 
            : base(domContainer, elementFinder)
        { }
    }
}
