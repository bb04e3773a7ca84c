using System;
using System.Collections.Generic;
using System.Linq;

using WatiN.Core;
using WatiN.Core.Constraints;

using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace WatiN.Extensions
{
    /// <summary>
    /// Represents extension method for an <see cref="IElementContainer"/>.
    /// </summary>
    public static class ElementContainerExtensions
    {
        #region Public Methods

        #region GetText

        /// <summary>
        /// Returns a string representation of a text field in the element container.
        /// </summary>
        /// <param name="container">The current element container.</param>
        /// <param name="constraint">The constraint used to identify the command button.</param>
        /// <returns>A string representation of the text field.</returns>
        public static string GetText(
            this IElementContainer container,
            Constraint constraint)
        {
            // Goes through Get, so the Settings.Assert default decides whether a missing field
            // fails the test here.
            var textField = container.Get<TextField>(constraint);

            // If the assert is off and nothing matched, reading Text on the missing element throws
            // from WatiN instead.
            return textField.Text;
        }

        /// <summary>
        /// Returns a string representation of a text field in the element container.
        /// </summary>
        /// <param name="container">The current element container.</param>
        /// <param name="constraint">The constraint used to identify the text field.</param>
        /// <param name="assert">If true, check that element exists.  
        /// If false, an exception will be thrown if element does not exists.</param>
        /// <returns>A string representation of the text field.</returns>
        public static string GetText(
            this IElementContainer container,
            Constraint constraint,
            bool assert)
        {
            // The explicit assert flag overrides Settings.Assert for this one lookup.
            var textField = container.Get<TextField>(constraint, assert);

            return textField.Text;
        }

        /// <summary>
        /// Returns a string representation of a text field in the element container.
        /// </summary>
        /// <param name="container">The current element container.</param>
        /// <param name="textFieldIdOrNameOrValue">The text field id, name, or value.</param>
        /// <returns>A string representation of the text field.</returns>
        public static string GetText(
            this IElementContainer container,
            string textFieldIdOrNameOrValue)
        {
            // The lookup matches on id, name or value, so a field whose value equals another
            // field's id can be picked instead.
            var textField = container.Get<TextField>(textFieldIdOrNameOrValue);
            return textField.Text;
        }

        /// <summary>
        /// Returns a string representation of a text field in the element container.
        /// </summary>
        /// <param name="container">The current element container.</param>
        /// <param name="textFieldIdOrNameOrValue">The text field id, name, or value.</param>
        /// <param name="assert">If true, check that element exists.  
        /// If false, an exception will be thrown if element does not exists.</param>
        /// <returns>A string representation of the text field.</returns>
        public static string GetText(
            this IElementContainer container,
            string textFieldIdOrNameOrValue,
            bool assert)
        {
            // With assert true, a missing field fails with an MSTest message before Text is read.
            var textField = container.Get<TextField>(textFieldIdOrNameOrValue, assert);
            return textField.Text;
        }

        #endregion

        #region Get

        /// <summary>
        /// Gets an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="constraint">The constraint used to identify the element.</param>
        /// <returns>An element.</returns>
        public static TElement Get<TElement>(
            this IElementContainer container,
            Constraint constraint)
            where TElement : Element
        {
            // Defaults to the global Settings.Assert; every overload without an assert flag
            // follows this same rule.
            return container.Get<TElement>(constraint, Settings.Assert);
        }

        /// <summary>
        /// Gets an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="constraint">The constraint used to identify the element.</param>
        /// <param name="assert">If true, check that element exists.  
        /// If false, an exception will be thrown if element does not exists.</param>
        /// <returns>An element.</returns>
        public static TElement Get<TElement>(
            this IElementContainer container,
            Constraint constraint,
            bool assert)
            where TElement : Element
        {
            // ElementOfType returns an element object even when nothing matches, so Exists has to
            // be checked before it is used.
            var result = container.GetElementByConstraint<TElement>(constraint);

            // When assert is false nothing is checked here, and the first action on a missing
            // element is what throws.
            if (assert)
            {
                // The constraint is formatted into the message through its ToString, so the
                // failure shows what was searched for.
                Assert.IsTrue(
                    result.Exists,
                    string.Format(
                        "Element of type '{0}' was not found using constraint '{1}'",
                        typeof(TElement).Name,
                        constraint));
            }

            return result;
        }

        /// <summary>
        /// Gets an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="elementIdOrNameOrValue">The element id, name, or value.</param>
        /// <returns>An element.</returns>
        public static TElement Get<TElement>(
            this IElementContainer container,
            string elementIdOrNameOrValue)
            where TElement : Element
        {
            // Uses the global Settings.Assert default, like the other overloads without an assert
            // flag.
            return container.Get<TElement>(elementIdOrNameOrValue, Settings.Assert);
        }

        /// <summary>
        /// Gets an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="elementIdOrNameOrValue">The element id, name, or value.</param>
        /// <param name="assert">If true, check that element exists.  
        /// If false, an exception will be thrown if element does not exists.</param>
        /// <returns>An element.</returns>
        public static TElement Get<TElement>(
            this IElementContainer container,
            string elementIdOrNameOrValue,
            bool assert)
            where TElement : Element
        {
            // Id, name and value are tried as one OR constraint, and WatiN returns the first
            // element in document order that matches any of them, not the best match.
            var result = container.GetElementByConstraint<TElement>(
                Find.ById(elementIdOrNameOrValue)
                    .Or(Find.ByName(elementIdOrNameOrValue))
                    .Or(Find.ByValue(elementIdOrNameOrValue)));

            // With assert false a missing element is returned as is and only fails when it is
            // used.
            if (assert)
            {
                // The message repeats the raw search string, since no single attribute can be
                // named.
                Assert.IsTrue(
                    result.Exists,
                    string.Format(
                        "Element of type '{0}' with IdOrNameOrValue '{1}' was not found",
                        typeof(TElement).Name,
                        elementIdOrNameOrValue));
            }

            return result;
        }

        /// <summary>
        /// Gets an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="elementAttributeName">The element attribute name.</param>
        /// <param name="elementAttributeValue">The element attribute value.</param>
        /// <returns>An element.</returns>
        public static TElement GetByAttribute<TElement>(
            this IElementContainer container,
            string elementAttributeName,
            string elementAttributeValue)
            where TElement : Element
        {
            // Uses the global Settings.Assert default, like the other overloads without an assert
            // flag.
            return container.GetByAttribute<TElement>(elementAttributeName, elementAttributeValue, Settings.Assert);
        }

        /// <summary>
        /// Gets an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="elementAttributeName">The element attribute name.</param>
        /// <param name="elementAttributeValue">The element attribute value.</param>
        /// <param name="assert">If true, check that element exists.  
        /// If false, an exception will be thrown if element does not exists.</param>
        /// <returns>An element.</returns>
        public static TElement GetByAttribute<TElement>(
            this IElementContainer container,
            string elementAttributeName,
            string elementAttributeValue,
            bool assert)
            where TElement : Element
        {
            // Find.By compares the attribute value for exact equality.
            var result = container.GetElementByConstraint<TElement>(
                Find.By(
                    elementAttributeName,
                    elementAttributeValue));

            // With assert false a missing element is returned as is and only fails when it is
            // used.
            if (assert)
            {
                // Both the attribute name and the value are put in the message so the failing
                // lookup can be told apart.
                Assert.IsTrue(
                    result.Exists,
                    string.Format(
                        "Element of type '{0}' with attribute name '{1}' and attribute value '{2}' was not found",
                        typeof(TElement).Name,
                        elementAttributeName,
                        elementAttributeValue));
            }

            return result;
        }

        /// <summary>
        /// Gets an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="elementClass">The element class.</param>
        /// <returns>An element.</returns>
        public static TElement GetByClass<TElement>(
            this IElementContainer container,
            string elementClass)
            where TElement : Element
        {
            // Uses the global Settings.Assert default, like the other overloads without an assert
            // flag.
            return container.GetByClass<TElement>(elementClass, Settings.Assert);
        }

        /// <summary>
        /// Gets an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="elementClass">The element class.</param>
        /// <param name="assert">If true, check that element exists.  
        /// If false, an exception will be thrown if element does not exists.</param>
        /// <returns>An element.</returns>
        public static TElement GetByClass<TElement>(
            this IElementContainer container,
            string elementClass,
            bool assert)
            where TElement : Element
        {
            // Find.ByClass is matched through WatiN; an element with several classes may need the
            // exact class string, depending on WatiN's matching.
            var result = container.GetElementByConstraint<TElement>(
                Find.ByClass(
                    elementClass));

            // With assert false a missing element is returned as is and only fails when it is
            // used.
            if (assert)
            {
                Assert.IsTrue(
                    result.Exists,
                    string.Format(
                        "Element of type '{0}' with class '{1}' was not found",
                        typeof(TElement).Name,
                        elementClass));
            }

            return result;
        }

        /// <summary>
        /// Gets an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="elementText">The element text.</param>
        /// <returns>An element.</returns>
        public static TElement GetByText<TElement>(
            this IElementContainer container,
            string elementText)
            where TElement : Element
        {
            // Uses the global Settings.Assert default, like the other overloads without an assert
            // flag.
            return container.GetByText<TElement>(elementText, Settings.Assert);
        }

        /// <summary>
        /// Gets an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="elementText">The element text.</param>
        /// <param name="assert">If true, check that element exists.  
        /// If false, an exception will be thrown if element does not exists.</param>
        /// <returns>An element.</returns>
        public static TElement GetByText<TElement>(
            this IElementContainer container,
            string elementText,
            bool assert)
            where TElement : Element
        {
            // Find.ByText compares the text for exact equality, so surrounding whitespace in the
            // page text makes the match fail.
            var result = container.GetElementByConstraint<TElement>(
                Find.ByText(
                    elementText));

            // With assert false a missing element is returned as is and only fails when it is
            // used.
            if (assert)
            {
                Assert.IsTrue(
                    result.Exists,
                    string.Format(
                        "Element of type '{0}' with text '{1}' was not found",
                        typeof(TElement).Name,
                        elementText));
            }

            return result;
        }

        /// <summary>
        /// Gets an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="elementUrl">The element url.</param>
        /// <returns>An element.</returns>
        public static TElement GetByUrl<TElement>(
            this IElementContainer container,
            string elementUrl)
            where TElement : Element
        {
            // Uses the global Settings.Assert default, like the other overloads without an assert
            // flag.
            return container.GetByUrl<TElement>(elementUrl, Settings.Assert);
        }

        /// <summary>
        /// Gets an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="elementUrl">The element url.</param>
        /// <param name="assert">If true, check that element exists.  
        /// If false, an exception will be thrown if element does not exists.</param>
        /// <returns>An element.</returns>
        public static TElement GetByUrl<TElement>(
            this IElementContainer container,
            string elementUrl,
            bool assert)
            where TElement : Element
        {
            // The string form of Find.ByUrl is passed on to WatiN as it is; any address matching
            // rules are WatiN's.
            var result = container.GetElementByConstraint<TElement>(
                Find.ByUrl(
                    elementUrl));

            // With assert false a missing element is returned as is and only fails when it is
            // used.
            if (assert)
            {
                Assert.IsTrue(
                    result.Exists,
                    string.Format(
                        "Element of type '{0}' with url '{1}' was not found",
                        typeof(TElement).Name,
                        elementUrl));
            }

            return result;
        }

        /// <summary>
        /// Gets an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="uri">The element uri.</param>
        /// <returns>An element.</returns>
        public static TElement GetByUrl<TElement>(
            this IElementContainer container,
            Uri uri)
            where TElement : Element
        {
            // Uses the global Settings.Assert default, like the other overloads without an assert
            // flag.
            return container.GetByUrl<TElement>(uri, Settings.Assert);
        }

        /// <summary>
        /// Gets an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="uri">The element uri.</param>
        /// <param name="assert">If true, check that element exists.  
        /// If false, an exception will be thrown if element does not exists.</param>
        /// <returns>An element.</returns>
        public static TElement GetByUrl<TElement>(
            this IElementContainer container,
            Uri uri,
            bool assert)
            where TElement : Element
        {
            // The Uri overload lets WatiN compare parsed addresses instead of raw strings.
            var result = container.GetElementByConstraint<TElement>(
                Find.ByUrl(uri));

            // With assert false a missing element is returned as is and only fails when it is
            // used.
            if (assert)
            {
                Assert.IsTrue(
                    result.Exists,
                    string.Format(
                        "Element of type '{0}' with url '{1}' was not found",
                        typeof(TElement).Name,
                        uri));
            }

            return result;
        }

        /// <summary>
        /// Returns a list of same type of element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="elementIdOrNameOrValue">The id, name, or value.</param>
        /// <returns>A list of WatiN.Core.Element objects.</returns>
        public static System.Collections.Generic.IList<TElement> GetAll<TElement>(
            this IElementContainer container,
            string elementIdOrNameOrValue)
            where TElement : Element
        {
            // Uses the same OR constraint as the single Get, but returns every match; no match
            // gives an empty list, and nothing is asserted.
            return container.GetAllElementsByConstraint<TElement>(
                Find.ById(elementIdOrNameOrValue)
                    .Or(Find.ByName(elementIdOrNameOrValue))
                    .Or(Find.ByValue(elementIdOrNameOrValue)));
        }

        /// <summary>
        /// Returns a list of same type of element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="constraint">The constraint used to identify the element.</param>
        /// <returns>A list of WatiN.Core.Element objects.</returns>
        public static System.Collections.Generic.IList<TElement> GetAll<TElement>(
            this IElementContainer container,
            Constraint constraint)
            where TElement : Element
        {
            // No existence assert: callers check Count themselves.
            return container.GetAllElementsByConstraint<TElement>(constraint);
        }

        /// <summary>
        /// Returns a list of same type of element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="elementAttributeName">The element attribute name.</param>
        /// <param name="elementAttributeValue">The element attribute value.</param>
        /// <returns>A list of WatiN.Core.Element objects.</returns>
        public static System.Collections.Generic.IList<TElement> GetAllByAttribute<TElement>(
            this IElementContainer container,
            string elementAttributeName,
            string elementAttributeValue)
            where TElement : Element
        {
            // Exact attribute equality, as in GetByAttribute; an empty list means no match.
            return container.GetAllElementsByConstraint<TElement>(
                Find.By(
                    elementAttributeName,
                    elementAttributeValue));
        }

        /// <summary>
        /// Returns a list of same type of element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="elementClass">The element class.</param>
        /// <returns>A list of WatiN.Core.Element objects.</returns>
        public static System.Collections.Generic.IList<TElement> GetAllByClass<TElement>(
            this IElementContainer container,
            string elementClass)
            where TElement : Element
        {
            // Same class matching as GetByClass, but every match is returned.
            return container.GetAllElementsByConstraint<TElement>(
                Find.ByClass(
                    elementClass));
        }

        /// <summary>
        /// Returns a list of same type of element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="elementText">The element text.</param>
        /// <returns>A list of WatiN.Core.Element objects.</returns>
        public static System.Collections.Generic.IList<TElement> GetAllByText<TElement>(
            this IElementContainer container,
            string elementText)
            where TElement : Element
        {
            // Exact text equality, so the same whitespace caveat as GetByText applies.
            return container.GetAllElementsByConstraint<TElement>(
                Find.ByText(
                    elementText));
        }

        /// <summary>
        /// Returns a list of same type of element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="elementUri">The element uri.</param>
        /// <returns>A list of WatiN.Core.Element objects.</returns>
        public static System.Collections.Generic.IList<TElement> GetAllByUrl<TElement>(
            this IElementContainer container,
            Uri elementUri)
            where TElement : Element
        {
            // Address matching is done by WatiN's Uri constraint.
            return container.GetAllElementsByConstraint<TElement>(
                Find.ByUrl(
                    elementUri));
        }

        /// <summary>
        /// Returns a list of same type of element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="elementUrl">The element url.</param>
        /// <returns>A list of WatiN.Core.Element objects.</returns>
        public static System.Collections.Generic.IList<TElement> GetAllByUrl<TElement>(
            this IElementContainer container,
            string elementUrl)
            where TElement : Element
        {
            // The string address is passed to WatiN's constraint unchanged.
            return container.GetAllElementsByConstraint<TElement>(
                Find.ByUrl(
                    elementUrl));
        }

        #endregion

        #region Click

        /// <summary>
        /// Clicks an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="constraint">The constraint used to identify the element.</param>
        public static void Click<TElement>(
            this IElementContainer container,
            Constraint constraint)
            where TElement : Element
        {
            // Lookup and click happen in order, so with the assert on a missing element fails with
            // a clear message before Click is tried.
            var result = container.Get<TElement>(constraint, Settings.Assert);
            result.Click();
        }

        /// <summary>
        /// Clicks an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="constraint">The constraint used to identify the element.</param>
        /// <param name="assert">If true, check that element exists.  
        /// If false, an exception will be thrown if element does not exists.</param>
        public static void Click<TElement>(
            this IElementContainer container,
            Constraint constraint,
            bool assert)
            where TElement : Element
        {
            // With assert false, Click on a missing element throws WatiN's own exception instead
            // of failing an assertion.
            var result = container.Get<TElement>(constraint, assert);
            result.Click();
        }

        /// <summary>
        /// Clicks an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="elementIdOrNameOrValue">The element id, name, or value.</param>
        public static void Click<TElement>(
            this IElementContainer container,
            string elementIdOrNameOrValue)
            where TElement : Element
        {
            // First id, name or value match wins, so the click can land on a different element
            // than intended if these overlap.
            var result = container.Get<TElement>(elementIdOrNameOrValue, Settings.Assert);
            result.Click();
        }

        /// <summary>
        /// Clicks an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="elementIdOrNameOrValue">The element id, name, or value.</param>
        /// <param name="assert">If true, check that element exists.  
        /// If false, an exception will be thrown if element does not exists.</param>
        public static void Click<TElement>(
            this IElementContainer container,
            string elementIdOrNameOrValue,
            bool assert)
            where TElement : Element
        {
            // With assert false, Click on a missing element throws WatiN's own exception.
            var result = container.Get<TElement>(elementIdOrNameOrValue, assert);
            result.Click();
        }

        /// <summary>
        /// Clicks an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="elementClass">The element class.</param>
        public static void ClickByClass<TElement>(
            this IElementContainer container,
            string elementClass)
            where TElement : Element
        {
            // Clicks only the first element with the class, unlike JSClick.ByClass, which fires on
            // all of them.
            var result = container.GetByClass<TElement>(elementClass, Settings.Assert);
            result.Click();
        }

        /// <summary>
        /// Clicks an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="elementClass">The element class.</param>
        /// <param name="assert">If true, check that element exists.  
        /// If false, an exception will be thrown if element does not exists.</param>
        public static void ClickByClass<TElement>(
            this IElementContainer container,
            string elementClass,
            bool assert)
            where TElement : Element
        {
            // With assert false, Click on a missing element throws WatiN's own exception.
            var result = container.GetByClass<TElement>(elementClass, assert);
            result.Click();
        }

        /// <summary>
        /// Clicks an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="elementText">The element text.</param>
        public static void ClickByText<TElement>(
            this IElementContainer container,
            string elementText)
            where TElement : Element
        {
            // Exact text match is needed; a partial text never matches.
            var result = container.GetByText<TElement>(elementText, Settings.Assert);
            result.Click();
        }

        /// <summary>
        /// Clicks an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="elementText">The element text.</param>
        /// <param name="assert">If true, check that element exists.  
        /// If false, an exception will be thrown if element does not exists.</param>
        public static void ClickByText<TElement>(
            this IElementContainer container,
            string elementText,
            bool assert)
            where TElement : Element
        {
            // With assert false, Click on a missing element throws WatiN's own exception.
            var result = container.GetByText<TElement>(elementText, assert);
            result.Click();
        }

        /// <summary>
        /// Clicks an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="url">The element url.</param>
        public static void ClickByUrl<TElement>(
            this IElementContainer container,
            string url)
            where TElement : Element
        {
            // Uses the global Settings.Assert default, like the other overloads without an assert
            // flag.
            var result = container.GetByUrl<TElement>(url, Settings.Assert);
            result.Click();
        }

        /// <summary>
        /// Clicks an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="url">The element url.</param>
        /// <param name="assert">If true, check that element exists.  
        /// If false, an exception will be thrown if element does not exists.</param>
        public static void ClickByUrl<TElement>(
            this IElementContainer container,
            string url,
            bool assert)
            where TElement : Element
        {
            // With assert false, Click on a missing element throws WatiN's own exception.
            var result = container.GetByUrl<TElement>(url, assert);
            result.Click();
        }

        /// <summary>
        /// Clicks an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="uri">The element uri.</param>
        public static void ClickByUrl<TElement>(
            this IElementContainer container,
            Uri uri)
            where TElement : Element
        {
            // Uses the global Settings.Assert default, like the other overloads without an assert
            // flag.
            var result = container.GetByUrl<TElement>(uri, Settings.Assert);
            result.Click();
        }

        /// <summary>
        /// Clicks an element.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="uri">The element uri.</param>
        /// <param name="assert">If true, check that element exists.  
        /// If false, an exception will be thrown if element does not exists.</param>
        public static void ClickByUrl<TElement>(
            this IElementContainer container,
            Uri uri,
            bool assert)
            where TElement : Element
        {
            // With assert false, Click on a missing element throws WatiN's own exception.
            var result = container.GetByUrl<TElement>(uri, assert);
            result.Click();
        }

        #endregion

        #region Set Values

        #region Text

        /// <summary>
        /// Sets the text of a text field.
        /// </summary>
        /// <param name="container">The current element container.</param>
        /// <param name="constraint">The constraint used to identify the text field.</param>
        /// <param name="text">The text.</param>
        ///<param name="append">append instead of override by default.</param>
        public static void SetText(
            this IElementContainer container,
            Constraint constraint,
            string text,
            bool append = false)
        {
            // Uses the Settings.Assert default; there is no per-call assert flag on the setters.
            TextField textField = container.Get<TextField>(constraint);
            // With append false, TypeText replaces what is in the field; with append true the text
            // is added to the end.
            textField.SetText(text, append);
        }

        /// <summary>
        /// Sets the text of a text field.
        /// </summary>
        /// <param name="container">The current element container.</param>
        /// <param name="textFieldIdOrNameOrValue">The text field id, name, or value.</param>
        /// <param name="text">The text.</param>
        ///<param name="append">append instead of override by default.</param>
        public static void SetText(
            this IElementContainer container,
            string textFieldIdOrNameOrValue,
            string text,
            bool append = false)
        {
            // The lookup matches on id, name or value, so a field whose current value equals the
            // search string can be hit.
            TextField textField = container.Get<TextField>(textFieldIdOrNameOrValue);
            textField.SetText(text, append);
        }

        /// <summary>
        /// Sets the text of a text field.
        /// </summary>
        /// <param name="container">The current element container.</param>
        /// <param name="textFieldClass">The text field class.</param>
        /// <param name="text">The text.</param>
        ///<param name="append">append instead of override by default.</param>
        public static void SetTextByClass(
            this IElementContainer container,
            string textFieldClass,
            string text,
            bool append = false)
        {
            // Only the first field with the class receives the text.
            TextField textField = container.GetByClass<TextField>(textFieldClass);
            textField.SetText(text, append);
        }

        /// <summary>
        /// Sets the text of a text field.
        /// </summary>
        /// <param name="container">The current element container.</param>
        /// <param name="textFieldText">The text field text.</param>
        /// <param name="text">The text.</param>
        ///<param name="append">append instead of override by default.</param>
        public static void SetTextByText(
            this IElementContainer container,
            string textFieldText,
            string text,
            bool append = false)
        {
            // The field is found by its own text, and that text is then replaced unless append is
            // true.
            TextField textField = container.GetByText<TextField>(textFieldText);
            textField.SetText(text, append );
        }

        #endregion

        #region Select

        /// <summary>
        /// Selects a value with in a select list by its value.
        /// </summary>
        /// <param name="container">The current element container.</param>
        /// <param name="constraint">The constraint used to identify the select list.</param>
        /// <param name="value">The value of the option.  If no value is passed in then it will search on the current text.  
        ///                     This is useful for searches that are case sensitive in regards to the text of the option tag.</param>
        public static void SelectValue(
            this IElementContainer container,
            Constraint constraint,
            string value)
        {
            // SelectByValue matches the option's value attribute, not the visible text.
            SelectList selectList = container.Get<SelectList>(constraint);
            selectList.SelectByValue(value);
        }

        /// <summary>
        /// Selects a value with in a select list by its value.
        /// </summary>
        /// <param name="container">The current element container.</param>
        /// <param name="selectListIdOrNameOrValue">The select list id, name, or value.</param>
        /// <param name="value">The value of the option.  If no value is passed in then it will search on the current text.  
        ///                     This is useful for searches that are case sensitive in regards to the text of the option tag.</param>
        public static void SelectValue(
            this IElementContainer container,
            string selectListIdOrNameOrValue,
            string value)
        {
            SelectList selectList = container.Get<SelectList>(selectListIdOrNameOrValue);
            // A missing option makes WatiN throw, not an MSTest assertion.
            selectList.SelectByValue(value);
        }

        /// <summary>
        /// Selects a value with in a select list by its text (case insensitive).
        /// </summary>
        /// <param name="container">The current element container.</param>
        /// <param name="constraint">The constraint used to identify the select list.</param>
        /// <param name="text">The text in the option.</param>
        public static void SelectValueByText(
            this IElementContainer container,
            Constraint constraint,
            string text)
        {
            SelectList selectList = container.Get<SelectList>(constraint);
            // Select matches the visible option text.
            selectList.Select(text);
        }

        /// <summary>
        /// Selects a value with in a select list by its text (case insensitive).
        /// </summary>
        /// <param name="container">The current element container.</param>
        /// <param name="selectListIdOrNameOrValue">The select list id, name, or value.</param>
        /// <param name="text">The text in the option.</param>
        public static void SelectValueByText(
            this IElementContainer container,
            string selectListIdOrNameOrValue,
            string text)
        {
            SelectList selectList = container.Get<SelectList>(selectListIdOrNameOrValue);
            // Same as the constraint overload, with the list found by id, name or value.
            selectList.Select(text);
        }

        #endregion

        #region Check

        /// <summary>
        /// Checks a check box.
        /// </summary>
        /// <param name="container">The current element container.</param>
        /// <param name="checkBoxIdOrNameOrValue">The check box id, name, or value.</param>
        /// <param name="check">true to check or false to uncheck.</param>
        public static void Check(
            this IElementContainer container,
            string checkBoxIdOrNameOrValue,
            bool check)
        {
            CheckBox checkBox = container.Get<CheckBox>(checkBoxIdOrNameOrValue);

            // Setting Checked alone does not raise the page's change handlers, so Change is fired
            // right after it.
            checkBox.Checked = check;
            // Fired even when the box already had the requested state, so handlers run every time.
            checkBox.Change();
        }

        /// <summary>
        /// Checks a check box.
        /// </summary>
        /// <param name="container">The current element container.</param>
        /// <param name="constraint">The constraint used to identify the check box.</param>
        /// <param name="check">true to check or false to uncheck.</param>
        public static void Check(
            this IElementContainer container,
            Constraint constraint,
            bool check)
        {
            CheckBox checkBox = container.Get<CheckBox>(constraint);

            // Setting Checked alone does not raise the page's change handlers, so Change is fired
            // right after it.
            checkBox.Checked = check;
            checkBox.Change();
        }

        /// <summary>
        /// Checks a check box.
        /// </summary>
        /// <param name="container">The current element container.</param>
        /// <param name="checkBoxClass">The check box class.</param>
        /// <param name="check">true to check or false to uncheck.</param>
        public static void CheckByClass(
            this IElementContainer container,
            string checkBoxClass,
            bool check)
        {
            CheckBox checkBox = container.GetByClass<CheckBox>(checkBoxClass);

            // Only the first check box with the class is changed.
            checkBox.Checked = check;
            checkBox.Change();
        }

        #endregion

        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns an element of a given constraint.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="constraint">The constraint used to identify the element.</param>
        /// <returns>The element.</returns>
        private static TElement GetElementByConstraint<TElement>(
            this IElementContainer container,
            Constraint constraint)
            where TElement : Element
        {
            // Returns a lazy WatiN element; the page is searched when a member such as Exists is
            // read.
            return container.ElementOfType<TElement>(
                constraint);
        }

        /// <summary>
        /// Returns a list of element of a given constraint.
        /// </summary>
        /// <typeparam name="TElement">A WatiN.Core.Element object (eg: TextField, SelectList, ImageButton, etc.).</typeparam>
        /// <param name="container">The current element container.</param>
        /// <param name="constraint">The constraint used to identify the element.</param>
        /// <returns>A list of elements.</returns>
        private static System.Collections.Generic.IList<TElement> GetAllElementsByConstraint<TElement>(
            this IElementContainer container,
            Constraint constraint)
            where TElement : Element
        {
            // Every element of the type is enumerated and the constraint is tested in memory, so
            // the cost grows with page size; matches keep document order.
            return (from t in container.ElementsOfType<TElement>()
                    where constraint.Evaluate(t)
                    select t).ToList<TElement>();
        }

        #endregion
    }
}
