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
    public class Badges_fr {
        
        /// <summary>
        /// Created on first access through the getter and reused for every badge label this class
        /// returns.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null until set, so lookups follow the thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Never called, since every member is static; the attribute silences the uncalled-code
        /// rule.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Badges_fr() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Not locked. Parallel first calls may each build a manager, and the field keeps
                // the last one.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // Must match the manifest resource name without ".resources". A mismatch
                    // throws MissingManifestResourceException at the first lookup.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.Badges.fr", typeof(Badges_fr).Assembly);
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
                // Static, so this applies to all threads using Badges_fr. Null returns to
                // CurrentUICulture.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Badges.
        /// </summary>
        public static string TxtBadgesLabel {
            get {
                // The key must match the resx entry exactly, including case. A missing key returns
                // null, not an exception.
                return ResourceManager.GetString("TxtBadgesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous n&apos;avez plus de nouveaux badges.
        /// </summary>
        public static string TxtNoBadgesLabel {
            get {
                return ResourceManager.GetString("TxtNoBadgesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun badge TYP.
        /// </summary>
        public static string TxtNoWofBadgesLabel {
            get {
                return ResourceManager.GetString("TxtNoWofBadgesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le TYP a pour but de récompenser les participants qui partagent un contenu actif sur la plateforme. Vous bénéficiez d&apos;un TYP dès qu&apos;un utilisateur interagisse avec votre contenu partagé. Chaque contenu partagé possède son propre TYP.
        /// </summary>
        public static string TxtWofDescLabel {
            get {
                return ResourceManager.GetString("TxtWofDescLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contenu.
        /// </summary>
        public static string TxtWofNoContentLabel {
            get {
                return ResourceManager.GetString("TxtWofNoContentLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Participant.
        /// </summary>
        public static string TxtWofNoParticipantLabel {
            get {
                // Same text as TxtWofParticipantLabel but a distinct key, so the two can diverge.
                return ResourceManager.GetString("TxtWofNoParticipantLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Participant.
        /// </summary>
        public static string TxtWofParticipantLabel {
            get {
                return ResourceManager.GetString("TxtWofParticipantLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Participants.
        /// </summary>
        public static string TxtWofParticipantsLabel {
            get {
                // Plural counterpart of TxtWofParticipantLabel. This class returns fixed text and
                // never chooses between the two by count.
                return ResourceManager.GetString("TxtWofParticipantsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à TYP : Top Young Peoples.
        /// </summary>
        public static string TxtWofTitleLabel {
            get {
                // The short form "TYP" also appears in TxtNoWofBadgesLabel and TxtWofDescLabel.
                // Changing it here does not carry into those values.
                return ResourceManager.GetString("TxtWofTitleLabel", resourceCulture);
            }
        }
    }
}
