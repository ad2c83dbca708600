using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Polenter.ElvaVia.Favorites;
using Polenter.ElvaVia.Installing;
using Polenter.ElvaVia.Installing.Commands;
using Polenter.ElvaVia.Installing.ContextMenu;
using Polenter.ElvaVia.Installing.Licensing;
using Polenter.ElvaVia.Installing.Namespaces;
using Polenter.ElvaVia.Storage;
using Polenter.ElvaVia.Utils;
using Microsoft.Win32;
using Xunit;

namespace Polenter.ElvaVia.Tests
{
    public class CoreTests : TestFolders
    {
        [Fact]
        public void StoredFavoritesLoadBackWithFoldersFirstThenFilesThenUnknownEachByName()
        {
            var storage = StorageFactory.CreateStorage();
            Assert.Empty(storage.Load());

            var items = new FavorItemCollection
            {
                FavorItemFactory.CreateFavorItem("zeta", CreateFile("z.txt")),
                FavorItemFactory.CreateFavorItem("gone", Path.Combine(Root, "missing")),
                FavorItemFactory.CreateFavorItem("Beta", CreateFolder("b")),
                FavorItemFactory.CreateFavorItem("alpha", CreateFile("a.txt")),
                FavorItemFactory.CreateFavorItem("alpha dir", CreateFolder("a")),
            };
            storage.Store(items);

            var loaded = storage.Load();
            Assert.Equal(new[] { "alpha dir", "Beta", "alpha", "zeta", "gone" }, loaded.Select(i => i.Name));
            Assert.Equal(Path.Combine(Root, "a.txt"), loaded[2].Path);
            Assert.True(loaded.ContainsItemWithPath(Path.Combine(Root, "A.TXT")));
        }

        [Fact]
        public void FavorTypeAndShortNameFollowThePathOnDisk()
        {
            var tools = new FileTools();
            var link = CreateFile("Notes.lnk");
            var file = CreateFile("report.txt");
            var folder = CreateFolder("docs");

            Assert.Equal(FavorType.File, FavorItemFactory.CreateFavorItem("", file).FavorType);
            Assert.Equal(FavorType.Directory, FavorItemFactory.CreateFavorItem("", folder).FavorType);
            Assert.Equal(FavorType.Directory, FavorItemFactory.CreateFavorItem("", "/").FavorType);
            Assert.Equal(FavorType.Unknown, FavorItemFactory.CreateFavorItem("", file + ".gone").FavorType);

            Assert.Equal("Notes", tools.GetShortFilename(link));
            Assert.Equal("report.txt", tools.GetShortFilename(file));
            Assert.Equal("docs", tools.GetShortFilename(folder));
            Assert.Equal("/", tools.GetShortFilename("/"));
            Assert.Equal(string.Empty, tools.GetShortFilename(file + ".gone"));
        }

        [Fact]
        public void AKeyCfLicenseWinsOverAKeyLicenseAndUninstallPurgesThem()
        {
            var storage = new LicenseStorage();
            storage.PurgeStorage();
            Assert.Equal(string.Empty, storage.GetLocalLicenseFile());

            storage.StoreLicense(CreateFile("a.key"));
            storage.StoreLicense(CreateFile("b.keyCF"));
            Assert.Equal("b.keyCF", Path.GetFileName(storage.GetLocalLicenseFile()));

            var handler = new CommandHandler();
            handler.Commands.Add(new UninstallLicenseStorageCommand());
            handler.ExecuteCommands();
            Assert.Equal(string.Empty, storage.GetLocalLicenseFile());
        }

        [Fact]
        public void HandlerExecutesAllThenCommitsAll()
        {
            var log = new List<string>();
            var handler = new CommandHandler();
            handler.Commands.Add(new RecordingCommand("a", log, false));
            handler.Commands.Add(new RecordingCommand("b", log, false));

            handler.ExecuteCommands();

            Assert.Equal(new[] { "execute a", "execute b", "commit a", "commit b" }, log);
        }

        [Fact]
        public void AFailingStepRollsBackEveryCommandAndAnInstallStepThatNeverRanUnregistersNothing()
        {
            var log = new List<string>();
            var handler = new CommandHandler();
            handler.Commands.Add(new RecordingCommand("a", log, false));
            handler.Commands.Add(new RecordingCommand("b", log, true));
            handler.Commands.Add(new InstallContextMenuCommand());
            handler.Commands.Add(new InstallNamespaceCommand());

            var trace = FailingRun(handler);

            Assert.Equal(new[] { "execute a", "execute b", "rollback a", "rollback b" }, log);
            Assert.Contains("Rollbacked  " + typeof(InstallContextMenuCommand).FullName, trace);
            Assert.DoesNotContain("Starting", trace);
        }

        [Fact]
        public void AnInstallStepThatRanIsUnregisteredWhenALaterStepFails()
        {
            var handler = new CommandHandler();
            handler.Commands.Add(new InstallContextMenuCommand());
            handler.Commands.Add(new InstallNamespaceCommand());
            handler.Commands.Add(new RecordingCommand("b", new List<string>(), true));

            var trace = FailingRun(handler);

            Assert.Contains("Registered Polenter.ContextMenuFavoritesExtension.dll", trace);
            Assert.Contains("Unregistered Polenter.ContextMenuFavoritesExtension.dll", trace);
            Assert.Matches(@"Starting .* -u .*Polenter\.ComboBoxFavoritesExtension\.dll", trace);
            Assert.Null(Registry.ClassesRoot.OpenSubKey(@"Directory\Background\shellex\ContextMenuHandlers\Polenter.ElvaVia.BackgroundContextMenuFavoritesExtension"));
        }

        [Fact]
        public void InstallUtilRegistersTheMenusWithNoExplorerRunningAndUninstallRemovesThem()
        {
            var itemKey = @"*\shellex\ContextMenuHandlers\" + typeof(ItemContextMenuFavoritesExtension).FullName;
            // As installutil is run by hand: a path that starts with "/" would be read as an option.
            var library = typeof(ElvaViaProInstaller).Assembly.Location;
            var start = new ProcessStartInfo("mono", "/usr/lib/mono/4.5/installutil.exe " + Path.GetFileName(library))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = Path.GetDirectoryName(library),
            };
            using (var installUtil = Process.Start(start))
            {
                installUtil.StandardOutput.ReadToEnd();
                installUtil.WaitForExit();
                Assert.Equal(0, installUtil.ExitCode);
            }
            using (var key = Registry.ClassesRoot.OpenSubKey(itemKey))
            {
                Assert.Equal("{45C5B547-283B-412B-A858-0BD6C51244BF}", key.GetValue(string.Empty));
            }

            using (var installer = new ElvaViaProInstaller())
            {
                installer.Uninstall(new Hashtable());
            }
            Assert.Null(Registry.ClassesRoot.OpenSubKey(itemKey));
        }

        private static string FailingRun(CommandHandler handler)
        {
            var trace = new StringWriter();
            var listener = new TextWriterTraceListener(trace);
            Trace.Listeners.Add(listener);
            try
            {
                Assert.Throws<InvalidOperationException>(() => handler.ExecuteCommands());
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
            return trace.ToString();
        }

        private class RecordingCommand : ICommand
        {
            private readonly string _name;
            private readonly List<string> _log;
            private readonly bool _fails;

            public RecordingCommand(string name, List<string> log, bool fails)
            {
                _name = name;
                _log = log;
                _fails = fails;
            }

            public void Execute()
            {
                _log.Add("execute " + _name);
                if (_fails)
                {
                    throw new InvalidOperationException(_name);
                }
            }

            public void Rollback()
            {
                _log.Add("rollback " + _name);
            }

            public void Commit()
            {
                _log.Add("commit " + _name);
            }
        }
    }
}
