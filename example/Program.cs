using System;
using System.IO;
using WatiN.Core;
using WatiN.Extensions;

namespace Example
{
    /// <summary>
    /// Opens a page in a FireFox, fills a text field, reads it back, clicks a button and prints
    /// what it read.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.Error.WriteLine("usage: Example.exe PAGE FIELD TEXT BUTTON");
                return 2;
            }

            using (var browser = new FireFox())
            {
                browser.GoTo(new Uri(Path.GetFullPath(args[0])));
                browser.SetText(args[1], args[2]);
                Console.WriteLine("{0} holds '{1}'", args[1], browser.GetText(args[1]));
                browser.Click<Button>(args[3]);
                Console.WriteLine("clicked {0} on '{1}'", args[3], browser.Title);
            }
            return 0;
        }
    }
}
