using System;
using System.Runtime.InteropServices;
using LogicNP.EZShellExtensions;

namespace Polenter.ElvaVia
{
    public class ComRegistrator
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public ComRegistrator()
        {}


        /// <summary>
        /// The argument is not used. Both extensions are registered here, so each one added must
        /// also get a matching line in UnRegister.
        /// </summary>
        [ComRegisterFunction()]
        public static void Register(Type t)
        {
        	// Pridani kliku do registry, pro aby menu bylo videt v exploreru
            ContextMenuExtension.RegisterExtension(typeof(ItemContextMenuFavoritesExtension));
            DirBackgroundContextMenuExtension.RegisterExtension(typeof(BackgroundContextMenuFavoritesExtension));
        }

        /// <summary>
        /// Removes exactly the two registrations made in Register.
        /// </summary>
        [ComUnregisterFunction()]
        public static void UnRegister(Type t)
        {
        	// Odebrani kliku z registry - aby menu nebylo v exploreru videt
            ContextMenuExtension.UnRegisterExtension ( typeof( ItemContextMenuFavoritesExtension ));
			DirBackgroundContextMenuExtension.UnRegisterExtension(typeof(BackgroundContextMenuFavoritesExtension));
        }
    }
}
