using WatiN.Core;
using WatiN.Core.Native;

namespace WatiN.Extensions
{
    /// <summary>
    /// Represents an H2 element.
    /// </summary>
    [ElementTag("h2")]
    public class H2 : Element
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="H2"/> class.
        /// </summary>
        /// <param name="domContainer">The DOM container.</param>
        /// <param name="nativeElement">The native element.</param>
        public H2(DomContainer domContainer, INativeElement nativeElement)
            : base(domContainer, nativeElement)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="H2"/> class.
        /// </summary>
        /// <param name="domContainer">The DOM container.</param>
        /// <param name="elementFinder">The element finder.</param>
        public H2(DomContainer domContainer, ElementFinder elementFinder) 
            : base(domContainer, elementFinder)
        { }
    }
}
