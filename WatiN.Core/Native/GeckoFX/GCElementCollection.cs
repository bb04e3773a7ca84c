/*
 * Wraps any enumerable of Gecko nodes as an INativeElementCollection and creates a fresh GCElement
 * for each item lazily as the sequence is enumerated. The tag and id filters work only when the
 * source is a GeckoElementCollection. For any other source both return every item unfiltered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Gecko;
using Gecko.DOM;


namespace WatiN.Core.Native.GeckoFX
{
    public  class GCElementCollection : INativeElementCollection
    {
        private readonly IEnumerable htmlElementCollection;

        public GCElementCollection(IEnumerable htmlElementCollection)
        {
            if (htmlElementCollection == null) throw new ArgumentNullException("htmlElementCollection");            
            this.htmlElementCollection = htmlElementCollection;
        }

        public IEnumerable<INativeElement> GetElements()
        {
            return AsNative(htmlElementCollection);
        }

        public IEnumerable<INativeElement> GetElementsByTag(string tagName)
        {

            if (tagName == null) throw new ArgumentNullException("tagName");

             var elcollection = htmlElementCollection as GeckoElementCollection;
             if (elcollection == null )
                 return AsNative(htmlElementCollection);
             // Compares against tagName.ToUpper(), so "div" matches TagName "DIV"; the from-clause
             // casts each item to GeckoHtmlElement, so a non-HTML item throws InvalidCastException
             // during enumeration.
             IEnumerable<GeckoHtmlElement> elements = from GeckoHtmlElement e in (elcollection)
                                                           where e.TagName == tagName.ToUpper()
                                                            select e;
             return AsNative(elements);
        }

        public IEnumerable<INativeElement> GetElementsById(string id)
        {
            if (id == null) throw new ArgumentNullException("id");
            var elcollection = htmlElementCollection as GeckoElementCollection;
            if (elcollection == null)
                return AsNative(htmlElementCollection);
            IEnumerable<GeckoHtmlElement> elements = from GeckoHtmlElement  e in (elcollection)
                                                     
                                           where e.Id == id
                                           select e ;
            return AsNative(elements);
        }

        private static IEnumerable<INativeElement> AsNative(IEnumerable htmlElementCollection)
        {
            foreach (var item in htmlElementCollection)
            {
                // Each enumeration builds new wrappers, and the GCElement constructor throws on a
                // null item.
                yield return new GCElement(item);
            }
        }
    }
}
