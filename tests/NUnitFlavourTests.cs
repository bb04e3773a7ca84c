/*
 * Runs xUnit facts against the NUnit-flavoured extension methods, reached through the nunit extern
 * alias, on the extensions.html test page. xUnit builds a new instance for each fact, so the
 * constructor opens a fresh FireFox window on the page and Dispose resets the shared Settings
 * before closing it. While Settings.Assert keeps its default, lookups that fail are expected to
 * raise NUnit's AssertionException. Assert is aliased to Xunit.Assert because both frameworks
 * define an Assert type.
 */
extern alias nunit;

using System;
using System.Linq;
using NUnit.Framework;
using WatiN.Core;
using nunit::WatiN.Extensions;
using Xunit;
using Assert = Xunit.Assert;

namespace WatiN.Tests
{
    /// <summary>
    /// WatiN.Extensions.NUnit, whose asserts fail with NUnit's AssertionException.
    /// </summary>
    public class NUnitFlavourTests : IDisposable
    {
        /// <summary>
        /// The page's own URL plus the #section fragment, matched by the GetByUrl and ClickByUrl
        /// calls both as a string and as a Uri.
        /// </summary>
        private static readonly string Section = Pages.Url("extensions.html") + "#section";
        private readonly Browser browser = new FireFox();

        /// <summary>
        /// An element type bound to option tags for which Get and GetAll are expected to throw
        /// NotImplementedException.
        /// </summary>
        [ElementTag("option")]
        private class Option : Element
        {
            public Option(DomContainer domContainer, WatiN.Core.Native.INativeElement nativeElement) : base(domContainer, nativeElement)
            {
            }

            public Option(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
            {
            }
        }

        public NUnitFlavourTests()
        {
            browser.GoTo(Pages.Url("extensions.html"));
        }

        public void Dispose()
        {
            // Settings is static, so this undoes changes such as Settings.Assert = false before
            // the next fact runs.
            Settings.Reset();
            browser.Dispose();
        }

        [Fact]
        public void GetAndGetTextFindEachListedTypeAndAssert()
        {
            Assert.Equal("Ann", browser.GetText("firstname"));
            Assert.Equal("Bob", browser.GetText(Find.ById("second"), true));
            Assert.Equal("go", browser.Get<Button>("Go").Id);
            Assert.Equal("picture", browser.GetByAttribute<Image>("alt", "Picture").Id);
            Assert.Equal("pick", browser.GetByClass<SelectList>("picker").Id);
            Assert.Equal("para", browser.GetByText<Para>("Paragraph").Id);
            Assert.Equal("link", browser.GetByUrl<Link>(Section).Id);
            Assert.Equal("link", browser.GetByUrl<Link>(new Uri(Section), true).Id);
            Assert.Equal("grid", browser.Get<Table>(Find.ByClass("data")).Id);
            Assert.Equal("menu", browser.Get<WatiN.Core.List>("menu").Id);
            Assert.Equal("form", browser.Get<Form>("form").Id);
            // With Settings.Assert at its default, this failed lookup throws AssertionException;
            // once asserting is switched off below, a missing element comes back with Exists false
            // instead.
            Assert.Throws<AssertionException>(() => browser.Get<TextField>("name-field"));
            Assert.Throws<NotImplementedException>(() => browser.Get<Option>("a"));
            Settings.Assert = false;
            Assert.False(browser.GetByClass<Div>("missing").Exists);
        }

        [Fact]
        public void GetAllReturnsEveryMatchOfEachListedType()
        {
            Assert.Equal(new[] { "first", "second" }, browser.GetAllByClass<TextField>("name-field").Select(t => t.Id));
            Assert.Single(browser.GetAll<TextField>("Bob"));
            Assert.Single(browser.GetAll<Span>(Find.ByClass("note")));
            Assert.Single(browser.GetAllByAttribute<Image>("alt", "Picture"));
            Assert.Single(browser.GetAllByText<Para>("Paragraph"));
            Assert.Single(browser.GetAllByUrl<Link>(Section));
            Assert.Single(browser.GetAllByUrl<Link>(new Uri(Section)));
            // Or chains three text conditions, so the result holds the list items whose text is A,
            // B or C, three in total.
            Assert.Equal(3, browser.GetAll<ListItem>(Find.ByText("A").Or(Find.ByText("B")).Or(Find.ByText("C"))).Count);
            Assert.Throws<NotImplementedException>(() => browser.GetAll<Option>("a"));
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
            // The id go belongs to a Button, so no Link matches and the click fails the assertion.
            Assert.Throws<AssertionException>(() => browser.Click<Link>(Find.ById("go")));

            browser.SetText("first", "Cat");
            // The true flag appends rather than replaces, so Bob becomes Bob!.
            browser.SetText(Find.ById("second"), "!", true);
            browser.SetTextByClass("bio", "new bio");
            // The bio area already reads new bio at this point, so appending gives new bio!.
            browser.SetTextByText("old bio", "!", true);
            Assert.Equal("Cat", browser.GetText("first"));
            Assert.Equal("Bob!", browser.GetText("second"));
            Assert.Equal("new bio!", browser.GetText(Find.ById("bio")));
            // SetText is expected to raise key events, which the page logs into the events span.
            Assert.Contains("first:keydown;", browser.Get<Span>("events").Text);

            browser.SelectValue("pick", "b");
            Assert.Equal("b", browser.Eval("$('#pick').val()"));
            // The option whose text is alpha carries the value a, which Eval reads back through
            // jQuery.
            browser.SelectValueByText(Find.ById("pick"), "alpha");
            Assert.Equal("a", browser.Eval("$('#pick').val()"));

            browser.Check("check", true);
            Assert.True(browser.Get<CheckBox>("check").Checked);
            // The tick class and the check id name the same box, so this unchecks what was just
            // checked.
            browser.CheckByClass("tick", false);
            Assert.False(browser.Get<CheckBox>(Find.ById("check")).Checked);
        }

        [Fact]
        public void IsVisibleReadsTheElementsOwnDisplay()
        {
            Assert.True(browser.Get<Span>("shown").IsVisible());
            Assert.True(browser.Get<Span>("hidden-inner").IsVisible());
            // IsVisible returns false for outer; given true, it throws AssertionException instead
            // of returning false.
            Assert.False(browser.Get<Div>("outer").IsVisible());
            Assert.Throws<AssertionException>(() => browser.Get<Div>("outer").IsVisible(true));
        }

        [Fact]
        public void BrowserExtensionsFireEventsThroughDollarAndSetText()
        {
            browser.FireJSEvent<JSClick>("first");
            browser.FireJSEvent<JSDoubleClick>("first");
            browser.FireJSEvent<JSChange>("first");
            browser.FireJSEvent<JSFocus>("first");
            browser.FireJSEvent<JSSelect>("first");
            // The class other reaches the second field, which the page logs as second:change;.
            browser.FireJSEventByClass<JSChange>("other");
            browser.FireJSEventByParameters<JSClick>("second");
            browser.FireJSEvent<JSSubmit>("form");
            var events = browser.Get<Span>("events").Text;
            foreach (var fired in new[] { "first:click;", "first:dblclick;", "first:change;", "first:focus;", "first:select;", "second:change;", "second:click;", "form:submit;" })
                Assert.Contains(fired, events);

            // The quote and backslash must reach the script intact; the C# literal holds a single
            // backslash.
            browser.SetTextUsingJS("first", "it's a \\ test");
            browser.SetTextByClassUsingJS("other", "O'Neil");
            Assert.Equal("it's a \\ test", browser.GetText("first"));
            Assert.Equal("O'Neil", browser.GetText("second"));
        }
    }
}
