using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WatiN.Tests
{
    /// <summary>
    /// The test pages in tests/pages, opened by file URL where they lie, beside tests/node_modules.
    /// </summary>
    public static class Pages
    {
        public static string Directory
        {
            get
            {
                var directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!System.IO.Directory.Exists(Path.Combine(directory.FullName, "pages"))) directory = directory.Parent;
                return Path.Combine(directory.FullName, "pages");
            }
        }

        public static string Url(string page)
        {
            return new Uri(Path.Combine(Directory, page)).AbsoluteUri;
        }
    }
}
