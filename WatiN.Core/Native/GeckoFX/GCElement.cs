/*
 * Adapts a Gecko DOM node to WatiN's INativeElement by holding the raw node and casting it to
 * GeckoHtmlElement or a narrower Gecko type on each call. Related nodes such as children,
 * siblings, table parts and options come back as new GCElement or GCElementCollection wrappers.
 * Attribute reads start with GetAttribute through a retrying helper, then typed DOM properties
 * override the result for a fixed set of element and attribute pairs. Writes send selected,
 * checked and value to typed properties and everything else to SetAttribute. Firing events and
 * creating JavaScript references need a GeckoWebBrowser, which is stored only when the
 * three-argument FireEvent runs.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using Gecko;
using Gecko.DOM;
using WatiN.Core.DialogHandlers;
using WatiN.Core.Exceptions;
using WatiN.Core.Logging;
using WatiN.Core.Native.InternetExplorer.IEUtils;
using WatiN.Core.UtilityClasses;

namespace WatiN.Core.Native.GeckoFX
{
    public  class GCElement : INativeElement    
    {
        private const string CSSTEXT = "cssText";
        /// <summary>
        /// The raw Gecko node; AsHtmlElement and AsHtmlFormElement use direct casts, so a node of
        /// the wrong type throws InvalidCastException there.
        /// </summary>
        private readonly object _element;
        private GCFireEventHandler _fireEventHandler;
        /// <summary>
        /// Set only by the three-argument FireEvent; GetJavaScriptElementReference skips script
        /// evaluation while it is null.
        /// </summary>
        private GeckoWebBrowser browser;
        /// <summary>
        /// Generated once and kept, so repeated calls to GetJavaScriptElementReference return the
        /// same name for this wrapper.
        /// </summary>
        private string _javascriptElementReference;
        private GeckoFormElement AsHtmlFormElement
        {
            get { return (GeckoFormElement)_element; }
        }
        public GCElement(object element)
        {
            if (element == null) throw new ArgumentNullException("element");
            // Wrapping a wrapper is rejected, so _element always holds a Gecko object.
            if (element is INativeElement) throw new Exception("INativeElement not allowed");

            _element = element;
        }

        public GeckoHtmlElement AsHtmlElement
        {
            get { return (GeckoHtmlElement)_element; }
        }
        public INativeElementCollection Children
        {
            get
            {

                // ChildNodes also contains non-element nodes such as text and comments, and each
                // one is wrapped as it is.
                var children = AsHtmlElement.ChildNodes;

                return new GCElementCollection(children);
            }
        }
        public INativeElementCollection AllDescendants
        {
            get
            {
                return new GCElementCollection(AsHtmlElement.GetElementsByTagNameNS("http://www.w3.org/1999/xhtml", "*"));
            }

        }

        public void Blur()
        {
        }


        public INativeElementCollection TableRows
        {
            get {
                // A TABLE yields all of its rows, while a table section element yields only the
                // rows inside that section.
                var htmltable = AsHtmlElement as GeckoTableElement  ;
                if (htmltable != null)
                {
                    return new GCElementCollection(htmltable.Rows);
                }
                var htmltablebody = AsHtmlElement as GeckoTableSectionElement  ;
                if (htmltablebody != null)
                {
                    return new GCElementCollection(htmltablebody.Rows);
                }
                throw new InvalidOperationException("The element must be a TABLE or TBODY.");
            }
        }
        public INativeElementCollection TableBodies
        {
            get {
                var htmltable = AsHtmlElement as GeckoTableElement  ;
                if(htmltable != null) return new GCElementCollection(htmltable.TBodies);
               
                throw new InvalidOperationException("The element must be a TABLE.");
            }
        }
        public INativeElementCollection TableCells
        {
            get
            {
                var htmlrow = AsHtmlElement as GeckoTableRowElement ;
                // Cells holds both TD and TH cells of the row.
                if (htmlrow != null) return new GCElementCollection(htmlrow.Cells);

                throw new InvalidOperationException("The element must be a TR.");
            }
        }
        public INativeElementCollection Options
        {
            get
            {
                var htmlselect = AsHtmlElement as GeckoSelectElement ;
                // Matches option elements at any depth, including those inside optgroup elements.
                if (htmlselect != null)  return new GCElementCollection(htmlselect.GetElementsByTagName("option"));

                throw new InvalidOperationException("The element must be a SELECT.");
            }
        }
        public string TextAfter
        {
            get { throw new NotImplementedException(); }
        }
        public string TextBefore
        {
            get { throw new NotImplementedException(); }
        }

        public INativeElement NextSibling
        {
            get
            {
                // Skips text and other non-HTML nodes until the next HTML element is found;
                // returns null when none follows.
                GeckoNode sibling = AsHtmlElement.NextSibling;
                while (sibling != null)
                {
                    var htmlElement = sibling as GeckoHtmlElement ;

                    if (htmlElement != null)
                    {
                        return new GCElement(htmlElement);
                    }
                    sibling = sibling.NextSibling;
                }

                return null;

            }
        }
        public INativeElement PreviousSibling
        {
            get
            {
                // Mirrors NextSibling, walking backwards to the nearest preceding HTML element.
                GeckoNode sibling = AsHtmlElement.PreviousSibling;
                while (sibling != null)
                {
                    var htmlElement =  sibling as GeckoHtmlElement ;

                    if (htmlElement != null)
                    {
                        return new GCElement(htmlElement);
                    }
                    sibling = sibling.PreviousSibling;
                }

                return null;

            }
        }
        public INativeElement Parent
        {
            get
            {
                // Null when the parent is the document itself or any other non-HTML node.
                var parent =  AsHtmlElement.ParentNode as GeckoHtmlElement ;

                return parent != null ? new GCElement(parent) : null;
            }
        }
        public string GetAttributeValue(string attributeName)
        {
            // Hack to cope with the fact that mshtml always returns the 'class' attribute name for classname

            if (attributeName.ToLowerInvariant() == "classname") return AsHtmlElement.ClassName;
            // "classname" and "tagname" are matched case-insensitively and answered before any DOM
            // read; every later check compares the name case-sensitively.
            if (attributeName.ToLowerInvariant() == "tagname") return TagName;
            object attributeValue;
            try
            {
                // The raw attribute read comes first, and the typed overrides below replace it, so
                // for an input "value" the live property wins over the markup attribute.
                attributeValue = GetWithFailOver(
                () => AsHtmlElement.GetAttribute(attributeName));


                // Elements are matched by exact runtime type name, so a subclass of these Gecko
                // types does not get the override.
                if (attributeName == "src" && AsHtmlElement.GetType().ToString() == "Gecko.DOM.GeckoImageElement")
                {
                    attributeValue = (_element as GeckoImageElement).Src;
                }
                if (attributeName == "alt" && AsHtmlElement.GetType().ToString() == "Gecko.DOM.GeckoImageElement")
                {
                    attributeValue = (_element as GeckoImageElement).Alt;
                }
                if (attributeName == "href" && AsHtmlElement.GetType().ToString() == "Gecko.DOM.GeckoAnchorElement")
                {
                    attributeValue = (_element as GeckoAnchorElement).Href;
                }
                if (attributeName == "value" && AsHtmlElement.GetType().ToString() == "Gecko.DOM.GeckoInputElement")
                {
                    attributeValue = (_element as GeckoInputElement).Value;
                }
                if (attributeName == "value" && AsHtmlElement.GetType().ToString() == "Gecko.DOM.GeckoButtonElement")
                {
                    // For a button, "value" is the trimmed text content, not the value attribute.
                    attributeValue = (_element as GeckoButtonElement).TextContent.Trim();
                }
                if (attributeName == "value" && AsHtmlElement.GetType().ToString() == "Gecko.DOM.GeckoTextAreaElement")
                {
                    attributeValue = (_element as GeckoTextAreaElement).Value;
                }
                if (attributeName == "outerHTML")
                {
                    attributeValue = (_element as GeckoHtmlElement).OuterHtml.Trim();
                }
                // "innertext" is not a DOM attribute; it maps to the node's TextContent with
                // surrounding whitespace trimmed.
                if (attributeName == "innertext")
                {
                    attributeValue = (_element as GeckoNode).TextContent.Trim();
                }
                // Applied only when the attribute is missing, so an INPUT without a type attribute
                // reports the type from the DOM property instead.
                if (attributeName == "type" && attributeValue == null && TagName == "INPUT")
                {
                    attributeValue = (_element as GeckoInputElement).Type;
                }
                if (attributeName == "type" && attributeValue == null && TagName == "BUTTON")
                {
                    attributeValue = (_element as GeckoButtonElement).Type;
                }
                // Returns "True" or "False" from bool.ToString; the as-cast expects an option
                // element here, and an input element for "checked" below.
                if (attributeName == "selected")
                {
                    attributeValue = (_element as GeckoOptionElement).Selected.ToString();
                }
                if (attributeName == "checked")
                {
                    attributeValue = (_element as GeckoInputElement).Checked.ToString();
                }
            }

            catch
            {
                // Logs the attribute name and rethrows the original exception unchanged.
                Logger.LogDebug("Getting attribute: {0}", attributeName);
                throw;
            }
                


           

            if (DidReturnObjectReference(attributeValue))
            {
                attributeValue = RetrieveNodeValue(attributeName);
            }

            // Both DBNull and null map to null, so a missing attribute returns null rather than an
            // empty string.
            if (attributeValue == DBNull.Value || attributeValue == null)
            {
                return null;
            }

            return attributeValue.ToString();
        }

        private static T GetWithFailOver<T>(DoFunc<T> func)
        {
            return UtilityClass.TryFuncFailOver(func, 5, 50);
        }

        private static bool DidReturnObjectReference(object attributeValue)
        {
            if (attributeValue == null) return false;
            // Compares the runtime type name with a COM object type or an mshtml input element
            // class.
            return attributeValue.GetType().ToString() == "System.__ComObject" || attributeValue.GetType().ToString() == "mshtml.HTMLInputElementClass";
            
        }
        private object RetrieveNodeValue(string attributeName)
        {
           
            return null;
        }

        public void SetAttributeValue(string attributeName, string value)
        {

            // A little bit of hack on how to handle 'selected' and 'checked'
            
            if (attributeName == "selected")
            {
                var htmlselectedelement = AsHtmlElement as GeckoOptionElement ;
                if (htmlselectedelement != null)
                {
                    // Only the exact string "true" selects: "True", "1" or any other text
                    // deselects. The same rule applies to checked below.
                    if (value == "true")
                        htmlselectedelement.Selected = true;
                    else 
                        htmlselectedelement.Selected = false ;
                }
               
                return;
            }
            if (attributeName == "checked")
            {
                var htmlcheckedelement = AsHtmlElement as GeckoInputElement ;
                if (htmlcheckedelement != null)
                {
                    if (value == "true")
                        htmlcheckedelement.Checked = true;
                    else
                        htmlcheckedelement.Checked = false;
                }
                return;
            }

            if (attributeName == "value")
            {
                // Only INPUT and TEXTAREA take the value; for any other tag the value is dropped
                // and no attribute is written.
                if(TagName == "INPUT")
                {
                    var htmlValueElement = AsHtmlElement as GeckoInputElement;
                    htmlValueElement.Value = value;
                }
                if (TagName == "TEXTAREA")
                {
                    var htmlValueElement = AsHtmlElement as GeckoTextAreaElement;
                    htmlValueElement.Value = value;
                }
                
               
                return;
            }

            value = HandleAttributesWhichHaveNoValuePart(attributeName, value);

            AsHtmlElement.SetAttribute(attributeName, value);
        }

        /// <summary>
        /// Turns "true" into "true" and "false" into an empty string for selected or checked;
        /// bool.Parse throws FormatException on any other text.
        /// </summary>
        private static string HandleAttributesWhichHaveNoValuePart(string attributeName, string value)
        {
            if (attributeName == "selected" || attributeName == "checked")
            {
                value = bool.Parse(value) ? "true" : "";
            }
            return value;
        }
        public string GetStyleAttributeValue(string attributeName)
        {
            // Null and empty names are both rejected, with ArgumentNullException in either case.
            if (UtilityClass.IsNullOrEmpty(attributeName))
            {
                throw new ArgumentNullException("attributeName", "Null or Empty not allowed.");
            }

            object value = GetStyleAttributeValueInternal(attributeName);

            if (value == DBNull.Value || value == null)
            {
                return null;
            }

            // For cssText without a trailing semicolon, the text is also lowercased, so "Color:
            // Red" becomes "color: red;", while "Color: Red;" is returned as it is.
            var stringValue = value.ToString();

            // Hack to cope with differences between IE and Firefox. FireFox 
            // does not include the ; at the end of the style text returned.
            if (attributeName == CSSTEXT && !stringValue.TrimEnd(' ').EndsWith(";"))
            {
                // Make sure we append a ; 
                stringValue = stringValue.ToLowerInvariant() + ";";
            }
            return stringValue;
        }

        private object GetStyleAttributeValueInternal(string attributeName)
        {
            // cssText returns the whole inline style; any other name reads one property of the
            // inline style, not the computed style.
            if (attributeName == CSSTEXT) return GetWithFailOver(() => AsHtmlElement.Style.CssText); 
            return GetWithFailOver(() => AsHtmlElement.Style.GetPropertyValue(attributeName));
        }
        public void SetStyleAttributeValue(string attributeName, string value)
        {
            // Writes to the element's inline style only.
            AsHtmlElement.Style.SetPropertyValue(attributeName, value);
        }

        public void ClickOnElement()
        {

            AsHtmlElement.Click();

        }

        public void SetFocus()
        {
            AsHtmlElement.Focus();
        }

        private GCFireEventHandler FireEventHandler
        {
            get
            {
                // Created on first use and cached, so the browser set on it in FireEvent stays for
                // later calls.
                if (_fireEventHandler == null) _fireEventHandler = new GCFireEventHandler(this);
                return _fireEventHandler;
            }
        }
        public void FireEvent(string eventName, NameValueCollection eventProperties)
        {
            throw new NotImplementedException();
        }

        public void FireEvent(string eventName, NameValueCollection eventProperties, GCWB wb)
        {
            // Requires wb.NativeBrowser to be a GCBrowser, and its Gecko control is kept in the
            // browser field for later script evaluation.
            var nativeBrowser = wb.NativeBrowser as GCBrowser  ;
             browser = nativeBrowser.Wb;
            FireEventHandler.browser = browser;
            // With no event properties the single-argument FireEvent overload of the handler is
            // used.
            if (eventProperties == null)
            {

                FireEventHandler.FireEvent(eventName);
            }
            else
            {
                FireEventHandler.FireEvent(eventName, eventProperties);
            }

        }

        public bool IsElementReferenceStillValid()
        {
            try
            {
                //test ... but do nothing with the result...              
                if(AsHtmlElement.OwnerDocument.GetElementsByName("*").Count <0) return false; 

                if (TagName == "!") return true;
                // HTML elements have no offsetParent, so they are treated as valid before the
                // check below.
                if (TagName == "HTML") return true; // Elements on Iframes seem to have no offsetParent, so exclude them
                 
                // Under DOM rules offsetParent is null for detached elements and for those not
                // rendered, such as elements inside a display:none subtree, so both count as
                // invalid.
                return (AsHtmlElement.OffsetParent != null);
            }
            catch
            {               
                return false;
            }
        }

        /// <summary>
        /// The DOM reports uppercase tag names for HTML elements in HTML documents, which the
        /// "INPUT", "BUTTON" and "TEXTAREA" comparisons rely on.
        /// </summary>
        public string TagName
        {
            get { return AsHtmlElement.TagName; }
        }

        public void FireEventNoWait(string eventName, NameValueCollection eventProperties)
        {
            throw new NotImplementedException();
        }

        public void FireEventNoWait(string eventName, NameValueCollection eventProperties, GCWB wb)
        {
            throw new NotImplementedException();
        }

        public void Select()
        {
            // Inputs and textareas select their text; any other element throws WatiNException
            // naming its type.
            var htmlinput = _element as GeckoInputElement;
                if (htmlinput != null)
                {
                    htmlinput.select();
                    return;
                }
            var htmltextarea = _element as GeckoTextAreaElement ;
                if (htmltextarea != null)
                {
                    htmltextarea.Select();
                    return;
                }
            throw new WatiNException("Select not supported on " + _element.GetType());
        }

        public void SubmitForm()
        {
            // Casts _element to a form element, so this works only on FORM elements.
            AsHtmlFormElement.submit();
        }

        public void SetFileUploadFile(DialogWatcher dialogWatcher, string fileName)
        {            
            // The handler is registered before the click so that it is already watching when the
            // file dialog opens.
            var handler = new FileUploadDialogHandler(fileName);
            dialogWatcher.Add(handler);
            ClickOnElement();
        }

        public void WaitUntilReady()
        {
            WaitUntilElementAvailable();

            var tags = ElementFactory.GetElementTags<Image>();
            if (ElementTag.IsMatch(tags, this))
            {
            }
            else
            {
            }
        }

        private void WaitUntilElementAvailable()
        {
          
        }

        public System.Drawing.Rectangle GetElementBounds()
        {
            throw new NotImplementedException();
        }

        public string GetJavaScriptElementReference()
        {
            if (string.IsNullOrEmpty(this._javascriptElementReference))
            {
                this._javascriptElementReference = IEVariableNameHelper.CreateVariableName();
            }

            // The element briefly takes the generated name as its id so getElementById can find it
            // from script; for a name N the script is var N = document.getElementById('N');.
            string oldid = GetWithFailOver(() => AsHtmlElement.Id);
            AsHtmlElement.Id=_javascriptElementReference;
            string script =
                string.Format(
                    "var {0} = document.getElementById('{0}');", this._javascriptElementReference);


            // Without a stored browser no script runs, but the name is still returned.
            if(browser != null)
            {
                string _; 
	            using (AutoJSContext context = new AutoJSContext(browser.JSContext)) 
	            {
	                context.EvaluateScript(script, out _);
	            }
            }
            
            // Puts back the id read before the change, so the page's own id is kept.
            AsHtmlElement.Id = oldid;
            return _javascriptElementReference;
        }
    }
}
