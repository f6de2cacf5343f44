namespace CalnoMex.Properties {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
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
                    resourceMan = new global::System.Resources.ResourceManager("CalnoMex.Properties.Resources", typeof(Resources).Assembly);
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
        
        private static global::System.Drawing.Bitmap GetBitmap(string name) {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(name, resourceCulture)));
        }
        
        internal static global::System.Drawing.Bitmap _1403_Globe {
            get { return GetBitmap("_1403_Globe"); }
        }
        
        internal static global::System.Drawing.Bitmap EvraroDisplay_Arrow_Down {
            get { return GetBitmap("EvraroDisplay_Arrow_Down"); }
        }
        
        internal static global::System.Drawing.Bitmap EvraroDisplay_Arrow_Up {
            get { return GetBitmap("EvraroDisplay_Arrow_Up"); }
        }
        
        internal static global::System.Drawing.Bitmap Logo_Serial {
            get { return GetBitmap("Logo_Serial"); }
        }
        
        internal static global::System.Drawing.Bitmap Move {
            get { return GetBitmap("Move"); }
        }
        
        internal static global::System.Drawing.Bitmap Settings {
            get { return GetBitmap("Settings"); }
        }
        
        internal static global::System.Drawing.Bitmap VideoCamera {
            get { return GetBitmap("VideoCamera"); }
        }
    }
}
