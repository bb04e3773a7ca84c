// Replacement for the WatiN library's Document, DomContainer, Browser, Frame and HtmlDialog,
// and the IE and FireFox browsers, which stand in for those browsers: each is a GCWB on a new
// GeckoWebBrowser.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Gecko;
using WatiN.Core.Constraints;
using WatiN.Core.DialogHandlers;
using WatiN.Core.Interfaces;
using WatiN.Core.Native;
using WatiN.Core.Native.GeckoFX;
using WatiN.Core.UtilityClasses;

namespace WatiN.Core
{
    /// <summary>
    /// A page or a frame's page: its elements, address, title, frames and script.
    /// </summary>
    public abstract class Document : IElementContainer
    {
        private readonly DomContainer domContainer;

        protected Document()
        {
        }

        protected Document(DomContainer domContainer)
        {
            this.domContainer = domContainer;
        }

        public abstract INativeDocument NativeDocument { get; }

        /// <summary>
        /// The window's document that this document is part of; a window's own document is itself.
        /// </summary>
        public DomContainer DomContainer
        {
            get { return domContainer ?? (DomContainer)this; }
        }

        public string Url
        {
            get { return NativeDocument.Url; }
        }

        public string Title
        {
            get { return NativeDocument.Title; }
        }

        public FrameCollection Frames
        {
            get { return new FrameCollection(NativeDocument.Frames.Select(d => new Frame(DomContainer, d))); }
        }

        /// <summary>
        /// Runs the script in the page and returns its result as text.
        /// </summary>
        public string Eval(string javaScriptCode)
        {
            return NativeDocument.RunScript(javaScriptCode, "javascript", "");
        }

        private ElementFinder Finder<TElement>(Constraint constraint) where TElement : Element
        {
            return new ElementFinder(DomContainer, ElementFactory.GetElementTags<TElement>(), constraint, () => NativeDocument.AllElements);
        }

        public TElement ElementOfType<TElement>(Constraint constraint) where TElement : Element { return ElementFactory.CreateElement<TElement>(DomContainer, Finder<TElement>(constraint)); }
        public ElementCollection<TElement> ElementsOfType<TElement>() where TElement : Element { return new ElementCollection<TElement>(DomContainer, Finder<TElement>(null)); }
        public AreaCollection Areas { get { return new AreaCollection(DomContainer, Finder<Area>(null)); } }
        public ButtonCollection Buttons { get { return new ButtonCollection(DomContainer, Finder<Button>(null)); } }
        public CheckBoxCollection CheckBoxes { get { return new CheckBoxCollection(DomContainer, Finder<CheckBox>(null)); } }
        public DivCollection Divs { get { return new DivCollection(DomContainer, Finder<Div>(null)); } }
        public ElementCollection Elements { get { return new ElementCollection(DomContainer, Finder<Element>(null)); } }
        public FileUploadCollection FileUploads { get { return new FileUploadCollection(DomContainer, Finder<FileUpload>(null)); } }
        public FormCollection Forms { get { return new FormCollection(DomContainer, Finder<Form>(null)); } }
        public ImageCollection Images { get { return new ImageCollection(DomContainer, Finder<Image>(null)); } }
        public LabelCollection Labels { get { return new LabelCollection(DomContainer, Finder<Label>(null)); } }
        public LinkCollection Links { get { return new LinkCollection(DomContainer, Finder<Link>(null)); } }
        public ListCollection Lists { get { return new ListCollection(DomContainer, Finder<List>(null)); } }
        public ListItemCollection ListItems { get { return new ListItemCollection(DomContainer, Finder<ListItem>(null)); } }
        public ParaCollection Paras { get { return new ParaCollection(DomContainer, Finder<Para>(null)); } }
        public RadioButtonCollection RadioButtons { get { return new RadioButtonCollection(DomContainer, Finder<RadioButton>(null)); } }
        public SelectListCollection SelectLists { get { return new SelectListCollection(DomContainer, Finder<SelectList>(null)); } }
        public SpanCollection Spans { get { return new SpanCollection(DomContainer, Finder<Span>(null)); } }
        public TableCollection Tables { get { return new TableCollection(DomContainer, Finder<Table>(null)); } }
        public TableBodyCollection TableBodies { get { return new TableBodyCollection(DomContainer, Finder<TableBody>(null)); } }
        public TableCellCollection TableCells { get { return new TableCellCollection(DomContainer, Finder<TableCell>(null)); } }
        public TableRowCollection TableRows { get { return new TableRowCollection(DomContainer, Finder<TableRow>(null)); } }
        public TextFieldCollection TextFields { get { return new TextFieldCollection(DomContainer, Finder<TextField>(null)); } }
    }

    /// <summary>
    /// A document in a window of its own, with the watcher of that window's dialogs.
    /// </summary>
    public abstract class DomContainer : Document
    {
        public DialogWatcher DialogWatcher { get; protected set; }

        /// <summary>
        /// The body is empty in this stub, so a container that does not override it returns at
        /// once, while WatiN's DomContainer waits here until the page has finished loading.
        /// </summary>
        public virtual void WaitForComplete()
        {
        }
    }

    public abstract class Browser : DomContainer, IDisposable
    {
        public abstract INativeBrowser NativeBrowser { get; }

        public override INativeDocument NativeDocument
        {
            get { return NativeBrowser.NativeDocument; }
        }

        public void GoTo(string url)
        {
            GoTo(new Uri(url));
        }

        public void GoTo(Uri url)
        {
            NativeBrowser.NavigateTo(url);
            WaitForComplete();
        }

        /// <summary>
        /// Waits, at most 30 seconds, until the page has loaded.
        /// </summary>
        public override void WaitForComplete()
        {
            // When the 30 seconds run out while the page is still loading, the loop simply ends
            // and the method returns, whereas WatiN throws a TimeoutException once its
            // configurable wait has passed.
            var timer = new SimpleTimer(TimeSpan.FromSeconds(30));
            while (NativeBrowser.IsLoading && !timer.Elapsed) Thread.Sleep(20);
        }

        public abstract void Close();

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>
    /// The page of an IFRAME; a constraint on it reads the IFRAME's attributes.
    /// </summary>
    public class Frame : Document, IAttributeBag
    {
        private readonly INativeDocument frameDocument;

        public Frame(DomContainer domContainer, INativeDocument frameDocument) : base(domContainer)
        {
            this.frameDocument = frameDocument;
        }

        public override INativeDocument NativeDocument
        {
            get { return frameDocument; }
        }

        public string GetAttributeValue(string attributeName)
        {
            return frameDocument.ContainingFrameElement.GetAttributeValue(attributeName);
        }
    }

    /// <summary>
    /// Frames or dialogs as they were when the collection was made.
    /// </summary>
    public class AttributeBagCollection<T> : IEnumerable<T> where T : IAttributeBag
    {
        private readonly IList<T> items;

        public AttributeBagCollection(IEnumerable<T> items)
        {
            this.items = items.ToList();
        }

        public int Count
        {
            get { return items.Count; }
        }

        public T this[int index]
        {
            get { return items[index]; }
        }

        public bool Exists(Constraint constraint)
        {
            return items.Any(item => constraint.Evaluate(item));
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class FrameCollection : AttributeBagCollection<Frame>
    {
        public FrameCollection(IEnumerable<Frame> frames) : base(frames)
        {
        }
    }

    public class HtmlDialogCollection : AttributeBagCollection<HtmlDialog>
    {
        public HtmlDialogCollection(IEnumerable<HtmlDialog> htmlDialogs) : base(htmlDialogs)
        {
        }
    }

    /// <summary>
    /// A window that the page opened; a constraint on it reads its window name, title and url.
    /// </summary>
    public class HtmlDialog : GCWB, IAttributeBag
    {
        public HtmlDialog(GeckoWebBrowser window) : base(window)
        {
        }

        public string GetAttributeValue(string attributeName)
        {
            switch (attributeName.ToLowerInvariant())
            {
                case "name":
                    return Eval("window.name");
                case "title":
                    return Title;
                case "href":
                case "url":
                    return Url;
                default:
                    return null;
            }
        }
    }

    public class IE : GCWB
    {
        /// <summary>
        /// This stub ignores createInNewProcess, so every IE is a new GeckoWebBrowser in the
        /// current process, whereas in WatiN true starts Internet Explorer in a process of its own.
        /// </summary>
        public IE(bool createInNewProcess) : base(new GeckoWebBrowser())
        {
        }

        public HtmlDialogCollection HtmlDialogs
        {
            // These dialogs are the windows that the GeckoWebBrowser reports as opened by its
            // pages, not the Internet Explorer HTML dialog windows that WatiN looks up.
            get { return new HtmlDialogCollection(((GCBrowser)NativeBrowser).Wb.OpenedWindows.Select(w => new HtmlDialog(w))); }
        }
    }

    public class FireFox : GCWB
    {
        public FireFox() : base(new GeckoWebBrowser())
        {
        }
    }
}
