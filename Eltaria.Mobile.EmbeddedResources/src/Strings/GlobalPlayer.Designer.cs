namespace Eltaria.Mobile.EmbeddedResources.Strings {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public class GlobalPlayer {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal GlobalPlayer() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.GlobalPlayer", typeof(GlobalPlayer).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
