using System.Linq;
using WatiN.Core;
using WatiN.Core.Native.GeckoFX;
using Xunit;

namespace WatiN.Tests
{
    public class CoreTests
    {
        [Fact]
        public void GoToFindsElementsByTagAndConstraint()
        {
            using (var browser = new FireFox())
            {
                browser.GoTo(Pages.Url("elements.html"));
                Assert.Equal("Elements", browser.Title);
                Assert.EndsWith("elements.html", browser.Url);
                Assert.Equal(3, browser.ListItems.Count);
                Assert.Equal("Some text", browser.Para(Find.ById("intro")).Text);
                Assert.True(browser.Spans.Exists(Find.ByText("plain")));
                Assert.False(browser.Divs.Exists(Find.ById("nothing")));
            }
        }
    }
}
