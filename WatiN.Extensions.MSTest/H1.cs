using WatiN.Core;
using WatiN.Core.Native;

namespace WatiN.Extensions
{
    /// <summary>
    /// Represents an H1 element.
    /// </summary>
    [ElementTag("h1")]
    public class H1 : Element
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="H1"/> class.
        /// </summary>
        /// <param name="domContainer">The DOM container.</param>
        /// <param name="nativeElement">The native element.</param>
        public H1(DomContainer domContainer, INativeElement nativeElement)
            : base(domContainer, nativeElement)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="H1"/> class.
        /// </summary>
        /// <param name="domContainer">The DOM container.</param>
        /// <param name="elementFinder">The element finder.</param>
        public H1(DomContainer domContainer, ElementFinder elementFinder) 
            : base(domContainer, elementFinder)
        { }
    }
}
