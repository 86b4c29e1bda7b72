namespace Eltaria.Mobile.EmbeddedResources.Strings {
    using System;
    
    
    /// <summary>
    ///   Classe di risorse tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // StronglyTypedResourceBuilder l'ha generato automaticamente mediante uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Facets_it {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Facets_it() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.Facets.it", typeof(Facets_it).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte
        ///   le ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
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
        ///   Cerca una stringa localizzata simile a External facebook&apos;s group exposes only the posts containing the tag [Eltaria].
        /// </summary>
        public static string ExternalFacetJoin {
            get {
                return ResourceManager.GetString("ExternalFacetJoin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Please reconnect to be able to access your content..
        /// </summary>
        public static string ExternalFacetReconnectTxt {
            get {
                return ResourceManager.GetString("ExternalFacetReconnectTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Categories.
        /// </summary>
        public static string FacetCategories {
            get {
                return ResourceManager.GetString("FacetCategories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Channels.
        /// </summary>
        public static string FacetChannels {
            get {
                return ResourceManager.GetString("FacetChannels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a State.
        /// </summary>
        public static string FacetContentState {
            get {
                return ResourceManager.GetString("FacetContentState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Type.
        /// </summary>
        public static string FacetContentType {
            get {
                return ResourceManager.GetString("FacetContentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Display.
        /// </summary>
        public static string FacetDisplayType {
            get {
                return ResourceManager.GetString("FacetDisplayType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Target Network.
        /// </summary>
        public static string FacetTargetNetwork {
            get {
                return ResourceManager.GetString("FacetTargetNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Idea.
        /// </summary>
        public static string FilterIdea {
            get {
                return ResourceManager.GetString("FilterIdea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Polls.
        /// </summary>
        public static string FilterPolls {
            get {
                return ResourceManager.GetString("FilterPolls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Social Networks.
        /// </summary>
        public static string FilterSocialNetwork {
            get {
                return ResourceManager.GetString("FilterSocialNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Draft.
        /// </summary>
        public static string FilterStateDraft {
            get {
                return ResourceManager.GetString("FilterStateDraft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Processing.
        /// </summary>
        public static string FilterStateProcessing {
            get {
                return ResourceManager.GetString("FilterStateProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Processing error.
        /// </summary>
        public static string FilterStateProcessingError {
            get {
                return ResourceManager.GetString("FilterStateProcessingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Published.
        /// </summary>
        public static string FilterStatePublished {
            get {
                return ResourceManager.GetString("FilterStatePublished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Refused.
        /// </summary>
        public static string FilterStateRefused {
            get {
                return ResourceManager.GetString("FilterStateRefused", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scheduled.
        /// </summary>
        public static string FilterStateScheduled {
            get {
                return ResourceManager.GetString("FilterStateScheduled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Waiting validation.
        /// </summary>
        public static string FilterStateWaitingValidation {
            get {
                return ResourceManager.GetString("FilterStateWaitingValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Shared Content.
        /// </summary>
        public static string FilterUgcLink {
            get {
                return ResourceManager.GetString("FilterUgcLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Written Content.
        /// </summary>
        public static string FilterUgcWrite {
            get {
                return ResourceManager.GetString("FilterUgcWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a =&gt;&quot;&quot;.
        /// </summary>
        public static string TxtResult {
            get {
                return ResourceManager.GetString("TxtResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Results.
        /// </summary>
        public static string TxtResults {
            get {
                return ResourceManager.GetString("TxtResults", resourceCulture);
            }
        }
    }
}
