/*
 * Drives FireFox against local pages from Pages.Url to check WatiN's native element layer: element
 * lookup, attribute and style reads and writes, clicks, focus, selection and submit, key events,
 * DOM walking, frames and script evaluation, plus one IE round trip. Each FireFox test opens its
 * own browser in a using block, so the browser is disposed even when an assert fails. Each test
 * calls GoTo before any lookup, because every query reads the page that is currently loaded.
 * Expected values are tied to the markup of elements.html, events.html and frames.html, so editing
 * those pages means updating the asserts here.
 */
using System;
using System.Linq;
using WatiN.Core;
using WatiN.Core.Exceptions;
using WatiN.Core.Native;
using Xunit;

namespace WatiN.Tests
{
    /// <summary>
    /// The GeckoFX layer of WatiN.Core, reached through FireFox and IE, which are GCWBs.
    /// </summary>
    public class CoreTests
    {
        /// <summary>
        /// Finds the element with the given id through the high-level Find API and returns its
        /// native wrapper, so the tests call INativeElement members directly; it reads the current
        /// page, so use it only after GoTo.
        /// </summary>
        private static INativeElement Native(Browser browser, string id)
        {
            return browser.Element(Find.ById(id)).NativeElement;
        }

        [Fact]
        public void GoToFindsElementsByTagAndConstraint()
        {
            using (var browser = new FireFox())
            {
                browser.GoTo(Pages.Url("elements.html"));
                Assert.Equal("Elements", browser.Title);
                Assert.EndsWith("elements.html", browser.Url);
                // Counts come from elements.html: three list items, two of which carry class item
                // (checked below), and two spans.
                Assert.Equal(3, browser.ListItems.Count);
                Assert.Equal("Some text", browser.Para(Find.ById("intro")).Text);
                Assert.True(browser.Spans.Exists(Find.ByText("plain")));
                Assert.Equal(2, browser.Spans.Count);
                Assert.False(browser.Divs.Exists(Find.ById("nothing")));
                // Filter narrows the collection by constraint and keeps document order, so the
                // texts come back as one, then two.
                Assert.Equal(new[] { "one", "two" }, browser.ListItems.Filter(Find.ByClass("item")).Select(li => li.Text));
                // Single requires the native id lookup to return exactly one element, so a
                // duplicate id in the page fails here.
                Assert.Single(browser.NativeDocument.AllElements.GetElementsById("intro"));
                Assert.Contains("Some text", browser.NativeDocument.Text);
            }
        }

        [Fact]
        public void GetAttributeValueReadsPropertiesAndTheirSpecialCases()
        {
            using (var browser = new FireFox())
            {
                browser.GoTo(Pages.Url("elements.html"));
                // Property-style names are passed as they stand: className, not class, returns the
                // space-separated classes, and tagname comes back upper-case.
                Assert.Equal("box wide", Native(browser, "main").GetAttributeValue("className"));
                Assert.Equal("H1", Native(browser, "heading").GetAttributeValue("tagname"));
                // src and href come back as resolved absolute URLs, so only the suffix is
                // compared; the start depends on where Pages serves from.
                Assert.EndsWith("/pages/logo.png", Native(browser, "logo").GetAttributeValue("src"));
                Assert.Equal("Logo", Native(browser, "logo").GetAttributeValue("alt"));
                Assert.EndsWith("/pages/elements.html#top", Native(browser, "home").GetAttributeValue("href"));
                Assert.Equal("Send", Native(browser, "send").GetAttributeValue("value"));
                Assert.Equal("submit", Native(browser, "send").GetAttributeValue("type"));
                // An input with no type attribute still reports text, the browser default, which
                // shows the read goes through the property rather than the raw markup.
                Assert.Equal("text", Native(browser, "untyped").GetAttributeValue("type"));
                Assert.Equal("old notes", Native(browser, "notes").GetAttributeValue("value"));
                Assert.Equal("<p id=\"intro\">Some text</p>", Native(browser, "intro").GetAttributeValue("outerHTML"));
                Assert.Equal("Some text", Native(browser, "intro").GetAttributeValue("innertext"));
                // Boolean properties come back as .NET Boolean strings, True or False, not in
                // JavaScript's lower-case form.
                Assert.Equal("True", Native(browser, "agree").GetAttributeValue("checked"));
                // An attribute the element lacks yields null, not an empty string.
                Assert.Null(Native(browser, "intro").GetAttributeValue("title"));

                // Changing value by script and reading it back shows GetAttributeValue sees the
                // live property, not the initial value in the markup.
                browser.Eval("document.getElementById('name').value = 'typed';");
                Assert.Equal("typed", Native(browser, "name").GetAttributeValue("value"));

                var options = Native(browser, "colour").Options.GetElements().ToList();
                // Options come in document order: the first is unselected and the second selected,
                // as loaded.
                Assert.Equal(new[] { "False", "True" }, options.Select(o => o.GetAttributeValue("selected")));
                // Pins down that asking a paragraph for selected throws NullReferenceException.
                Assert.Throws<NullReferenceException>(() => Native(browser, "intro").GetAttributeValue("selected"));
            }
        }

        [Fact]
        public void SetAttributeValueChangesValueCheckedSelectedAndOtherAttributes()
        {
            using (var browser = new FireFox())
            {
                browser.GoTo(Pages.Url("elements.html"));
                // Every write happens first and is read back afterwards through Eval, so the
                // checks see the browser's own state, not any value held by the wrapper.
                Native(browser, "name").SetAttributeValue("value", "new");
                Native(browser, "notes").SetAttributeValue("value", "new notes");
                // Setting value on a paragraph adds nothing: the read-back below finds no value
                // attribute, and Eval turns JavaScript's null into the string null.
                Native(browser, "intro").SetAttributeValue("value", "ignored");
                Native(browser, "agree").SetAttributeValue("checked", "True");
                Native(browser, "intro").SetAttributeValue("title", "tip");
                Native(browser, "colour").Options.GetElements().First().SetAttributeValue("selected", "true");

                Assert.Equal("new", browser.Eval("document.getElementById('name').value"));
                Assert.Equal("new notes", browser.Eval("document.getElementById('notes').value"));
                Assert.Equal("null", browser.Eval("document.getElementById('intro').getAttribute('value')"));
                Assert.Equal("false", browser.Eval("document.getElementById('agree').checked"));
                Assert.Equal("tip", browser.Eval("document.getElementById('intro').title"));
                // After the first option is selected, the list's value is r.
                Assert.Equal("r", browser.Eval("document.getElementById('colour').value"));
            }
        }

        [Fact]
        public void StylesAreReadWithCssTextEndingInSemicolonAndWritten()
        {
            using (var browser = new FireFox())
            {
                browser.GoTo(Pages.Url("elements.html"));
                // cssText ends in a semicolon; an element with no inline style gives a lone
                // semicolon, not an empty string.
                Assert.Equal("color: red;", Native(browser, "styled").GetStyleAttributeValue("cssText"));
                Assert.Equal(";", Native(browser, "plain").GetStyleAttributeValue("cssText"));
                Native(browser, "plain").SetStyleAttributeValue("display", "none");
                // The write is read back through the high-level Style wrapper, so both layers must
                // agree on display.
                Assert.Equal("none", browser.Span(Find.ById("plain")).Style.Display);
                // An empty style name is rejected with ArgumentNullException rather than treated
                // as an unset property.
                Assert.Throws<ArgumentNullException>(() => Native(browser, "plain").GetStyleAttributeValue(""));
            }
        }

        [Fact]
        public void ClickFocusSelectAndSubmit()
        {
            using (var browser = new FireFox())
            {
                browser.GoTo(Pages.Url("events.html"));
                browser.Button(Find.ById("press")).Click();
                Assert.Equal("clicked", browser.Span(Find.ById("out")).Text);

                // The value is set before focus and select, so Select has the text abc to
                // highlight.
                Native(browser, "typed").SetAttributeValue("value", "abc");
                Native(browser, "typed").SetFocus();
                Assert.Equal("typed", browser.Eval("document.activeElement.id"));
                Native(browser, "typed").Select();
                // The script tries the window selection first and falls back to the slice of the
                // focused field's value between selectionStart and selectionEnd, because text
                // selected inside an input may not appear in window.getSelection.
                Assert.Equal("abc", browser.Eval("window.getSelection().toString() || (function (t) { return t.value.substring(t.selectionStart, t.selectionEnd); })(document.activeElement)"));
                // Select on a span raises WatiNException.
                Assert.Throws<WatiNException>(() => Native(browser, "out").Select());

                browser.GoTo(Pages.Url("elements.html"));
                // Submitting loads submitted.html with q=z in its query string, and the done
                // paragraph shows the new page has loaded.
                browser.Form(Find.ById("form")).Submit();
                Assert.True(browser.Para(Find.ById("done")).Exists);
                Assert.Contains("submitted.html?q=z", browser.Url);
            }
        }

        [Fact]
        public void TypingFiresKeyAndChangeEventsThroughTheFireEventHandler()
        {
            using (var browser = new FireFox())
            {
                browser.GoTo(Pages.Url("events.html"));
                // The string holds four characters, A, 7, a newline and a single quote, each typed
                // as its own keystroke.
                browser.TextField(Find.ById("typed")).TypeText("A7\n'");
                // The keys span logs each key as its code, the quoted character and a comma, e.g.
                // A gives 65"A", and the newline appears as code 10 with an escaped \n; entries
                // must follow typing order.
                Assert.Equal("65\"A\",55\"7\",10\"\\n\",39\"'\",", browser.Span(Find.ById("keys")).Text);
                // Only the start is checked, so whatever the change handler writes after A7
                // doesn't matter.
                Assert.StartsWith("changed to A7", browser.Span(Find.ById("changes")).Text);
                Assert.Equal("A7\n'", browser.TextField(Find.ById("typed")).Text);
            }
        }

        [Fact]
        public void WalkingThePageSkipsTextNodesWhereItShould()
        {
            using (var browser = new FireFox())
            {
                browser.GoTo(Pages.Url("elements.html"));
                var list = Native(browser, "list");
                // Children counts seven nodes for a three-item list, so it includes the text nodes
                // between items, while AllDescendants returns just the three elements.
                Assert.Equal(7, list.Children.GetElements().Count());
                Assert.Equal(3, list.AllDescendants.GetElements().Count());
                var first = list.AllDescendants.GetElements().First();
                // Sibling links skip whitespace text nodes: the first item's next sibling is the
                // second item, and it has no previous sibling.
                Assert.Equal("two", first.NextSibling.GetAttributeValue("innertext"));
                Assert.Null(first.PreviousSibling);
                Assert.Equal("list", first.Parent.GetAttributeValue("id"));
                // Walking up from the heading ends in null rather than an exception.
                Assert.Null(Native(browser, "heading").Parent.Parent.Parent.Parent);

                var table = Native(browser, "grid");
                // The table reports three rows in all, while its one tbody holds two, so TableRows
                // on the table counts rows outside the body too.
                Assert.Equal(3, table.TableRows.GetElements().Count());
                var body = table.TableBodies.GetElements().Single();
                Assert.Equal(2, body.TableRows.GetElements().Count());
                Assert.Equal(new[] { "a", "b" }, Native(browser, "r1").TableCells.GetElements().Select(c => c.GetAttributeValue("innertext")));
                Assert.Equal(2, Native(browser, "colour").Options.GetElements().Count());
                // Each table or option accessor throws InvalidOperationException on the wrong kind
                // of element: rows on a div, bodies on a row, cells on a table, options on a div.
                Assert.Throws<InvalidOperationException>(() => Native(browser, "main").TableRows);
                Assert.Throws<InvalidOperationException>(() => Native(browser, "r1").TableBodies);
                Assert.Throws<InvalidOperationException>(() => Native(browser, "grid").TableCells);
                Assert.Throws<InvalidOperationException>(() => Native(browser, "main").Options);
            }
        }

        [Fact]
        public void FramesAreDocumentsWhoseElementsAreFoundAndChanged()
        {
            using (var browser = new FireFox())
            {
                browser.GoTo(Pages.Url("frames.html"));
                // The page holds exactly one frame; Single fails otherwise.
                var frame = browser.Frames.Single();
                Assert.Equal("Inner", frame.Title);
                // ContainingFrameElement leads from the frame's document back to the iframe
                // element in the outer page.
                Assert.Equal("inner", frame.NativeDocument.ContainingFrameElement.GetAttributeValue("id"));
                Assert.True(browser.Frames.Exists(Find.ByName("innerframe")));
                var field = frame.TextField(Find.ById("field"));
                Assert.Equal("inside", field.Text);
                field.SetAttributeValue("value", "changed");
                // The change is read from the outer page through contentDocument, proving the
                // write reached the frame's live document.
                Assert.Equal("changed", browser.Eval("document.getElementById('inner').contentDocument.getElementById('field').value"));
            }
        }

        [Fact]
        public void EvalReturnsTheScriptsResult()
        {
            using (var browser = new FireFox())
            {
                browser.GoTo(Pages.Url("elements.html"));
                // Eval returns results as strings in JavaScript's own formatting, so 0.1 + 0.2
                // keeps its rounding error and an array is joined with commas.
                Assert.Equal("3", browser.Eval("1 + 2"));
                Assert.Equal("0.30000000000000004", browser.Eval("0.1 + 0.2"));
                Assert.Equal("6,8", browser.Eval("[3, 4].map(function (n) { return n * 2; })"));
                Assert.Equal("Elements", browser.Eval("document.title"));
                // RunScript returns nothing; its effect is seen through Title, which reads the
                // document after the script ran.
                browser.NativeDocument.RunScript("document.title = 'Changed';", "javascript");
                Assert.Equal("Changed", browser.Title);
            }
        }

        [Fact]
        public void IEOpensAPageTypesIntoAFieldAndCloses()
        {
            // IE is not in a using block, because Close is called explicitly and is itself under
            // test.
            var browser = new IE(false);
            browser.GoTo(Pages.Url("elements.html"));
            browser.TextField(Find.ById("name")).TypeText("ie");
            // The field is typed into by id and read back by name, so both lookups must reach the
            // same input.
            Assert.Equal("ie", browser.TextField(Find.ByName("fullname")).Text);
            browser.Close();
            // After Close, using the browser, here by reading Title, must throw.
            Assert.ThrowsAny<Exception>(() => browser.Title);
        }
    }
}
