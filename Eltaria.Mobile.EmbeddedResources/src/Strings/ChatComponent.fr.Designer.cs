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
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ChatComponent_fr
    {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ChatComponent_fr()
        {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    var temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.ChatComponent.fr", typeof(ChatComponent_fr).Assembly);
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
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Événements.
        /// </summary>
        public static string ChatTitleLabel {
            get {
                return ResourceManager.GetString("ChatTitleLabel", resourceCulture);
            }
        }
        
        public static string TxtAddMembersTitle {
            get {
                return ResourceManager.GetString("TxtAddMembersTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Est admin maintenant.
        /// </summary>
        public static string TxtAdminAddedLabel {
            get {
                return ResourceManager.GetString("TxtAdminAddedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à N&apos;est pas admin maintenant.
        /// </summary>
        public static string TxtAdminRemovedLabel {
            get {
                return ResourceManager.GetString("TxtAdminRemovedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Toutes les réactions.
        /// </summary>
        public static string TxtAllReactionsFilterLabel {
            get {
                return ResourceManager.GetString("TxtAllReactionsFilterLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Partager le lien du tchat.
        /// </summary>
        public static string TxtAndroidIntentChatShareLinkLabel {
            get {
                return ResourceManager.GetString("TxtAndroidIntentChatShareLinkLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Partager le lien.
        /// </summary>
        public static string TxtAndroidIntentShareLinkLabel {
            get {
                return ResourceManager.GetString("TxtAndroidIntentShareLinkLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélectionnez un média à associer à votre réponse.
        /// </summary>
        public static string TxtAnswerImageHintLabel {
            get {
                return ResourceManager.GetString("TxtAnswerImageHintLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réponse à.
        /// </summary>
        public static string TxtAnswerToLabel {
            get {
                return ResourceManager.GetString("TxtAnswerToLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier audio semble être introuvable.
        /// </summary>
        public static string TxtAudioFileNotFoundError {
            get {
                return ResourceManager.GetString("TxtAudioFileNotFoundError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier audio n&apos;a pas pu être lu.
        /// </summary>
        public static string TxtAudioGenericError {
            get {
                return ResourceManager.GetString("TxtAudioGenericError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Groupes de discussion.
        /// </summary>
        public static string TxtAvailableDiscussionGroupsLabel {
            get {
                return ResourceManager.GetString("TxtAvailableDiscussionGroupsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string TxtCancelDialogBtn {
            get {
                return ResourceManager.GetString("TxtCancelDialogBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Changer l&apos;image du groupe.
        /// </summary>
        public static string TxtChangeGroupImageDialogBtn {
            get {
                return ResourceManager.GetString("TxtChangeGroupImageDialogBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Changer le nom du groupe.
        /// </summary>
        public static string TxtChangeGroupNameDialogBtn {
            get {
                return ResourceManager.GetString("TxtChangeGroupNameDialogBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimé par un admin de la plateforme et un membre.
        /// </summary>
        public static string TxtChatMessageRemovedByPlatformAdminLabel {
            get {
                return ResourceManager.GetString("TxtChatMessageRemovedByPlatformAdminLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimé par un membre et un administrateur de la salle.
        /// </summary>
        public static string TxtChatMessageRemovedByRoomAdminLabel {
            get {
                return ResourceManager.GetString("TxtChatMessageRemovedByRoomAdminLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimé par vous-même.
        /// </summary>
        public static string TxtChatMessageRemovedByUserAsAdmin {
            get {
                return ResourceManager.GetString("TxtChatMessageRemovedByUserAsAdmin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimé par un membre.
        /// </summary>
        public static string TxtChatMessageRemovedByUserLabel {
            get {
                return ResourceManager.GetString("TxtChatMessageRemovedByUserLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;a supprimé.
        /// </summary>
        public static string TxtChatMessageRemovedHisMessageLabel {
            get {
                return ResourceManager.GetString("TxtChatMessageRemovedHisMessageLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Message supprimé.
        /// </summary>
        public static string TxtChatMessageRemovedLabel {
            get {
                return ResourceManager.GetString("TxtChatMessageRemovedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de désactiver la sourdine du tchat.
        /// </summary>
        public static string TxtChatMuteRoomDisabledFailed {
            get {
                return ResourceManager.GetString("TxtChatMuteRoomDisabledFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sourdine du tchat désactivée.
        /// </summary>
        public static string TxtChatMuteRoomDisabledSuccess {
            get {
                return ResourceManager.GetString("TxtChatMuteRoomDisabledSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;activer la sourdine du tchat.
        /// </summary>
        public static string TxtChatMuteRoomEnabledFailed {
            get {
                return ResourceManager.GetString("TxtChatMuteRoomEnabledFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sourdine du tchat activée.
        /// </summary>
        public static string TxtChatMuteRoomEnabledSuccess {
            get {
                return ResourceManager.GetString("TxtChatMuteRoomEnabledSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouveau message.
        /// </summary>
        public static string TxtChatNewMessageLabel {
            get {
                return ResourceManager.GetString("TxtChatNewMessageLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette conversation n&apos;a pas pu être épinglé.
        /// </summary>
        public static string TxtChatPinFailed {
            get {
                return ResourceManager.GetString("TxtChatPinFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La conversation a été épinglée.
        /// </summary>
        public static string TxtChatPinSuccess {
            get {
                return ResourceManager.GetString("TxtChatPinSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lu.
        /// </summary>
        public static string TxtChatReadLabel {
            get {
                return ResourceManager.GetString("TxtChatReadLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;image de conversation n&apos;a pas pu être modifiée.
        /// </summary>
        public static string TxtChatRoomImageUpdatedFailed {
            get {
                return ResourceManager.GetString("TxtChatRoomImageUpdatedFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;image de conversation a été modifiée.
        /// </summary>
        public static string TxtChatRoomImageUpdatedSuccess {
            get {
                return ResourceManager.GetString("TxtChatRoomImageUpdatedSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nom de conversation n&apos;a pas pu être modifié.
        /// </summary>
        public static string TxtChatRoomNameUpdatedFailed {
            get {
                return ResourceManager.GetString("TxtChatRoomNameUpdatedFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nom de conversation a été modifié.
        /// </summary>
        public static string TxtChatRoomNameUpdatedSuccess {
            get {
                return ResourceManager.GetString("TxtChatRoomNameUpdatedSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélectionner l&apos;extension d&apos;un autre outil.
        /// </summary>
        public static string TxtChatShareLinkExtensionSelector {
            get {
                return ResourceManager.GetString("TxtChatShareLinkExtensionSelector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Envoyer.
        /// </summary>
        public static string TxtChatShareLinkSendLabel {
            get {
                return ResourceManager.GetString("TxtChatShareLinkSendLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre message a été envoyé.
        /// </summary>
        public static string TxtChatShareLinkSentLabel {
            get {
                return ResourceManager.GetString("TxtChatShareLinkSentLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Partager ce tchat.
        /// </summary>
        public static string TxtChatShareLinkTitle {
            get {
                return ResourceManager.GetString("TxtChatShareLinkTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Écrivez un message descriptif.
        /// </summary>
        public static string TxtChatShareLinkWriteMessageHintLabel {
            get {
                return ResourceManager.GetString("TxtChatShareLinkWriteMessageHintLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Partager l&apos;email du tchat.
        /// </summary>
        public static string TxtChatShareSendingButtonLabel {
            get {
                return ResourceManager.GetString("TxtChatShareSendingButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La conversation n&apos;a pas pu être détachée.
        /// </summary>
        public static string TxtChatUnpinFailed {
            get {
                return ResourceManager.GetString("TxtChatUnpinFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La conversation a été détachée.
        /// </summary>
        public static string TxtChatUnpinSuccess {
            get {
                return ResourceManager.GetString("TxtChatUnpinSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non lu.
        /// </summary>
        public static string TxtChatUnReadLabel {
            get {
                return ResourceManager.GetString("TxtChatUnReadLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chat.
        /// </summary>
        public static string TxtCommentMenuChatTo {
            get {
                return ResourceManager.GetString("TxtCommentMenuChatTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conversations.
        /// </summary>
        public static string TxtConversationsLabel {
            get {
                return ResourceManager.GetString("TxtConversationsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Copier le message.
        /// </summary>
        public static string TxtCopyMessageLabel {
            get {
                return ResourceManager.GetString("TxtCopyMessageLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suivant.
        /// </summary>
        public static string TxtCreateChatRoomNextLabel {
            get {
                return ResourceManager.GetString("TxtCreateChatRoomNextLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Créer un groupe.
        /// </summary>
        public static string TxtCreateGroupTitle {
            get {
                return ResourceManager.GetString("TxtCreateGroupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Créer un nouveau groupe.
        /// </summary>
        public static string TxtCreateNewGroupLabel {
            get {
                return ResourceManager.GetString("TxtCreateNewGroupLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer.
        /// </summary>
        public static string TxtDeleteChooserBtn {
            get {
                return ResourceManager.GetString("TxtDeleteChooserBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Êtes-vous sûr de vouloir supprimer ce message ?.
        /// </summary>
        public static string TxtDeleteMessageConfirmLabel {
            get {
                return ResourceManager.GetString("TxtDeleteMessageConfirmLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Êtes-vous sûr de vouloir supprimer {0} messages ?.
        /// </summary>
        public static string TxtDeleteMessagesConfirmLabel {
            get {
                return ResourceManager.GetString("TxtDeleteMessagesConfirmLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nos groupes de discussion.
        /// </summary>
        public static string TxtDiscussionGroupsTitle {
            get {
                return ResourceManager.GetString("TxtDiscussionGroupsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifier.
        /// </summary>
        public static string TxtEditBtn {
            get {
                return ResourceManager.GetString("TxtEditBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &lt;b&gt;quelqu&apos;un&lt;/b&gt; vous a invité.
        /// </summary>
        public static string TxtEncryptedSomeoneInvitedYouLabel {
            get {
                return ResourceManager.GetString("TxtEncryptedSomeoneInvitedYouLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &lt;b&gt;Quelqu&apos;un&lt;/b&gt; a rejoint le tchat.
        /// </summary>
        public static string TxtEncryptedSomeoneJoinedLabel {
            get {
                return ResourceManager.GetString("TxtEncryptedSomeoneJoinedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous avez invité &lt;b&gt;quelqu&apos;un&lt;/b&gt;.
        /// </summary>
        public static string TxtEncryptedYouInvitedSomeoneLabel {
            get {
                return ResourceManager.GetString("TxtEncryptedYouInvitedSomeoneLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &lt;b&gt;Vous&lt;/b&gt; avez rejoint le tchat.
        /// </summary>
        public static string TxtEncryptedYouJoinedLabel {
            get {
                return ResourceManager.GetString("TxtEncryptedYouJoinedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier semble être trop grand.
        /// </summary>
        public static string TxtErrorFileSizeMessage {
            get {
                return ResourceManager.GetString("TxtErrorFileSizeMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le type de fichier ne convient pas à nos besoins.
        /// </summary>
        public static string TxtErrorFileTypeNotSupportedMessage {
            get {
                return ResourceManager.GetString("TxtErrorFileTypeNotSupportedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichiers.
        /// </summary>
        public static string TxtFilesChooserBtn {
            get {
                return ResourceManager.GetString("TxtFilesChooserBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélectionner.
        /// </summary>
        public static string TxtGifButtonDone {
            get {
                return ResourceManager.GetString("TxtGifButtonDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune correspondance pour :.
        /// </summary>
        public static string TxtGifSearchNoMatchesLabel {
            get {
                return ResourceManager.GetString("TxtGifSearchNoMatchesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Giphy.
        /// </summary>
        public static string TxtGiphyChooserBtn {
            get {
                return ResourceManager.GetString("TxtGiphyChooserBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Page de profil.
        /// </summary>
        public static string TxtGoToPublicProfileBtn {
            get {
                return ResourceManager.GetString("TxtGoToPublicProfileBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string TxtGroupNameCancelLabel {
            get {
                return ResourceManager.GetString("TxtGroupNameCancelLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Restorer.
        /// </summary>
        public static string TxtGroupNameResetLabel {
            get {
                return ResourceManager.GetString("TxtGroupNameResetLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Changement de nom du groupe.
        /// </summary>
        public static string TxtGroupNameTitle {
            get {
                return ResourceManager.GetString("TxtGroupNameTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valider.
        /// </summary>
        public static string TxtGroupNameValidateLabel {
            get {
                return ResourceManager.GetString("TxtGroupNameValidateLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cacher les messages systèmes.
        /// </summary>
        public static string TxtHideSystemMessagesLabel {
            get {
                return ResourceManager.GetString("TxtHideSystemMessagesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;historique des messages a été supprimé.
        /// </summary>
        public static string TxtHistoryRemovedLabel {
            get {
                return ResourceManager.GetString("TxtHistoryRemovedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Écrivez votre message ici.
        /// </summary>
        public static string TxtInputTextHintLabel {
            get {
                return ResourceManager.GetString("TxtInputTextHintLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette conversation est chiffré de bout en bout.
        /// </summary>
        public static string TxtIsEncryptedLabel {
            get {
                return ResourceManager.GetString("TxtIsEncryptedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rejoindre le groupe.
        /// </summary>
        public static string TxtJoinGroupBtn {
            get {
                return ResourceManager.GetString("TxtJoinGroupBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rejoindre des groupes de discussion.
        /// </summary>
        public static string TxtJoinGroupsBtn {
            get {
                return ResourceManager.GetString("TxtJoinGroupsBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activités.
        /// </summary>
        public static string TxtLastActivityLabel {
            get {
                return ResourceManager.GetString("TxtLastActivityLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Quitter.
        /// </summary>
        public static string TxtLeaveChatGroupBtn {
            get {
                return ResourceManager.GetString("TxtLeaveChatGroupBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Quitter le groupe.
        /// </summary>
        public static string TxtLeaveGroupBtn {
            get {
                return ResourceManager.GetString("TxtLeaveGroupBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Souhaitez-vous vraiment quitter le groupe ?.
        /// </summary>
        public static string TxtLeaveRoomDialogLabel {
            get {
                return ResourceManager.GetString("TxtLeaveRoomDialogLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non.
        /// </summary>
        public static string TxtLeaveRoomDialogNoBtn {
            get {
                return ResourceManager.GetString("TxtLeaveRoomDialogNoBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Oui.
        /// </summary>
        public static string TxtLeaveRoomDialogYesBtn {
            get {
                return ResourceManager.GetString("TxtLeaveRoomDialogYesBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Appuyez longuement sur un message pour voir des actions et accéder à des filtres.
        /// </summary>
        public static string TxtLongPressHelpLabel {
            get {
                return ResourceManager.GetString("TxtLongPressHelpLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nommer administrateur.
        /// </summary>
        public static string TxtMakeUserAdminBtn {
            get {
                return ResourceManager.GetString("TxtMakeUserAdminBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Membres.
        /// </summary>
        public static string TxtMembersLabel {
            get {
                return ResourceManager.GetString("TxtMembersLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Message copié.
        /// </summary>
        public static string TxtMessageCopiedLabel {
            get {
                return ResourceManager.GetString("TxtMessageCopiedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Détails du message.
        /// </summary>
        public static string TxtMessageDetailLabel {
            get {
                return ResourceManager.GetString("TxtMessageDetailLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le message n&apos;a pas pu être envoyé. Veuillez réessayer plus tard..
        /// </summary>
        public static string TxtMessageSendingFailedLabel {
            get {
                return ResourceManager.GetString("TxtMessageSendingFailedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mettre en sourdine la conversation.
        /// </summary>
        public static string TxtMuteChatBtn {
            get {
                return ResourceManager.GetString("TxtMuteChatBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pas de dialogue.
        /// </summary>
        public static string TxtNoDialogLabel {
            get {
                return ResourceManager.GetString("TxtNoDialogLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pas de message, vous êtes libre d&apos;en envoyer des nouveaux !.
        /// </summary>
        public static string TxtNoMessagesLabel {
            get {
                return ResourceManager.GetString("TxtNoMessagesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Autres actions.
        /// </summary>
        public static string TxtOtherActions {
            get {
                return ResourceManager.GetString("TxtOtherActions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Épingler le tchat.
        /// </summary>
        public static string TxtPinRoom {
            get {
                return ResourceManager.GetString("TxtPinRoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réactions.
        /// </summary>
        public static string TxtReactionsTitleLabel {
            get {
                return ResourceManager.GetString("TxtReactionsTitleLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer le message.
        /// </summary>
        public static string TxtRemoveMessageLabel {
            get {
                return ResourceManager.GetString("TxtRemoveMessageLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer l&apos;utilisateur.
        /// </summary>
        public static string TxtRemoveUserBtn {
            get {
                return ResourceManager.GetString("TxtRemoveUserBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Répondre.
        /// </summary>
        public static string TxtReplyButtonLabel {
            get {
                return ResourceManager.GetString("TxtReplyButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous répondez à quelqu&apos;un.
        /// </summary>
        public static string TxtReplyingToSomeoneLabel {
            get {
                return ResourceManager.GetString("TxtReplyingToSomeoneLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retirer les droits d&apos;administration.
        /// </summary>
        public static string TxtRevokeUserAdminRightsBtn {
            get {
                return ResourceManager.GetString("TxtRevokeUserAdminRightsBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Groupe créé par :.
        /// </summary>
        public static string TxtRoomCreatedByLabel {
            get {
                return ResourceManager.GetString("TxtRoomCreatedByLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &lt;b&gt;L&apos;image de conversation a été modifée&lt;/b&gt;.
        /// </summary>
        public static string TxtRoomPictureChangedLabel {
            get {
                return ResourceManager.GetString("TxtRoomPictureChangedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conversation renommée par :.
        /// </summary>
        public static string TxtRoomRenamedByLabel {
            get {
                return ResourceManager.GetString("TxtRoomRenamedByLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres.
        /// </summary>
        public static string TxtRoomSettings {
            get {
                return ResourceManager.GetString("TxtRoomSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rechercher une image animée.
        /// </summary>
        public static string TxtSearchGifHint {
            get {
                return ResourceManager.GetString("TxtSearchGifHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Récent.
        /// </summary>
        public static string TxtShareLinkRecentDialogLabel {
            get {
                return ResourceManager.GetString("TxtShareLinkRecentDialogLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisateurs disponibles.
        /// </summary>
        public static string TxtShareLinkUserslabel {
            get {
                return ResourceManager.GetString("TxtShareLinkUserslabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Afficher les messages systèmes.
        /// </summary>
        public static string TxtShowSystemMessagesLabel {
            get {
                return ResourceManager.GetString("TxtShowSystemMessagesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à a répondu à quelqu&apos;un.
        /// </summary>
        public static string TxtSomeoneAnsweredToSomeoneLabel {
            get {
                return ResourceManager.GetString("TxtSomeoneAnsweredToSomeoneLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à a répondu à votre message.
        /// </summary>
        public static string TxtSomeoneAnsweredYouLabel {
            get {
                return ResourceManager.GetString("TxtSomeoneAnsweredYouLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Quelqu&apos;un est en train d&apos;écrire.
        /// </summary>
        public static string TxtSomeoneIsTypingLabel {
            get {
                return ResourceManager.GetString("TxtSomeoneIsTypingLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Trois personnes sont en train d&apos;écrire.
        /// </summary>
        public static string TxtThreeOrMoreAreTypingLabel {
            get {
                return ResourceManager.GetString("TxtThreeOrMoreAreTypingLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aujourd&apos;hui.
        /// </summary>
        public static string TxtTodayLabel {
            get {
                return ResourceManager.GetString("TxtTodayLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Deux personnes sont en train d&apos;écrire.
        /// </summary>
        public static string TxtTwoPeopleAreTypingLabel {
            get {
                return ResourceManager.GetString("TxtTwoPeopleAreTypingLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;ouvrir ce message dans un visionneur externe..
        /// </summary>
        public static string TxtUnhandledMessage {
            get {
                return ResourceManager.GetString("TxtUnhandledMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activer les notifications.
        /// </summary>
        public static string TxtUnMuteChatBtn {
            get {
                return ResourceManager.GetString("TxtUnMuteChatBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Détacher le tchat.
        /// </summary>
        public static string TxtUnpinRoom {
            get {
                return ResourceManager.GetString("TxtUnpinRoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Messages non lus.
        /// </summary>
        public static string TxtUnreadMessagesLabel {
            get {
                return ResourceManager.GetString("TxtUnreadMessagesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Invité par :.
        /// </summary>
        public static string TxtUserInvitedByLabel {
            get {
                return ResourceManager.GetString("TxtUserInvitedByLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Administrateur.
        /// </summary>
        public static string TxtUserIsAdmin {
            get {
                return ResourceManager.GetString("TxtUserIsAdmin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à est arrivé.
        /// </summary>
        public static string TxtUserJoinedRoomLabel {
            get {
                return ResourceManager.GetString("TxtUserJoinedRoomLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Éjecté de la salle par :.
        /// </summary>
        public static string TxtUserKickedByLabel {
            get {
                return ResourceManager.GetString("TxtUserKickedByLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à a quitté la salle.
        /// </summary>
        public static string TxtUserLeftRoomLabel {
            get {
                return ResourceManager.GetString("TxtUserLeftRoomLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Envoi en cours.
        /// </summary>
        public static string TxtWaitingLabel {
            get {
                return ResourceManager.GetString("TxtWaitingLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Hier.
        /// </summary>
        public static string TxtYesterdayLabel {
            get {
                return ResourceManager.GetString("TxtYesterdayLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous avez répondu à quelqu&apos;un.
        /// </summary>
        public static string TxtYouAnsweredToSomeoneLabel {
            get {
                return ResourceManager.GetString("TxtYouAnsweredToSomeoneLabel", resourceCulture);
            }
        }
    }
}
