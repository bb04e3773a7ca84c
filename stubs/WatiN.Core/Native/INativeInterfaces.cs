// Replacement for the WatiN library's WatiN.Core.Native interfaces: the members that this
// project's GeckoFX classes implement and that the replacement calls.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using WatiN.Core.DialogHandlers;

namespace WatiN.Core.Native
{
    public interface INativeBrowser
    {
        void NavigateTo(Uri url);
        bool IsLoading { get; }
        INativeDocument NativeDocument { get; }
    }

    public interface INativeDocument
    {
        INativeElementCollection AllElements { get; }
        INativeElement ContainingFrameElement { get; }
        INativeElement Body { get; }
        string Text { get; }
        string Url { get; }
        string Title { get; }
        INativeElement ActiveElement { get; }
        string JavaScriptVariableName { get; }
        IList<INativeDocument> Frames { get; }
        string RunScript(string scriptCode, string language, string t);
        void RunScript(string scriptCode, string language);
        string GetPropertyValue(string propertyName);
        IEnumerable<Rectangle> GetTextBounds(string text);
    }

    public interface INativeElement
    {
        INativeElementCollection Children { get; }
        INativeElementCollection AllDescendants { get; }
        INativeElementCollection TableRows { get; }
        INativeElementCollection TableBodies { get; }
        INativeElementCollection TableCells { get; }
        INativeElementCollection Options { get; }
        string TextAfter { get; }
        string TextBefore { get; }
        INativeElement NextSibling { get; }
        INativeElement PreviousSibling { get; }
        INativeElement Parent { get; }
        string TagName { get; }
        string GetAttributeValue(string attributeName);
        void SetAttributeValue(string attributeName, string value);
        string GetStyleAttributeValue(string attributeName);
        void SetStyleAttributeValue(string attributeName, string value);
        void ClickOnElement();
        void SetFocus();
        void Blur();
        void FireEvent(string eventName, NameValueCollection eventProperties);
        void FireEventNoWait(string eventName, NameValueCollection eventProperties);
        bool IsElementReferenceStillValid();
        void Select();
        void SubmitForm();
        void SetFileUploadFile(DialogWatcher dialogWatcher, string fileName);
        void WaitUntilReady();
        Rectangle GetElementBounds();
        string GetJavaScriptElementReference();
    }

    public interface INativeElementCollection
    {
        IEnumerable<INativeElement> GetElements();
        IEnumerable<INativeElement> GetElementsByTag(string tagName);
        IEnumerable<INativeElement> GetElementsById(string id);
    }
}
