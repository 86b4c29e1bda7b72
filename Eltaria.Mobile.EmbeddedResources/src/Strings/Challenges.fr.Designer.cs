namespace Eltaria.Mobile.EmbeddedResources.Strings {
    /// <summary>
    ///   Une classe de ressource fortement typée, destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Challenges_fr {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Challenges_fr() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.Challenges.fr", typeof(Challenges_fr).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Vous n&apos;êtes pas éligible :.
        /// </summary>
        public static string TxtCampaignRestrictionLabel {
            get {
                return ResourceManager.GetString("TxtCampaignRestrictionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commence dans.
        /// </summary>
        public static string TxtChallengeBeginningInLabel {
            get {
                return ResourceManager.GetString("TxtChallengeBeginningInLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Jours restant.
        /// </summary>
        public static string TxtChallengeDaysRemainingLabel {
            get {
                return ResourceManager.GetString("TxtChallengeDaysRemainingLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Détail de challenge.
        /// </summary>
        public static string TxtChallengeDetailGeneralInfoTitle {
            get {
                return ResourceManager.GetString("TxtChallengeDetailGeneralInfoTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Participants.
        /// </summary>
        public static string TxtChallengeDetailParticipantsTitle {
            get {
                return ResourceManager.GetString("TxtChallengeDetailParticipantsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Points.
        /// </summary>
        public static string TxtChallengeDetailPointsLabel {
            get {
                return ResourceManager.GetString("TxtChallengeDetailPointsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Règles.
        /// </summary>
        public static string TxtChallengeDetailRulesTitle {
            get {
                return ResourceManager.GetString("TxtChallengeDetailRulesTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Top 10.
        /// </summary>
        public static string TxtChallengeDetailTop10Title {
            get {
                return ResourceManager.GetString("TxtChallengeDetailTop10Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fin dans.
        /// </summary>
        public static string TxtChallengeEndingInLabel {
            get {
                return ResourceManager.GetString("TxtChallengeEndingInLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heures restant.
        /// </summary>
        public static string TxtChallengeHoursRemainingLabel {
            get {
                return ResourceManager.GetString("TxtChallengeHoursRemainingLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Minutes restantes.
        /// </summary>
        public static string TxtChallengeMinutesRemainingLabel {
            get {
                return ResourceManager.GetString("TxtChallengeMinutesRemainingLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ce challenge n&apos;est plus disponible..
        /// </summary>
        public static string TxtChallengeUnavailableError {
            get {
                return ResourceManager.GetString("TxtChallengeUnavailableError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à contenu.
        /// </summary>
        public static string TxtContentLabel {
            get {
                return ResourceManager.GetString("TxtContentLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à contenus.
        /// </summary>
        public static string TxtContentsLabel {
            get {
                return ResourceManager.GetString("TxtContentsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Challenge en cours.
        /// </summary>
        public static string TxtCurrentChallengeTitle {
            get {
                return ResourceManager.GetString("TxtCurrentChallengeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Challenges terminés.
        /// </summary>
        public static string TxtEndedChallengesTitle {
            get {
                return ResourceManager.GetString("TxtEndedChallengesTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à objectifs.
        /// </summary>
        public static string TxtGoalsQuestion {
            get {
                return ResourceManager.GetString("TxtGoalsQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous n&apos;appartenez pas au(x) group(es) requis (peut être important)..
        /// </summary>
        public static string TxtGroupRestrictionBlockTitle {
            get {
                return ResourceManager.GetString("TxtGroupRestrictionBlockTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à N&apos;appartenez pas à un des groupes n&apos;autorisés :.
        /// </summary>
        public static string TxtGroupRestrictionTitle {
            get {
                return ResourceManager.GetString("TxtGroupRestrictionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Challenges en attente d&apos;acceptation.
        /// </summary>
        public static string TxtIncomingChallengesTitle {
            get {
                return ResourceManager.GetString("TxtIncomingChallengesTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à invitation.
        /// </summary>
        public static string TxtInvitationLabel {
            get {
                return ResourceManager.GetString("TxtInvitationLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à invitations.
        /// </summary>
        public static string TxtInvitationsLabel {
            get {
                return ResourceManager.GetString("TxtInvitationsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à like.
        /// </summary>
        public static string TxtLikeLabel {
            get {
                return ResourceManager.GetString("TxtLikeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à likes.
        /// </summary>
        public static string TxtLikesLabel {
            get {
                return ResourceManager.GetString("TxtLikesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous n&apos;avez plus de challenge en cours..
        /// </summary>
        public static string TxtNoChallengeLabel {
            get {
                return ResourceManager.GetString("TxtNoChallengeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune participants..
        /// </summary>
        public static string TxtNoParticipantsLabel {
            get {
                return ResourceManager.GetString("TxtNoParticipantsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à participant.
        /// </summary>
        public static string TxtNumberOfParticipantsLabel {
            get {
                return ResourceManager.GetString("TxtNumberOfParticipantsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à participants.
        /// </summary>
        public static string TxtNumberOfParticipantsLabelPlural {
            get {
                return ResourceManager.GetString("TxtNumberOfParticipantsLabelPlural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à point.
        /// </summary>
        public static string TxtPointLabel {
            get {
                return ResourceManager.GetString("TxtPointLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à points.
        /// </summary>
        public static string TxtPointsLabel {
            get {
                return ResourceManager.GetString("TxtPointsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Je veux participer.
        /// </summary>
        public static string TxtRegisterButtonLabel {
            get {
                return ResourceManager.GetString("TxtRegisterButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à restrictions.
        /// </summary>
        public static string TxtRestrictionsQuestion {
            get {
                return ResourceManager.GetString("TxtRestrictionsQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous n&apos;êtes pas éligible au campagne suivante :.
        /// </summary>
        public static string TxtSocialNetworkRestrictionWithCampaignLabel {
            get {
                return ResourceManager.GetString("TxtSocialNetworkRestrictionWithCampaignLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} et {1}.
        /// </summary>
        public static string TxtSportCompetitionStateLabel {
            get {
                return ResourceManager.GetString("TxtSportCompetitionStateLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ne plus afficher.
        /// </summary>
        public static string TxtWhatsUpDoNotShowButtonLabel {
            get {
                return ResourceManager.GetString("TxtWhatsUpDoNotShowButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à participant(e&apos;s).
        /// </summary>
        public static string TxtWhatsUpNumberOfParticipantsLabel {
            get {
                return ResourceManager.GetString("TxtWhatsUpNumberOfParticipantsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Me redemander plus tard.
        /// </summary>
        public static string TxtWhatsUpSeeLaterButtonLabel {
            get {
                return ResourceManager.GetString("TxtWhatsUpSeeLaterButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Montrer et participer.
        /// </summary>
        public static string TxtWhatsUpShowMoreButtonLabel {
            get {
                return ResourceManager.GetString("TxtWhatsUpShowMoreButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Disponible.
        /// </summary>
        public static string TxtWhatsUpStateAvailableLabel {
            get {
                return ResourceManager.GetString("TxtWhatsUpStateAvailableLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commencé.
        /// </summary>
        public static string TxtWhatsUpStateBegunLabel {
            get {
                return ResourceManager.GetString("TxtWhatsUpStateBegunLabel", resourceCulture);
            }
        }
    }
}
