namespace Garbebex.Apps.TrayFeeder.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Garbebex.Apps.TrayFeeder.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Icon Feeds1 {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("Feeds1")));
            }
        }
        
        internal static System.Drawing.Icon Feeds2 {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("Feeds2")));
            }
        }
        
        internal static System.Drawing.Icon Feeds3 {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("Feeds3")));
            }
        }
        
        internal static System.Drawing.Icon Feeds4 {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("Feeds4")));
            }
        }
    }
}
