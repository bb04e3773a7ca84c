/*
 * Checks WatiNTestBase from a derived test class: the base opens a browser of the type in
 * Settings.DefaultBrowser as CurrentBrowser, and its protected helpers drive that browser on the
 * loaded page. The default is expected to give IE. The second fact switches the setting, builds
 * Derived to see the chosen browser, disposes it, and checks that an unsupported type fails in the
 * constructor.
 */
extern alias xunitflavour;

using System;
using WatiN.Core;
using Xunit;
using xunitflavour::WatiN.Extensions;

namespace WatiN.Tests
{
    /// <summary>
    /// A test class deriving from WatiNTestBase: it opens Settings.DefaultBrowser, its
    /// helpers act on the page, and Dispose closes the browser.
    /// </summary>
    public class WatiNTestBaseTests : WatiNTestBase
    {
        /// <summary>
        /// Exposes the protected CurrentBrowser so a test can inspect an instance other than
        /// itself.
        /// </summary>
        private class Derived : WatiNTestBase
        {
            public Browser Browser
            {
                get { return CurrentBrowser; }
            }
        }

        [Fact]
        public void HelpersActOnThePageOfTheDefaultBrowser()
        {
            Assert.IsType<IE>(CurrentBrowser);
            GoTo(new Uri(Pages.Url("extensions.html")));
            SetText("first", "Base");
            TypeText(Find.ById("second"), "!", true);
            SelectValueByText("pick", "Beta");
            Check("check");
            Click<Button>("go");
            FireJSEvent<JSChange>("first");
            SetTextByClassUsingJS("bio", "by script");
            Assert.Equal("Base", GetText("first"));
            Assert.Equal("Bob!", GetText(Find.ById("second")));
            Assert.Equal("b", CurrentBrowser.Eval("$('#pick').val()"));
            Assert.True(Get<CheckBox>("check").Checked);
            // Clicking go writes go clicked into a span, found here by that text.
            Assert.Equal("go clicked", GetByText<Span>("go clicked").Text);
            Assert.Contains("first:change;", Get<Span>("events").Text);
            Assert.Equal("by script", GetText("bio"));
            Assert.Equal(2, GetAllByClass<TextField>("name-field").Count);
        }

        [Fact]
        public void TheDefaultBrowserDecidesTheBrowserAndDisposeClosesIt()
        {
            try
            {
                Settings.DefaultBrowser = BrowserType.FireFox;
                var test = new Derived();
                Assert.IsType<FireFox>(test.Browser);
                test.Dispose();
                // Dispose leaves CurrentBrowser null after closing the browser.
                Assert.Null(test.Browser);
                // Casting 2 gives a type the constructor rejects with NotImplementedException.
                Settings.DefaultBrowser = (BrowserType)2;
                Assert.Throws<NotImplementedException>(() => new Derived());
            }
            finally
            {
                // Restores the default so that facts run later start IE again.
                Settings.Reset();
            }
        }
    }
}
