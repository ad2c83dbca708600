namespace Polenter.ElvaVia.Properties {
    /// <summary>
    ///   The program's texts and toolbar pictures, read from Resources.resx.
    ///   Each member has the form its callers use: a property or a method.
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
        
        internal static string ActivateText {
            get {
                return ResourceManager.GetString("ActivateText", resourceCulture);
            }
        }
        
        internal static string ActivationMessage {
            get {
                return ResourceManager.GetString("ActivationMessage", resourceCulture);
            }
        }
        
        internal static string ErrorText {
            get {
                return ResourceManager.GetString("ErrorText", resourceCulture);
            }
        }
        
        internal static string ExpiryMessage {
            get {
                return ResourceManager.GetString("ExpiryMessage", resourceCulture);
            }
        }
        
        internal static string HelpText {
            get {
                return ResourceManager.GetString("HelpText", resourceCulture);
            }
        }
        
        internal static string NoticeText {
            get {
                return ResourceManager.GetString("NoticeText", resourceCulture);
            }
        }
        
        internal static string PurchaseMessage {
            get {
                return ResourceManager.GetString("PurchaseMessage", resourceCulture);
            }
        }
        
        internal static string TrialMessage {
            get {
                return ResourceManager.GetString("TrialMessage", resourceCulture);
            }
        }
        
        internal static string WarningText {
            get {
                return ResourceManager.GetString("WarningText", resourceCulture);
            }
        }
        
        internal static string CancelText() {
            return ResourceManager.GetString("CancelText", resourceCulture);
        }
        
        internal static string ConfirmText() {
            return ResourceManager.GetString("ConfirmText", resourceCulture);
        }
        
        internal static string CustomerText() {
            return ResourceManager.GetString("CustomerText", resourceCulture);
        }
        
        internal static string ExitText() {
            return ResourceManager.GetString("ExitText", resourceCulture);
        }
        
        internal static string LicenseIdText() {
            return ResourceManager.GetString("LicenseIdText", resourceCulture);
        }
        
        internal static string LimitationsText() {
            return ResourceManager.GetString("LimitationsText", resourceCulture);
        }
        
        internal static string ReadMoreText() {
            return ResourceManager.GetString("ReadMoreText", resourceCulture);
        }
        
        internal static string RetryText() {
            return ResourceManager.GetString("RetryText", resourceCulture);
        }
        
        internal static global::System.Drawing.Bitmap HeaderBitmap() {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("HeaderBitmap", resourceCulture)));
        }
        
        internal static global::System.Drawing.Bitmap SpareBitmap() {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("SpareBitmap", resourceCulture)));
        }
        
        internal static global::System.Drawing.Bitmap StatusBitmap() {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("StatusBitmap", resourceCulture)));
        }
    }
}
