// Replacement for the WatiN library's element collections: each is read anew from the page
// whenever it is enumerated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using WatiN.Core.Constraints;

namespace WatiN.Core
{
    public abstract class BaseElementCollection<TElement, TCollection> : IEnumerable<TElement>
        where TElement : Element
        where TCollection : BaseElementCollection<TElement, TCollection>
    {
        private readonly ElementFinder elementFinder;

        protected BaseElementCollection(DomContainer domContainer, ElementFinder elementFinder)
        {
            DomContainer = domContainer;
            this.elementFinder = elementFinder;
        }

        public DomContainer DomContainer { get; private set; }

        public int Count
        {
            get { return elementFinder.FindAll().Count(); }
        }

        public TElement this[int index]
        {
            get { return this.ElementAt(index); }
        }

        public bool Exists(Constraint constraint)
        {
            return elementFinder.Filter(constraint).FindFirst() != null;
        }

        /// <summary>
        /// The elements of this collection that also meet the constraint, as a collection of this type.
        /// </summary>
        public TCollection Filter(Constraint constraint)
        {
            return CreateFilteredCollection(elementFinder.Filter(constraint));
        }

        protected virtual TCollection CreateFilteredCollection(ElementFinder elementFinder)
        {
            return (TCollection)Activator.CreateInstance(typeof(TCollection), DomContainer, elementFinder);
        }

        public IEnumerator<TElement> GetEnumerator()
        {
            return elementFinder.FindAll().Select(e => ElementFactory.CreateElement<TElement>(DomContainer, e)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ElementCollection<TElement> : BaseElementCollection<TElement, ElementCollection<TElement>> where TElement : Element
    {
        public ElementCollection(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    public class ElementCollection : BaseElementCollection<Element, ElementCollection>
    {
        public ElementCollection(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    public class AreaCollection : BaseElementCollection<Area, AreaCollection>
    {
        public AreaCollection(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    public class ButtonCollection : BaseElementCollection<Button, ButtonCollection>
    {
        public ButtonCollection(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    public class CheckBoxCollection : BaseElementCollection<CheckBox, CheckBoxCollection>
    {
        public CheckBoxCollection(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    public class DivCollection : BaseElementCollection<Div, DivCollection>
    {
        public DivCollection(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    public class FileUploadCollection : BaseElementCollection<FileUpload, FileUploadCollection>
    {
        public FileUploadCollection(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    public class FormCollection : BaseElementCollection<Form, FormCollection>
    {
        public FormCollection(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    public class ImageCollection : BaseElementCollection<Image, ImageCollection>
    {
        public ImageCollection(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    public class LabelCollection : BaseElementCollection<Label, LabelCollection>
    {
        public LabelCollection(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    public class LinkCollection : BaseElementCollection<Link, LinkCollection>
    {
        public LinkCollection(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    public class ListCollection : BaseElementCollection<List, ListCollection>
    {
        public ListCollection(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    public class ListItemCollection : BaseElementCollection<ListItem, ListItemCollection>
    {
        public ListItemCollection(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    public class ParaCollection : BaseElementCollection<Para, ParaCollection>
    {
        public ParaCollection(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    public class RadioButtonCollection : BaseElementCollection<RadioButton, RadioButtonCollection>
    {
        public RadioButtonCollection(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    public class SelectListCollection : BaseElementCollection<SelectList, SelectListCollection>
    {
        public SelectListCollection(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    public class SpanCollection : BaseElementCollection<Span, SpanCollection>
    {
        public SpanCollection(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    public class TableCollection : BaseElementCollection<Table, TableCollection>
    {
        public TableCollection(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    public class TableBodyCollection : BaseElementCollection<TableBody, TableBodyCollection>
    {
        public TableBodyCollection(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    public class TableCellCollection : BaseElementCollection<TableCell, TableCellCollection>
    {
        public TableCellCollection(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    public class TableRowCollection : BaseElementCollection<TableRow, TableRowCollection>
    {
        public TableRowCollection(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    public class TextFieldCollection : BaseElementCollection<TextField, TextFieldCollection>
    {
        public TextFieldCollection(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }
}
