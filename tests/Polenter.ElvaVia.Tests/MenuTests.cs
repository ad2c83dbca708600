/*
 * Checks the two shell context menus, one for selected items and one for a folder background, by
 * querying them against favorites kept in temporary folders and turning each result into caption,
 * verb and tag strings. The constructor stores a folder favorite and a file favorite before every
 * test, and several tests empty storage with Reset to see the menus without them. Executed entries
 * are judged by what they start: the organizer's command line is read from /proc, and a folder
 * favorite is opened through a script named explorer placed first on PATH. Install mode, drawing
 * and COM registration are checked against files, a bitmap and the registry.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using LogicNP.EZShellExtensions;
using Microsoft.Win32;
using Polenter.ElvaVia.Favorites;
using Polenter.ElvaVia.MenuItems;
using Polenter.ElvaVia.Storage;
using Polenter.ElvaVia.Utils;
using Xunit;

namespace Polenter.ElvaVia.Tests
{
    public class MenuTests : TestFolders
    {
        /// <summary>
        /// Both are stored as favorites with notes first, so every expected list that shows docs
        /// before notes proves that folders are sorted ahead of files.
        /// </summary>
        private readonly string _docs;
        private readonly string _notes;

        public MenuTests()
        {
            _docs = CreateFolder("docs");
            _notes = CreateFile("notes.txt");
            StorageFactory.CreateStorage().Store(new FavorItemCollection
            {
                FavorItemFactory.CreateFavorItem("notes", _notes),
                FavorItemFactory.CreateFavorItem("docs", _docs),
            });
        }

        /// <summary>
        /// Asserts that the menu is a single root entry carrying the root verb, and returns one
        /// string per submenu entry: "-" for a separator, otherwise caption, verb and tag joined by
        /// "|". An add entry's tag holds further "|"-separated fields of its own, as the expected
        /// strings show.
        /// </summary>
        private static string[] Describe(ShellMenu menu)
        {
            var root = Assert.Single(menu.Items);
            Assert.Equal(Constants.RootItemVerb, root.Verb);
            return root.SubMenu.Items.Select(i => i.Separator ? "-" : i.Caption + "|" + i.Verb + "|" + i.Tag).ToArray();
        }

        [Fact]
        public void ItemMenuOffersToAddANewFileThenListsFoldersFirstAndOrganizesItsFolder()
        {
            var report = CreateFile("report.txt");

            var menu = new ItemContextMenuFavoritesExtension().QueryMenu(report);

            // The file is not a favorite, so the list opens with an add entry, and Organize is
            // tagged with Root, the folder the file was created in.
            Assert.Equal(new[]
            {
                "Add report.txt to Favorites...|AddItem|report.txt|" + report + "|" + report,
                "-",
                "docs|Folder|" + _docs,
                "notes|File|" + _notes,
                "-",
                "Organize Favorites...|Organize|" + Root,
            }, Describe(menu));
        }

        [Fact]
        public void NoAddEntryForAFavoriteOrForSeveralItems()
        {
            var extension = new ItemContextMenuFavoritesExtension();

            // docs is already a favorite, and two files make a multiple selection, so neither menu
            // gets an add entry and both begin straight with the favorites.
            Assert.Equal("docs|Folder|" + _docs, Describe(extension.QueryMenu(_docs))[0]);
            Assert.Equal("docs|Folder|" + _docs, Describe(extension.QueryMenu(CreateFile("a"), CreateFile("b")))[0]);
            // Querying a folder tags Organize with that folder itself, not with its parent.
            Assert.Equal("Organize Favorites...|Organize|" + _docs, Describe(extension.QueryMenu(_docs)).Last());

            // With no favorites and no add entry, a multiple selection has nothing to show, and
            // QueryMenu returns null.
            StorageFactory.CreateStorage().Reset();
            Assert.Null(extension.QueryMenu(CreateFile("c"), CreateFile("d")));
        }

        [Fact]
        public void AShortcutGetsNoAddEntryAndNamesTheNextItem()
        {
            var link = CreateFile("Weekly report.lnk");
            var target = CreateFile("report-2026.txt");

            // The shortcut gets no add entry of its own, but its name without ".lnk" is used for
            // the next add entry, and only once, as the two queries of the target show.
            Assert.Equal("docs|Folder|" + _docs, Describe(new ItemContextMenuFavoritesExtension().QueryMenu(link))[0]);

            Assert.Equal("Add Weekly report to Favorites...|AddItem|Weekly report|" + target + "|" + target,
                         Describe(new ItemContextMenuFavoritesExtension().QueryMenu(target))[0]);
            Assert.Equal("Add report-2026.txt to Favorites...|AddItem|report-2026.txt|" + target + "|" + target,
                         Describe(new ItemContextMenuFavoritesExtension().QueryMenu(target))[0]);
        }

        [Fact]
        public void MenusStayHiddenUntilAnInstallModeIsFound()
        {
            // The all-users Settings.ini beside the program is moved aside and XDG_DATA_HOME is
            // pointed into the test folder, so no install location exists and the mode is Unknown.
            var allUsers = Path.Combine(CurrentDirectoryProvider.GetCurrentFolder(), "Settings.ini");
            var aside = allUsers + ".aside";
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
            File.Move(allUsers, aside);
            try
            {
                Assert.Equal(InstallMode.Unknown, new InstallModeValidator().GetModeFromRegistry());
                // In Unknown mode both extensions return null instead of a menu.
                Assert.Null(new ItemContextMenuFavoritesExtension().QueryMenu(_notes));
                Assert.Null(new BackgroundContextMenuFavoritesExtension().QueryMenu(_docs));

                // A Settings.ini under XDG_DATA_HOME/Polenter/ElvaVia is enough for ThisUser mode,
                // even when the file is empty.
                Directory.CreateDirectory(Path.Combine(Root, "data", "Polenter", "ElvaVia"));
                File.WriteAllText(Path.Combine(Root, "data", "Polenter", "ElvaVia", "Settings.ini"), string.Empty);
                Assert.Equal(InstallMode.ThisUser, new InstallModeValidator().GetModeFromRegistry());
                Assert.NotNull(new ItemContextMenuFavoritesExtension().QueryMenu(_notes));
            }
            finally
            {
                // Restored in finally, so later tests find the all-users file and AllUsers mode
                // even when an assertion above fails.
                File.Move(aside, allUsers);
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
            }
            Assert.Equal(InstallMode.AllUsers, new InstallModeValidator().GetModeFromRegistry());
        }

        [Fact]
        public void BackgroundMenuAddsToTheFolderListsFavoritesAndOrganizes()
        {
            var personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // A folder background gets Add File and Add Folder tagged with that folder, then the
            // favorites between separators, then Organize.
            Assert.Equal(new[]
            {
                "Add File...|AddFile|" + _docs,
                "Add Folder...|AddFolder|" + _docs,
                "-",
                "docs|Folder|" + _docs,
                "notes|File|" + _notes,
                "-",
                "Organize Favorites...|Organize|" + _docs,
            }, Describe(new BackgroundContextMenuFavoritesExtension().QueryMenu(_docs)));

            // After Reset the favorites and one separator are gone, and the "::{Desktop}" location
            // is tagged with the Personal folder.
            StorageFactory.CreateStorage().Reset();
            Assert.Equal(new[]
            {
                "Add File...|AddFile|" + personal,
                "Add Folder...|AddFolder|" + personal,
                "-",
                "Organize Favorites...|Organize|" + personal,
            }, Describe(new BackgroundContextMenuFavoritesExtension().QueryMenu("::{Desktop}")));
        }

        [Fact]
        public void BackgroundMenuDrawsItsFavoritesEntries()
        {
            var extension = new BackgroundContextMenuFavoritesExtension();
            // Takes the first entry with the folder verb, here the docs favorite.
            var folderItem = extension.QueryMenu(_docs).Items[0].SubMenu.Items.First(i => i.Verb == Constants.FolderVerb);

            using (var bitmap = new Bitmap(200, 30))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                // Magenta marks every pixel that DrawItem leaves untouched.
                graphics.Clear(Color.Magenta);
                var size = extension.MeasureItem(folderItem, graphics);
                Assert.InRange(size.Width, 19, 200);
                Assert.True(size.Height > 0);

                extension.DrawItem(folderItem, graphics, new Rectangle(0, 0, 200, 30), false);
                // Drawn as not selected: the point (150, 25) must hold the menu background, so the
                // whole rectangle was filled, and some pixel in columns 17 to 56 of the top 20
                // rows must be neither background nor magenta, so something was drawn on it.
                Assert.Equal(SystemColors.Menu.ToArgb(), bitmap.GetPixel(150, 25).ToArgb());
                Assert.Contains(Enumerable.Range(17, 40).SelectMany(x => Enumerable.Range(0, 20).Select(y => bitmap.GetPixel(x, y).ToArgb())),
                                argb => argb != SystemColors.Menu.ToArgb() && argb != Color.Magenta.ToArgb());
            }
        }

        /// <summary>
        /// Runs an entry's action, which must report true, then polls the running processes for up
        /// to 100 rounds of 100 ms, reading each command line from /proc as NUL-separated
        /// arguments. The first process with an argument ending in ElvaVia.exe is killed and waited
        /// for, and the arguments after that one come back joined by spaces; null means no such
        /// process was found in time.
        /// </summary>
        private static string StartedOrganizer(Func<bool> run)
        {
            Assert.True(run());
            for (var i = 0; i < 100; i++)
            {
                foreach (var process in Process.GetProcesses())
                {
                    string[] commandLine;
                    try
                    {
                        // A process can end between listing and reading, and its read then throws
                        // and is skipped.
                        commandLine = File.ReadAllText("/proc/" + process.Id + "/cmdline").Split('\0');
                    }
                    catch (IOException)
                    {
                        continue;
                    }
                    var exe = Array.FindIndex(commandLine, a => a.EndsWith("ElvaVia.exe"));
                    if (exe >= 0)
                    {
                        process.Kill();
                        process.WaitForExit();
                        // Empty pieces, such as the one after the NUL that ends the command line,
                        // are dropped, so the add entry reads back as "/add <path> /caption
                        // report.txt".
                        return string.Join(" ", commandLine.Skip(exe + 1).Where(a => a.Length > 0));
                    }
                }
                Thread.Sleep(100);
            }
            return null;
        }

        [Fact]
        public void EachEntryStartsTheOrganizerWithItsArguments()
        {
            var report = CreateFile("report.txt");
            var item = new ItemContextMenuFavoritesExtension();
            var itemEntries = item.QueryMenu(report).Items[0].SubMenu.Items;
            var background = new BackgroundContextMenuFavoritesExtension();
            var backgroundEntries = background.QueryMenu(_docs).Items[0].SubMenu.Items;

            // The add entry passes the file and its caption, Organize only the default folder, and
            // the background entries their switch followed by the folder.
            Assert.Equal("/add " + report + " /caption report.txt", StartedOrganizer(() => item.ExecuteItem(itemEntries[0])));
            Assert.Equal("/defaultFolder " + Root, StartedOrganizer(() => item.ExecuteItem(itemEntries.Last())));
            Assert.Equal("/addFile /defaultFolder " + _docs, StartedOrganizer(() => background.ExecuteItem(backgroundEntries[0])));
            Assert.Equal("/addFolder /defaultFolder " + _docs, StartedOrganizer(() => background.ExecuteItem(backgroundEntries[1])));

            // A folder that ends in a backslash keeps it, and its closing quote still ends the argument.
            var rootEntries = background.QueryMenu(_docs + "\\").Items[0].SubMenu.Items;
            Assert.Equal("/addFile /defaultFolder " + _docs + "\\", StartedOrganizer(() => background.ExecuteItem(rootEntries[0])));

            // An entry whose verb no handler knows is not run, and HandleItem returns false.
            Assert.False(MenuHandler.HandleItem(new ShellMenu().AddItem("x", "Unknown", "x")));
        }

        [Fact]
        public void AFolderFavoriteOpensInExplorer()
        {
            var bin = CreateFolder("bin");
            var recorded = Path.Combine(Root, "explorer.args");
            // A shell script named explorer writes its arguments to explorer.args; made executable
            // and put first on PATH, it is what the folder entry starts.
            File.WriteAllText(Path.Combine(bin, "explorer"), "#!/bin/sh\necho \"$@\" > '" + recorded + "'\n");
            Process.Start("chmod", "+x " + Path.Combine(bin, "explorer")).WaitForExit();
            var path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                var extension = new ItemContextMenuFavoritesExtension();
                var folderEntry = extension.QueryMenu(_notes).Items[0].SubMenu.Items.First(i => i.Caption == "docs");
                Assert.True(extension.ExecuteItem(folderEntry));
                // The script runs in its own process, so the test waits up to 50 rounds of 100 ms
                // for its file.
                for (var i = 0; i < 50 && !File.Exists(recorded); i++)
                {
                    Thread.Sleep(100);
                }
                Assert.Equal(_docs, File.ReadAllText(recorded).Trim());
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void ComRegistratorRegistersAndUnregistersBothHandlers()
        {
            var itemKey = @"*\shellex\ContextMenuHandlers\" + typeof(ItemContextMenuFavoritesExtension).FullName;
            var backgroundKey = @"Directory\Background\shellex\ContextMenuHandlers\" + typeof(BackgroundContextMenuFavoritesExtension).FullName;

            // Register writes a handler key for every file (*) and one for folder backgrounds,
            // each named by the extension's full type name and holding a class id as its default
            // value; UnRegister deletes both keys.
            ComRegistrator.Register(typeof(ComRegistrator));
            using (var key = Registry.ClassesRoot.OpenSubKey(itemKey))
            {
                Assert.Equal("{45C5B547-283B-412B-A858-0BD6C51244BF}", key.GetValue(string.Empty));
            }
            using (var key = Registry.ClassesRoot.OpenSubKey(backgroundKey))
            {
                Assert.Equal("{0918E335-6E7B-46C2-BD86-62CB7D6BBECF}", key.GetValue(string.Empty));
            }

            ComRegistrator.UnRegister(typeof(ComRegistrator));
            Assert.Null(Registry.ClassesRoot.OpenSubKey(itemKey));
            Assert.Null(Registry.ClassesRoot.OpenSubKey(backgroundKey));
        }
    }
}
