using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using WatiN.Core;
using WatiN.Core.Constraints;

namespace WatiN.Extensions
{
    /// <summary>
    /// The element container extensions for WatiN
    /// </summary>
    public static partial class ElementContainerExtensions
    {
        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <param name="container">The element container.</param>
        /// <param name="constraint">The element constraint.</param>
        /// <returns></returns>
        public static string GetText(this IElementContainer container, Constraint constraint)
        {
            // Goes through Get without a flag, so a missing field fails the test only when
            // Settings.Assert is set; otherwise Text is read from an element whose Exists is
            // false.
            var textField = container.Get<TextField>(constraint);
            return textField.Text;
        }

        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <param name="container">The element container.</param>
        /// <param name="constraint">The element constraint.</param>
        /// <param name="assert">if set to <c>true</c> [assert].</param>
        /// <returns></returns>
        public static string GetText(this IElementContainer container, Constraint constraint, bool assert)
        {
            // With assert false no existence check runs before Text is read, so the caller owns
            // handling a missing field.
            var textField = container.Get<TextField>(constraint, assert);
            return textField.Text;
        }

        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <param name="container">The element container.</param>
        /// <param name="textFieldIdOrNameOrValue">The id or name or value of the text field.</param>
        /// <returns></returns>
        public static string GetText(this IElementContainer container, string textFieldIdOrNameOrValue)
        {
            // The string is matched against id, name or value together, so a button whose value
            // equals it is also a candidate, not just a text field.
            var textField = container.Get<TextField>(textFieldIdOrNameOrValue);
            return textField.Text;
        }

        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <param name="container">The element container.</param>
        /// <param name="textFieldIdOrNameOrValue">The id or name or value of the text field.</param>
        /// <param name="assert">if set to <c>true</c> [assert].</param>
        /// <returns></returns>
        public static string GetText(this IElementContainer container, string textFieldIdOrNameOrValue, bool assert)
        {
            var textField = container.Get<TextField>(textFieldIdOrNameOrValue, assert);
            return textField.Text;
        }


        /// <summary>
        /// Gets the element for the given constraint from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="constraint">The element constraint.</param>
        /// <returns></returns>
        public static TElement Get<TElement>(this IElementContainer container, Constraint constraint) where TElement : Element
        {
            // Every overload without an assert flag defers to Settings.Assert, so changing that
            // one setting switches all of them between failing the test and returning a possibly
            // missing element.
            return Get<TElement>(container, constraint, Settings.Assert);
        }

        /// <summary>
        /// Gets the element for the given constraint from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="constraint">The element constraint.</param>
        /// <param name="assert">if set to <c>true</c> [assert].</param>
        /// <returns></returns>
        public static TElement Get<TElement>(this IElementContainer container, Constraint constraint, bool assert) where TElement : Element
        {
            var element = (TElement)GetElementByConstraint<TElement>(container, constraint);

            // When assert is false the element is returned even if Exists is false; callers must
            // check Exists before acting on it.
            if (assert)
            {
                // The message holds the type name and the constraint's string form so a failing
                // test shows what was looked for.
                Assert.IsTrue(element.Exists, string.Format("Element of type '{0}' was not found using constraint '{1}'",
                            typeof(TElement).Name, constraint));
            }
            return element;
        }

        /// <summary>
        /// Gets the element for the given id or name or value(tag attribute) from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="elementIdOrNameOrValue">The id or name or value(tag attribute) of the element.</param>
        /// <returns></returns>
        public static TElement Get<TElement>(this IElementContainer container, string elementIdOrNameOrValue) where TElement : Element
        {
            return Get<TElement>(container, elementIdOrNameOrValue, Settings.Assert);
        }

        /// <summary>
        /// Gets the element for the given id or name or value(tag attribute) from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="elementIdOrNameOrValue">The id or name or value(tag attribute) of the element.</param>
        /// <param name="assert">if set to <c>true</c> [assert].</param>
        /// <returns></returns>
        public static TElement Get<TElement>(this IElementContainer container, string elementIdOrNameOrValue, bool assert) where TElement : Element
        {
            // One string is tried as id, name and value at once; for example "save" matches
            // id="save", name="save" or an input with value="save", so an element whose value
            // happens to equal an id can also match.
            var constraint = Find.ById(elementIdOrNameOrValue)
                                 .Or(Find.ByName(elementIdOrNameOrValue))
                                 .Or(Find.ByValue(elementIdOrNameOrValue));

            var element = (TElement)GetElementByConstraint<TElement>(container, constraint);

            // As with the constraint overload, no check runs when assert is false and a
            // non-existing element comes back.
            if (assert)
            {
                Assert.IsTrue(element.Exists, string.Format("Element of type '{0}' with IdOrNameOrValue '{1}' was not found",
                                                             typeof(TElement).Name, elementIdOrNameOrValue));
            }
            return element;
        }

        /// <summary>
        /// Gets the element for the given element attribute from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="elementAttributeName">Name of the element attribute.</param>
        /// <param name="elementAttributeValue">The element attribute value.</param>
        /// <returns></returns>
        public static TElement GetByAttribute<TElement>(this IElementContainer container, string elementAttributeName, string elementAttributeValue) where TElement : Element
        {
            return GetByAttribute<TElement>(container, elementAttributeName, elementAttributeValue, Settings.Assert);
        }

        /// <summary>
        /// Gets the element for the given element attribute from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="elementAttributeName">Name of the element attribute.</param>
        /// <param name="elementAttributeValue">The element attribute value.</param>
        /// <param name="assert">if set to <c>true</c> [assert].</param>
        /// <returns></returns>
        public static TElement GetByAttribute<TElement>(this IElementContainer container, string elementAttributeName, string elementAttributeValue, bool assert) where TElement : Element
        {
            // Matches an element whose attribute named elementAttributeName equals
            // elementAttributeValue; both strings go straight into Find.By.
            var element = (TElement)GetElementByConstraint<TElement>(container, Find.By(elementAttributeName, elementAttributeValue));

            // The message names both the attribute and its value, since either being wrong leaves
            // the element unfound.
            if (assert)
            {
                Assert.IsTrue(element.Exists, string.Format("Element of type '{0}' with attribute name '{1}' and attribute value '{2}' was not found",
                                                             typeof(TElement).Name, elementAttributeName, elementAttributeValue));
            }
            return element;
        }

        /// <summary>
        /// Gets the element for the given element class (css class) from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="elementClass">The element class.</param>
        /// <returns></returns>
        public static TElement GetByClass<TElement>(this IElementContainer container, string elementClass) where TElement : Element
        {
            return GetByClass<TElement>(container, elementClass, Settings.Assert);
        }

        /// <summary>
        /// Gets the element for the given element class (css class) from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="elementClass">The element class.</param>
        /// <param name="assert">if set to <c>true</c> [assert].</param>
        /// <returns></returns>
        public static TElement GetByClass<TElement>(this IElementContainer container, string elementClass, bool assert) where TElement : Element
        {
            // Matching on the class value is left to Find.ByClass; this method adds only the
            // optional existence assertion.
            var element = (TElement)GetElementByConstraint<TElement>(container, Find.ByClass(elementClass));

            if (assert)
            {
                Assert.IsTrue(element.Exists, string.Format("Element of type '{0}' with class '{1}' was not found",
                                                            typeof(TElement).Name, elementClass));
            }
            return element;
        }

        /// <summary>
        /// Gets the element for the given element text from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="elementText">The element text.</param>
        /// <returns></returns>
        public static TElement GetByText<TElement>(this IElementContainer container, string elementText) where TElement : Element
        {
            return GetByText<TElement>(container, elementText, Settings.Assert);
        }

        /// <summary>
        /// Gets the element for the given element text from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="elementText">The element text.</param>
        /// <param name="assert">if set to <c>true</c> [assert].</param>
        /// <returns></returns>
        public static TElement GetByText<TElement>(this IElementContainer container, string elementText, bool assert) where TElement : Element
        {
            // Matching on text is left to Find.ByText; this method only adds the optional
            // existence assertion.
            var element = (TElement)GetElementByConstraint<TElement>(container, Find.ByText(elementText));

            if (assert)
            {
                Assert.IsTrue(element.Exists, string.Format("Element of type '{0}' with text '{1}' was not found",
                                                             typeof(TElement).Name, elementText));
            }
            return element;
        }

        /// <summary>
        /// Gets the element for the given element url from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="elementUrl">The element url.</param>
        /// <returns></returns>
        public static TElement GetByUrl<TElement>(this IElementContainer container, string elementUrl) where TElement : Element
        {
            return GetByUrl<TElement>(container, elementUrl, Settings.Assert);
        }

        /// <summary>
        /// Gets the element for the given element url from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="elementUrl">The element url.</param>
        /// <param name="assert">if set to <c>true</c> [assert].</param>
        /// <returns></returns>
        public static TElement GetByUrl<TElement>(this IElementContainer container, string elementUrl, bool assert) where TElement : Element
        {
            // The string form; the Uri overload below reports the Uri in its failure message
            // instead.
            var element = (TElement)GetElementByConstraint<TElement>(container, Find.ByUrl(elementUrl));

            if (assert)
            {
                Assert.IsTrue(element.Exists, string.Format("Element of type '{0}' with url '{1}' was not found",
                                                             typeof(TElement).Name, elementUrl));
            }
            return element;
        }

        /// <summary>
        /// Gets the element for the given uri from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="uri">The uri.</param>
        /// <returns></returns>
        public static TElement GetByUrl<TElement>(this IElementContainer container, Uri uri) where TElement : Element
        {
            return GetByUrl<TElement>(container, uri, Settings.Assert);
        }

        /// <summary>
        /// Gets the element for the given uri from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="uri">The uri.</param>
        /// <param name="assert">if set to <c>true</c> [assert].</param>
        /// <returns></returns>
        public static TElement GetByUrl<TElement>(this IElementContainer container, Uri uri, bool assert) where TElement : Element
        {
            // The same lookup as the string overload, using Find.ByUrl with a Uri.
            var element = (TElement)GetElementByConstraint<TElement>(container, Find.ByUrl(uri));

            if (assert)
            {
                Assert.IsTrue(element.Exists, string.Format("Element of type '{0}' with url '{1}' was not found",
                                                             typeof(TElement).Name, uri));
            }
            return element;
        }

        /// <summary>
        /// Gets all elements for the given id or name (array) or value(tag attribute) from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="elementIdOrNameOrValue">The id or name (array) or value(tag attribute) of the element.</param>
        /// <returns></returns>
        public static IList<TElement> GetAll<TElement>(this IElementContainer container, string elementIdOrNameOrValue) where TElement : Element
        {
            // Same combined id, name and value constraint as Get, but every match is returned and
            // nothing is asserted, so an empty list is how "not found" shows.
            var constraint = Find.ById(elementIdOrNameOrValue)
                                 .Or(Find.ByName(elementIdOrNameOrValue))
                                 .Or(Find.ByValue(elementIdOrNameOrValue));

            return GetAllElementsByConstraint<TElement>(container, constraint);
        }

        /// <summary>
        /// Gets all elements for the given element constraint from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="constraint">The element constraint.</param>
        /// <returns></returns>
        public static IList<TElement> GetAll<TElement>(this IElementContainer container, Constraint constraint) where TElement : Element
        {
            // The GetAll variants never assert; use Get with assert true when at least one element
            // must exist.
            return GetAllElementsByConstraint<TElement>(container, constraint);
        }

        /// <summary>
        /// Gets all elements for the given elements attribute from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="elementAttributeName">Name of the element attribute.</param>
        /// <param name="elementAttributeValue">The element attribute value.</param>
        /// <returns></returns>
        public static IList<TElement> GetAllByAttribute<TElement>(this IElementContainer container, string elementAttributeName, string elementAttributeValue) where TElement : Element
        {
            // An empty list means no element of that type carries the attribute with this value.
            return GetAllElementsByConstraint<TElement>(container, Find.By(elementAttributeName, elementAttributeValue));
        }

        /// <summary>
        /// Gets all elements for the given element class (css class) from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="elementClass">The element class (css class).</param>
        /// <returns></returns>
        public static IList<TElement> GetAllByClass<TElement>(this IElementContainer container, string elementClass) where TElement : Element
        {
            // No assertion here; an empty list means no element of TElement has the class.
            return GetAllElementsByConstraint<TElement>(container, Find.ByClass(elementClass));
        }


        /// <summary>
        /// Gets all elements for the given element text from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="elementText">The element text.</param>
        /// <returns></returns>
        public static IList<TElement> GetAllByText<TElement>(this IElementContainer container, string elementText) where TElement : Element
        {
            // No assertion here; an empty list means no element of TElement has the text.
            return GetAllElementsByConstraint<TElement>(container, Find.ByText(elementText));
        }

        /// <summary>
        /// Gets all elements for the given element uri from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="elementUri">The element uri.</param>
        /// <returns></returns>
        public static IList<TElement> GetAllByUrl<TElement>(this IElementContainer container, Uri elementUri) where TElement : Element
        {
            // Uri overload; no assertion, and an empty list means no match.
            return GetAllElementsByConstraint<TElement>(container, Find.ByUrl(elementUri));
        }


        /// <summary>
        /// Gets all elements for the given element url from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="elementUrl">The element url.</param>
        /// <returns></returns>
        public static IList<TElement> GetAllByUrl<TElement>(this IElementContainer container, string elementUrl) where TElement : Element
        {
            // String overload; no assertion, and an empty list means no match.
            return GetAllElementsByConstraint<TElement>(container, Find.ByUrl(elementUrl));
        }

        /// <summary>
        /// Clicks on the element for the given constraint from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="constraint">The element constraint.</param>
        public static void Click<TElement>(this IElementContainer container, Constraint constraint) where TElement : Element
        {
            // Passes Settings.Assert explicitly, the same as calling Get without a flag; Click
            // follows the lookup with no further check.
            container.Get<TElement>(constraint, Settings.Assert).Click();
        }

        /// <summary>
        /// Clicks on the element for the given constraint from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="constraint">The element constraint.</param>
        /// <param name="assert">if set to <c>true</c> [assert].</param>
        public static void Click<TElement>(this IElementContainer container, Constraint constraint, bool assert) where TElement : Element
        {
            // With assert false, Click is attempted even when the element was not found.
            container.Get<TElement>(constraint, assert).Click();
        }

        /// <summary>
        /// Clicks on the element for the given id or name or value(tag attribute) from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="elementIdOrNameOrValue">The id or name or value(tag attribute) of the element.</param>
        public static void Click<TElement>(this IElementContainer container, string elementIdOrNameOrValue) where TElement : Element
        {
            // Resolves by id, name or value, so the first element matching any of them is clicked.
            container.Get<TElement>(elementIdOrNameOrValue, Settings.Assert).Click();
        }

        /// <summary>
        /// Clicks on the element for the given id or name or value(tag attribute) from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="elementIdOrNameOrValue">The id or name or value(tag attribute) of the element.</param>
        /// <param name="assert">if set to <c>true</c> [assert].</param>
        public static void Click<TElement>(this IElementContainer container, string elementIdOrNameOrValue, bool assert) where TElement : Element
        {
            // With assert false, Click is attempted even when no element matched.
            container.Get<TElement>(elementIdOrNameOrValue, assert).Click();
        }

        /// <summary>
        /// Clicks on the element for the given element class (css class) from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="elementClass">The element class.</param>
        public static void ClickByClass<TElement>(this IElementContainer container, string elementClass) where TElement : Element
        {
            // Settings.Assert decides whether a missing element fails before Click is tried.
            container.GetByClass<TElement>(elementClass, Settings.Assert).Click();
        }

        /// <summary>
        /// Clicks on the element for the given element class (css class) from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="elementClass">The element class.</param>
        /// <param name="assert">if set to <c>true</c> [assert].</param>
        public static void ClickByClass<TElement>(this IElementContainer container, string elementClass, bool assert) where TElement : Element
        {
            // With assert false, Click is attempted even when no element has the class.
            container.GetByClass<TElement>(elementClass, assert).Click();
        }



        /// <summary>
        /// Clicks on the element for the given element text from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="elementText">The element text.</param>
        public static void ClickByText<TElement>(this IElementContainer container, string elementText) where TElement : Element
        {
            // Settings.Assert decides whether a missing element fails before Click is tried.
            container.GetByText<TElement>(elementText, Settings.Assert).Click();
        }

        /// <summary>
        /// Clicks on the element for the given element text from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="elementText">The element text.</param>
        /// <param name="assert">if set to <c>true</c> [assert].</param>
        public static void ClickByText<TElement>(this IElementContainer container, string elementText, bool assert) where TElement : Element
        {
            // With assert false, Click is attempted even when no element has the text.
            container.GetByText<TElement>(elementText, assert).Click();
        }


        /// <summary>
        /// Clicks on the element for the given element url from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="url">The element url.</param>
        public static void ClickByUrl<TElement>(this IElementContainer container, string url) where TElement : Element
        {
            // Settings.Assert decides whether a missing element fails before Click is tried.
            container.GetByUrl<TElement>(url, Settings.Assert).Click();
        }

        /// <summary>
        /// Clicks on the element for the given element url from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="url">The element url.</param>
        /// <param name="assert">if set to <c>true</c> [assert].</param>
        public static void ClickByUrl<TElement>(this IElementContainer container, string url, bool assert) where TElement : Element
        {
            // With assert false, Click is attempted even when no element has the url.
            container.GetByUrl<TElement>(url, assert).Click();
        }


        /// <summary>
        /// Clicks on the element for the given uri from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="uri">The uri.</param>
        public static void ClickByUrl<TElement>(this IElementContainer container, Uri uri) where TElement : Element
        {
            // Settings.Assert decides whether a missing element fails before Click is tried.
            container.GetByUrl<TElement>(uri, Settings.Assert).Click();
        }

        /// <summary>
        /// Clicks on the element for the given uri from the <see cref="IElementContainer"/>
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="container">The element container.</param>
        /// <param name="uri">The uri.</param>
        /// <param name="assert">if set to <c>true</c> [assert].</param>
        public static void ClickByUrl<TElement>(this IElementContainer container, Uri uri, bool assert) where TElement : Element
        {
            // With assert false, Click is attempted even when no element has the uri.
            container.GetByUrl<TElement>(uri, assert).Click();
        }

        /// <summary>
        /// Sets (or appends) the text in the TextField from the <see cref="IElementContainer"/>
        /// </summary>
        /// <param name="container">The element container.</param>
        /// <param name="constraint">The text field constraint.</param>
        /// <param name="text">The text.</param>
        /// <param name="append">Whether to append the existing text with the new.</param>
        public static void SetText(this IElementContainer container, Constraint constraint, string text, bool append = false)
        {
            // There is no assert parameter, so only Settings.Assert decides whether a missing
            // field fails here.
            TextField textField = container.Get<TextField>(constraint);
            // With append false the field's text is replaced; with true the new text is added
            // after what is already there.
            textField.SetTextFieldText(text, append);
        }

        /// <summary>
        /// Sets (or appends) the text in the TextField from the <see cref="IElementContainer"/>
        /// </summary>
        /// <param name="container">The element container.</param>
        /// <param name="textFieldIdOrNameOrValue"> The id or name or value(tag attribute) of the text field.</param>
        /// <param name="text">The text.</param>
        /// <param name="append">Whether or not to append the existing text with the new.</param>
        public static void SetText(this IElementContainer container, string textFieldIdOrNameOrValue, string text, bool append = false)
        {
            // The field is matched by id, name or value, so a value equal to the id of another
            // field can match instead.
            TextField textField = container.Get<TextField>(textFieldIdOrNameOrValue);
            textField.SetTextFieldText(text, append);
        }


        /// <summary>
        /// Sets (or appends) the text in the TextField from the <see cref="IElementContainer"/>
        /// </summary>
        /// <param name="container">The element container.</param>
        /// <param name="textFieldClass">The element class of the text field (css class).</param>
        /// <param name="text">The text.</param>
        /// <param name="append">Whether or not to append the existing text with the new.</param>
        public static void SetTextByClass(this IElementContainer container, string textFieldClass, string text, bool append = false)
        {
            // There is no assert parameter; Settings.Assert alone governs the existence check.
            TextField textField = container.GetByClass<TextField>(textFieldClass);
            textField.SetTextFieldText(text, append);
        }

        /// <summary>
        /// Sets (or appends) the text in the TextField from the <see cref="IElementContainer"/>
        /// </summary>
        /// <param name="container">The element container.</param>
        /// <param name="textFieldText">The element text of the text field.</param>
        /// <param name="text">The element text.</param>
        /// <param name="append">Whether or not to append the existing text with the new.</param>
        public static void SetTextByText(this IElementContainer container, string textFieldText, string text, bool append = false)
        {
            // Finds the field by its own element text, then writes the new text into it.
            TextField textField = container.GetByText<TextField>(textFieldText);
            textField.SetTextFieldText(text, append);
        }

        /// <summary>
        /// Selects a value from a <see cref="SelectList"/> from the <see cref="IElementContainer"/>
        /// </summary>
        /// <param name="container">The element container.</param>
        /// <param name="constraint">The select list constraint.</param>
        /// <param name="value">The attribute value of the option (tag attribute).</param>
        public static void SelectValue(this IElementContainer container, Constraint constraint, string value)
        {
            var selectList = container.Get<SelectList>(constraint);
            // SelectByValue matches the option's value attribute, not the displayed text; use
            // SelectValueByText to select by the visible text.
            selectList.SelectByValue(value);
        }

        /// <summary>
        /// Selects a value from a <see cref="SelectList"/> from the <see cref="IElementContainer"/>
        /// </summary>
        /// <param name="container">The element container.</param>
        /// <param name="selectListIdOrNameOrValue">The  id or name or value(tag attribute) of the select list.</param>
        /// <param name="value">The attribute value of the option (tag attribute).</param>
        public static void SelectValue(this IElementContainer container, string selectListIdOrNameOrValue, string value)
        {
            var selectList = container.Get<SelectList>(selectListIdOrNameOrValue);
            // The list is found by id, name or value, but the option is chosen by its value
            // attribute.
            selectList.SelectByValue(value);
        }

        /// <summary>
        /// Selects a value from a <see cref="SelectList"/> from the <see cref="IElementContainer"/>
        /// </summary>
        /// <param name="container">The element container.</param>
        /// <param name="constraint">The select list constraint.</param>
        /// <param name="text">The text of the selected option (tag attribute).</param>
        public static void SelectValueByText(this IElementContainer container, Constraint constraint, string text)
        {
            var selectList = container.Get<SelectList>(constraint);
            // Select picks the option by its visible text, not its value attribute.
            selectList.Select(text);
        }

        /// <summary>
        /// Selects a value from a <see cref="SelectList"/> from the <see cref="IElementContainer"/>
        /// </summary>
        /// <param name="container">The element container.</param>
        /// <param name="selectListIdOrNameOrValue"> The id or name or value(tag attribute) of the select list.</param>
        /// <param name="text">The text of the option (tag attribute).</param>
        public static void SelectValueByText(this IElementContainer container, string selectListIdOrNameOrValue, string text)
        {
            var selectList = container.Get<SelectList>(selectListIdOrNameOrValue);
            // The list is found by id, name or value, but the option is chosen by its visible
            // text.
            selectList.Select(text);
        }

        /// <summary>
        /// Checks the specified element.
        /// </summary>
        /// <param name="container">The element container.</param>
        /// <param name="checkBoxIdOrNameOrValue"> The id or name or value(tag attribute) of the checkbox.</param>
        /// <param name="check">if set to <c>true</c> [check].</param>
        public static void Check(this IElementContainer container, string checkBoxIdOrNameOrValue, bool check)
        {
            var checkbox = container.Get<CheckBox>(checkBoxIdOrNameOrValue);
            // Checked is set before Change so page handlers listening for change see the new
            // state; raising Change first would expose the old one.
            checkbox.Checked = check;
            // Change is raised whether or not the state actually changed, so handlers run even
            // when the box already had that value.
            checkbox.Change();
        }

        /// <summary>
        /// Checks the specified element.
        /// </summary>
        /// <param name="container">The element container.</param>
        /// <param name="constraint">The constraint.</param>
        /// <param name="check">if set to <c>true</c> [check].</param>
        public static void Check(this IElementContainer container, Constraint constraint, bool check)
        {
            // There is no assert parameter; Settings.Assert alone governs whether a missing
            // checkbox fails here.
            var checkbox = container.Get<CheckBox>(constraint);
            // Same order as the string overload: the state is set first, then Change is raised.
            checkbox.Checked = check;
            checkbox.Change();
        }

        /// <summary>
        /// Checks the specified element.
        /// </summary>
        /// <param name="container">The element container.</param>
        /// <param name="checkBoxClass">The element class of the checkbox.</param>
        /// <param name="check">if set to <c>true</c> [check].</param>
        public static void CheckByClass(this IElementContainer container, string checkBoxClass, bool check)
        {
            // Only the class is used to find the box; Settings.Assert governs the existence check.
            var checkbox = container.GetByClass<CheckBox>(checkBoxClass);
            // The state is set before Change is raised so change handlers read the new value.
            checkbox.Checked = check;
            checkbox.Change();
        }


        /// <summary>
        /// Picks the container collection for TElement and filters it with Matches. Only the listed
        /// types are served; any other type, including a subclass of a listed one, ends in
        /// NotImplementedException. Each call walks the whole collection.
        /// </summary>
        private static IList<TElement> GetAllElementsByConstraint<TElement>(this IElementContainer container, Constraint constraint) where TElement : Element
        {
            var elementType = typeof(TElement);
            // Typed as object because each branch builds a list of a different element type; the
            // single cast at the end turns it back.
            object list = null;

            // Types are compared for exact equality, not assignability, so the order of these
            // checks does not change the outcome.
            if (elementType == typeof(Button))
                list = container.Buttons.Where(x => x.Matches(constraint)).ToList();
            else if (elementType == typeof(CheckBox))
                list = container.CheckBoxes.Where(x => x.Matches(constraint)).ToList();
            else if (elementType == typeof(Link))
                list = container.Links.Where(x => x.Matches(constraint)).ToList();
            else if (elementType == typeof(RadioButton))
                list = container.RadioButtons.Where(x => x.Matches(constraint)).ToList();
            else if (elementType == typeof(Para))
                list = container.Paras.Where(x => x.Matches(constraint)).ToList();
            else if (elementType == typeof(TextField))
                list = container.TextFields.Where(x => x.Matches(constraint)).ToList();
            else if (elementType == typeof(Div))
                list = container.Divs.Where(x => x.Matches(constraint)).ToList();
            else if (elementType == typeof(SelectList))
                list = container.SelectLists.Where(x => x.Matches(constraint)).ToList();
            else if (elementType == typeof(Table))
                list = container.Tables.Where(x => x.Matches(constraint)).ToList();
            else if (elementType == typeof(Element))
                list = container.Elements.Where(x => x.Matches(constraint)).ToList();
            else if (elementType == typeof(Area))
                list = container.Areas.Where(x => x.Matches(constraint)).ToList();
            else if (elementType == typeof(Form))
                list = container.Forms.Where(x => x.Matches(constraint)).ToList();
            else if (elementType == typeof(Image))
                list = container.Images.Where(x => x.Matches(constraint)).ToList();
            else if (elementType == typeof(Label))
                list = container.Labels.Where(x => x.Matches(constraint)).ToList();
            else if (elementType == typeof(ListItem))
                list = container.ListItems.Where(x => x.Matches(constraint)).ToList();
            else if (elementType == typeof(WatiN.Core.List))
                list = container.Lists.Where(x => x.Matches(constraint)).ToList();
            else if (elementType == typeof(Span))
                list = container.Spans.Where(x => x.Matches(constraint)).ToList();
            else if (elementType == typeof(TableBody))
                list = container.TableBodies.Where(x => x.Matches(constraint)).ToList();
            else if (elementType == typeof(TableCell))
                list = container.TableCells.Where(x => x.Matches(constraint)).ToList();
            else if (elementType == typeof(TableRow))
                list = container.TableRows.Where(x => x.Matches(constraint)).ToList();
            else if (elementType == typeof(FileUpload))
                list = container.FileUploads.Where(x => x.Matches(constraint)).ToList();

            // Null here means TElement matched no branch; a supported type with no matches yields
            // an empty list, not this exception.
            if (list == null)
                throw new NotImplementedException("Extension is not implemented yet");

            // Each branch builds a List of exactly TElement, so this cast succeeds whenever a
            // branch ran.
            return list as IList<TElement>;
        }
    }
}
