// Stand-in for LogicNP.EZShellExtensions, the outside library whose host is Windows Explorer. It holds
// the members that the favourites extensions use, plus the few public calls by which a host shows a
// menu for its targets (QueryMenu), runs an entry (ExecuteItem) and measures and draws owner-drawn
// entries (MeasureItem, DrawItem). RegisterExtension writes the handler's key under
// HKEY_CLASSES_ROOT from the type's TargetExtension and Guid attributes; UnRegisterExtension removes it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace LogicNP.EZShellExtensions
{
    /// <summary>
    /// Names a file class (an extension such as ".txt", "*", "Directory", "Drive", ...) whose items
    /// get the context menu.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class TargetExtensionAttribute : Attribute
    {
        public TargetExtensionAttribute(string extension, bool isProgId)
        {
            Extension = extension;
            IsProgId = isProgId;
        }

        public string Extension { get; private set; }

        public bool IsProgId { get; private set; }
    }

    /// <summary>
    /// Context menu for the items selected in the shell.
    /// </summary>
    public abstract class ContextMenuExtension
    {
        private const string HandlersKey = @"shellex\ContextMenuHandlers\";

        public string[] TargetFiles { get; private set; } = new string[0];

        protected virtual bool OnInitialize()
        {
            return true;
        }

        protected virtual void OnGetMenuItems(GetMenuitemsEventArgs e)
        {
        }

        protected virtual bool OnExecuteMenuItem(ExecuteItemEventArgs e)
        {
            return false;
        }

        protected virtual void OnMeasureMenuItem(EZSMeasureItemEventArgs e)
        {
        }

        protected virtual void OnDrawMenuItem(EZSDrawItemEventArgs e)
        {
        }

        /// <summary>
        /// Host call: the menu for the given items, or null when the extension declines to show one.
        /// </summary>
        public ShellMenu QueryMenu(params string[] targetFiles)
        {
            TargetFiles = targetFiles;
            return BuildMenu();
        }

        protected ShellMenu BuildMenu()
        {
            if (!OnInitialize())
            {
                return null;
            }
            var menu = new ShellMenu();
            OnGetMenuItems(new GetMenuitemsEventArgs(menu));
            return menu;
        }

        /// <summary>
        /// Host call: runs an entry that the user chose.
        /// </summary>
        public bool ExecuteItem(ShellMenuItem item)
        {
            return OnExecuteMenuItem(new ExecuteItemEventArgs(item));
        }

        /// <summary>
        /// Host call: the size that an owner-drawn entry asks for.
        /// </summary>
        public Size MeasureItem(ShellMenuItem item, Graphics graphics)
        {
            var e = new EZSMeasureItemEventArgs(item, graphics);
            OnMeasureMenuItem(e);
            return new Size(e.ItemWidth, e.ItemHeight);
        }

        /// <summary>
        /// Host call: draws an owner-drawn entry into the given bounds.
        /// </summary>
        public void DrawItem(ShellMenuItem item, Graphics graphics, Rectangle bounds, bool selected)
        {
            OnDrawMenuItem(new EZSDrawItemEventArgs(item, graphics, bounds, selected));
        }

        public static void RegisterExtension(Type type)
        {
            foreach (var target in targets(type))
            {
                register(target, type);
            }
        }

        public static void UnRegisterExtension(Type type)
        {
            foreach (var target in targets(type))
            {
                unregister(target, type);
            }
        }

        private static IEnumerable<string> targets(Type type)
        {
            return type.GetCustomAttributes(typeof(TargetExtensionAttribute), false)
                       .Cast<TargetExtensionAttribute>().Select(a => a.Extension);
        }

        protected static string HandlerKeyName(string target, Type type)
        {
            return target + @"\" + HandlersKey + type.FullName;
        }

        private static string clsid(Type type)
        {
            return "{" + type.GUID.ToString().ToUpperInvariant() + "}";
        }

        protected static void register(string target, Type type)
        {
            var guid = clsid(type);
            using (var key = Registry.ClassesRoot.CreateSubKey(HandlerKeyName(target, type)))
            {
                key.SetValue(string.Empty, guid);
            }
            using (var key = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + guid))
            {
                key.SetValue(string.Empty, type.FullName);
                key.SetValue("CodeBase", type.Assembly.Location);
            }
        }

        protected static void unregister(string target, Type type)
        {
            Registry.ClassesRoot.DeleteSubKeyTree(HandlerKeyName(target, type), false);
            Registry.ClassesRoot.DeleteSubKeyTree(@"CLSID\" + clsid(type), false);
        }
    }

    /// <summary>
    /// Context menu for the background of an open folder.
    /// </summary>
    public abstract class DirBackgroundContextMenuExtension : ContextMenuExtension
    {
        private const string BackgroundTarget = @"Directory\Background";

        public string TargetFolder { get; private set; }

        /// <summary>
        /// Host call: the menu for the background of the given folder, or null when declined.
        /// </summary>
        public ShellMenu QueryMenu(string targetFolder)
        {
            TargetFolder = targetFolder;
            return BuildMenu();
        }

        public new static void RegisterExtension(Type type)
        {
            register(BackgroundTarget, type);
        }

        public new static void UnRegisterExtension(Type type)
        {
            unregister(BackgroundTarget, type);
        }
    }

    public class ShellMenu
    {
        private readonly List<ShellMenuItem> _items = new List<ShellMenuItem>();

        public IList<ShellMenuItem> Items
        {
            get { return _items; }
        }

        public ShellMenuItem AddItem(string caption, string verb, string helpText)
        {
            var item = new ShellMenuItem { Caption = caption, Verb = verb, HelpText = helpText };
            _items.Add(item);
            return item;
        }
    }

    public class ShellMenuItem
    {
        private ShellMenu _subMenu;

        public string Caption { get; set; }

        public string Verb { get; set; }

        public string HelpText { get; set; }

        public object Tag { get; set; }

        public bool Separator { get; set; }

        public bool HasSubMenu { get; set; }

        public Bitmap Bitmap { get; private set; }

        /// <summary>
        /// Entries are added here when HasSubMenu is set.
        /// </summary>
        public ShellMenu SubMenu
        {
            get { return _subMenu ?? (_subMenu = new ShellMenu()); }
        }

        public void SetBitmap(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }
    }

    public class GetMenuitemsEventArgs : EventArgs
    {
        public GetMenuitemsEventArgs(ShellMenu menu)
        {
            Menu = menu;
        }

        public ShellMenu Menu { get; private set; }
    }

    public class ExecuteItemEventArgs : EventArgs
    {
        public ExecuteItemEventArgs(ShellMenuItem menuItem)
        {
            MenuItem = menuItem;
        }

        public ShellMenuItem MenuItem { get; private set; }
    }

    public class EZSMeasureItemEventArgs : EventArgs
    {
        public EZSMeasureItemEventArgs(ShellMenuItem menuItem, Graphics graphics)
        {
            MenuItem = menuItem;
            Graphics = graphics;
        }

        public ShellMenuItem MenuItem { get; private set; }

        public Graphics Graphics { get; private set; }

        public int ItemWidth { get; set; }

        public int ItemHeight { get; set; }
    }

    public class EZSDrawItemEventArgs : EventArgs
    {
        private readonly bool _selected;

        public EZSDrawItemEventArgs(ShellMenuItem menuItem, Graphics graphics, Rectangle bounds, bool selected)
        {
            MenuItem = menuItem;
            Graphics = graphics;
            Bounds = bounds;
            _selected = selected;
        }

        public ShellMenuItem MenuItem { get; private set; }

        public Graphics Graphics { get; private set; }

        public Rectangle Bounds { get; private set; }

        public Color ForeColor
        {
            get { return _selected ? SystemColors.HighlightText : SystemColors.MenuText; }
        }

        public void DrawBackground()
        {
            using (var brush = new SolidBrush(_selected ? SystemColors.Highlight : SystemColors.Menu))
            {
                Graphics.FillRectangle(brush, Bounds);
            }
        }

        public void DrawFocusRectangle()
        {
            if (_selected)
            {
                using (var pen = new Pen(SystemColors.HighlightText) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot })
                {
                    Graphics.DrawRectangle(pen, Bounds.X, Bounds.Y, Bounds.Width - 1, Bounds.Height - 1);
                }
            }
        }
    }
}
