namespace Eltaria.Mobile.EmbeddedResources.Strings {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ShareControl_fr {
        
        /// <summary>
        /// This cache is separate from ShareControl's, even though the two classes expose the same
        /// keys.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null means lookups follow the thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ShareControl_fr() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Created on first lookup and then reused.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name ends in ".fr" as part of the resource name itself. The fr text
                    // therefore comes from this manifest resource, and culture fallback searches
                    // for names derived from "ShareControl.fr", not "ShareControl".
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.ShareControl.fr", typeof(ShareControl_fr).Assembly);
                    // The manager is stored only after it has been fully constructed.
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
            // Returns null unless a culture was assigned.
            get {
                return resourceCulture;
            }
            // Affects only this class; ShareControl keeps its own culture field.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// The key set mirrors ShareControl. A key added to only one .resx returns null from the
        /// other class.
        /// </summary>
        public static string TxtAssociateAccountLabel {
            get {
                return ResourceManager.GetString("TxtAssociateAccountLabel", resourceCulture);
            }
        }
        
        public static string TxtCancel {
            get {
                return ResourceManager.GetString("TxtCancel", resourceCulture);
            }
        }
        
        public static string TxtCmsNetworkName {
            get {
                return ResourceManager.GetString("TxtCmsNetworkName", resourceCulture);
            }
        }
        
        public static string TxtComment {
            get {
                return ResourceManager.GetString("TxtComment", resourceCulture);
            }
        }
        
        /// <summary>
        /// The singular form, paired with TxtCommentNumberPlural; the caller chooses between them
        /// by count.
        /// </summary>
        public static string TxtCommentNumber {
            get {
                return ResourceManager.GetString("TxtCommentNumber", resourceCulture);
            }
        }
        
        public static string TxtCommentNumberPlural {
            get {
                return ResourceManager.GetString("TxtCommentNumberPlural", resourceCulture);
            }
        }
        
        public static string TxtCopyInternalLinkNetworkName {
            get {
                return ResourceManager.GetString("TxtCopyInternalLinkNetworkName", resourceCulture);
            }
        }
        
        public static string TxtLike {
            get {
                return ResourceManager.GetString("TxtLike", resourceCulture);
            }
        }
        
        /// <summary>
        /// The singular form, paired with TxtLikeNumberPlural.
        /// </summary>
        public static string TxtLikeNumber {
            get {
                return ResourceManager.GetString("TxtLikeNumber", resourceCulture);
            }
        }
        
        public static string TxtLikeNumberPlural {
            get {
                return ResourceManager.GetString("TxtLikeNumberPlural", resourceCulture);
            }
        }
        
        public static string TxtNativeMobileNetworkName {
            get {
                return ResourceManager.GetString("TxtNativeMobileNetworkName", resourceCulture);
            }
        }
        
        public static string TxtNativeShareLabel {
            get {
                return ResourceManager.GetString("TxtNativeShareLabel", resourceCulture);
            }
        }
        
        public static string TxtNetworkNameScheduled {
            get {
                return ResourceManager.GetString("TxtNetworkNameScheduled", resourceCulture);
            }
        }
        
        public static string TxtNetworkReact {
            get {
                return ResourceManager.GetString("TxtNetworkReact", resourceCulture);
            }
        }
        
        public static string TxtReact {
            get {
                return ResourceManager.GetString("TxtReact", resourceCulture);
            }
        }
        
        public static string TxtRepost {
            get {
                return ResourceManager.GetString("TxtRepost", resourceCulture);
            }
        }
        
        public static string TxtShare {
            get {
                return ResourceManager.GetString("TxtShare", resourceCulture);
            }
        }
        
        public static string TxtShareEmail {
            get {
                return ResourceManager.GetString("TxtShareEmail", resourceCulture);
            }
        }
        
        public static string TxtShareHighlightedNetworkLabel {
            get {
                return ResourceManager.GetString("TxtShareHighlightedNetworkLabel", resourceCulture);
            }
        }
        
        public static string TxtShareInternalNetworkLabel {
            get {
                return ResourceManager.GetString("TxtShareInternalNetworkLabel", resourceCulture);
            }
        }
        
        public static string TxtShareOnNetworksLabel {
            get {
                return ResourceManager.GetString("TxtShareOnNetworksLabel", resourceCulture);
            }
        }
        
        public static string TxtShareOtherNetworkLabel {
            get {
                return ResourceManager.GetString("TxtShareOtherNetworkLabel", resourceCulture);
            }
        }
    }
}
