using System;
using WatiN.Core;
using WatiN.Core.Constraints;
using System.Collections.Generic;

namespace WatiN.Extensions
{
	/// <summary>
	/// WatiN Overrides for better readability
	/// </summary>
    public abstract class WatiNTestBase : IDisposable
    {
        /// <summary>
        /// Default WatiN Test constructor
        /// </summary>
        public WatiNTestBase()
        {
            // The browser is opened in the constructor, so each test instance gets its own browser
            // before any test body runs, and a failure to open it fails the test before it starts.
            CurrentBrowser = CreateBrowser();
        }

        /// <summary>
        /// Perfoms application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public virtual void Dispose()
        {
            // Close runs before the reference is cleared, so a second Dispose call would throw on
            // a null CurrentBrowser; derived classes that override this should call the base
            // method once, after their own cleanup.
            CurrentBrowser.Close();
            // Clearing the reference keeps later helper calls on this instance from reaching a
            // closed browser; they fail on null instead.
            CurrentBrowser = null;
        }

        /// <summary>
        /// Get and Set the browser instance
        /// </summary>
        protected Browser CurrentBrowser
        {
            // Protected setter lets a derived test swap in a browser made by
            // CreateBrowser(BrowserType); the swapped-out browser is not closed here, and Dispose
            // closes only the one held at that time.
            get;
            set;
        }

        /// <summary>
        /// Creates the default browser
        /// </summary>
        protected Browser CreateBrowser()
        {
            // Reads Settings.DefaultBrowser at the moment of the call, so a change to the setting
            // affects only browsers created afterwards, not the one already open.
            return CreateBrowser(Settings.DefaultBrowser);
        }

        /// <summary>
        /// Creates browser by the given browser type
        /// </summary>
        /// <param name="browserType">The type of the browser.</param>
        protected Browser CreateBrowser(BrowserType browserType)
        {
            // Only the two listed browser types are handled; any other value, such as a cast
            // integer outside the enum, reaches the default branch.
            switch (browserType)
            {
                case BrowserType.IE:
                    // Settings.CreateIEInNewProcess is read here, so it must be set before the
                    // test class is constructed to take effect.
                    return new IE(Settings.CreateIEInNewProcess);

                case BrowserType.FireFox:
                    return new FireFox();

                default:
                    // Adding a member to BrowserType without a case here makes construction of
                    // every test class fail when that member is the default.
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Navigates to the specified url
        /// </summary>
        /// <param name="url">The url to navigate to.</param>
        protected void GoTo(string url)
        {
            // Every helper below forwards to an extension or member of the browser held in
            // CurrentBrowser, so all of them must run between construction and Dispose.
            CurrentBrowser.GoTo(url);
        }

        /// <summary>
        /// Navigates to the specified url
        /// </summary>
        /// <param name="uri">The uri to navigate to.</param>
        protected void GoTo(Uri uri)
        {
            CurrentBrowser.GoTo(uri);
        }

        /// <summary>
        /// Fires a supported JS handler by a given parameters
        /// </summary>
        protected void FireJSEventByParameters<TJSEvent>(params string[] parameters) where TJSEvent : IJSEvent, new()
        {
            // TJSEvent needs a parameterless constructor so the browser extension can create it
            // and read its script text.
            CurrentBrowser.FireJSEventByParameters<TJSEvent>(parameters);
        }

        /// <summary>
        /// Fires a supported JS handler on the Element withe unique id
        /// </summary>
        protected void FireJSEvent<TJSEvent>(string elementId) where TJSEvent : IJSEvent, new()
        {
            // The element is located by its unique id, unlike the class-based overload, which may
            // match several elements.
            CurrentBrowser.FireJSEvent<TJSEvent>(elementId);
        }

        /// <summary>
        /// Fires a supported JS event on the Element's witn css by class
        /// </summary>
        protected void FireJSEventByClass<TJSEvent>(string elementClass) where TJSEvent : IJSEvent, new()
        {
            CurrentBrowser.FireJSEventByClass<TJSEvent>(elementClass);
        }

        /// <summary>
        /// Gets text from the given container.
        /// </summary>
        /// <param name="constraint">The constraint.</param>
        protected string GetText(Constraint constraint)
        {
            return CurrentBrowser.GetText(constraint);
        }

        /// <summary>
        /// Gets text from the given container.
        /// </summary>
        /// <param name="textFieldIdOrNameOrValue">The id or name or value.</param>
        protected string GetText(string textFieldIdOrNameOrValue)
        {
            return CurrentBrowser.GetText(textFieldIdOrNameOrValue);
        }

        /// <summary>
        /// Gets the element by the specified constraint
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="constraint">The constraint.</param>
        protected TElement Get<TElement>(Constraint constraint) where TElement : Element
        {
            // Whether a missing element throws is left to the browser extension; the overload
            // taking assert lets a single call choose, and the shared default is in
            // Settings.Assert.
            return CurrentBrowser.Get<TElement>(constraint);
        }

        /// <summary>
        /// Gets the element by the specified constraint
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="constraint">The constraint.</param>
        /// <param name="assert">If set to <c>true</c> throw exception if element does not exists; otherwise, <c>false</c> </param>
        protected TElement Get<TElement>(Constraint constraint, bool assert) where TElement : Element
        {
            return CurrentBrowser.Get<TElement>(constraint, assert);
        }

        /// <summary>
        /// Gets the element with the specified element id, name or value.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="elementIdOrNameOrValue">The element id or name or value.</param>
        protected TElement Get<TElement>(string elementIdOrNameOrValue) where TElement : Element
        {
            // A single string is matched against id, name or value of the element, so a string
            // that equals one element's id and another's name can pick either.
            return CurrentBrowser.Get<TElement>(elementIdOrNameOrValue);
        }

        /// <summary>
        /// Gets the element with the specified element id, name or value.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="elementIdOrNameOrValue">The element id or name or value.</param>
        /// <param name="assert">if set to <c>true</c> if element is not found an exception it will be thrown.</param>
        protected TElement Get<TElement>(string elementIdOrNameOrValue, bool assert) where TElement : Element
        {
            return CurrentBrowser.Get<TElement>(elementIdOrNameOrValue, assert);
        }

        /// <summary>
        /// Gets an element with the specified attribute.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="elementAttributeName">The name of the element attribute.</param>
        /// <param name="elementAttributeValue">The value of the element attribute.</param>
        protected TElement GetByAttribute<TElement>(string elementAttributeName, string elementAttributeValue) where TElement : Element
        {
            return CurrentBrowser.GetByAttribute<TElement>(elementAttributeName, elementAttributeValue);
        }

        /// <summary>
        /// Gets an element with the specified attribute.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="elementAttributeName">The name of the element attribute.</param>
        /// <param name="elementAttributeValue">The value of the element attribute.</param>
        /// <param name="assert">if set to <c>true</c> if element is not found an exception it will be thrown.</param>
        protected TElement GetByAttribute<TElement>(string elementAttributeName, string elementAttributeValue, bool assert) where TElement : Element
        {
            return CurrentBrowser.GetByAttribute<TElement>(elementAttributeName, elementAttributeValue, assert);
        }

        /// <summary>
        /// Gets an element with the specified class.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="elementClass">The element class.</param>
        protected TElement GetByClass<TElement>(string elementClass) where TElement : Element
        {
            return CurrentBrowser.GetByClass<TElement>(elementClass);
        }

        /// <summary>
        /// Gets an element with the specified class.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="elementClass">The element class.</param>
        /// <param name="assert">if set to <c>true</c> if element is not found an exception it will be thrown.</param>
        protected TElement GetByClass<TElement>(string elementClass, bool assert) where TElement : Element
        {
            return CurrentBrowser.GetByClass<TElement>(elementClass, assert);
        }

        /// <summary>
        /// Gets an element with the specified text.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="elementText">The element text.</param>
        protected TElement GetByText<TElement>(string elementText) where TElement : Element
        {
            return CurrentBrowser.GetByText<TElement>(elementText);
        }

        /// <summary>
        /// Gets an element with the specified text.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="elementText">The element text.</param>
        /// <param name="assert">if set to <c>true</c> if element is not found an exception it will be thrown.</param>
        protected TElement GetByText<TElement>(string elementText, bool assert) where TElement : Element
        {
            return CurrentBrowser.GetByText<TElement>(elementText, assert);
        }

        /// <summary>
        /// Gets an element with the specified element url.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="elementUrl">The element url.</param>
        protected TElement GetByUrl<TElement>(string elementUrl) where TElement : Element
        {
            return CurrentBrowser.GetByUrl<TElement>(elementUrl);
        }

        /// <summary>
        /// Gets an element with the specified element url.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="elementUrl">The element url.</param>
        /// <param name="assert">if set to <c>true</c> if element is not found an exception it will be thrown.</param>
        protected TElement GetByUrl<TElement>(string elementUrl, bool assert) where TElement : Element
        {
            return CurrentBrowser.GetByUrl<TElement>(elementUrl, assert);
        }

        /// <summary>
        /// Gets an element with the specified element url.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="uri">The element url.</param>
        protected TElement GetByUrl<TElement>(Uri uri) where TElement : Element
        {
            return CurrentBrowser.GetByUrl<TElement>(uri);
        }

        /// <summary>
        /// Gets an element with the specified element url.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="uri">The element url.</param>
        /// <param name="assert">if set to <c>true</c> if element is not found an exception it will be thrown.</param>
        protected TElement GetByUrl<TElement>(Uri uri, bool assert) where TElement : Element
        {
            return CurrentBrowser.GetByUrl<TElement>(uri, assert);
        }

        /// <summary>
        /// Gets all elements with the given element id or name or value.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="elementIdOrNameOrValue">The element's id or name or value.</param>
        protected IList<TElement> GetAll<TElement>(string elementIdOrNameOrValue) where TElement : Element
        {
            // Returns a list rather than throwing, so an empty list is how no match shows up here.
            return CurrentBrowser.GetAll<TElement>(elementIdOrNameOrValue);
        }

        /// <summary>
        /// Gets all elements by the specified constraint.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="constraint">The element constraint.</param>
        protected IList<TElement> GetAll<TElement>(Constraint constraint) where TElement : Element
        {
            return CurrentBrowser.GetAll<TElement>(constraint);
        }

        /// <summary>
        /// Gets all elements with the given element attribute.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="elementAttributeName">Name of the element attribute.</param>
        /// <param name="elementAttributeValue">Value of the element attribute.</param>
        protected IList<TElement> GetAllByAttribute<TElement>(string elementAttributeName, string elementAttributeValue) where TElement : Element
        {
            return CurrentBrowser.GetAllByAttribute<TElement>(elementAttributeName, elementAttributeValue);
        }

        /// <summary>
        /// Gets all elements with the given element css class.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="elementClass">The element's class.</param>
        protected IList<TElement> GetAllByClass<TElement>(string elementClass) where TElement : Element
        {
            return CurrentBrowser.GetAllByClass<TElement>(elementClass);
        }

        /// <summary>
        /// Gets all elements with the given element text.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="elementText">The element's text.</param>
        protected IList<TElement> GetAllByText<TElement>(string elementText) where TElement : Element
        {
            return CurrentBrowser.GetAllByText<TElement>(elementText);
        }

        /// <summary>
        /// Gets all elements with the given element's uri.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="elementUri">The element uri.</param>
        protected IList<TElement> GetAllByUrl<TElement>(Uri elementUri) where TElement : Element
        {
            return CurrentBrowser.GetAllByUrl<TElement>(elementUri);
        }

        /// <summary>
        /// Gets all elements with the given element's url.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="elementUrl">The element url.</param>
        protected IList<TElement> GetAllByUrl<TElement>(string elementUrl) where TElement : Element
        {
            return CurrentBrowser.GetAllByUrl<TElement>(elementUrl);
        }

        /// <summary>
        /// Clicks the element with the given constraint.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="constraint">The constraint.</param>
        protected void Click<TElement>(Constraint constraint) where TElement : Element
        {
            CurrentBrowser.Click<TElement>(constraint);
        }

        /// <summary>
        /// Clicks the element with the given constraint.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="constraint">The constraint.</param>
        /// <param name="assert">if set to <c>true</c> if element is not found an exception it will be thrown.</param>
        protected void Click<TElement>(Constraint constraint, bool assert) where TElement : Element
        {
            CurrentBrowser.Click<TElement>(constraint, assert);
        }

        /// <summary>
        /// Clicks the specified element with the given element id or name or value.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="elementIdOrNameOrValue">The element's id or name or value.</param>
        protected void Click<TElement>(string elementIdOrNameOrValue) where TElement : Element
        {
            CurrentBrowser.Click<TElement>(elementIdOrNameOrValue);
        }

        /// <summary>
        /// Clicks the specified element with the given element id or name or value.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="elementIdOrNameOrValue">The element's id or name or value.</param>
        /// <param name="assert">if set to <c>true</c> if element is not found an exception it will be thrown.</param>
        protected void Click<TElement>(string elementIdOrNameOrValue, bool assert) where TElement : Element
        {
            CurrentBrowser.Click<TElement>(elementIdOrNameOrValue, assert);
        }

        /// <summary>
        /// Clicks the specified type of the element with the given element css class.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="elementClass">The element's css class.</param>
        protected void ClickByClass<TElement>(string elementClass) where TElement : Element
        {
            CurrentBrowser.ClickByClass<TElement>(elementClass);
        }
        /// <summary>
        /// Clicks the specified type of the element with the given element css class.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="elementClass">The element's css class.</param>
        /// <param name="assert">if set to <c>true</c> if element is not found an exception it will be thrown.</param>
        protected void ClickByClass<TElement>(string elementClass, bool assert) where TElement : Element
        {
            CurrentBrowser.ClickByClass<TElement>(elementClass, assert);
        }

        /// <summary>
        /// Clicks the specified type of the element with the given element text.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="elementText">The element's text.</param>
        protected void ClickByText<TElement>(string elementText) where TElement : Element
        {
            CurrentBrowser.ClickByText<TElement>(elementText);
        }

        /// <summary>
        /// Clicks the specified type of the element with the given element text.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="elementText">The element's text.</param>
        /// <param name="assert">if set to <c>true</c> if element is not found an exception it will be thrown.</param>
        protected void ClickByText<TElement>(string elementText, bool assert) where TElement : Element
        {
            CurrentBrowser.ClickByText<TElement>(elementText, assert);
        }

        /// <summary>
        /// Clicks the specified type of the element with the given element url.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="url">The element's url.</param>
        protected void ClickByUrl<TElement>(string url) where TElement : Element
        {
            CurrentBrowser.ClickByUrl<TElement>(url);
        }

        /// <summary>
        /// Clicks the specified type of the element with the given element url.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="url">The element's url.</param>
        /// <param name="assert">if set to <c>true</c> if element is not found an exception it will be thrown.</param>
        protected void ClickByUrl<TElement>(string url, bool assert) where TElement : Element
        {
            CurrentBrowser.ClickByUrl<TElement>(url, assert);
        }

        /// <summary>
        /// Clicks the specified type of the element with the given element url.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="uri">The element's url.</param>
        protected void ClickByUrl<TElement>(Uri uri) where TElement : Element
        {
            CurrentBrowser.ClickByUrl<TElement>(uri);
        }

        /// <summary>
        /// Clicks the specified type of the element with the given element url.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <param name="uri">The element's url.</param>
        /// <param name="assert">if set to <c>true</c> if element is not found an exception it will be thrown.</param>
        protected void ClickByUrl<TElement>(Uri uri, bool assert) where TElement : Element
        {
            CurrentBrowser.ClickByUrl<TElement>(uri, assert);
        }

        /// <summary>
        /// Sets the value of the element with the given constraint.
        /// </summary>
        /// <param name="constraint">The constraint.</param>
        /// <param name="text">The value to set.</param>
        protected void SetText(Constraint constraint, string text, bool append = false)
        {
            // With append left false, the new text replaces the current value; with true, it is
            // added after the current value.
            CurrentBrowser.SetText(constraint, text, append);
        }

        /// <summary>
        /// Sets the value of the element with the given element's id or name or value.
        /// </summary>
        /// <param name="textFieldIdOrNameOrValue">The element's id or name or value.</param>
        /// <param name="text">The value to set.</param>
        protected void SetText(string textFieldIdOrNameOrValue, string text, bool append = false)
        {
            CurrentBrowser.SetText(textFieldIdOrNameOrValue, text, append);
        }

        /// <summary>
        /// Sets the value of the element with element's css class.
        /// </summary>
        /// <param name="textFieldClass">The element's css class.</param>
        /// <param name="text">The value to set.</param>
        protected void SetTextByClass(string textFieldClass, string text, bool append = false)
        {
            CurrentBrowser.SetTextByClass(textFieldClass, text, append);
        }

        /// <summary>
        /// Sets a value to the given element by the element text.
        /// </summary>
        /// <param name="textFieldText">The element's text.</param>
        /// <param name="text">The value to set.</param>
        protected void SetTextByText(string textFieldText, string text, bool append = false)
        {
            CurrentBrowser.SetTextByText(textFieldText, text, append);
        }

        /// <summary>
        /// Type the text in the element with the given constraint.
        /// </summary>
        /// <param name="constraint">The constraint.</param>
        /// <param name="text">The value to set.</param>
        protected void TypeText(Constraint constraint, string text, bool append = false)
        {
            // TypeText takes the same arguments as SetText but is a separate browser call, so the
            // two may differ in which key events the page receives.
            CurrentBrowser.TypeText(constraint, text, append);
        }

        /// <summary>
        /// Typpes the text in the element with the given element's id or name or value.
        /// </summary>
        /// <param name="textFieldIdOrNameOrValue">The element's id or name or value.</param>
        /// <param name="text">The value to set.</param>
        protected void TypeText(string textFieldIdOrNameOrValue, string text, bool append = false)
        {
            CurrentBrowser.TypeText(textFieldIdOrNameOrValue, text, append);
        }


        /// <summary>
        /// Selects the element's value with the given constraint.
        /// </summary>
        /// <param name="constraint">The constraint.</param>
        /// <param name="value">The value.</param>
        protected void SelectValue(Constraint constraint, string value)
        {
            CurrentBrowser.SelectValue(constraint, value);
        }

        /// <summary>
        /// Selects the value with the given constraints
        /// </summary>
        /// <param name="selectListIdOrNameOrValue">The element's id or name or value..</param>
        /// <param name="value">The value.</param>
        protected void SelectValue(string selectListIdOrNameOrValue, string value)
        {
            CurrentBrowser.SelectValue(selectListIdOrNameOrValue, value);
        }

        /// <summary>
        /// Selects the specified element with the given constraint.
        /// </summary>
        /// <param name="constraint">The constraint.</param>
        /// <param name="text">The value.</param>
        protected void SelectValueByText(Constraint constraint, string text)
        {
            CurrentBrowser.SelectValueByText(constraint, text);
        }

        /// <summary>
        /// Selects the specified element with the given element's id or name or value.
        /// </summary>
        /// <param name="selectListIdOrNameOrValue">The element's id or name or value.</param>
        /// <param name="text">The element's text.</param>
        protected void SelectValueByText(string selectListIdOrNameOrValue, string text)
        {
            CurrentBrowser.SelectValueByText(selectListIdOrNameOrValue, text);
        }

        /// <summary>
        /// Checks the checkbox with the specified id, name or value.
        /// </summary>
        /// <param name="checkBoxIdOrNameOrValue">The element's id or name or value.</param>
        /// <param name="check">if set to <c>true</c> [check]; otherwise, <c>false</c>.</param>
        protected void Check(string checkBoxIdOrNameOrValue, bool check = true)
        {
            // Passing false clears the checkbox, so a single method both ticks and unticks.
            CurrentBrowser.Check(checkBoxIdOrNameOrValue, check);
        }

        /// <summary>
        /// Checks the checkbox with the specified constraint.
        /// </summary>
        /// <param name="constraint">The constraint.</param>
        /// <param name="check">if set to <c>true</c> [check]; otherwise, <c>false</c>.</param>
        protected void Check(Constraint constraint, bool check = true)
        {
            CurrentBrowser.Check(constraint, check);
        }

        /// <summary>
        /// Checks the checkbox with the specified css class.
        /// </summary>
        /// <param name="checkBoxClass">The element's css class.</param>
        /// <param name="check">if set to <c>true</c> [check]; otherwise, <c>false</c>.</param>
        protected void CheckByClass(string checkBoxClass, bool check = true)
        {
            CurrentBrowser.CheckByClass(checkBoxClass, check);
        }

        /// <summary>
        /// Sets a value using a JS dom manipulation.
        /// Fires events: focus, change, blur
        /// </summary>
        /// <param name="textFieldId">The text field id.</param>
        /// <param name="text">The text.</param>
        protected void SetTextUsingJS(string textFieldId, string text)
        {
            // Sets the value through script and fires focus, change and blur, for fields whose
            // page scripts react only to those events.
            CurrentBrowser.SetTextUsingJS(textFieldId, text);
        }

        /// <summary>
        /// Sets a value using a JS dom manipulation.
        /// Fires events: focus, change, blur
        /// </summary>
        /// <param name="textFieldClass">The element css class.</param>
        /// <param name="text">The text.</param>
        protected void SetTextByClassUsingJS(string textFieldClass, string text)
        {
            CurrentBrowser.SetTextByClassUsingJS(textFieldClass, text);
        }
    }
}
