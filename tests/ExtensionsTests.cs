/*
 * Exercises the xUnit flavour of WatiN.Extensions, loaded under the extern alias xunitflavour so
 * its types don't clash with the MSTest flavour's. A new FireFox is created for each test by the
 * field initialiser, and the constructor navigates it to extensions.html. Dispose resets the
 * shared static Settings before closing the browser, so a test that turns off Settings.Assert or
 * changes the visibility scope doesn't affect the next. With Settings.Assert on, a failed lookup
 * raises xUnit's TrueException; with it off, the lookups checked here return an element whose
 * Exists is false.
 */
extern alias xunitflavour;

using System;
using System.Linq;
using WatiN.Core;
using Xunit;
using Xunit.Sdk;
using xunitflavour::WatiN.Extensions;

namespace WatiN.Tests
{
    /// <summary>
    /// WatiN.Extensions, with xUnit asserts.
    /// </summary>
    public class ExtensionsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own browser and a
        /// freshly loaded page.
        /// </summary>
        private readonly Browser browser = new FireFox();

        public ExtensionsTests()
        {
            browser.GoTo(Pages.Url("extensions.html"));
        }

        /// <summary>
        /// Absolute URL of the link's target, the page URL plus the #section fragment, used by the
        /// URL-based lookups.
        /// </summary>
        private static readonly string Section = Pages.Url("extensions.html") + "#section";

        public void Dispose()
        {
            // Settings is static and shared by all tests, so it is reset before the browser goes
            // away.
            Settings.Reset();
            browser.Dispose();
        }

        [Fact]
        public void GetTextReadsTextFieldsByConstraintIdNameValueClassAndLabel()
        {
            // A bare string is tried as id, name, value, class or label text: second is an id, Bob
            // a value, First name a label, and name-field matches both fields by class, of which
            // the first, Ann, is returned.
            Assert.Equal("Ann", browser.GetText(Find.ById("first")));
            Assert.Equal("Ann", browser.GetText(Find.ByName("firstname"), true));
            Assert.Equal("Bob", browser.GetText("second"));
            Assert.Equal("Ann", browser.GetText("firstname", true));
            Assert.Equal("Bob", browser.GetText("Bob"));
            Assert.Equal("Ann", browser.GetText("name-field"));
            Assert.Equal("Ann", browser.GetText("First name"));
            // With true passed, a missing field raises TrueException instead of returning.
            Assert.Throws<TrueException>(() => browser.GetText("missing", true));
        }

        [Fact]
        public void GetFindsElementsEveryWayAndFailsOrNotOnAMissingOne()
        {
            Assert.Equal("go", browser.Get<Button>(Find.ByValue("Go")).Id);
            // gobutton finds the button whose id is go, so a bare string is also matched by
            // something other than id.
            Assert.Equal("go", browser.Get<Button>("gobutton").Id);
            Assert.Equal("picture", browser.GetByAttribute<Image>("alt", "Picture").Id);
            Assert.Equal("pick", browser.GetByClass<SelectList>("picker").Id);
            Assert.Equal("para", browser.GetByText<Para>("Paragraph").Id);
            var url = Section;
            // GetByUrl takes the URL either as a string or as a Uri and finds the same link.
            Assert.Equal("link", browser.GetByUrl<Link>(url).Id);
            Assert.Equal("link", browser.GetByUrl<Link>(new Uri(url)).Id);
            Assert.Equal("radio", browser.GetByLabel<RadioButton>("Radio label").Id);
            Assert.Equal("grid", browser.Get<Table>("data").Id);

            Assert.Throws<TrueException>(() => browser.Get<Div>("missing"));
            Assert.Throws<TrueException>(() => browser.GetByClass<Div>("missing"));
            Assert.Throws<TrueException>(() => browser.GetByLabel<TextField>("No such label"));
            // The type counts as well as the constraint: the element with id go is a button, so
            // asking for a TextField fails.
            Assert.Throws<TrueException>(() => browser.Get<TextField>(Find.ById("go")));
            // With asserts off, a lookup that finds nothing returns an element whose Exists is
            // false instead of throwing; Dispose turns asserts back on.
            Settings.Assert = false;
            Assert.False(browser.Get<Div>("missing").Exists);
            Assert.False(browser.GetByUrl<Link>(Pages.Url("other.html")).Exists);
        }

        [Fact]
        public void GetAllReturnsEveryMatch()
        {
            // GetAll returns every match in document order and, unlike Get, gives an empty
            // collection rather than failing when nothing matches.
            Assert.Equal(new[] { "first", "second" }, browser.GetAllByClass<TextField>("name-field").Select(t => t.Id));
            Assert.Equal(new[] { "first", "second" }, browser.GetAll<TextField>("name-field").Select(t => t.Id));
            Assert.Equal(new[] { "second" }, browser.GetAll<TextField>(Find.ByClass("other")).Select(t => t.Id));
            Assert.Single(browser.GetAllByAttribute<Element>("alt", "Picture"));
            Assert.Single(browser.GetAllByText<Span>("shown"));
            Assert.Single(browser.GetAllByUrl<Link>(Section));
            Assert.Single(browser.GetAllByUrl<Link>(new Uri(Section)));
            Assert.Empty(browser.GetAllByClass<Div>("missing"));
        }

        [Fact]
        public void ClickFindsAndClicksEveryWay()
        {
            browser.Click<Button>("go");
            // The button's handler writes go clicked into a span, which is found here by that
            // text.
            Assert.Equal("go clicked", browser.GetByText<Span>("go clicked").Text);
            browser.ClickByUrl<Link>(Section);
            // This lookup is given false, and Exists then carries the check.
            Assert.True(browser.GetByText<Span>("link clicked", false).Exists);
            browser.ClickByClass<Button>("go-button");
            browser.ClickByText<Link>("Section");
            browser.ClickByUrl<Link>(new Uri(Section));
            // After the class, text and Uri clicks, the result span reads link clicked.
            Assert.Equal("link clicked", browser.Get<Span>("result").Text);
            Assert.Throws<TrueException>(() => browser.Click<Button>(Find.ById("missing")));
        }

        [Fact]
        public void SetTextAndTypeTextReplaceOrAppend()
        {
            // SetText replaces the value, and with true appends to it: Bob plus ! gives Bob!.
            browser.SetText("first", "Cat");
            browser.SetText(Find.ById("second"), "!", true);
            browser.SetTextByClass("bio", "new bio");
            browser.SetTextByText("old bio", " and more", true);
            Assert.Equal("Cat", browser.GetText("first"));
            Assert.Equal("Bob!", browser.GetText("second"));
            Assert.Equal("new bio and more", browser.GetText("bio"));
            // Replacing the first field's text leaves no first: entry in the events log, while
            // appending to the second field logs keydown.
            Assert.DoesNotContain("first:", browser.Get<Span>("events").Text);
            Assert.Contains("second:keydown;", browser.Get<Span>("events").Text);

            // TypeText types key by key: first now logs keydown, and the appending calls add ? and
            // ! to the current text.
            browser.TypeText("first", "Dan");
            browser.TypeText(Find.ById("second"), "?", true);
            browser.TypeTextByClass("bio", "typed");
            browser.TypeTextByText("old bio", "!", true);
            Assert.Equal("Dan", browser.GetText("first"));
            Assert.Equal("Bob!?", browser.GetText("second"));
            Assert.Equal("typed!", browser.GetText("bio"));
            Assert.Contains("first:keydown;", browser.Get<Span>("events").Text);
        }

        [Fact]
        public void SelectValueChecksAndClears()
        {
            // SelectValue picks by option value and SelectValueByText by visible text, so alpha
            // selects value a; a value missing from the list throws.
            browser.SelectValue("pick", "b");
            Assert.Equal("b", browser.Eval("$('#pick').val()"));
            browser.SelectValueByText(Find.ById("pick"), "alpha");
            Assert.Equal("a", browser.Eval("$('#pick').val()"));
            Assert.ThrowsAny<Exception>(() => browser.SelectValue("pick", "z"));

            // Check sets a checkbox or radio button to the given state; false unchecks a radio
            // button too.
            browser.Check("check", true);
            Assert.True(browser.Get<CheckBox>("check").Checked);
            browser.CheckByClass("tick", false);
            Assert.False(browser.Get<CheckBox>("check").Checked);
            browser.Check("radio", true);
            Assert.True(browser.Get<RadioButton>("radio").Checked);
            browser.Check(Find.ById("radio"), false);
            Assert.False(browser.Get<RadioButton>("radio").Checked);
            // CheckByClass with check reaches the radio button and checks it again.
            browser.CheckByClass("check", true);
            Assert.True(browser.Get<RadioButton>("radio").Checked);
        }

        [Fact]
        public void ElementVisibilityAndStateFollowStylesAncestorsAndTime()
        {
            Assert.True(browser.Get<Span>("shown").IsVisible());
            Assert.False(browser.Get<Span>("hidden-inner").IsVisible());
            // IsVisible looks for a hidden ancestor no further up than MaxVisibilitySearchScope
            // levels: with scope 1 the hidden ancestor of hidden-inner is out of reach, so the
            // span counts as visible.
            Settings.MaxVisibilitySearchScope = 1;
            Assert.True(browser.Get<Span>("hidden-inner").IsVisible());
            // With scope 0, outer still reports hidden, so an element's own style is checked even
            // when no ancestors are.
            Settings.MaxVisibilitySearchScope = 0;
            Assert.False(browser.Get<Div>("outer").IsVisible());
            // IsVisible(true) fails with TrueException on a hidden element, while IsVisible(true,
            // false) just returns false.
            Assert.Throws<TrueException>(() => browser.Get<Div>("outer").IsVisible(true));
            Assert.False(browser.Get<Div>("outer").IsVisible(true, false));

            Assert.False(browser.Get<TextField>("disabled").IsEnabled());
            Assert.Throws<TrueException>(() => browser.Get<TextField>("disabled").IsEnabled(true));
            // Action runs the setter only when the condition holds: first is enabled and takes the
            // text, disabled keeps off.
            browser.Get<TextField>("first").Action(t => t.SetText("acted"), t => t.Enabled);
            browser.Get<TextField>("disabled").Action(t => t.SetText("acted"), t => t.Enabled);
            Assert.Equal("acted", browser.GetText("first"));
            Assert.Equal("off", browser.GetText("disabled"));

            Settings.Assert = false;
            // The late span doesn't exist yet; the same wrapper is checked again once the script
            // below adds it.
            var late = browser.Get<Span>("late");
            // Each wait takes a timeout in milliseconds and ends in TimeoutException or, when
            // false is passed, returns false.
            Assert.False(late.WaitUntilExists(200, false));
            Assert.Throws<TimeoutException>(() => late.WaitUntilExists(200));
            Assert.False(browser.Get<TextField>("disabled").WaitUntilEnabled(200, false));
            Assert.Throws<TimeoutException>(() => browser.Get<Div>("outer").WaitUntilVisible(200));
            // The script changes the page 300 ms after this call, so the waits below pass only by
            // polling past that delay.
            browser.Eval("setTimeout(function () { $('body').append('<span id=\"late\">late</span>'); $('#disabled').prop('disabled', false); $('#outer').show(); }, 300)");
            Assert.True(late.WaitUntilExists(true));
            Assert.True(browser.Get<TextField>("disabled").WaitUntilEnabled());
            Assert.True(browser.Get<Div>("outer").WaitUntilVisible());
            // Wait with a condition polls until it holds; one that never holds ends in
            // TimeoutException or, with false, returns false.
            Assert.True(late.Wait(t => t.Text == "late"));
            Assert.True(late.Wait(150));
            Assert.Throws<TimeoutException>(() => late.Wait(t => t.Text == "never", 200));
            Assert.False(late.Wait(t => t.Text == "never", 200, false));
        }

        [Fact]
        public void BrowserExtensionsFireJQueryEventsSetTextAndFindByXPath()
        {
            // Each call triggers one event on the field; the page's handlers append id:event;
            // entries to the events span, which is read once after all have fired.
            browser.FireJSEvent<JSClick>("first");
            browser.FireJSEvent<JSDoubleClick>("first");
            browser.FireJSEvent<JSChange>("first");
            browser.FireJSEvent<JSFocus>("first");
            browser.FireJSEvent<JSSelect>("first");
            browser.FireJSEvent<JSBlur>("first");
            browser.FireJSEventByClass<JSChange>("other");
            browser.FireJSEventByParameters<JSClick>("second");
            browser.FireJSEvent<JSSubmit>("form");
            var events = browser.Get<Span>("events").Text;
            foreach (var fired in new[] { "first:click;", "first:dblclick;", "first:change;", "first:focus;", "first:select;", "first:blur;", "second:change;", "second:click;", "form:submit;" })
                Assert.Contains(fired, events);

            // The text holds a quote and a backslash, and both must arrive unchanged in the field.
            browser.SetTextUsingJS("first", "it's a \\ test");
            browser.SetTextByClassUsingJS("other", "O'Neil");
            Assert.Equal("it's a \\ test", browser.GetText("first"));
            Assert.Equal("O'Neil", browser.GetText("second"));

            // XPath lookups return the requested element type, here a span and a table cell.
            Assert.Equal("shown", browser.GetByXPath<Span>("//div[@id='visible']/span").Id);
            var cell = browser.GetByXPath<TableCell>("//table/tbody/tr/td");
            Assert.Equal("cell", cell.Text);
        }

        [Fact]
        public void CustomElementsAreFoundAndUlItemsFiltered()
        {
            // H1, H2, H3, Ul and Li are the extension library's element types and are found like
            // built-in ones.
            Assert.Equal("Title one", browser.Get<H1>("h1").Text);
            Assert.Equal("Title two", browser.GetAll<H2>(Find.ById("h2")).Single().Text);
            Assert.Equal("Title three", browser.ElementOfType<H3>(Find.ById("h3")).Text);
            var items = browser.Get<Ul>("menu").Items;
            // Items lists the menu's entries in order; Filter narrows them to the two with class
            // entry, and each entry is an Li.
            Assert.Equal(new[] { "A", "B", "C" }, items.Select(li => li.Text));
            Assert.Equal(2, items.Filter(Find.ByClass("entry")).Count);
            Assert.IsType<Li>(items[2]);
        }

        [Fact]
        public void CollectionsExistByIdNameValueClassOrLabel()
        {
            // Exists on each collection takes a bare string matched the same several ways as Get;
            // go is a button, so the TextFields check is false.
            Assert.True(browser.Buttons.Exists("Go"));
            Assert.True(browser.CheckBoxes.Exists("tick"));
            Assert.True(browser.Divs.Exists("panel"));
            Assert.True(browser.Elements.Exists("para"));
            Assert.True(browser.Forms.Exists("the-form"));
            Assert.True(browser.Frames.Exists("frame"));
            Assert.True(browser.Images.Exists("pic"));
            Assert.True(browser.Labels.Exists("first-label"));
            Assert.True(browser.Links.Exists("nav"));
            Assert.True(browser.Lists.Exists("menu"));
            Assert.True(browser.RadioButtons.Exists("Radio label"));
            Assert.True(browser.SelectLists.Exists("pick"));
            Assert.True(browser.Spans.Exists("note"));
            Assert.True(browser.Tables.Exists("data"));
            Assert.True(browser.TextFields.Exists("First name"));
            Assert.False(browser.TextFields.Exists("go"));
            Assert.False(browser.Divs.Exists("missing"));
        }

        [Fact]
        public void HtmlDialogCollectionExistsByWindowName()
        {
            // Windows opened by script are read through IE's HtmlDialogs here.
            using (var ie = new IE(false))
            {
                ie.GoTo(Pages.Url("extensions.html"));
                ie.Eval("window.open('frame-content.html', 'helper')");
                // The new window appears some time after window.open, so the loop checks every 100
                // ms for up to ten seconds before asserting.
                var timer = new WatiN.Core.UtilityClasses.SimpleTimer(TimeSpan.FromSeconds(10));
                while (!ie.HtmlDialogs.Exists("helper") && !timer.Elapsed) System.Threading.Thread.Sleep(100);
                Assert.True(ie.HtmlDialogs.Exists("helper"));
                Assert.False(ie.HtmlDialogs.Exists("other"));
            }
        }

        [Fact]
        public void SettingsHaveDefaultsAndReset()
        {
            // Defaults are asserts on, IE as the browser, 2500 ms for every wait and a visibility
            // scope of 5; after all of them are changed, Reset must restore each one.
            Assert.True(Settings.Assert);
            Assert.Equal(BrowserType.IE, Settings.DefaultBrowser);
            Assert.Equal(2500, Settings.WaitTimeout);
            Assert.Equal(5, Settings.MaxVisibilitySearchScope);
            Settings.Assert = false;
            Settings.DefaultBrowser = BrowserType.FireFox;
            Settings.WaitUntilEnabledTimeout = Settings.WaitUntilVisibleTimeout = Settings.WaitUntilExistsTimeout = Settings.WaitTimeout = 1;
            Settings.CreateIEInNewProcess = true;
            Settings.MaxVisibilitySearchScope = 9;
            Settings.Reset();
            Assert.True(Settings.Assert);
            Assert.Equal(BrowserType.IE, Settings.DefaultBrowser);
            Assert.Equal(new[] { 2500, 2500, 2500, 2500 }, new[] { Settings.WaitUntilEnabledTimeout, Settings.WaitUntilVisibleTimeout, Settings.WaitUntilExistsTimeout, Settings.WaitTimeout });
            Assert.False(Settings.CreateIEInNewProcess);
            Assert.Equal(5, Settings.MaxVisibilitySearchScope);
        }
    }
}
