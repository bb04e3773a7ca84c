/*
 * Represents li list items as element containers, so elements nested inside an item can be
 * searched; both constructors pass straight to the base.
 */
using WatiN.Core;
using WatiN.Core.Native;

namespace WatiN.Extensions
{
    [ElementTag("li")]
    public class Li : ElementContainer<Li>
    {
        public Li(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public Li(DomContainer domContainer, ElementFinder finder) : base(domContainer, finder)
        {
        }
    }
}
