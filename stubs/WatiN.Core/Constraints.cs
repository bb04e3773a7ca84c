// Replacement for the WatiN library's constraints and Find: the rules that decide which
// element, frame or dialog a search returns.
using System;
using System.Linq;
using WatiN.Core.Constraints;
using WatiN.Core.Interfaces;

namespace WatiN.Core.Constraints
{
    public abstract class Constraint
    {
        /// <summary>
        /// True when the element, frame or dialog meets this constraint.
        /// </summary>
        public bool Evaluate(IAttributeBag attributeBag)
        {
            return Matches(attributeBag);
        }

        public bool Compare(IAttributeBag attributeBag)
        {
            return Matches(attributeBag);
        }

        protected abstract bool Matches(IAttributeBag attributeBag);

        public Constraint Or(Constraint constraint)
        {
            return new OrConstraint(this, constraint);
        }
    }

    public class AttributeConstraint : Constraint
    {
        private readonly string attributeName;
        private readonly string value;
        private readonly Func<string, bool> comparer;

        public AttributeConstraint(string attributeName, string value, Func<string, bool> comparer)
        {
            this.attributeName = attributeName;
            this.value = value;
            this.comparer = comparer;
        }

        public string AttributeName
        {
            get { return attributeName; }
        }

        public string Value
        {
            get { return value; }
        }

        protected override bool Matches(IAttributeBag attributeBag)
        {
            var actual = attributeBag.GetAttributeValue(attributeName);
            return actual != null && comparer(actual);
        }

        public override string ToString()
        {
            return string.Format("Attribute '{0}' matches '{1}'", attributeName, value);
        }
    }

    public class OrConstraint : Constraint
    {
        private readonly Constraint first;
        private readonly Constraint second;

        public OrConstraint(Constraint first, Constraint second)
        {
            this.first = first;
            this.second = second;
        }

        protected override bool Matches(IAttributeBag attributeBag)
        {
            return first.Evaluate(attributeBag) || second.Evaluate(attributeBag);
        }

        public override string ToString()
        {
            return first + " or " + second;
        }
    }

    /// <summary>
    /// Matches the element that a label with this text names in its for attribute.
    /// </summary>
    public class LabelTextConstraint : Constraint
    {
        private readonly string labelText;

        public LabelTextConstraint(string labelText)
        {
            this.labelText = labelText;
        }

        protected override bool Matches(IAttributeBag attributeBag)
        {
            var element = attributeBag as Element;
            if (element == null || string.IsNullOrEmpty(element.Id)) return false;
            return element.DomContainer.ElementsOfType<Label>()
                .Any(label => label.Text == labelText && label.For == element.Id);
        }

        public override string ToString()
        {
            return string.Format("Label with text '{0}'", labelText);
        }
    }
}

namespace WatiN.Core
{
    public static class Find
    {
        public static AttributeConstraint By(string attributeName, string value)
        {
            return new AttributeConstraint(attributeName, value, actual => actual == value);
        }

        public static AttributeConstraint ById(string id)
        {
            return By("id", id);
        }

        public static AttributeConstraint ByName(string name)
        {
            return By("name", name);
        }

        public static AttributeConstraint ByValue(string value)
        {
            return By("value", value);
        }

        public static AttributeConstraint ByText(string text)
        {
            return By("innertext", text);
        }

        /// <summary>
        /// Matches when the class attribute holds this class among its classes.
        /// </summary>
        public static AttributeConstraint ByClass(string className)
        {
            return new AttributeConstraint("className", className, actual => actual.Split(new[] { ' ', '\t', '\n' }, StringSplitOptions.RemoveEmptyEntries).Contains(className));
        }

        public static LabelTextConstraint ByLabelText(string labelText)
        {
            return new LabelTextConstraint(labelText);
        }

        public static AttributeConstraint ByUrl(string url)
        {
            return ByUrl(new Uri(url));
        }

        /// <summary>
        /// Matches a link whose absolute address equals the Uri, fragment included.
        /// </summary>
        public static AttributeConstraint ByUrl(Uri url)
        {
            return new AttributeConstraint("href", url.AbsoluteUri, actual =>
            {
                Uri actualUri;
                return Uri.TryCreate(actual, UriKind.Absolute, out actualUri) && actualUri.AbsoluteUri == url.AbsoluteUri;
            });
        }
    }
}
