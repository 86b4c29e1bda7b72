namespace Eltaria.Mobile.EmbeddedResources.Strings {
    using System;
    
    
    /// <summary>
    ///   Klasa zasobu o określonym typie przeznaczona m.in. do wyszukiwania zlokalizowanych ciągów.
    /// </summary>
    // Ta klasa została automatycznie wygenerowana przez element StronglyTypedResourceBuilder
    // za pomocą narzędzia, takiego jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć składową, należy edytować plik ResX, a następnie ponownie uruchomić narzędzie ResGen
    // z opcją /str lub ponownie skompilować projekt programu VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Facets_nl {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Facets_nl() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie klasy ResourceManager używanej przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.Facets.nl", typeof(Facets_nl).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przesłania właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków przeszukiwania zasobów przy użyciu tej klasy zasobu o określonym typie.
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
        ///   Wyszukuje zlokalizowany ciąg znaków uzyskany ze strony External facebook&apos;s group exposes only the posts containing the tag [Eltaria].
        /// </summary>
        public static string ExternalFacetJoin {
            get {
                return ResourceManager.GetString("ExternalFacetJoin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków uzyskany ze strony Please reconnect to be able to access your content..
        /// </summary>
        public static string ExternalFacetReconnectTxt {
            get {
                return ResourceManager.GetString("ExternalFacetReconnectTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków uzyskany ze strony Categories.
        /// </summary>
        public static string FacetCategories {
            get {
                return ResourceManager.GetString("FacetCategories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków uzyskany ze strony Channels.
        /// </summary>
        public static string FacetChannels {
            get {
                return ResourceManager.GetString("FacetChannels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków uzyskany ze strony State.
        /// </summary>
        public static string FacetContentState {
            get {
                return ResourceManager.GetString("FacetContentState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków uzyskany ze strony Type.
        /// </summary>
        public static string FacetContentType {
            get {
                return ResourceManager.GetString("FacetContentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków uzyskany ze strony Display.
        /// </summary>
        public static string FacetDisplayType {
            get {
                return ResourceManager.GetString("FacetDisplayType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków uzyskany ze strony Target Network.
        /// </summary>
        public static string FacetTargetNetwork {
            get {
                return ResourceManager.GetString("FacetTargetNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków uzyskany ze strony Idea.
        /// </summary>
        public static string FilterIdea {
            get {
                return ResourceManager.GetString("FilterIdea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków uzyskany ze strony Polls.
        /// </summary>
        public static string FilterPolls {
            get {
                return ResourceManager.GetString("FilterPolls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków uzyskany ze strony Social Networks.
        /// </summary>
        public static string FilterSocialNetwork {
            get {
                return ResourceManager.GetString("FilterSocialNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków uzyskany ze strony Draft.
        /// </summary>
        public static string FilterStateDraft {
            get {
                return ResourceManager.GetString("FilterStateDraft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków uzyskany ze strony Processing.
        /// </summary>
        public static string FilterStateProcessing {
            get {
                return ResourceManager.GetString("FilterStateProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków uzyskany ze strony Processing error.
        /// </summary>
        public static string FilterStateProcessingError {
            get {
                return ResourceManager.GetString("FilterStateProcessingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków uzyskany ze strony Published.
        /// </summary>
        public static string FilterStatePublished {
            get {
                return ResourceManager.GetString("FilterStatePublished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków uzyskany ze strony Refused.
        /// </summary>
        public static string FilterStateRefused {
            get {
                return ResourceManager.GetString("FilterStateRefused", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków uzyskany ze strony Scheduled.
        /// </summary>
        public static string FilterStateScheduled {
            get {
                return ResourceManager.GetString("FilterStateScheduled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków uzyskany ze strony Waiting validation.
        /// </summary>
        public static string FilterStateWaitingValidation {
            get {
                return ResourceManager.GetString("FilterStateWaitingValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków uzyskany ze strony Shared Content.
        /// </summary>
        public static string FilterUgcLink {
            get {
                return ResourceManager.GetString("FilterUgcLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków uzyskany ze strony Written Content.
        /// </summary>
        public static string FilterUgcWrite {
            get {
                return ResourceManager.GetString("FilterUgcWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków uzyskany ze strony =&gt;&quot;&quot;.
        /// </summary>
        public static string TxtResult {
            get {
                return ResourceManager.GetString("TxtResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków uzyskany ze strony Results.
        /// </summary>
        public static string TxtResults {
            get {
                return ResourceManager.GetString("TxtResults", resourceCulture);
            }
        }
    }
}
