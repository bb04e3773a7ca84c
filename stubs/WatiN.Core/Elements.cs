// Replacement for the WatiN library's element classes, each with the tags it stands for.
using System;
using System.Collections.Specialized;
using System.Linq;
using WatiN.Core.Exceptions;
using WatiN.Core.Native;
using WatiN.Core.UtilityClasses;

namespace WatiN.Core
{
    [ElementTag("div")]
    public class Div : ElementContainer<Div>
    {
        public Div(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public Div(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    [ElementTag("span")]
    public class Span : ElementContainer<Span>
    {
        public Span(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public Span(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    [ElementTag("p")]
    public class Para : ElementContainer<Para>
    {
        public Para(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public Para(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    [ElementTag("form")]
    public class Form : ElementContainer<Form>
    {
        public Form(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public Form(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }

        public void Submit()
        {
            NativeElement.SubmitForm();
            DomContainer.WaitForComplete();
        }
    }

    [ElementTag("table")]
    public class Table : ElementContainer<Table>
    {
        public Table(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public Table(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    [ElementTag("tbody")]
    public class TableBody : ElementContainer<TableBody>
    {
        public TableBody(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public TableBody(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    [ElementTag("tr")]
    public class TableRow : ElementContainer<TableRow>
    {
        public TableRow(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public TableRow(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    [ElementTag("td")]
    [ElementTag("th")]
    public class TableCell : ElementContainer<TableCell>
    {
        public TableCell(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public TableCell(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    [ElementTag("label")]
    public class Label : ElementContainer<Label>
    {
        public Label(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public Label(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }

        public string For
        {
            get { return GetAttributeValue("for"); }
        }
    }

    [ElementTag("ul")]
    [ElementTag("ol")]
    public class List : ElementContainer<List>
    {
        public List(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public List(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    [ElementTag("li")]
    public class ListItem : ElementContainer<ListItem>
    {
        public ListItem(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public ListItem(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    [ElementTag("a")]
    public class Link : ElementContainer<Link>
    {
        public Link(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public Link(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    [ElementTag("area")]
    public class Area : Element
    {
        public Area(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public Area(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    [ElementTag("input", "button submit reset image")]
    [ElementTag("button")]
    public class Button : Element
    {
        public Button(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public Button(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    [ElementTag("input", "checkbox")]
    public class CheckBox : RadioCheck
    {
        public CheckBox(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public CheckBox(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    [ElementTag("input", "radio")]
    public class RadioButton : RadioCheck
    {
        public RadioButton(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public RadioButton(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    [ElementTag("input", "file")]
    public class FileUpload : Element
    {
        public FileUpload(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public FileUpload(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }

        public string FileName
        {
            get { return GetAttributeValue("value"); }
        }

        /// <summary>
        /// Chooses the file through the page's file dialog and waits until the input holds it.
        /// </summary>
        public void Set(string fileName)
        {
            NativeElement.SetFileUploadFile(DomContainer.DialogWatcher, fileName);
            var timer = new SimpleTimer(TimeSpan.FromSeconds(30));
            while (!(FileName ?? "").EndsWith(System.IO.Path.GetFileName(fileName)))
            {
                if (timer.Elapsed) throw new WatiNException("The file dialog was not handled for " + fileName);
                System.Threading.Thread.Sleep(50);
            }
        }
    }

    [ElementTag("img")]
    public class Image : Element
    {
        public Image(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public Image(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }
    }

    [ElementTag("select")]
    public class SelectList : Element
    {
        public SelectList(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public SelectList(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }

        /// <summary>
        /// Selects the first option with this text, in any case, and fires the change event.
        /// </summary>
        public void Select(string text)
        {
            SelectOption("innertext", text, StringComparison.OrdinalIgnoreCase);
        }

        public void SelectByValue(string value)
        {
            SelectOption("value", value, StringComparison.Ordinal);
        }

        private void SelectOption(string attributeName, string value, StringComparison comparison)
        {
            var option = NativeElement.Options.GetElements().FirstOrDefault(o => string.Equals(o.GetAttributeValue(attributeName), value, comparison));
            if (option == null) throw new WatiNException(string.Format("No option with {0} '{1}' in the select list", attributeName, value));
            option.SetAttributeValue("selected", "true");
            Change();
        }
    }

    [ElementTag("input", "text password hidden email number search tel url")]
    [ElementTag("textarea")]
    public class TextField : Element
    {
        public TextField(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        public TextField(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }

        public override string Text
        {
            get { return Value; }
        }

        public string Value
        {
            get { return GetAttributeValue("value"); }
        }

        /// <summary>
        /// Clears the field, then types the text as AppendText does.
        /// </summary>
        public void TypeText(string value)
        {
            // Unlike WatiN, which throws when the field is disabled or read-only and cuts the text
            // to the field's maxlength, this stub types the whole text into any field.
            Focus();
            SetAttributeValue("value", "");
            Type(value);
        }

        /// <summary>
        /// Fires the key events of each character after the field's text, adds it, then fires
        /// change and blur.
        /// </summary>
        public void AppendText(string value)
        {
            Focus();
            Type(value);
        }

        private void Type(string value)
        {
            foreach (var character in value)
            {
                var keys = new NameValueCollection { { "keyCode", ((int)character).ToString() }, { "charCode", ((int)character).ToString() }, { "key", character.ToString() } };
                FireEvent("onkeydown", keys);
                FireEvent("onkeypress", keys);
                SetAttributeValue("value", Value + character);
                FireEvent("onkeyup", keys);
            }
            Change();
            Blur();
        }
    }

    public abstract class RadioCheck : Element
    {
        protected RadioCheck(DomContainer domContainer, INativeElement nativeElement) : base(domContainer, nativeElement)
        {
        }

        protected RadioCheck(DomContainer domContainer, ElementFinder elementFinder) : base(domContainer, elementFinder)
        {
        }

        public bool Checked
        {
            get { return bool.Parse(GetAttributeValue("checked")); }
            set { SetAttributeValue("checked", value ? "true" : "false"); }
        }
    }
}
