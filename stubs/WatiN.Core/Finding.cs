// Replacement for the WatiN library's element finding: ElementTag, ElementFactory,
// ElementFinder and IElementContainer. Only element nodes are considered, in document order.
using System;
using System.Collections.Generic;
using System.Linq;
using WatiN.Core.Constraints;
using WatiN.Core.Native;

namespace WatiN.Core
{
    /// <summary>
    /// The tag, and for INPUT the types, of the elements that an element class stands for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ElementTag : Attribute
    {
        private readonly string[] inputTypes;

        public ElementTag(string tagName) : this(tagName, null)
        {
        }

        public ElementTag(string tagName, string inputTypes)
        {
            TagName = tagName.ToUpperInvariant();
            this.inputTypes = inputTypes == null ? null : inputTypes.ToLowerInvariant().Split(' ');
        }

        public string TagName { get; private set; }

        public bool IsMatch(INativeElement nativeElement)
        {
            if (!string.Equals(nativeElement.TagName, TagName, StringComparison.OrdinalIgnoreCase)) return false;
            if (inputTypes == null) return true;
            var type = nativeElement.GetAttributeValue("type");
            return type != null && inputTypes.Contains(type.ToLowerInvariant());
        }

        /// <summary>
        /// An empty list stands for any element.
        /// </summary>
        public static bool IsMatch(IList<ElementTag> elementTags, INativeElement nativeElement)
        {
            return elementTags.Count == 0 || elementTags.Any(tag => tag.IsMatch(nativeElement));
        }
    }

    public static class ElementFactory
    {
        private static readonly Type[] ElementTypes = typeof(Element).Assembly.GetTypes()
            .Where(t => typeof(Element).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericType && t.GetCustomAttributes(typeof(ElementTag), false).Length > 0)
            .ToArray();

        public static IList<ElementTag> GetElementTags<TElement>() where TElement : Element
        {
            return GetElementTags(typeof(TElement));
        }

        public static IList<ElementTag> GetElementTags(Type elementType)
        {
            return elementType.GetCustomAttributes(typeof(ElementTag), false).Cast<ElementTag>().ToList();
        }

        public static TElement CreateElement<TElement>(DomContainer domContainer, INativeElement nativeElement) where TElement : Element
        {
            return (TElement)CreateElement(typeof(TElement), domContainer, nativeElement);
        }

        /// <summary>
        /// Wraps a native element in the WatiN element class whose tags it matches, else in Element.
        /// </summary>
        public static Element CreateElement(DomContainer domContainer, INativeElement nativeElement)
        {
            var type = ElementTypes.FirstOrDefault(t => ElementTag.IsMatch(GetElementTags(t), nativeElement));
            return CreateElement(type ?? typeof(Element), domContainer, nativeElement);
        }

        private static Element CreateElement(Type elementType, DomContainer domContainer, object nativeElementOrFinder)
        {
            return (Element)Activator.CreateInstance(elementType, domContainer, nativeElementOrFinder);
        }

        public static TElement CreateElement<TElement>(DomContainer domContainer, ElementFinder elementFinder) where TElement : Element
        {
            return (TElement)CreateElement(typeof(TElement), domContainer, elementFinder);
        }
    }

    /// <summary>
    /// Finds, each time it is asked, the elements of some tags that meet every constraint, among
    /// the element nodes of a native collection.
    /// </summary>
    public class ElementFinder
    {
        private readonly DomContainer domContainer;
        private readonly IList<ElementTag> elementTags;
        private readonly IList<Constraint> constraints;
        private readonly Func<INativeElementCollection> source;

        public ElementFinder(DomContainer domContainer, IList<ElementTag> elementTags, Constraint constraint, Func<INativeElementCollection> source)
            : this(domContainer, elementTags, constraint == null ? new Constraint[0] : new[] { constraint }, source)
        {
        }

        private ElementFinder(DomContainer domContainer, IList<ElementTag> elementTags, IList<Constraint> constraints, Func<INativeElementCollection> source)
        {
            this.domContainer = domContainer;
            this.elementTags = elementTags;
            this.constraints = constraints;
            this.source = source;
        }

        public ElementFinder Filter(Constraint constraint)
        {
            return new ElementFinder(domContainer, elementTags, constraints.Concat(new[] { constraint }).ToList(), source);
        }

        public INativeElement FindFirst()
        {
            return FindAll().FirstOrDefault();
        }

        public IEnumerable<INativeElement> FindAll()
        {
            foreach (var nativeElement in Candidates())
            {
                if (!IsElementNode(nativeElement) || !ElementTag.IsMatch(elementTags, nativeElement)) continue;
                var element = ElementFactory.CreateElement<Element>(domContainer, nativeElement);
                if (constraints.All(c => c.Evaluate(element))) yield return nativeElement;
            }
        }

        private IEnumerable<INativeElement> Candidates()
        {
            var collection = source();
            var byId = constraints.OfType<AttributeConstraint>().FirstOrDefault(c => c.AttributeName == "id");
            if (byId != null) return collection.GetElementsById(byId.Value);
            var tagNames = elementTags.Select(t => t.TagName).Distinct().ToList();
            return tagNames.Count == 1 ? collection.GetElementsByTag(tagNames[0]) : collection.GetElements();
        }

        private static bool IsElementNode(INativeElement nativeElement)
        {
            try
            {
                return nativeElement.TagName != null;
            }
            catch (InvalidCastException)
            {
                return false;
            }
        }
    }

    public interface IElementContainer
    {
        TElement ElementOfType<TElement>(Constraint constraint) where TElement : Element;
        ElementCollection<TElement> ElementsOfType<TElement>() where TElement : Element;
        AreaCollection Areas { get; }
        ButtonCollection Buttons { get; }
        CheckBoxCollection CheckBoxes { get; }
        DivCollection Divs { get; }
        ElementCollection Elements { get; }
        FileUploadCollection FileUploads { get; }
        FormCollection Forms { get; }
        ImageCollection Images { get; }
        LabelCollection Labels { get; }
        LinkCollection Links { get; }
        ListCollection Lists { get; }
        ListItemCollection ListItems { get; }
        ParaCollection Paras { get; }
        RadioButtonCollection RadioButtons { get; }
        SelectListCollection SelectLists { get; }
        SpanCollection Spans { get; }
        TableCollection Tables { get; }
        TableBodyCollection TableBodies { get; }
        TableCellCollection TableCells { get; }
        TableRowCollection TableRows { get; }
        TextFieldCollection TextFields { get; }
    }

    /// <summary>
    /// The finders of one element by type that IElementContainer offers.
    /// </summary>
    public static class ElementContainerFinders
    {
        /// <summary>
        /// WatiN's IElementContainer declares these finders itself, with more overloads such as one
        /// taking an id string; this stub offers only the Constraint overloads, as extension
        /// methods.
        /// </summary>
        public static Area Area(this IElementContainer container, Constraint constraint) { return container.ElementOfType<Area>(constraint); }
        public static Button Button(this IElementContainer container, Constraint constraint) { return container.ElementOfType<Button>(constraint); }
        public static CheckBox CheckBox(this IElementContainer container, Constraint constraint) { return container.ElementOfType<CheckBox>(constraint); }
        public static Div Div(this IElementContainer container, Constraint constraint) { return container.ElementOfType<Div>(constraint); }
        public static Element Element(this IElementContainer container, Constraint constraint) { return container.ElementOfType<Element>(constraint); }
        public static FileUpload FileUpload(this IElementContainer container, Constraint constraint) { return container.ElementOfType<FileUpload>(constraint); }
        public static Form Form(this IElementContainer container, Constraint constraint) { return container.ElementOfType<Form>(constraint); }
        public static Image Image(this IElementContainer container, Constraint constraint) { return container.ElementOfType<Image>(constraint); }
        public static Label Label(this IElementContainer container, Constraint constraint) { return container.ElementOfType<Label>(constraint); }
        public static Link Link(this IElementContainer container, Constraint constraint) { return container.ElementOfType<Link>(constraint); }
        public static List List(this IElementContainer container, Constraint constraint) { return container.ElementOfType<List>(constraint); }
        public static ListItem ListItem(this IElementContainer container, Constraint constraint) { return container.ElementOfType<ListItem>(constraint); }
        public static Para Para(this IElementContainer container, Constraint constraint) { return container.ElementOfType<Para>(constraint); }
        public static RadioButton RadioButton(this IElementContainer container, Constraint constraint) { return container.ElementOfType<RadioButton>(constraint); }
        public static SelectList SelectList(this IElementContainer container, Constraint constraint) { return container.ElementOfType<SelectList>(constraint); }
        public static Span Span(this IElementContainer container, Constraint constraint) { return container.ElementOfType<Span>(constraint); }
        public static Table Table(this IElementContainer container, Constraint constraint) { return container.ElementOfType<Table>(constraint); }
        public static TableBody TableBody(this IElementContainer container, Constraint constraint) { return container.ElementOfType<TableBody>(constraint); }
        public static TableCell TableCell(this IElementContainer container, Constraint constraint) { return container.ElementOfType<TableCell>(constraint); }
        public static TableRow TableRow(this IElementContainer container, Constraint constraint) { return container.ElementOfType<TableRow>(constraint); }
        public static TextField TextField(this IElementContainer container, Constraint constraint) { return container.ElementOfType<TextField>(constraint); }
    }
}
