/*
 * Represents h2 headings as WatiN elements; the ElementTag attribute ties the class to h2 tags,
 * and both constructors pass straight to Element.
 */
using WatiN.Core;
using WatiN.Core.Native;

namespace WatiN.Extensions
{
    [ElementTag("h2")]
    public class H2 : Element
    {
        public H2(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public H2(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }
}
