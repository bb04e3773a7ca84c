// Replacement for the WatiN library's Element, ElementContainer and Style.
using System;
using System.Collections.Specialized;
using WatiN.Core.Constraints;
using WatiN.Core.Exceptions;
using WatiN.Core.Interfaces;
using WatiN.Core.Native;
using WatiN.Core.Native.GeckoFX;

namespace WatiN.Core
{
    /// <summary>
    /// An element of a page: one that is wrapped as found, or one that its finder looks up anew
    /// whenever Exists is read.
    /// </summary>
    public class Element : IAttributeBag
    {
        private readonly ElementFinder elementFinder;
        private INativeElement nativeElement;

        public Element(DomContainer domContainer, INativeElement nativeElement)
        {
            DomContainer = domContainer;
            this.nativeElement = nativeElement;
        }

        public Element(DomContainer domContainer, ElementFinder elementFinder)
        {
            DomContainer = domContainer;
            this.elementFinder = elementFinder;
        }

        public DomContainer DomContainer { get; private set; }

        public INativeElement NativeElement
        {
            get
            {
                if (nativeElement == null && !Exists)
                    throw new ElementNotFoundException("Element of type '" + GetType().Name + "' was not found");
                return nativeElement;
            }
        }

        public bool Exists
        {
            get
            {
                if (elementFinder == null) return true;
                nativeElement = elementFinder.FindFirst();
                return nativeElement != null;
            }
        }

        public string Id
        {
            get { return GetAttributeValue("id"); }
        }

        public virtual string Text
        {
            get { return GetAttributeValue("innertext"); }
        }

        /// <summary>
        /// False while the element has a disabled attribute.
        /// </summary>
        public bool Enabled
        {
            get { return GetAttributeValue("disabled") == null; }
        }

        public Element Parent
        {
            get
            {
                var parent = NativeElement.Parent;
                return parent == null ? null : ElementFactory.CreateElement(DomContainer, parent);
            }
        }

        public Style Style
        {
            get { return new Style(NativeElement); }
        }

        public string GetAttributeValue(string attributeName)
        {
            return NativeElement.GetAttributeValue(attributeName);
        }

        public void SetAttributeValue(string attributeName, string value)
        {
            NativeElement.SetAttributeValue(attributeName, value);
        }

        public bool Matches(Constraint constraint)
        {
            return constraint.Evaluate(this);
        }

        public void Click()
        {
            // This stub clicks a disabled element too, unlike WatiN, whose Click throws
            // ElementDisabledException when Enabled is false.
            NativeElement.ClickOnElement();
            DomContainer.WaitForComplete();
        }

        public void Focus()
        {
            NativeElement.SetFocus();
        }

        public void Blur()
        {
            FireEvent("onblur");
        }

        public void Change()
        {
            FireEvent("onchange");
        }

        public void FireEvent(string eventName)
        {
            FireEvent(eventName, null);
        }

        /// <summary>
        /// On a GCWB page the event goes to GCElement.FireEvent with that browser.
        /// </summary>
        public void FireEvent(string eventName, NameValueCollection eventProperties)
        {
            var browser = DomContainer as GCWB;
            var element = NativeElement as GCElement;
            if (browser != null && element != null)
                element.FireEvent(eventName, eventProperties, browser);
            else
                NativeElement.FireEvent(eventName, eventProperties);
        }
    }

    public class ElementContainer<TElement> : Element, IElementContainer where TElement : Element
    {
        public ElementContainer(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public ElementContainer(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }

        /// <summary>
        /// A finder over the native collection that the factory makes of this element when it searches.
        /// </summary>
        protected ElementFinder CreateElementFinder<TChild>(Func<INativeElement, INativeElementCollection> factory, Constraint constraint) where TChild : Element
        {
            return new ElementFinder(DomContainer, ElementFactory.GetElementTags<TChild>(), constraint, () => factory(NativeElement));
        }

        private ElementFinder Finder<TChild>(Constraint constraint) where TChild : Element
        {
            return CreateElementFinder<TChild>(nativeElement => nativeElement.AllDescendants, constraint);
        }

        public TChild ElementOfType<TChild>(Constraint constraint) where TChild : Element { return ElementFactory.CreateElement<TChild>(DomContainer, Finder<TChild>(constraint)); }
        public ElementCollection<TChild> ElementsOfType<TChild>() where TChild : Element { return new ElementCollection<TChild>(DomContainer, Finder<TChild>(null)); }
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
    /// The inline style of an element.
    /// </summary>
    public class Style
    {
        private readonly INativeElement nativeElement;

        public Style(INativeElement nativeElement)
        {
            this.nativeElement = nativeElement;
        }

        public string Display
        {
            get { return GetAttributeValue("display"); }
        }

        public string GetAttributeValue(string attributeName)
        {
            return nativeElement.GetStyleAttributeValue(attributeName);
        }
    }
}
