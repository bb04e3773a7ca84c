/*
 * Represents h1 headings as WatiN elements; the ElementTag attribute ties the class to h1 tags,
 * and both constructors pass straight to Element.
 */
using WatiN.Core;
using WatiN.Core.Native;

namespace WatiN.Extensions
{
    [ElementTag("h1")]
    public class H1 : Element
    {
        public H1(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public H1(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }
}
