/*
 * Registers and unregisters both shell extensions through the EZShellExtensions helpers when the
 * assembly is registered or unregistered for COM; the Type argument is not used.
 */
using System;
using System.Runtime.InteropServices;
using LogicNP.EZShellExtensions;

namespace Polenter.ElvaVia
{
    public class ComRegistrator
    {
        [ComRegisterFunction]
        public static void Register(Type t)
        { 
            ContextMenuExtension.RegisterExtension(typeof(ItemContextMenuFavoritesExtension)); 
            DirBackgroundContextMenuExtension.RegisterExtension(typeof(BackgroundContextMenuFavoritesExtension));
        }

        [ComUnregisterFunction]
        public static void UnRegister(Type t)
        {
            // Mirrors Register, so both extensions are removed together.
            ContextMenuExtension.UnRegisterExtension(typeof(ItemContextMenuFavoritesExtension));
            DirBackgroundContextMenuExtension.UnRegisterExtension(typeof(BackgroundContextMenuFavoritesExtension));
        }
    }
}
