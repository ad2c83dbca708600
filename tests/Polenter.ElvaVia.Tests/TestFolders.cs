using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Polenter.ElvaVia.Tests
{
    /// <summary>
    /// Gives each test class an empty folder of its own as the user's application data, so the
    /// favourites file of the person running the tests is never touched.
    /// </summary>
    public abstract class TestFolders : IDisposable
    {
        protected readonly string Root = Path.Combine(Path.GetTempPath(), "elvavia-tests-" + Guid.NewGuid().ToString("N"));

        protected TestFolders()
        {
            Directory.CreateDirectory(Root);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
        }

        protected string CreateFile(string name)
        {
            var path = Path.Combine(Root, name);
            File.WriteAllText(path, "x");
            return path;
        }

        protected string CreateFolder(string name)
        {
            return Directory.CreateDirectory(Path.Combine(Root, name)).FullName;
        }

        public virtual void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }
}
