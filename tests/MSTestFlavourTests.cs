/*
 * Runs the MSTest flavour of WatiN.Extensions under xUnit, with the extern alias mstest keeping
 * its types apart from the xUnit flavour's. The Assert alias points at xUnit, so the tests' own
 * checks are xUnit's, while the library's failed lookups throw MSTest's AssertFailedException. A
 * new FireFox is created for each test and loaded with extensions.html. Dispose calls
 * Settings.Reset before closing it, so changed static settings don't reach later tests.
 */
extern alias mstest;

using System;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using WatiN.Core;
using mstest::WatiN.Extensions;
using Xunit;
using Assert = Xunit.Assert;

namespace WatiN.Tests
{
    /// <summary>
    /// WatiN.Extensions.MSTest, whose asserts fail with MSTest's AssertFailedException.
    /// </summary>
    public class MSTestFlavourTests : IDisposable
    {
        /// <summary>
        /// The link's target, the page URL plus #section, shared by the URL-based lookups.
        /// </summary>
        private static readonly string Section = Pages.Url("extensions.html") + "#section";
        private readonly Browser browser = new FireFox();

        public MSTestFlavourTests()
        {
            browser.GoTo(Pages.Url("extensions.html"));
        }

        public void Dispose()
        {
            // Settings is static; resetting it undoes Settings.Assert = false and the visibility
            // scope a test may have changed.
            Settings.Reset();
            browser.Dispose();
        }

        [Fact]
        public void GetAndGetTextFindByIdNameValueAndConstraintAndAssert()
        {
            // firstname is the first field's name and Go the button's value, so a bare string is
            // matched in more ways than by id.
            Assert.Equal("Ann", browser.GetText("firstname"));
            Assert.Equal("Bob", browser.GetText(Find.ById("second"), true));
            Assert.Equal("go", browser.Get<Button>("Go").Id);
            Assert.Equal("picture", browser.GetByAttribute<Image>("alt", "Picture").Id);
            Assert.Equal("pick", browser.GetByClass<SelectList>("picker").Id);
            Assert.Equal("para", browser.GetByText<Para>("Paragraph").Id);
            Assert.Equal("link", browser.GetByUrl<Link>(Section).Id);
            Assert.Equal("link", browser.GetByUrl<Link>(new Uri(Section), true).Id);
            // Failed lookups raise MSTest's AssertFailedException, not an xUnit type.
            Assert.Throws<AssertFailedException>(() => browser.Get<TextField>("name-field"));
            Assert.Throws<AssertFailedException>(() => browser.GetText("missing", true));
            Settings.Assert = false;
            Assert.False(browser.GetByClass<Div>("missing").Exists);
        }

        [Fact]
        public void GetAllReturnsEveryMatch()
        {
            Assert.Equal(new[] { "first", "second" }, browser.GetAllByClass<TextField>("name-field").Select(t => t.Id));
            // Bob is the second field's value, so GetAll finds it by value.
            Assert.Single(browser.GetAll<TextField>("Bob"));
            Assert.Single(browser.GetAll<Span>(Find.ByClass("note")));
            Assert.Single(browser.GetAllByAttribute<Image>("alt", "Picture"));
            Assert.Single(browser.GetAllByText<Para>("Paragraph"));
            Assert.Single(browser.GetAllByUrl<Link>(Section));
            Assert.Single(browser.GetAllByUrl<Link>(new Uri(Section)));
        }

        [Fact]
        public void ClickSetTextSelectAndCheck()
        {
            browser.Click<Button>("go");
            Assert.Equal("go clicked", browser.Get<Span>("result").Text);
            browser.ClickByText<Link>("Section");
            Assert.Equal("link clicked", browser.Get<Span>("result").Text);
            browser.ClickByClass<Button>("go-button");
            browser.ClickByUrl<Link>(Section);
            browser.ClickByUrl<Link>(new Uri(Section), true);
            // The element with id go is a button, so asking for a Link fails.
            Assert.Throws<AssertFailedException>(() => browser.Click<Link>(Find.ById("go")));

            browser.SetText("first", "Cat");
            browser.SetText(Find.ById("second"), "!", true);
            browser.SetTextByClass("bio", "new bio");
            // The lookup by the text old bio still finds the field after its value became new bio,
            // and true appends to the current value.
            browser.SetTextByText("old bio", "!", true);
            Assert.Equal("Cat", browser.GetText("first"));
            Assert.Equal("Bob!", browser.GetText("second"));
            Assert.Equal("new bio!", browser.GetText(Find.ById("bio")));
            // In this flavour, setting the first field's text logs keydown for first.
            Assert.Contains("first:keydown;", browser.Get<Span>("events").Text);
            browser.Get<TextField>("first").SetText("Dog");
            Assert.Equal("Dog", browser.GetText("first"));

            browser.SelectValue("pick", "b");
            Assert.Equal("b", browser.Eval("$('#pick').val()"));
            browser.SelectValueByText(Find.ById("pick"), "alpha");
            Assert.Equal("a", browser.Eval("$('#pick').val()"));

            browser.Check("check", true);
            Assert.True(browser.Get<CheckBox>("check").Checked);
            browser.CheckByClass("tick", false);
            Assert.False(browser.Get<CheckBox>(Find.ById("check")).Checked);
        }

        [Fact]
        public void ElementVisibilityStateAndWaiting()
        {
            Assert.True(browser.Get<Span>("shown").IsVisible());
            Assert.False(browser.Get<Span>("hidden-inner").IsVisible());
            Settings.MaxVisibilitySearchScope = 1;
            Assert.True(browser.Get<Span>("hidden-inner").IsVisible());
            Assert.Throws<AssertFailedException>(() => browser.Get<Div>("outer").IsVisible(true));
            Assert.False(browser.Get<Div>("outer").IsVisible(true, false));
            Assert.False(browser.Get<TextField>("disabled").IsEnabled());
            Assert.Throws<AssertFailedException>(() => browser.Get<TextField>("disabled").IsEnabled(true));
            // Action skips the setter because the disabled field's condition is false, so it keeps
            // off.
            browser.Get<TextField>("disabled").Action(t => t.SetText("acted"), t => t.Enabled);
            Assert.Equal("off", browser.GetText("disabled"));

            Settings.Assert = false;
            var late = browser.Get<Span>("late");
            Assert.Throws<TimeoutException>(() => late.WaitUntilExists(200));
            Assert.False(browser.Get<TextField>("disabled").WaitUntilEnabled(200, false));
            Assert.Throws<TimeoutException>(() => browser.Get<Div>("outer").WaitUntilVisible(200));
            // The page changes 300 ms after this call, after the 200 ms waits above have already
            // ended, so the waits below must poll past that delay.
            browser.Eval("setTimeout(function () { $('body').append('<span id=\"late\">late</span>'); $('#disabled').prop('disabled', false); $('#outer').show(); }, 300)");
            Assert.True(late.WaitUntilExists(true));
            Assert.True(browser.Get<TextField>("disabled").WaitUntilEnabled());
            Assert.True(browser.Get<Div>("outer").WaitUntilVisible());
            Assert.True(late.Wait(t => t.Text == "late"));
            Assert.True(late.Wait(150));
            Assert.False(late.Wait(t => t.Text == "never", 200, false));
        }

        [Fact]
        public void BrowserExtensionsFireJQueryEventsAndSetText()
        {
            browser.FireJSEvent<JSClick>("first");
            browser.FireJSEvent<JSDoubleClick>("first");
            browser.FireJSEvent<JSChange>("first");
            browser.FireJSEvent<JSFocus>("first");
            browser.FireJSEvent<JSSelect>("first");
            browser.FireJSEventByClass<JSChange>("other");
            browser.FireJSEventByParameters<JSClick>("second");
            browser.FireJSEvent<JSSubmit>("form");
            var events = browser.Get<Span>("events").Text;
            foreach (var fired in new[] { "first:click;", "first:dblclick;", "first:change;", "first:focus;", "first:select;", "second:change;", "second:click;", "form:submit;" })
                Assert.Contains(fired, events);

            // The newline is dropped on the way into the field, so the read-back joins test and
            // line.
            browser.SetTextUsingJS("first", "it's a \\ test\nline");
            browser.SetTextByClassUsingJS("other", "O'Neil");
            Assert.Equal("it's a \\ testline", browser.GetText("first"));
            Assert.Equal("O'Neil", browser.GetText("second"));
        }

        [Fact]
        public void HeadingsAreFoundAsElements()
        {
            // The heading types work with Get, with a constraint and with GetAll alike.
            Assert.Equal("Title one", browser.Get<H1>("h1").Text);
            Assert.Equal("Title two", browser.Get<H2>(Find.ById("h2")).Text);
            Assert.Equal("Title three", browser.GetAll<H3>(Find.ById("h3")).Single().Text);
        }
    }
}
