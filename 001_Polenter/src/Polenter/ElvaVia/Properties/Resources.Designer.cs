namespace Polenter.ElvaVia.Properties {
    /// <summary>
    ///   The program's texts and toolbar pictures, read from Resources.resx.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Polenter.ElvaVia.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AddFileTitle {
            get {
                return ResourceManager.GetString("AddFileTitle", resourceCulture);
            }
        }
        
        internal static string AddFolderTitle {
            get {
                return ResourceManager.GetString("AddFolderTitle", resourceCulture);
            }
        }
        
        internal static string AllFilesText {
            get {
                return ResourceManager.GetString("AllFilesText", resourceCulture);
            }
        }
        
        internal static string CustomerText {
            get {
                return ResourceManager.GetString("CustomerText", resourceCulture);
            }
        }
        
        internal static string DeleteFavoritesCaption {
            get {
                return ResourceManager.GetString("DeleteFavoritesCaption", resourceCulture);
            }
        }
        
        internal static string EmptyNameText {
            get {
                return ResourceManager.GetString("EmptyNameText", resourceCulture);
            }
        }
        
        internal static string FavoriteText {
            get {
                return ResourceManager.GetString("FavoriteText", resourceCulture);
            }
        }
        
        internal static string FavoritesText {
            get {
                return ResourceManager.GetString("FavoritesText", resourceCulture);
            }
        }
        
        internal static string InvalidLicenseText {
            get {
                return ResourceManager.GetString("InvalidLicenseText", resourceCulture);
            }
        }
        
        internal static string InvalidNameCaption {
            get {
                return ResourceManager.GetString("InvalidNameCaption", resourceCulture);
            }
        }
        
        internal static string LicenseActivatedCaption {
            get {
                return ResourceManager.GetString("LicenseActivatedCaption", resourceCulture);
            }
        }
        
        internal static string LicenseActivatedText {
            get {
                return ResourceManager.GetString("LicenseActivatedText", resourceCulture);
            }
        }
        
        internal static string LicenseFilesText {
            get {
                return ResourceManager.GetString("LicenseFilesText", resourceCulture);
            }
        }
        
        internal static string LicenseIdText {
            get {
                return ResourceManager.GetString("LicenseIdText", resourceCulture);
            }
        }
        
        internal static string SelectFileTitle {
            get {
                return ResourceManager.GetString("SelectFileTitle", resourceCulture);
            }
        }
        
        internal static string SelectFolderText {
            get {
                return ResourceManager.GetString("SelectFolderText", resourceCulture);
            }
        }
        
        internal static string SelectLicenseFileTitle {
            get {
                return ResourceManager.GetString("SelectLicenseFileTitle", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap AddBitmap {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("AddBitmap", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap RenameBitmap {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("RenameBitmap", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap DeleteBitmap {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("DeleteBitmap", resourceCulture)));
            }
        }
    }
}
