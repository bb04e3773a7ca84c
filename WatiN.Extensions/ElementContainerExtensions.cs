using System;
using System.Collections.Generic;
using System.Linq;
using WatiN.Core;
using WatiN.Core.Constraints;
using WatiN.Core.Exceptions;
using WatiN.Core.Interfaces;
using Xunit;

namespace WatiN.Extensions
{
    /// <summary>
    /// Container HTML element extensions.
    /// </summary>
    public static class ElementContainerExtensions
    {
        /// <summary>
        /// Gets text of HTML text field.
        /// </summary>
        /// <param name="container">Element container.</param>
        /// <param name="constraint">Constraint to find HTML text field element.</param>
        /// <returns>Return text of HTML text field.</returns>
        public static string GetText(this IElementContainer container, Constraint constraint)
        {
            var textField = container.Get<TextField>(constraint);
            return textField.Text;
        }

        /// <summary>
        /// Gets text of HTML text field.
        /// </summary>
        /// <param name="container">Element container.</param>
        /// <param name="constraint">Constraint to find HTML text field element.</param>
        /// <param name="assert">Asserts if HTML text field is not found.</param>
        /// <returns>Return text of HTML text field.</returns>
        public static string GetText(this IElementContainer container, Constraint constraint, bool assert)
        {
            var textField = container.Get<TextField>(constraint, assert);
            return textField.Text;
        }

        /// <summary>
        /// Gets text of HTML text field by element Id, Name, Value, Class or Label.
        /// </summary>
        /// <param name="container">Element container.</param>
        /// <param name="textFieldIdOrNameOrValueOrClassOrLabel">Element Id, Name, Value, Class or Label.</param>
        /// <returns>Return text of HTML text field.</returns>
        public static string GetText(this IElementContainer container, string textFieldIdOrNameOrValueOrClassOrLabel)
        {
            var textField = container.Get<TextField>(textFieldIdOrNameOrValueOrClassOrLabel);
            return textField.Text;
        }

        /// <summary>
        /// Gets text of HTML text field by element Id, Name, Value, Class or Label.
        /// </summary>
        /// <param name="container">Element container.</param>
        /// <param name="textFieldIdOrNameOrValueOrClassOrLabel">Element Id, Name, Value, Class or Label.</param>
        /// <param name="assert">Asserts if HTML text field is not found.</param>
        /// <returns>Return text of HTML text field.</returns>
        public static string GetText(this IElementContainer container, string textFieldIdOrNameOrValueOrClassOrLabel, bool assert)
        {
            var textField = container.Get<TextField>(textFieldIdOrNameOrValueOrClassOrLabel, assert);
            return textField.Text;
        }

        /// <summary>
        /// Gets HTML element.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="constraint">Constraint to find HTML element element.</param>
        /// <returns>Return HTML element.</returns>
        public static TElement Get<TElement>(this IElementContainer container, Constraint constraint) where TElement : Element
        {
            return container.Get<TElement>(constraint, Settings.Assert);
        }

        /// <summary>
        /// Gets HTML element.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="constraint">Constraint to find HTML element element.</param>
        /// <param name="assert">Asserts if HTML element is not found.</param>
        /// <returns>Return HTML element.</returns>
        public static TElement Get<TElement>(this IElementContainer container, Constraint constraint, bool assert) where TElement : Element
        {
            var element = container.GetElementByConstraint<TElement>(constraint);
            if (assert)
                Assert.True(element.Exists, string.Format("Element of type '{0}' was not found using constraint '{1}'", typeof(TElement).Name, constraint));
            return element;
        }

        /// <summary>
        /// Gets HTML element by element Id, Name, Value, Class or Label.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementIdOrNameOrValueOrClassOrLabel">Element Id, Name, Value, Class or Label.</param>
        /// <returns>Return HTML element.</returns>
        public static TElement Get<TElement>(this IElementContainer container, string elementIdOrNameOrValueOrClassOrLabel) where TElement : Element
        {
            return container.Get<TElement>(elementIdOrNameOrValueOrClassOrLabel, Settings.Assert);
        }

        /// <summary>
        /// Gets HTML element by element Id, Name, Value, Class or Label.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementIdOrNameOrValueOrClassOrLabel">Element Id, Name, Value, Class or Label.</param>
        /// <param name="assert">Asserts if HTML element is not found.</param>
        /// <returns>Return HTML element.</returns>
        public static TElement Get<TElement>(this IElementContainer container, string elementIdOrNameOrValueOrClassOrLabel, bool assert) where TElement : Element
        {
            var element
                = container.GetElementByConstraint<TElement>(
                    Find.ById(elementIdOrNameOrValueOrClassOrLabel)
                    .Or(Find.ByName(elementIdOrNameOrValueOrClassOrLabel))
                    .Or(Find.ByValue(elementIdOrNameOrValueOrClassOrLabel))
                    .Or(Find.ByClass(elementIdOrNameOrValueOrClassOrLabel))
                    .Or(Find.ByLabelText(elementIdOrNameOrValueOrClassOrLabel))
                    );
            if (assert)
                Assert.True(element.Exists, string.Format("Element of type '{0}' with IdOrNameOrValue '{1}' was not found", typeof(TElement).Name, elementIdOrNameOrValueOrClassOrLabel));
            return element;
        }

        /// <summary>
        /// Gets HTML element by element attribute name and attribute value.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementAttributeName">Element attribute name.</param>
        /// <param name="elementAttributeValue">Element attribute value.</param>
        /// <returns>Return HTML element.</returns>
        public static TElement GetByAttribute<TElement>(this IElementContainer container, string elementAttributeName, string elementAttributeValue) where TElement : Element
        {
            return container.GetByAttribute<TElement>(elementAttributeName, elementAttributeValue, Settings.Assert);
        }

        /// <summary>
        /// Gets HTML element by element attribute name and attribute value.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementAttributeName">Element attribute name.</param>
        /// <param name="elementAttributeValue">Element attribute value.</param>
        /// <param name="assert">Asserts if HTML element is not found.</param>
        /// <returns>Return HTML element.</returns>
        public static TElement GetByAttribute<TElement>(this IElementContainer container, string elementAttributeName, string elementAttributeValue, bool assert) where TElement : Element
        {
            var element = container.GetElementByConstraint<TElement>(Find.By(elementAttributeName, elementAttributeValue));
            if (assert)
                Assert.True(element.Exists, string.Format("Element of type '{0}' with attribute name '{1}' and attribute value '{2}' was not found", typeof(TElement).Name, elementAttributeName, elementAttributeValue));
            return element;
        }

        /// <summary>
        /// Gets HTML element by element class.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementClass">Element class.</param>
        /// <returns>Return HTML element.</returns>
        public static TElement GetByClass<TElement>(this IElementContainer container, string elementClass) where TElement : Element
        {
            return container.GetByClass<TElement>(elementClass, Settings.Assert);
        }

        /// <summary>
        /// Gets HTML element by element class.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementClass">Element class.</param>
        /// <param name="assert">Asserts if HTML element is not found.</param>
        /// <returns>Return HTML element.</returns>
        public static TElement GetByClass<TElement>(this IElementContainer container, string elementClass, bool assert) where TElement : Element
        {
            var element = container.GetElementByConstraint<TElement>(Find.ByClass(elementClass));
            if (assert)
                Assert.True(element.Exists, string.Format("Element of type '{0}' with class '{1}' was not found", typeof(TElement).Name, elementClass));
            return element;
        }

        /// <summary>
        /// Gets HTML element by element text.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementText">Element text.</param>
        /// <returns>Return HTML element.</returns>
        public static TElement GetByText<TElement>(this IElementContainer container, string elementText) where TElement : Element
        {
            return container.GetByText<TElement>(elementText, Settings.Assert);
        }

        /// <summary>
        /// Gets HTML element by element text.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementText">Element text.</param>
        /// <param name="assert">Asserts if HTML element is not found.</param>
        /// <returns>Return HTML element.</returns>
        public static TElement GetByText<TElement>(this IElementContainer container, string elementText, bool assert) where TElement : Element
        {
            var element = container.GetElementByConstraint<TElement>(Find.ByText(elementText));
            if (assert)
                Assert.True(element.Exists, string.Format("Element of type '{0}' with text '{1}' was not found", typeof(TElement).Name, elementText));
            return element;
        }

        /// <summary>
        /// Gets HTML element by element Url.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementUrl">Element Url.</param>
        /// <returns>Return HTML element.</returns>
        public static TElement GetByUrl<TElement>(this IElementContainer container, string elementUrl) where TElement : Element
        {
            return container.GetByUrl<TElement>(elementUrl, Settings.Assert);
        }

        /// <summary>
        /// Gets HTML element by element Url.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementUrl">Element Url.</param>
        /// <param name="assert">Asserts if HTML element is not found.</param>
        /// <returns>Return HTML element.</returns>
        public static TElement GetByUrl<TElement>(this IElementContainer container, string elementUrl, bool assert) where TElement : Element
        {
            var element = container.GetElementByConstraint<TElement>(Find.ByUrl(elementUrl));
            if (assert)
                Assert.True(element.Exists, string.Format("Element of type '{0}' with url '{1}' was not found", typeof(TElement).Name, elementUrl));
            return element;
        }

        /// <summary>
        /// Gets HTML element by element Uri.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="uri">Element Uri.</param>
        /// <returns>Return HTML element.</returns>
        public static TElement GetByUrl<TElement>(this IElementContainer container, Uri uri) where TElement : Element
        {
            return container.GetByUrl<TElement>(uri, Settings.Assert);
        }

        /// <summary>
        /// Gets HTML element by element Uri.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="uri">Element Uri.</param>
        /// <param name="assert">Asserts if HTML element is not found.</param>
        /// <returns>Return HTML element.</returns>
        public static TElement GetByUrl<TElement>(this IElementContainer container, Uri uri, bool assert) where TElement : Element
        {
            var element = container.GetElementByConstraint<TElement>(Find.ByUrl(uri));
            if (assert)
                Assert.True(element.Exists, string.Format("Element of type '{0}' with url '{1}' was not found", typeof(TElement).Name, uri));
            return element;
        }

        /// <summary>
        /// Gets HTML element by element label.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementText">Element text.</param>
        /// <returns>Return HTML element.</returns>
        public static TElement GetByLabel<TElement>(this IElementContainer container, string elementText) where TElement : Element
        {
            return container.GetByLabel<TElement>(elementText, Settings.Assert);
        }

        /// <summary>
        /// Gets HTML element by element label.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementText">Element text.</param>
        /// <param name="assert">Asserts if HTML element is not found.</param>
        /// <returns>Return HTML element.</returns>
        public static TElement GetByLabel<TElement>(this IElementContainer container, string elementText, bool assert) where TElement : Element
        {
            var element = container.GetElementByConstraint<TElement>(Find.ByLabelText(elementText));
            if (assert)
                Assert.True(element.Exists, string.Format("Element of type '{0}' with text '{1}' was not found", typeof(TElement).Name, elementText));
            return element;
        }

        /// <summary>
        /// Gets HTML elements by element Id, Name, Value, Class or Label.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementIdOrNameOrValueOrClassOrLabel">Element Id, Name, Value, Class or Label.</param>
        /// <returns>Return list of HTML element.</returns>
        public static IList<TElement> GetAll<TElement>(this IElementContainer container, string elementIdOrNameOrValueOrClassOrLabel) where TElement : Element
        {
            return
                container.GetAllElementsByConstraint<TElement>(
                    Find.ById(elementIdOrNameOrValueOrClassOrLabel)
                    .Or(Find.ByName(elementIdOrNameOrValueOrClassOrLabel))
                    .Or(Find.ByValue(elementIdOrNameOrValueOrClassOrLabel))
                    .Or(Find.ByClass(elementIdOrNameOrValueOrClassOrLabel))
                    .Or(Find.ByLabelText(elementIdOrNameOrValueOrClassOrLabel))
                    );
        }

        /// <summary>
        /// Gets all HTML elements by constraint.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="constraint">Constraint to find HTML element.</param>
        /// <returns>Return list of HTML element.</returns>
        public static IList<TElement> GetAll<TElement>(this IElementContainer container, Constraint constraint) where TElement : Element
        {
            return container.GetAllElementsByConstraint<TElement>(constraint);
        }

        /// <summary>
        /// Gets all HTML elements by element attribute name and attribute value.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementAttributeName">Element attribute name.</param>
        /// <param name="elementAttributeValue">Element attribute value.</param>
        /// <returns>Return list of HTML element.</returns>
        public static IList<TElement> GetAllByAttribute<TElement>(this IElementContainer container, string elementAttributeName, string elementAttributeValue) where TElement : Element
        {
            return container.GetAllElementsByConstraint<TElement>(Find.By(elementAttributeName, elementAttributeValue));
        }

        /// <summary>
        /// Gets all HTML elements by element class.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementClass">Element class.</param>
        /// <returns>Return list of HTML element.</returns>
        public static IList<TElement> GetAllByClass<TElement>(this IElementContainer container, string elementClass) where TElement : Element
        {
            return container.GetAllElementsByConstraint<TElement>(Find.ByClass(elementClass));
        }

        /// <summary>
        /// Gets all HTML elements by element text.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementText">Element text.</param>
        /// <returns>Return list of HTML element.</returns>
        public static IList<TElement> GetAllByText<TElement>(this IElementContainer container, string elementText) where TElement : Element
        {
            return container.GetAllElementsByConstraint<TElement>(Find.ByText(elementText));
        }

        /// <summary>
        /// Gets all HTML elements by element Uri.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementUri">Element Uri.</param>
        /// <returns>Return list of HTML element.</returns>
        public static IList<TElement> GetAllByUrl<TElement>(this IElementContainer container, Uri elementUri) where TElement : Element
        {
            return container.GetAllElementsByConstraint<TElement>(Find.ByUrl(elementUri));
        }

        /// <summary>
        /// Gets all HTML elements by element Url.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementUrl">Element Url.</param>
        /// <returns>Return list of HTML element.</returns>
        public static IList<TElement> GetAllByUrl<TElement>(this IElementContainer container, string elementUrl) where TElement : Element
        {
            return container.GetAllElementsByConstraint<TElement>(Find.ByUrl(elementUrl));
        }

        /// <summary>
        /// Clicks HTML element.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="constraint">Constraint to find HTML element element.</param>
        public static void Click<TElement>(this IElementContainer container, Constraint constraint) where TElement : Element
        {
            var element = container.Get<TElement>(constraint, Settings.Assert);
            element.Click();
        }

        /// <summary>
        /// Clicks HTML element.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="constraint">Constraint to find HTML element element.</param>
        /// <param name="assert">Asserts if HTML element is not found.</param>
        public static void Click<TElement>(this IElementContainer container, Constraint constraint, bool assert) where TElement : Element
        {
            var element = container.Get<TElement>(constraint, assert);
            element.Click();
        }

        /// <summary>
        /// Clicks HTML element by element Id, Name, Value, Class or Label.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementIdOrNameOrValueOrClassOrLabel">Element Id, Name, Value, Class or Label.</param>
        public static void Click<TElement>(this IElementContainer container, string elementIdOrNameOrValueOrClassOrLabel) where TElement : Element
        {
            var element = container.Get<TElement>(elementIdOrNameOrValueOrClassOrLabel, Settings.Assert);
            element.Click();
        }

        /// <summary>
        /// Clicks HTML element by element Id, Name, Value, Class or Label.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementIdOrNameOrValueOrClassOrLabel">Element Id, Name, Value, Class or Label.</param>
        /// <param name="assert">Asserts if HTML element is not found.</param>
        public static void Click<TElement>(this IElementContainer container, string elementIdOrNameOrValueOrClassOrLabel, bool assert) where TElement : Element
        {
            var element = container.Get<TElement>(elementIdOrNameOrValueOrClassOrLabel, assert);
            element.Click();
        }

        /// <summary>
        /// Clicks HTML element by element class.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementClass">Element class.</param>
        public static void ClickByClass<TElement>(this IElementContainer container, string elementClass) where TElement : Element
        {
            var element = container.GetByClass<TElement>(elementClass, Settings.Assert);
            element.Click();
        }

        /// <summary>
        /// Clicks HTML element by element class.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementClass">Element class.</param>
        /// <param name="assert">Asserts if HTML element is not found.</param>
        public static void ClickByClass<TElement>(this IElementContainer container, string elementClass, bool assert) where TElement : Element
        {
            var element = container.GetByClass<TElement>(elementClass, assert);
            element.Click();
        }

        /// <summary>
        /// Clicks HTML element by element text.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementText">Element text.</param>
        public static void ClickByText<TElement>(this IElementContainer container, string elementText) where TElement : Element
        {
            var element = container.GetByText<TElement>(elementText, Settings.Assert);
            element.Click();
        }

        /// <summary>
        /// Clicks HTML element by element text.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="elementText">Element text.</param>
        /// <param name="assert">Asserts if HTML element is not found.</param>
        public static void ClickByText<TElement>(this IElementContainer container, string elementText, bool assert) where TElement : Element
        {
            var element = container.GetByText<TElement>(elementText, assert);
            element.Click();
        }

        /// <summary>
        /// Clicks HTML element by element Url.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="url">Element Url.</param>
        public static void ClickByUrl<TElement>(this IElementContainer container, string url) where TElement : Element
        {
            var element = container.GetByUrl<TElement>(url, Settings.Assert);
            element.Click();
        }

        /// <summary>
        /// Clicks HTML element by element Url.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="url">Element Url.</param>
        /// <param name="assert">Asserts if HTML element is not found.</param>
        public static void ClickByUrl<TElement>(this IElementContainer container, string url, bool assert) where TElement : Element
        {
            var element = container.GetByUrl<TElement>(url, assert);
            element.Click();
        }

        /// <summary>
        /// Clicks HTML element by element Uri.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="uri">Element Uri.</param>
        public static void ClickByUrl<TElement>(this IElementContainer container, Uri uri) where TElement : Element
        {
            var element = container.GetByUrl<TElement>(uri, Settings.Assert);
            element.Click();
        }

        /// <summary>
        /// Clicks HTML element by element Uri.
        /// </summary>
        /// <typeparam name="TElement">Type of Element.</typeparam>
        /// <param name="container">Element container.</param>
        /// <param name="uri">Element Uri.</param>
        /// <param name="assert">Asserts if HTML element is not found.</param>
        public static void ClickByUrl<TElement>(this IElementContainer container, Uri uri, bool assert) where TElement : Element
        {
            var element = container.GetByUrl<TElement>(uri, assert);
            element.Click();
        }

        /// <summary>
        /// Sets text to HTML text field.
        /// </summary>
        /// <param name="container">Element container.</param>
        /// <param name="constraint">Constraint to find HTML text field element.</param>
        /// <param name="text">Text to set.</param>
        /// <param name="append">True to append, else false.</param>
        public static void SetText(this IElementContainer container, Constraint constraint, string text, bool append = false)
        {
            var textField = container.Get<TextField>(constraint);
            textField.SetText(text, append);
        }

        /// <summary>
        /// Sets text to HTML text field by element Id, Name, Value, Class or Label.
        /// </summary>
        /// <param name="container">Element container.</param>
        /// <param name="textFieldIdOrNameOrValueOrClassOrLabel">Element Id, Name, Value, Class or Label.</param>
        /// <param name="text">Text to set.</param>
        /// <param name="append">True to append, else false.</param>
        public static void SetText(this IElementContainer container, string textFieldIdOrNameOrValueOrClassOrLabel, string text, bool append = false)
        {
            var textField = container.Get<TextField>(textFieldIdOrNameOrValueOrClassOrLabel);
            textField.SetText(text, append);
        }

        /// <summary>
        /// Sets text to HTML text field by element class.
        /// </summary>
        /// <param name="container">Element container.</param>
        /// <param name="textFieldClass">Element class.</param>
        /// <param name="text">Text to set.</param>
        /// <param name="append">True to append, else false.</param>
        public static void SetTextByClass(this IElementContainer container, string textFieldClass, string text, bool append = false)
        {
            var textField = container.GetByClass<TextField>(textFieldClass);
            textField.SetText(text, append);
        }

        /// <summary>
        /// Sets text to HTML text field by element text.
        /// </summary>
        /// <param name="container">Element container.</param>
        /// <param name="textFieldText">Element text.</param>
        /// <param name="text">Text to set.</param>
        /// <param name="append">True to append, else false.</param>
        public static void SetTextByText(this IElementContainer container, string textFieldText, string text, bool append = false)
        {
            var textField = container.GetByText<TextField>(textFieldText);
            textField.SetText(text, append);
        }

        /// <summary>
        /// Types text to HTML text field.
        /// </summary>
        /// <param name="container">Element container.</param>
        /// <param name="constraint">Constraint to find HTML text field element.</param>
        /// <param name="text">Text to type.</param>
        /// <param name="append">True to append, else false.</param>
        public static void TypeText(this IElementContainer container, Constraint constraint, string text, bool append = false)
        {
            var textField = container.Get<TextField>(constraint);
            textField.TypeText(text, append);
        }

        /// <summary>
        /// Types text to HTML text field by element Id, Name, Value, Class or Label.
        /// </summary>
        /// <param name="container">Element container.</param>
        /// <param name="textFieldIdOrNameOrValueOrClassOrLabel">Element Id, Name, Value, Class or Label.</param>
        /// <param name="text">Text to type.</param>
        /// <param name="append">True to append, else false.</param>
        public static void TypeText(this IElementContainer container, string textFieldIdOrNameOrValueOrClassOrLabel, string text, bool append = false)
        {
            var textField = container.Get<TextField>(textFieldIdOrNameOrValueOrClassOrLabel);
            textField.TypeText(text, append);
        }

        /// <summary>
        /// Types text to HTML text field by element class.
        /// </summary>
        /// <param name="container">Element container.</param>
        /// <param name="textFieldClass">Element class.</param>
        /// <param name="text">Text to type.</param>
        /// <param name="append">True to append, else false.</param>
        public static void TypeTextByClass(this IElementContainer container, string textFieldClass, string text, bool append = false)
        {
            var textField = container.GetByClass<TextField>(textFieldClass);
            textField.TypeText(text, append);
        }

        /// <summary>
        /// Types text to HTML text field by element text.
        /// </summary>
        /// <param name="container">Element container.</param>
        /// <param name="textFieldText">Element text.</param>
        /// <param name="text">Text to type.</param>
        /// <param name="append">True to append, else false.</param>
        public static void TypeTextByText(this IElementContainer container, string textFieldText, string text, bool append = false)
        {
            var textField = container.GetByText<TextField>(textFieldText);
            textField.TypeText(text, append);
        }

        /// <summary>
        /// Selects value of HTML select list.
        /// </summary>
        /// <param name="container">Element container.</param>
        /// <param name="constraint">Constraint to find HTML select list.</param>
        /// <param name="value">Value to select.</param>
        public static void SelectValue(this IElementContainer container, Constraint constraint, string value)
        {
            var selectList = container.Get<SelectList>(constraint);
            selectList.SelectByValue(value);
        }

        /// <summary>
        /// Selects value of HTML select list by element Id, Name, Value, Class or Label.
        /// </summary>
        /// <param name="container">Element container.</param>
        /// <param name="selectListIdOrNameOrValueOrClassOrLabel">Element Id, Name, Value, Class or Label.</param>
        /// <param name="value">Value to select.</param>
        public static void SelectValue(this IElementContainer container, string selectListIdOrNameOrValueOrClassOrLabel, string value)
        {
            var selectList = container.Get<SelectList>(selectListIdOrNameOrValueOrClassOrLabel);
            selectList.SelectByValue(value);
        }

        /// <summary>
        /// Selects HTML select list value by text.
        /// </summary>
        /// <param name="container">Element container.</param>
        /// <param name="constraint">Constraint to find HTML select list.</param>
        /// <param name="text">Text to select.</param>
        public static void SelectValueByText(this IElementContainer container, Constraint constraint, string text)
        {
            var selectList = container.Get<SelectList>(constraint);
            selectList.Select(text);
        }

        /// <summary>
        /// Selects HTML select list value by element id, name, value, class or label.
        /// </summary>
        /// <param name="container">Element container.</param>
        /// <param name="selectListIdOrNameOrValueOrClassOrLabel">Element Id, Name, Value, Class or Label.</param>
        /// <param name="text">Text to select.</param>
        public static void SelectValueByText(this IElementContainer container, string selectListIdOrNameOrValueOrClassOrLabel, string text)
        {
            var selectList = container.Get<SelectList>(selectListIdOrNameOrValueOrClassOrLabel);
            selectList.Select(text);
        }

        public static void Check(this IElementContainer container, string radioCheckIdOrNameOrValueOrClassOrLabel, bool check)
        {
            if (container.CheckBoxes.Exists(radioCheckIdOrNameOrValueOrClassOrLabel, true))
            {
                var checkbox = container.Get<CheckBox>(radioCheckIdOrNameOrValueOrClassOrLabel);
                checkbox.Checked = check;
                checkbox.Change();
            }
            else
            {
                var radio = container.Get<RadioButton>(radioCheckIdOrNameOrValueOrClassOrLabel);
                radio.Checked = check;
                radio.Change();
            }
        }

        public static void Check(this IElementContainer container, Constraint constraint, bool check)
        {
            if (container.CheckBoxes.Exists(constraint))
            {
                var checkbox = container.Get<CheckBox>(constraint);
                checkbox.Checked = check;
                checkbox.Change();
            }
            else
            {
                var radio = container.Get<RadioButton>(constraint);
                radio.Checked = check;
                radio.Change();
            }
        }

        public static void CheckByClass(this IElementContainer container, string radioCheckClass, bool check)
        {
            if (container.CheckBoxes.Exists(Find.ByClass(radioCheckClass)))
            {
                var checkbox = container.GetByClass<CheckBox>(radioCheckClass);
                checkbox.Checked = check;
                checkbox.Change();
            }
            else
            {
                var radio = container.GetByClass<RadioButton>(radioCheckClass);
                radio.Checked = check;
                radio.Change();
            }
        }

        private static TElement GetElementByConstraint<TElement>(this IElementContainer container, Constraint constraint) where TElement : Element
        {
            return container.ElementOfType<TElement>(constraint);
        }

        private static IList<TElement> GetAllElementsByConstraint<TElement>(this IElementContainer container, Constraint constraint) where TElement : Element
        {
            return container.ElementsOfType<TElement>().Where(e => constraint.Compare(e)).ToList();
        }
    }
}
