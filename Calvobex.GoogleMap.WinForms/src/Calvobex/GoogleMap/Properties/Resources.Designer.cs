namespace Calvobex.GoogleMap.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.hyx("Ⱆ Ⱆ Ⱆ Ⱆ Ⱆ", 59809), typeof(Resources).Assembly);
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
        
        internal static System.Drawing.Bitmap ResourceBitmapB {
            get {
                object obj = ResourceManager.GetObject(StringTable.hyx("ᑭ Ⱆ ᑮ Ⱆ ṁ", 62001), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ResourceBitmapD {
            get {
                object obj = ResourceManager.GetObject(StringTable.hyx("ᐫ Ⱆ ᐬ Ⱆ Ḷ", 60585), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ResourceBitmapE {
            get {
                object obj = ResourceManager.GetObject(StringTable.hyx("Ḳ Ⱆ Ḳ Ⱆ ṋ", 59834), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ResourceBitmapF {
            get {
                object obj = ResourceManager.GetObject(StringTable.hyx("ᴍ Ⱆ ᴌ Ⱆ Ḿ", 62724), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ResourceBitmapG {
            get {
                object obj = ResourceManager.GetObject(StringTable.hyx("ᑐ Ⱆ ᑯ Ⱆ ṇ", 61681), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ResourceBitmapH {
            get {
                object obj = ResourceManager.GetObject(StringTable.hyx("ᐬ Ⱆ ᐭ Ⱆ ᑆ", 59894), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ResourceBitmapJ {
            get {
                object obj = ResourceManager.GetObject(StringTable.hyx("Ḹ Ⱆ ḹ Ⱆ ᐱ", 62442), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] ResourceBytesK {
            get {
                object obj = ResourceManager.GetObject(StringTable.hyx("Ṉ Ⱆ Ṉ Ⱆ ṏ", 59998), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] ResourceBytesL {
            get {
                object obj = ResourceManager.GetObject(StringTable.hyx("ᘨ Ⱆ ᘫ Ⱆ Ḽ", 63420), resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
