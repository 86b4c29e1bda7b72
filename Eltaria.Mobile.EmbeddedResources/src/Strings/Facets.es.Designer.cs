namespace Eltaria.Mobile.EmbeddedResources.Strings {
    using System;
    
    
    /// <summary>
    ///   Clase de recurso fuertemente tipado para buscar cadenas traducidas, etc.
    /// </summary>
    // StronglyTypedResourceBuilder generó automáticamente esta clase
    // a través de una herramienta como ResGen o Visual Studio.
    // Para agregar o quitar un miembro, edite el archivo .ResX y, luego, vuelva a ejecutar ResGen
    // con la opción /str o recompile su proyecto de VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Facets_es {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Facets_es() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.Facets.es", typeof(Facets_es).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External facebook&apos;s group exposes only the posts containing the tag [Eltaria].
        /// </summary>
        public static string ExternalFacetJoin {
            get {
                return ResourceManager.GetString("ExternalFacetJoin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please reconnect to be able to access your content..
        /// </summary>
        public static string ExternalFacetReconnectTxt {
            get {
                return ResourceManager.GetString("ExternalFacetReconnectTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Categories.
        /// </summary>
        public static string FacetCategories {
            get {
                return ResourceManager.GetString("FacetCategories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channels.
        /// </summary>
        public static string FacetChannels {
            get {
                return ResourceManager.GetString("FacetChannels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to State.
        /// </summary>
        public static string FacetContentState {
            get {
                return ResourceManager.GetString("FacetContentState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string FacetContentType {
            get {
                return ResourceManager.GetString("FacetContentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display.
        /// </summary>
        public static string FacetDisplayType {
            get {
                return ResourceManager.GetString("FacetDisplayType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target Network.
        /// </summary>
        public static string FacetTargetNetwork {
            get {
                return ResourceManager.GetString("FacetTargetNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Idea.
        /// </summary>
        public static string FilterIdea {
            get {
                return ResourceManager.GetString("FilterIdea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Polls.
        /// </summary>
        public static string FilterPolls {
            get {
                return ResourceManager.GetString("FilterPolls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Social Networks.
        /// </summary>
        public static string FilterSocialNetwork {
            get {
                return ResourceManager.GetString("FilterSocialNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Draft.
        /// </summary>
        public static string FilterStateDraft {
            get {
                return ResourceManager.GetString("FilterStateDraft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Processing.
        /// </summary>
        public static string FilterStateProcessing {
            get {
                return ResourceManager.GetString("FilterStateProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Processing error.
        /// </summary>
        public static string FilterStateProcessingError {
            get {
                return ResourceManager.GetString("FilterStateProcessingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Published.
        /// </summary>
        public static string FilterStatePublished {
            get {
                return ResourceManager.GetString("FilterStatePublished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refused.
        /// </summary>
        public static string FilterStateRefused {
            get {
                return ResourceManager.GetString("FilterStateRefused", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scheduled.
        /// </summary>
        public static string FilterStateScheduled {
            get {
                return ResourceManager.GetString("FilterStateScheduled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting validation.
        /// </summary>
        public static string FilterStateWaitingValidation {
            get {
                return ResourceManager.GetString("FilterStateWaitingValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shared Content.
        /// </summary>
        public static string FilterUgcLink {
            get {
                return ResourceManager.GetString("FilterUgcLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Written Content.
        /// </summary>
        public static string FilterUgcWrite {
            get {
                return ResourceManager.GetString("FilterUgcWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to =&gt;&quot;&quot;.
        /// </summary>
        public static string TxtResult {
            get {
                return ResourceManager.GetString("TxtResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Results.
        /// </summary>
        public static string TxtResults {
            get {
                return ResourceManager.GetString("TxtResults", resourceCulture);
            }
        }
    }
}
