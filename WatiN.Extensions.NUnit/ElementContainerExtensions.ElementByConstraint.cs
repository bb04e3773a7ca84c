/*
 * Helpers that check whether an element is shown, put text into a text field, and find an element
 * of a type picked at compile time by a constraint. The private lookup is the shared piece: other
 * members of this partial class can pass a type argument instead of calling a separate finder for
 * each element kind.
 */
using System;
using NUnit.Framework;
using WatiN.Core;
using WatiN.Core.Constraints;
using WatiN.Core.Exceptions;
using WatiN.Core.Interfaces;

namespace WatiN.Extensions
{
    public static partial class ElementContainerExtensions
    {
        /// <summary>
        /// Only this element's own Display style value is compared against "none". With assert
        /// true, a hidden element fails the NUnit test, and the message names the type. Otherwise
        /// the result is just returned.
        /// </summary>
        public static bool IsVisible<TElement>(this TElement element, bool assert = false) where TElement : Element
        {
            var isVisible = element.Style.Display != "none";

            if (assert)
                Assert.IsTrue(isVisible, "Element of type '{0}' is not visible", typeof(TElement).Name);

            return isVisible;
        }

        private static void SetTextFieldText(this TextField textField, string text, bool append)
        {
            if (append)
            {
                textField.AppendText(text);
                // This return keeps a call with append true from also reaching TypeText.
                return;
            }

            textField.TypeText(text);
        }

        /// <summary>
        /// The exact type of TElement picks the matching container finder, so TElement = TextField
        /// calls container.TextField(constraint). Matching is by equality, not inheritance, and the
        /// result is returned as object, so callers must cast it.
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

            // This branch is taken only when TElement is exactly Element, not for any other
            // element type.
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

            if (type == typeof(WatiN.Core.List))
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

            // Any type not listed above lands here, including subclasses of the listed types.
            throw new NotImplementedException("Extension is not implemented yet");
        }
    }
}
