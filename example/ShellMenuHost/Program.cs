// Example host: plays Windows Explorer's part for the favourites menus, and no more.
//   ShellMenuHost <path> [<path> ...]                 prints the item menu for the selected paths
//   ShellMenuHost /background <folder> [/png <file>]  prints the folder's background menu and draws
//                                                     its owner-drawn entries into a PNG
//   add /run "<caption>" to either to run the entry with that caption
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using LogicNP.EZShellExtensions;
using Polenter.ElvaVia;

namespace ShellMenuHost
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var list = new List<string>(args);
            var folder = take(list, "/background");
            var png = take(list, "/png");
            var run = take(list, "/run");

            ContextMenuExtension extension;
            ShellMenu menu;
            if (folder != null)
            {
                var background = new BackgroundContextMenuFavoritesExtension();
                menu = background.QueryMenu(folder);
                extension = background;
            }
            else
            {
                extension = new ItemContextMenuFavoritesExtension();
                menu = extension.QueryMenu(list.ToArray());
            }
            if (menu == null)
            {
                Console.WriteLine("(no menu)");
                return 1;
            }
            print(menu, 0);
            if (png != null)
            {
                draw(extension, menu, png);
                Console.WriteLine("Drawn into " + png);
            }
            if (run != null)
            {
                var item = all(menu).FirstOrDefault(i => i.Caption == run);
                if (item == null)
                {
                    Console.WriteLine("No entry \"" + run + "\"");
                    return 1;
                }
                Console.WriteLine("Run \"{0}\": {1}", run, extension.ExecuteItem(item) ? "handled" : "not handled");
            }
            return 0;
        }

        private static string take(List<string> args, string name)
        {
            var index = args.IndexOf(name);
            if (index < 0 || index + 1 >= args.Count)
            {
                return null;
            }
            var value = args[index + 1];
            args.RemoveRange(index, 2);
            return value;
        }

        private static IEnumerable<ShellMenuItem> all(ShellMenu menu)
        {
            foreach (var item in menu.Items)
            {
                yield return item;
                if (item.HasSubMenu)
                {
                    foreach (var child in all(item.SubMenu))
                    {
                        yield return child;
                    }
                }
            }
        }

        private static void print(ShellMenu menu, int depth)
        {
            foreach (var item in menu.Items)
            {
                var indent = new string(' ', depth * 2);
                if (item.Separator)
                {
                    Console.WriteLine(indent + "----");
                    continue;
                }
                Console.WriteLine("{0}{1}  [verb: {2}]{3}", indent, item.Caption, item.Verb, item.Tag == null ? "" : "  [tag: " + item.Tag + "]");
                if (item.HasSubMenu)
                {
                    print(item.SubMenu, depth + 1);
                }
            }
        }

        /// <summary>
        /// Draws every entry, one under the other, as the shell draws a menu with owner-drawn entries.
        /// </summary>
        private static void draw(ContextMenuExtension extension, ShellMenu menu, string filename)
        {
            var items = all(menu).ToList();
            var sizes = new List<Size>();
            using (var scratch = new Bitmap(1, 1))
            using (var graphics = Graphics.FromImage(scratch))
            {
                foreach (var item in items)
                {
                    sizes.Add(item.Separator ? new Size(0, 8) : extension.MeasureItem(item, graphics));
                }
            }
            var width = Math.Max(200, sizes.Max(s => s.Width) + 8);
            using (var bitmap = new Bitmap(width, sizes.Sum(s => s.Height)))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(SystemColors.Menu);
                var top = 0;
                for (var i = 0; i < items.Count; i++)
                {
                    var bounds = new Rectangle(0, top, width, sizes[i].Height);
                    if (items[i].Separator)
                    {
                        graphics.DrawLine(SystemPens.ControlDark, 2, top + 4, width - 2, top + 4);
                    }
                    else
                    {
                        // The shell's own drawing; an owner-drawn entry paints over it.
                        graphics.DrawString(items[i].Caption, SystemInformation.MenuFont, SystemBrushes.MenuText, 17, top + 2);
                        extension.DrawItem(items[i], graphics, bounds, false);
                    }
                    top += sizes[i].Height;
                }
                bitmap.Save(filename, ImageFormat.Png);
            }
        }
    }
}
