/*
 * Drives the organizer program and its dialogs inside the test process, with favorites and license
 * state kept in temporary folders. The program is started through its non-public Main with
 * command-line arguments, and each dialog it shows is answered by Dialogs steps queued beforehand.
 * A test then checks with Done that every step ran and reads back what storage holds. The startup
 * resolver and argument parser are checked directly, and the organizer window is shown without a
 * loop of its own, its messages pumped by hand until its list fills.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Polenter.ArgumentUtils;
using Polenter.ElvaVia.Favorites;
using Polenter.ElvaVia.Installing.Licensing;
using Polenter.ElvaVia.Storage;
using Startup;
using Xunit;

namespace Polenter.ElvaVia.Tests
{
    public class OrganizerTests : TestFolders
    {
        private static void RunProgram(params string[] args)
        {
            // Main is not public, so reflection reaches it; it runs on the test thread, which is
            // why the Dialogs timer must already be running to answer what it shows.
            typeof(Helpers.Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
        }

        /// <summary>
        /// Ready check for the add dialog: a click waits until the path label shows text.
        /// </summary>
        private static bool Filled(AddFavoriteForm form)
        {
            return Dialogs.Find<Label>(form, "_labelPath").Text.Length > 0;
        }

        /// <summary>
        /// Reads storage anew through a fresh storage object, so it sees what the program saved.
        /// </summary>
        private static FavorItemCollection Stored()
        {
            return StorageFactory.CreateStorage().Load();
        }

        /// <summary>
        /// Stores count favorites named file0, file1, and so on, each over a new file of that name
        /// with ".txt"; StoreFavorites(2) gives file0 and file1.
        /// </summary>
        private void StoreFavorites(int count)
        {
            var items = new FavorItemCollection();
            for (var i = 0; i < count; i++)
            {
                items.Add(FavorItemFactory.CreateFavorItem("file" + i, CreateFile("file" + i + ".txt")));
            }
            StorageFactory.CreateStorage().Store(items);
        }

        [Fact]
        public void ResolverPicksTheOptionAndAnExistingDefaultFolder()
        {
            var resolver = new StartupResolver();
            var folder = CreateFolder("start");
            var personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // An existing default folder is kept, while a missing one falls back to the Personal
            // folder.
            var option = resolver.Resolve(new[] { "/addFile", "/defaultFolder", folder });
            Assert.IsType<OpenFileStartup>(option);
            Assert.Equal(folder, option.DefaultUIPath);

            option = resolver.Resolve(new[] { "/addFolder", "/defaultFolder", Path.Combine(Root, "missing") });
            Assert.IsType<OpenFolderStartup>(option);
            Assert.Equal(personal, option.DefaultUIPath);

            option = resolver.Resolve(new[] { "/add", folder, "/caption", "start" });
            Assert.Equal(folder, Assert.IsType<AddFavoriteStartup>(option).AddFileFolder);

            // /add with no path, like no arguments at all, gives the default startup.
            Assert.IsType<DefaultStartup>(resolver.Resolve(new[] { "/add" }));
            Assert.IsType<DefaultStartup>(resolver.Resolve(new string[0]));
            // Switches match in any case, and with /add, /addfolder and /ADDFILE all present the
            // add-file startup wins.
            Assert.IsType<OpenFileStartup>(resolver.Resolve(new[] { "/add", folder, "/addfolder", "/ADDFILE" }));
        }

        [Fact]
        public void ParserKeysSwitchesInLowerCaseAndKeepsPathsAsValues()
        {
            // Switches start with "/" or "-" and are keyed in lower case in order of appearance;
            // "stray" comes before any switch and is dropped, while "/tmp/a b" and "/home/user"
            // count as values even though they start with a slash.
            var parsed = ArgumentParser.Parse(new[] { "stray", "/Add", "/tmp/a b", @"C:\x", "-defaultFolder", "/home/user", "/caption" });

            Assert.Equal(new[] { "add", "defaultfolder", "caption" }, parsed.Keys);
            Assert.Equal(new[] { "/tmp/a b", @"C:\x" }, parsed["add"]);
            Assert.Equal(new[] { "/home/user" }, parsed["defaultfolder"]);
            Assert.Empty(parsed["caption"]);
            // A bare "/" or "-" names no switch, so nothing is keyed.
            Assert.Empty(ArgumentParser.Parse(new[] { "/", "-" }));
        }

        [Fact]
        public void AddCommandStoresTheNameGivenInTheDialog()
        {
            var file = CreateFile("notes.txt");
            // The OK step waits until the path is filled, types the name and only then returns
            // true, letting the click go through.
            using (Dialogs.Answer(Dialogs.Click<AddFavoriteForm>("OK", form =>
                   {
                       if (!Filled(form)) return false;
                       Dialogs.Find<TextBox>(form, "_textBoxName").Text = "My notes";
                       return true;
                   })))
            {
                RunProgram("/add", file);
            }

            // The typed name, not the file name, is stored, together with the file's path and the
            // file type.
            var item = Assert.Single(Stored());
            Assert.Equal("My notes", item.Name);
            Assert.Equal(file, item.Path);
            Assert.Equal(FavorType.File, item.FavorType);
        }

        [Fact]
        public void CancelStoresNothing()
        {
            using (Dialogs.Answer(Dialogs.Click<AddFavoriteForm>("Cancel", Filled)))
            {
                RunProgram("/add", CreateFolder("docs"));
            }

            Assert.Empty(Stored());
        }

        [Fact]
        public void AnEmptyNameIsRefusedAndTheDialogStaysOpen()
        {
            // Three steps in order: OK with an empty name raises a message box, its OK returns to
            // the add dialog that is still open, and Cancel closes that dialog.
            using (var dialogs = Dialogs.Answer(
                Dialogs.Click<AddFavoriteForm>("OK", form =>
                {
                    if (!Filled(form)) return false;
                    Dialogs.Find<TextBox>(form, "_textBoxName").Text = string.Empty;
                    return true;
                }),
                Dialogs.ClickMessageBox("OK"),
                Dialogs.Click<AddFavoriteForm>("Cancel")))
            {
                RunProgram("/add", CreateFile("a.txt"));
                Assert.True(dialogs.Done);
                // Exactly one message box appeared, captioned with the invalid-name resource.
                Assert.Equal(new[] { Properties.Resources.InvalidNameCaption }, dialogs.MessageBoxCaptions);
            }

            Assert.Empty(Stored());
        }

        [Fact]
        public void AtTenFavoritesTheUnlicensedCopyShowsTheLimitsInsteadOfAdding()
        {
            // With ten stored favorites and no license, an eleventh add opens the limitations
            // dialog instead, and closing it leaves the count at 10.
            StoreFavorites(10);
            Assert.False(OrganizeFavoritesForm.IsLicensed());

            using (var dialogs = Dialogs.Answer(Dialogs.Click<LimitationsForm>("Close")))
            {
                RunProgram("/add", CreateFile("eleventh.txt"));
                Assert.True(dialogs.Done);
            }

            Assert.Equal(10, Stored().Count);
        }

        [Fact]
        public void TheActivationDialogRefusesALicenseFileAndStoresNothing()
        {
            var licenseFile = CreateFile("license.xml");
            // Purged so that no license left by another test counts.
            new LicenseStorage().PurgeStorage();

            // Activate opens the activation dialog, OK with the created file as license is refused
            // by a message box, and then Cancel and Close close both dialogs.
            using (var dialogs = Dialogs.Answer(
                Dialogs.Click<LimitationsForm>("Activate..."),
                Dialogs.Click<ActivateLicenceForm>("OK", form =>
                {
                    Dialogs.Find<TextBox>(form, "textPathFile").Text = licenseFile;
                    return true;
                }),
                Dialogs.ClickMessageBox("OK"),
                Dialogs.Click<ActivateLicenceForm>("Cancel"),
                Dialogs.Click<LimitationsForm>("Close")))
            {
                OrganizeFavoritesForm.ShowLimitations();
                Assert.True(dialogs.Done);
                Assert.Equal(new[] { Properties.Resources.InvalidLicenseText }, dialogs.MessageBoxCaptions);
            }

            // The refusal left no local license file stored.
            Assert.Equal(string.Empty, new LicenseStorage().GetLocalLicenseFile());
        }

        /// <summary>
        /// Shows the organizer for the current directory without a modal loop, then pumps messages
        /// for up to 100 rounds of 20 ms until its list has items; the caller closes and disposes
        /// the form.
        /// </summary>
        private static OrganizeFavoritesForm ShowOrganizer(out ListView list)
        {
            var form = new OrganizeFavoritesForm(Environment.CurrentDirectory);
            form.Show();
            list = Dialogs.Find<ListView>(form, "favListView");
            for (var i = 0; i < 100 && list.Items.Count == 0; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return form;
        }

        [Fact]
        public void OrganizerListsFilesAndFoldersInTheirGroups()
        {
            // Stored with the file first; the list still shows docs before notes, each in its own
            // group.
            var items = new FavorItemCollection
            {
                FavorItemFactory.CreateFavorItem("notes", CreateFile("notes.txt")),
                FavorItemFactory.CreateFavorItem("docs", CreateFolder("docs")),
            };
            StorageFactory.CreateStorage().Store(items);

            ListView list;
            using (var form = ShowOrganizer(out list))
            {
                Assert.Equal(new[] { "docs", "notes" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal("GroupFolder", list.Items[0].Group.Name);
                // The folder gets image 0, and the file's second column holds its full path.
                Assert.Equal(0, list.Items[0].ImageIndex);
                Assert.Equal("GroupFile", list.Items[1].Group.Name);
                Assert.Equal(Path.Combine(Root, "notes.txt"), list.Items[1].SubItems[1].Text);
                form.Close();
            }
        }

        [Fact]
        public void DeleteSavesAtOnceAndMovesFocusToTheNextItem()
        {
            // As the program joins the list: visual styles on, so the list shows its groups, and
            // the file listed last is deleted while a folder is listed.
            Application.EnableVisualStyles();
            StorageFactory.CreateStorage().Store(new FavorItemCollection
            {
                FavorItemFactory.CreateFavorItem("notes", CreateFile("notes.txt")),
                FavorItemFactory.CreateFavorItem("report", CreateFile("report.txt")),
                FavorItemFactory.CreateFavorItem("docs", CreateFolder("docs")),
            });
            ListView list;
            using (var form = ShowOrganizer(out list))
            {
                // The toolbar item named tsbDown is the one clicked here to delete.
                var delete = Dialogs.Find<ToolStrip>(form, "favToolStrip").Items["tsbDown"];
                // report, the last of docs, notes and report in the list, is focused and selected.
                list.FocusedItem = list.Items[2];
                list.Items[2].Selected = true;

                using (var dialogs = Dialogs.Answer(Dialogs.ClickMessageBox("Yes")))
                {
                    delete.PerformClick();
                    Assert.True(dialogs.Done);
                }

                // Storage changed before the form closed: of notes, report and docs, only docs and
                // notes remain, in list order, and focus went to notes, now the last item at index
                // 1.
                Assert.Equal(new[] { "docs", "notes" }, Stored().Select(i => i.Name));
                Assert.Same(list.Items[1], list.FocusedItem);
                Assert.True(list.Items[1].Selected);
                form.Close();
            }
        }

        [Fact]
        public void ARenameIsSavedWhenTheOrganizerCloses()
        {
            StoreFavorites(2);
            ListView list;
            using (var form = ShowOrganizer(out list))
            {
                // A rename changes only the list; storage still holds file0 and file1.
                list.Items[0].Text = "renamed";
                Assert.Equal(new[] { "file0", "file1" }, Stored().Select(i => i.Name));

                // Adding reloads the list from storage, and a rename made before it stays.
                var addFolder = ((ToolStripSplitButton)Dialogs.Find<ToolStrip>(form, "favToolStrip").Items["tssbAdd"]).DropDownItems["tsmiAddFolder"];
                // The folder picker is the visible form that is not the organizer, so the step
                // waits until it appears and then cancels it.
                using (var dialogs = Dialogs.Answer(Dialogs.Click<Form>("Cancel", picker => !(picker is OrganizeFavoritesForm))))
                {
                    addFolder.PerformClick();
                    Assert.True(dialogs.Done);
                }
                // Compared after sorting, so only the names count and not their order.
                Assert.Equal(new[] { "file1", "renamed" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n));
                form.Close();
            }

            // Closing the organizer saved the rename.
            Assert.Equal(new[] { "file1", "renamed" }, Stored().Select(i => i.Name));
        }
    }
}
