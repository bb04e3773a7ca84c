/*
 * Represents h3 headings as WatiN elements; the ElementTag attribute ties the class to h3 tags,
 * and both constructors pass straight to Element.
 */
using WatiN.Core;
using WatiN.Core.Native;

namespace WatiN.Extensions
{
    [ElementTag("h3")]
    public class H3 : Element
    {
        public H3(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public H3(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }
}
