using System;
using NUnit.Framework;
using WatiN.Core;
using WatiN.Core.Constraints;
using WatiN.Core.Exceptions;
using WatiN.Core.Interfaces;

namespace WatiN.Extensions
{
    public static partial class Core
    {
        public static void Click<TElement>(this IElementContainer container, Constraint constraint) where TElement : Element
        {
            Get<TElement>(container, constraint).Click();
        }

        /// <summary>
        /// The single string is matched against id, name or value by Get, whose code is not in this
        /// file.
        /// </summary>
        public static void Click<TElement>(this IElementContainer container, string elementIdOrNameOrValue) where TElement : Element
        {
            Get<TElement>(container, elementIdOrNameOrValue).Click();
        }

        public static void ClickByClass<TElement>(this IElementContainer container, string elementClass) where TElement : Element
        {
            GetByClass<TElement>(container, elementClass).Click();
        }

        public static void ClickByText<TElement>(this IElementContainer container, string elementText) where TElement : Element
        {
            GetByText<TElement>(container, elementText).Click();
        }

        /// <summary>
        /// The element is found by its URL through WatiN's Find.ByUrl, and an element type with no
        /// branch in GetElementByConstraint raises NotImplementedException.
        /// </summary>
        public static void ClickByUrl<TElement>(this IElementContainer container, string url) where TElement : Element
        {
            Get<TElement>(container, Find.ByUrl(url)).Click();
        }

        public static void ClickByUrl<TElement>(this IElementContainer container, Uri uri) where TElement : Element
        {
            Get<TElement>(container, Find.ByUrl(uri)).Click();
        }

        /// <summary>
        /// Every SetText overload targets a TextField, whatever kind of input the page uses, and
        /// append defaults to false, so the field is overwritten unless asked otherwise.
        /// </summary>
        public static void SetText(this IElementContainer container, Constraint constraint, string text, bool append = false)
        {
            var textField = Get<TextField>(container, constraint);
            SetTextFieldText(textField, text, append);
        }

        public static void SetText(this IElementContainer container, string textFieldIdOrNameOrValue, string text, bool append = false)
        {
            var textField = Get<TextField>(container, textFieldIdOrNameOrValue);
            SetTextFieldText(textField, text, append);
        }

        public static void SetTextByClass(this IElementContainer container, string textFieldClass, string text, bool append = false)
        {
            var textField = GetByClass<TextField>(container, textFieldClass);
            SetTextFieldText(textField, text, append);
        }

        public static void SetTextByText(this IElementContainer container, string textFieldText, string text, bool append = false)
        {
            var textField = GetByText<TextField>(container, textFieldText);
            SetTextFieldText(textField, text, append);
        }

        public static bool IsVisible<TElement>(this TElement element, bool assert = false) where TElement : Element
        {
            // Visibility is judged only from the element's own inline display style; any display
            // value other than "none" counts as visible, including an empty one.
            var isVisible = element.Style.Display != "none";

            // With assert set, a hidden element fails the test through NUnit instead of returning
            // false.
            if (assert)
                Assert.IsTrue(isVisible, "Element of type '{0}' is not visible", typeof(TElement).Name);

            return isVisible;
        }

        /// <summary>
        /// Append keeps the field's current content and adds the text after it; otherwise TypeText
        /// replaces the content.
        /// </summary>
        private static void SetTextFieldText(this TextField textField, string text, bool append)
        {
            if (append)
            {
                textField.AppendText(text);
                // Returning here keeps the text from being appended and then typed a second time.
                return;
            }

            textField.TypeText(text);
        }

        /// <summary>
        /// Maps the requested element type to the matching container finder; the exact type is
        /// compared, so a subclass of a listed type gets no match and falls through to the
        /// exception. Element is checked by exact type too, so it only catches requests for the
        /// base class itself.
        /// </summary>
        private static object GetElementByConstraint<TElement>(this IElementContainer container, Constraint constraint) where TElement : Element
        {
            var type = typeof(TElement);

            if (type == typeof(Button))
                return container.Button(constraint);

            if (type == typeof(CheckBox))
                return container.CheckBox(constraint);

            if (type == typeof(Link))
                return container.Link(constraint);

            if (type == typeof(RadioButton))
                return container.RadioButton(constraint);

            if (type == typeof(Para))
                return container.Para(constraint);

            if (type == typeof(TextField))
                return container.TextField(constraint);

            if (type == typeof(Div))
                return container.Div(constraint);

            if (type == typeof(SelectList))
                return container.SelectList(constraint);

            if (type == typeof(Table))
                return container.Table(constraint);

            if (type == typeof(Element))
                return container.Element(constraint);

            if (type == typeof(Area))
                return container.Area(constraint);

            if (type == typeof(Form))
                return container.Form(constraint);

            if (type == typeof(Image))
                return container.Image(constraint);

            if (type == typeof(Label))
                return container.Label(constraint);

            if (type == typeof(ListItem))
                return container.ListItem(constraint);

            if (type == typeof(List))
                return container.List(constraint);

            if (type == typeof(Span))
                return container.Span(constraint);

            if (type == typeof(TableBody))
                return container.TableBody(constraint);

            if (type == typeof(TableCell))
                return container.TableCell(constraint);

            if (type == typeof(TableRow))
                return container.TableRow(constraint);

            if (type == typeof(FileUpload))
                return container.FileUpload(constraint);

            // Any element type not listed above reaches here, so adding a new element kind means
            // adding a branch above.
            throw new NotImplementedException("Extension is not implemented yet");
        }
    }
}
