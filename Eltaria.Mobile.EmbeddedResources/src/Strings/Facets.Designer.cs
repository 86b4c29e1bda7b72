namespace Eltaria.Mobile.EmbeddedResources.Strings {
    using System;
    
    
    /// <summary>
    ///   Classe de ressource fortement typée destinée, entre autres choses, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Facets {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Facets() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.Facets", typeof(Facets).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        ///   Recherche une chaîne localisée semblable à External facebook&apos;s group exposes only the posts containing the tag [Eltaria].
        /// </summary>
        public static string ExternalFacetJoin {
            get {
                return ResourceManager.GetString("ExternalFacetJoin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Please reconnect to be able to access your content..
        /// </summary>
        public static string ExternalFacetReconnectTxt {
            get {
                return ResourceManager.GetString("ExternalFacetReconnectTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Categories.
        /// </summary>
        public static string FacetCategories {
            get {
                return ResourceManager.GetString("FacetCategories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Channels.
        /// </summary>
        public static string FacetChannels {
            get {
                return ResourceManager.GetString("FacetChannels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à State.
        /// </summary>
        public static string FacetContentState {
            get {
                return ResourceManager.GetString("FacetContentState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type.
        /// </summary>
        public static string FacetContentType {
            get {
                return ResourceManager.GetString("FacetContentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Display.
        /// </summary>
        public static string FacetDisplayType {
            get {
                return ResourceManager.GetString("FacetDisplayType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Social Networks.
        /// </summary>
        public static string FacetSocialNetworks {
            get {
                return ResourceManager.GetString("FacetSocialNetworks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Target Network.
        /// </summary>
        public static string FacetTargetNetwork {
            get {
                return ResourceManager.GetString("FacetTargetNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Idea.
        /// </summary>
        public static string FilterIdea {
            get {
                return ResourceManager.GetString("FilterIdea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Polls.
        /// </summary>
        public static string FilterPolls {
            get {
                return ResourceManager.GetString("FilterPolls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Social Networks.
        /// </summary>
        public static string FilterSocialNetwork {
            get {
                return ResourceManager.GetString("FilterSocialNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Draft.
        /// </summary>
        public static string FilterStateDraft {
            get {
                return ResourceManager.GetString("FilterStateDraft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Processing.
        /// </summary>
        public static string FilterStateProcessing {
            get {
                return ResourceManager.GetString("FilterStateProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Processing error.
        /// </summary>
        public static string FilterStateProcessingError {
            get {
                return ResourceManager.GetString("FilterStateProcessingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Published.
        /// </summary>
        public static string FilterStatePublished {
            get {
                return ResourceManager.GetString("FilterStatePublished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Refused.
        /// </summary>
        public static string FilterStateRefused {
            get {
                return ResourceManager.GetString("FilterStateRefused", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Scheduled.
        /// </summary>
        public static string FilterStateScheduled {
            get {
                return ResourceManager.GetString("FilterStateScheduled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Waiting validation.
        /// </summary>
        public static string FilterStateWaitingValidation {
            get {
                return ResourceManager.GetString("FilterStateWaitingValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Shared Content.
        /// </summary>
        public static string FilterUgcLink {
            get {
                return ResourceManager.GetString("FilterUgcLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Written Content.
        /// </summary>
        public static string FilterUgcWrite {
            get {
                return ResourceManager.GetString("FilterUgcWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à =&gt;&quot;&quot;.
        /// </summary>
        public static string TxtResult {
            get {
                return ResourceManager.GetString("TxtResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Results.
        /// </summary>
        public static string TxtResults {
            get {
                return ResourceManager.GetString("TxtResults", resourceCulture);
            }
        }
    }
}
