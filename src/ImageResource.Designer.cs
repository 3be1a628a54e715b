namespace JalvoRia.VBReport {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class ImageResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ImageResource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JalvoRia.VBReport.ImageResource", typeof(ImageResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap toolStripAllButton_Image16 {
            get {
                object obj = ResourceManager.GetObject("toolStripAllButton_Image16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripAllButton_Image16_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripAllButton_Image16_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripAllButton_Image24 {
            get {
                object obj = ResourceManager.GetObject("toolStripAllButton_Image24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripAllButton_Image24_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripAllButton_Image24_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripAllButton_Image32 {
            get {
                object obj = ResourceManager.GetObject("toolStripAllButton_Image32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripAllButton_Image32_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripAllButton_Image32_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripAsideButton_Image16 {
            get {
                object obj = ResourceManager.GetObject("toolStripAsideButton_Image16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripAsideButton_Image16_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripAsideButton_Image16_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripAsideButton_Image24 {
            get {
                object obj = ResourceManager.GetObject("toolStripAsideButton_Image24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripAsideButton_Image24_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripAsideButton_Image24_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripAsideButton_Image32 {
            get {
                object obj = ResourceManager.GetObject("toolStripAsideButton_Image32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripAsideButton_Image32_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripAsideButton_Image32_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripFirstButton_Image16 {
            get {
                object obj = ResourceManager.GetObject("toolStripFirstButton_Image16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripFirstButton_Image16_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripFirstButton_Image16_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripFirstButton_Image24 {
            get {
                object obj = ResourceManager.GetObject("toolStripFirstButton_Image24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripFirstButton_Image24_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripFirstButton_Image24_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripFirstButton_Image32 {
            get {
                object obj = ResourceManager.GetObject("toolStripFirstButton_Image32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripFirstButton_Image32_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripFirstButton_Image32_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripLastButton_Image16 {
            get {
                object obj = ResourceManager.GetObject("toolStripLastButton_Image16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripLastButton_Image16_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripLastButton_Image16_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripLastButton_Image24 {
            get {
                object obj = ResourceManager.GetObject("toolStripLastButton_Image24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripLastButton_Image24_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripLastButton_Image24_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripLastButton_Image32 {
            get {
                object obj = ResourceManager.GetObject("toolStripLastButton_Image32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripLastButton_Image32_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripLastButton_Image32_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripLengthButton_Image16 {
            get {
                object obj = ResourceManager.GetObject("toolStripLengthButton_Image16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripLengthButton_Image16_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripLengthButton_Image16_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripLengthButton_Image24 {
            get {
                object obj = ResourceManager.GetObject("toolStripLengthButton_Image24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripLengthButton_Image24_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripLengthButton_Image24_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripLengthButton_Image32 {
            get {
                object obj = ResourceManager.GetObject("toolStripLengthButton_Image32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripLengthButton_Image32_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripLengthButton_Image32_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripNextButton_Image16 {
            get {
                object obj = ResourceManager.GetObject("toolStripNextButton_Image16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripNextButton_Image16_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripNextButton_Image16_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripNextButton_Image24 {
            get {
                object obj = ResourceManager.GetObject("toolStripNextButton_Image24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripNextButton_Image24_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripNextButton_Image24_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripNextButton_Image32 {
            get {
                object obj = ResourceManager.GetObject("toolStripNextButton_Image32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripNextButton_Image32_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripNextButton_Image32_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripPrevButton_Image16 {
            get {
                object obj = ResourceManager.GetObject("toolStripPrevButton_Image16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripPrevButton_Image16_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripPrevButton_Image16_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripPrevButton_Image24 {
            get {
                object obj = ResourceManager.GetObject("toolStripPrevButton_Image24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripPrevButton_Image24_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripPrevButton_Image24_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripPrevButton_Image32 {
            get {
                object obj = ResourceManager.GetObject("toolStripPrevButton_Image32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripPrevButton_Image32_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripPrevButton_Image32_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripSaveButton_Image16 {
            get {
                object obj = ResourceManager.GetObject("toolStripSaveButton_Image16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripSaveButton_Image16_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripSaveButton_Image16_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripSaveButton_Image24 {
            get {
                object obj = ResourceManager.GetObject("toolStripSaveButton_Image24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripSaveButton_Image24_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripSaveButton_Image24_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripSaveButton_Image32 {
            get {
                object obj = ResourceManager.GetObject("toolStripSaveButton_Image32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripSaveButton_Image32_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripSaveButton_Image32_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripSplitPrintButton_Image16 {
            get {
                object obj = ResourceManager.GetObject("toolStripSplitPrintButton_Image16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripSplitPrintButton_Image16_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripSplitPrintButton_Image16_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripSplitPrintButton_Image24 {
            get {
                object obj = ResourceManager.GetObject("toolStripSplitPrintButton_Image24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripSplitPrintButton_Image24_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripSplitPrintButton_Image24_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripSplitPrintButton_Image32 {
            get {
                object obj = ResourceManager.GetObject("toolStripSplitPrintButton_Image32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripSplitPrintButton_Image32_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripSplitPrintButton_Image32_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripZoomInButton_Image16 {
            get {
                object obj = ResourceManager.GetObject("toolStripZoomInButton_Image16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripZoomInButton_Image16_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripZoomInButton_Image16_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripZoomInButton_Image24 {
            get {
                object obj = ResourceManager.GetObject("toolStripZoomInButton_Image24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripZoomInButton_Image24_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripZoomInButton_Image24_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripZoomInButton_Image32 {
            get {
                object obj = ResourceManager.GetObject("toolStripZoomInButton_Image32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripZoomInButton_Image32_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripZoomInButton_Image32_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripZoomOutButton_Image16 {
            get {
                object obj = ResourceManager.GetObject("toolStripZoomOutButton_Image16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripZoomOutButton_Image16_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripZoomOutButton_Image16_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripZoomOutButton_Image24 {
            get {
                object obj = ResourceManager.GetObject("toolStripZoomOutButton_Image24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripZoomOutButton_Image24_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripZoomOutButton_Image24_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripZoomOutButton_Image32 {
            get {
                object obj = ResourceManager.GetObject("toolStripZoomOutButton_Image32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolStripZoomOutButton_Image32_2 {
            get {
                object obj = ResourceManager.GetObject("toolStripZoomOutButton_Image32_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
