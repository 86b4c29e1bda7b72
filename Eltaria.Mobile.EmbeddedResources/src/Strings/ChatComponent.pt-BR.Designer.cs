namespace Eltaria.Mobile.EmbeddedResources.Strings {
  /// <summary>
  ///  Uma classe <see langword="strongly-typed"/> de recurso para pesquisar cadeias de caracteres localizadas.
  /// </summary>
  /// <remarks>
  ///   <para>A classe StronglyTypedResourceBuilder gerou essa classe automaticamente.</para>
  ///   <para>
  ///     Para adicionar ou remover um membro adicione um arquivo .ResX a esse projeto e re-execute o ResGen
  ///     com a opção /str ou reconstrua seu projeto VS.</para>
  /// </remarks>
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public class ChatComponent_pt_BR {
    /// <summary>
    /// Cached manager, created on the first read of ResourceManager and then reused by every string
    /// property below.
    /// </summary>
    private static global::System.Resources.ResourceManager resourceMan;
    
    /// <summary>
    /// Null until Culture is set. A null culture passed to GetString makes the manager use the
    /// current thread's CurrentUICulture.
    /// </summary>
    private static global::System.Globalization.CultureInfo resourceCulture;

    /// <summary>
    /// Internal so code outside this assembly cannot create instances. Every member is static, so
    /// an instance would hold no state.
    /// </summary>
    internal ChatComponent_pt_BR() {
    }

    /// <summary>
    ///  Retorna a instância de ResourceManager armazenada em cache usada por esta classe.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Resources.ResourceManager ResourceManager {
      // The check and the assignment are not locked, so two threads reading this at the same time
      // may each build a manager. Whichever is assigned last is kept, and later reads return that
      // one.
      get {
        // ReferenceEquals avoids any overloaded equality operator and compares only the reference.
        if (object.ReferenceEquals(resourceMan, null)) {
          // The base name must match the embedded resource's manifest name exactly, including the
          // "pt-BR" part. If the .resx is renamed or moved to another folder or namespace, the
          // string lookups below fail at runtime rather than at compile time. The resources are
          // loaded from the assembly that defines this class.
          global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.ChatComponent.pt-BR", typeof(ChatComponent_pt_BR).Assembly);
          // The new manager is stored only after it has been fully built, so a concurrent reader
          // sees either null or a complete manager.
          resourceMan = temp;
        }
        // Later calls skip creation and return the same cached manager.
        return resourceMan;
      }
    }
    
    /// <summary>
    ///  Substitui a propriedade CurrentUICulture do thread atual para todas as
    ///  pesquisas de recursos que usam essa classe de recurso fortemente tipado.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Globalization.CultureInfo Culture {
      // A null result means no override is set and lookups follow the thread's UI culture.
      get {
        return resourceCulture;
      }
      // The value is static, so setting it changes the culture for every caller on every thread,
      // not just the current one. Setting it back to null restores the default that follows the
      // thread's UI culture.
      set {
        // Properties read resourceCulture on each access, so a new value applies to the next
        // lookup. Strings fetched earlier keep their old text.
        resourceCulture = value;
      }
    }

    /// <summary>
    /// Every property below follows the same pattern. The quoted key must equal the entry name in
    /// the .resx, with the same case, and renaming the property alone does not change the key.
    /// GetString returns null when the key is absent from the resolved culture and all of its
    /// fallbacks, so callers get null rather than an exception for a missing entry.
    /// </summary>
    public static string ChatTitleLabel {
      get {
        // The resourceCulture passed here is read at call time, so the Culture override is
        // honoured on each access.
        return ResourceManager.GetString("ChatTitleLabel", resourceCulture);
      }
    }

    public static string TxtAddMembersTitle {
      get {
        return ResourceManager.GetString("TxtAddMembersTitle", resourceCulture);
      }
    }

    public static string TxtAdminAddedLabel {
      get {
        return ResourceManager.GetString("TxtAdminAddedLabel", resourceCulture);
      }
    }

    public static string TxtAdminRemovedLabel {
      get {
        return ResourceManager.GetString("TxtAdminRemovedLabel", resourceCulture);
      }
    }

    public static string TxtAllReactionsFilterLabel {
      get {
        return ResourceManager.GetString("TxtAllReactionsFilterLabel", resourceCulture);
      }
    }

    /// <summary>
    /// The key carries a platform word, but the lookup is identical to every other key and has no
    /// platform check.
    /// </summary>
    public static string TxtAndroidIntentChatShareLinkLabel {
      get {
        return ResourceManager.GetString("TxtAndroidIntentChatShareLinkLabel", resourceCulture);
      }
    }

    public static string TxtAndroidIntentShareLinkLabel {
      get {
        return ResourceManager.GetString("TxtAndroidIntentShareLinkLabel", resourceCulture);
      }
    }

    public static string TxtAnswerImageHintLabel {
      get {
        return ResourceManager.GetString("TxtAnswerImageHintLabel", resourceCulture);
      }
    }

    public static string TxtAnswerToLabel {
      get {
        return ResourceManager.GetString("TxtAnswerToLabel", resourceCulture);
      }
    }

    public static string TxtAudioFileNotFoundError {
      get {
        return ResourceManager.GetString("TxtAudioFileNotFoundError", resourceCulture);
      }
    }

    public static string TxtAudioGenericError {
      get {
        return ResourceManager.GetString("TxtAudioGenericError", resourceCulture);
      }
    }

    public static string TxtAvailableDiscussionGroupsLabel {
      get {
        return ResourceManager.GetString("TxtAvailableDiscussionGroupsLabel", resourceCulture);
      }
    }

    public static string TxtCancelDialogBtn {
      get {
        return ResourceManager.GetString("TxtCancelDialogBtn", resourceCulture);
      }
    }

    public static string TxtChangeGroupImageDialogBtn {
      get {
        return ResourceManager.GetString("TxtChangeGroupImageDialogBtn", resourceCulture);
      }
    }

    public static string TxtChangeGroupNameDialogBtn {
      get {
        return ResourceManager.GetString("TxtChangeGroupNameDialogBtn", resourceCulture);
      }
    }

    /// <summary>
    /// Several near-identical "removed" keys follow. Each is a separate .resx entry, so the wording
    /// for each kind of removal can be changed on its own.
    /// </summary>
    public static string TxtChatMessageRemovedByPlatformAdminLabel {
      get {
        return ResourceManager.GetString("TxtChatMessageRemovedByPlatformAdminLabel", resourceCulture);
      }
    }

    public static string TxtChatMessageRemovedByRoomAdminLabel {
      get {
        return ResourceManager.GetString("TxtChatMessageRemovedByRoomAdminLabel", resourceCulture);
      }
    }

    public static string TxtChatMessageRemovedByUserAsAdmin {
      get {
        return ResourceManager.GetString("TxtChatMessageRemovedByUserAsAdmin", resourceCulture);
      }
    }

    public static string TxtChatMessageRemovedByUserLabel {
      get {
        return ResourceManager.GetString("TxtChatMessageRemovedByUserLabel", resourceCulture);
      }
    }

    public static string TxtChatMessageRemovedHisMessageLabel {
      get {
        return ResourceManager.GetString("TxtChatMessageRemovedHisMessageLabel", resourceCulture);
      }
    }

    public static string TxtChatMessageRemovedLabel {
      get {
        return ResourceManager.GetString("TxtChatMessageRemovedLabel", resourceCulture);
      }
    }

    /// <summary>
    /// Failure and success texts for muting are separate keys, and enabling and disabling each have
    /// their own pair, so four entries must exist for the mute feature.
    /// </summary>
    public static string TxtChatMuteRoomDisabledFailed {
      get {
        return ResourceManager.GetString("TxtChatMuteRoomDisabledFailed", resourceCulture);
      }
    }

    public static string TxtChatMuteRoomDisabledSuccess {
      get {
        return ResourceManager.GetString("TxtChatMuteRoomDisabledSuccess", resourceCulture);
      }
    }

    public static string TxtChatMuteRoomEnabledFailed {
      get {
        return ResourceManager.GetString("TxtChatMuteRoomEnabledFailed", resourceCulture);
      }
    }

    public static string TxtChatMuteRoomEnabledSuccess {
      get {
        return ResourceManager.GetString("TxtChatMuteRoomEnabledSuccess", resourceCulture);
      }
    }

    public static string TxtChatNewMessageLabel {
      get {
        return ResourceManager.GetString("TxtChatNewMessageLabel", resourceCulture);
      }
    }

    /// <summary>
    /// Pin and unpin each have their own success and failure keys, and those are separate from the
    /// TxtPinRoom and TxtUnpinRoom button keys further down.
    /// </summary>
    public static string TxtChatPinFailed {
      get {
        return ResourceManager.GetString("TxtChatPinFailed", resourceCulture);
      }
    }

    public static string TxtChatPinSuccess {
      get {
        return ResourceManager.GetString("TxtChatPinSuccess", resourceCulture);
      }
    }

    public static string TxtChatReadLabel {
      get {
        return ResourceManager.GetString("TxtChatReadLabel", resourceCulture);
      }
    }

    public static string TxtChatRoomImageUpdatedFailed {
      get {
        return ResourceManager.GetString("TxtChatRoomImageUpdatedFailed", resourceCulture);
      }
    }

    public static string TxtChatRoomImageUpdatedSuccess {
      get {
        return ResourceManager.GetString("TxtChatRoomImageUpdatedSuccess", resourceCulture);
      }
    }

    public static string TxtChatRoomNameUpdatedFailed {
      get {
        return ResourceManager.GetString("TxtChatRoomNameUpdatedFailed", resourceCulture);
      }
    }

    public static string TxtChatRoomNameUpdatedSuccess {
      get {
        return ResourceManager.GetString("TxtChatRoomNameUpdatedSuccess", resourceCulture);
      }
    }

    public static string TxtChatShareLinkExtensionSelector {
      get {
        return ResourceManager.GetString("TxtChatShareLinkExtensionSelector", resourceCulture);
      }
    }

    public static string TxtChatShareLinkSendLabel {
      get {
        return ResourceManager.GetString("TxtChatShareLinkSendLabel", resourceCulture);
      }
    }

    public static string TxtChatShareLinkSentLabel {
      get {
        return ResourceManager.GetString("TxtChatShareLinkSentLabel", resourceCulture);
      }
    }

    public static string TxtChatShareLinkTitle {
      get {
        return ResourceManager.GetString("TxtChatShareLinkTitle", resourceCulture);
      }
    }

    public static string TxtChatShareLinkWriteMessageHintLabel {
      get {
        return ResourceManager.GetString("TxtChatShareLinkWriteMessageHintLabel", resourceCulture);
      }
    }

    public static string TxtChatShareSendingButtonLabel {
      get {
        return ResourceManager.GetString("TxtChatShareSendingButtonLabel", resourceCulture);
      }
    }

    public static string TxtChatUnpinFailed {
      get {
        return ResourceManager.GetString("TxtChatUnpinFailed", resourceCulture);
      }
    }

    public static string TxtChatUnpinSuccess {
      get {
        return ResourceManager.GetString("TxtChatUnpinSuccess", resourceCulture);
      }
    }

    /// <summary>
    /// The key spells "UnRead" with a capital R. The lookup is case-sensitive, so the .resx entry
    /// must use the same casing.
    /// </summary>
    public static string TxtChatUnReadLabel {
      get {
        return ResourceManager.GetString("TxtChatUnReadLabel", resourceCulture);
      }
    }

    public static string TxtCommentMenuChatTo {
      get {
        return ResourceManager.GetString("TxtCommentMenuChatTo", resourceCulture);
      }
    }

    public static string TxtConversationsLabel {
      get {
        return ResourceManager.GetString("TxtConversationsLabel", resourceCulture);
      }
    }

    public static string TxtCopyMessageLabel {
      get {
        return ResourceManager.GetString("TxtCopyMessageLabel", resourceCulture);
      }
    }

    public static string TxtCreateChatRoomNextLabel {
      get {
        return ResourceManager.GetString("TxtCreateChatRoomNextLabel", resourceCulture);
      }
    }

    public static string TxtCreateGroupTitle {
      get {
        return ResourceManager.GetString("TxtCreateGroupTitle", resourceCulture);
      }
    }

    public static string TxtCreateNewGroupLabel {
      get {
        return ResourceManager.GetString("TxtCreateNewGroupLabel", resourceCulture);
      }
    }

    public static string TxtDeleteChooserBtn {
      get {
        return ResourceManager.GetString("TxtDeleteChooserBtn", resourceCulture);
      }
    }

    public static string TxtDeleteMessageConfirmLabel {
      get {
        return ResourceManager.GetString("TxtDeleteMessageConfirmLabel", resourceCulture);
      }
    }

    /// <summary>
    /// Singular and plural confirmations are distinct keys ("Message" and "Messages"). Each returns
    /// its own text, and nothing in this class chooses between them.
    /// </summary>
    public static string TxtDeleteMessagesConfirmLabel {
      get {
        return ResourceManager.GetString("TxtDeleteMessagesConfirmLabel", resourceCulture);
      }
    }

    public static string TxtDiscussionGroupsTitle {
      get {
        return ResourceManager.GetString("TxtDiscussionGroupsTitle", resourceCulture);
      }
    }

    public static string TxtEditBtn {
      get {
        return ResourceManager.GetString("TxtEditBtn", resourceCulture);
      }
    }

    /// <summary>
    /// The four "Encrypted" keys differ only in who invited or joined. Each is looked up
    /// independently.
    /// </summary>
    public static string TxtEncryptedSomeoneInvitedYouLabel {
      get {
        return ResourceManager.GetString("TxtEncryptedSomeoneInvitedYouLabel", resourceCulture);
      }
    }

    public static string TxtEncryptedSomeoneJoinedLabel {
      get {
        return ResourceManager.GetString("TxtEncryptedSomeoneJoinedLabel", resourceCulture);
      }
    }

    public static string TxtEncryptedYouInvitedSomeoneLabel {
      get {
        return ResourceManager.GetString("TxtEncryptedYouInvitedSomeoneLabel", resourceCulture);
      }
    }

    public static string TxtEncryptedYouJoinedLabel {
      get {
        return ResourceManager.GetString("TxtEncryptedYouJoinedLabel", resourceCulture);
      }
    }

    public static string TxtErrorFileSizeMessage {
      get {
        return ResourceManager.GetString("TxtErrorFileSizeMessage", resourceCulture);
      }
    }

    public static string TxtErrorFileTypeNotSupportedMessage {
      get {
        return ResourceManager.GetString("TxtErrorFileTypeNotSupportedMessage", resourceCulture);
      }
    }

    public static string TxtFilesChooserBtn {
      get {
        return ResourceManager.GetString("TxtFilesChooserBtn", resourceCulture);
      }
    }

    public static string TxtGifButtonDone {
      get {
        return ResourceManager.GetString("TxtGifButtonDone", resourceCulture);
      }
    }

    public static string TxtGifSearchNoMatchesLabel {
      get {
        return ResourceManager.GetString("TxtGifSearchNoMatchesLabel", resourceCulture);
      }
    }

    public static string TxtGiphyChooserBtn {
      get {
        return ResourceManager.GetString("TxtGiphyChooserBtn", resourceCulture);
      }
    }

    public static string TxtGoToPublicProfileBtn {
      get {
        return ResourceManager.GetString("TxtGoToPublicProfileBtn", resourceCulture);
      }
    }

    public static string TxtGroupNameCancelLabel {
      get {
        return ResourceManager.GetString("TxtGroupNameCancelLabel", resourceCulture);
      }
    }

    public static string TxtGroupNameResetLabel {
      get {
        return ResourceManager.GetString("TxtGroupNameResetLabel", resourceCulture);
      }
    }

    public static string TxtGroupNameTitle {
      get {
        return ResourceManager.GetString("TxtGroupNameTitle", resourceCulture);
      }
    }

    public static string TxtGroupNameValidateLabel {
      get {
        return ResourceManager.GetString("TxtGroupNameValidateLabel", resourceCulture);
      }
    }

    public static string TxtHideSystemMessagesLabel {
      get {
        return ResourceManager.GetString("TxtHideSystemMessagesLabel", resourceCulture);
      }
    }

    public static string TxtHistoryRemovedLabel {
      get {
        return ResourceManager.GetString("TxtHistoryRemovedLabel", resourceCulture);
      }
    }

    public static string TxtInputTextHintLabel {
      get {
        return ResourceManager.GetString("TxtInputTextHintLabel", resourceCulture);
      }
    }

    public static string TxtIsEncryptedLabel {
      get {
        return ResourceManager.GetString("TxtIsEncryptedLabel", resourceCulture);
      }
    }

    /// <summary>
    /// TxtJoinGroupBtn and TxtJoinGroupsBtn differ by one letter. Each maps to its own entry, so a
    /// typo in either key string would silently return null instead of failing the build.
    /// </summary>
    public static string TxtJoinGroupBtn {
      get {
        return ResourceManager.GetString("TxtJoinGroupBtn", resourceCulture);
      }
    }

    public static string TxtJoinGroupsBtn {
      get {
        return ResourceManager.GetString("TxtJoinGroupsBtn", resourceCulture);
      }
    }

    public static string TxtLastActivityLabel {
      get {
        return ResourceManager.GetString("TxtLastActivityLabel", resourceCulture);
      }
    }

    /// <summary>
    /// TxtLeaveChatGroupBtn and TxtLeaveGroupBtn are separate keys with separate texts.
    /// </summary>
    public static string TxtLeaveChatGroupBtn {
      get {
        return ResourceManager.GetString("TxtLeaveChatGroupBtn", resourceCulture);
      }
    }

    public static string TxtLeaveGroupBtn {
      get {
        return ResourceManager.GetString("TxtLeaveGroupBtn", resourceCulture);
      }
    }

    public static string TxtLeaveRoomDialogLabel {
      get {
        return ResourceManager.GetString("TxtLeaveRoomDialogLabel", resourceCulture);
      }
    }

    public static string TxtLeaveRoomDialogNoBtn {
      get {
        return ResourceManager.GetString("TxtLeaveRoomDialogNoBtn", resourceCulture);
      }
    }

    public static string TxtLeaveRoomDialogYesBtn {
      get {
        return ResourceManager.GetString("TxtLeaveRoomDialogYesBtn", resourceCulture);
      }
    }

    public static string TxtLongPressHelpLabel {
      get {
        return ResourceManager.GetString("TxtLongPressHelpLabel", resourceCulture);
      }
    }

    public static string TxtMakeUserAdminBtn {
      get {
        return ResourceManager.GetString("TxtMakeUserAdminBtn", resourceCulture);
      }
    }

    public static string TxtMembersLabel {
      get {
        return ResourceManager.GetString("TxtMembersLabel", resourceCulture);
      }
    }

    public static string TxtMessageCopiedLabel {
      get {
        return ResourceManager.GetString("TxtMessageCopiedLabel", resourceCulture);
      }
    }

    public static string TxtMessageDetailLabel {
      get {
        return ResourceManager.GetString("TxtMessageDetailLabel", resourceCulture);
      }
    }

    public static string TxtMessageSendingFailedLabel {
      get {
        return ResourceManager.GetString("TxtMessageSendingFailedLabel", resourceCulture);
      }
    }

    public static string TxtMuteChatBtn {
      get {
        return ResourceManager.GetString("TxtMuteChatBtn", resourceCulture);
      }
    }

    public static string TxtNoDialogLabel {
      get {
        return ResourceManager.GetString("TxtNoDialogLabel", resourceCulture);
      }
    }

    public static string TxtNoMessagesLabel {
      get {
        return ResourceManager.GetString("TxtNoMessagesLabel", resourceCulture);
      }
    }

    public static string TxtOtherActions {
      get {
        return ResourceManager.GetString("TxtOtherActions", resourceCulture);
      }
    }

    public static string TxtPinRoom {
      get {
        return ResourceManager.GetString("TxtPinRoom", resourceCulture);
      }
    }

    public static string TxtReactionsTitleLabel {
      get {
        return ResourceManager.GetString("TxtReactionsTitleLabel", resourceCulture);
      }
    }

    public static string TxtRemoveMessageLabel {
      get {
        return ResourceManager.GetString("TxtRemoveMessageLabel", resourceCulture);
      }
    }

    public static string TxtRemoveUserBtn {
      get {
        return ResourceManager.GetString("TxtRemoveUserBtn", resourceCulture);
      }
    }

    public static string TxtReplyButtonLabel {
      get {
        return ResourceManager.GetString("TxtReplyButtonLabel", resourceCulture);
      }
    }

    public static string TxtReplyingToSomeoneLabel {
      get {
        return ResourceManager.GetString("TxtReplyingToSomeoneLabel", resourceCulture);
      }
    }

    public static string TxtRevokeUserAdminRightsBtn {
      get {
        return ResourceManager.GetString("TxtRevokeUserAdminRightsBtn", resourceCulture);
      }
    }

    public static string TxtRoomCreatedByLabel {
      get {
        return ResourceManager.GetString("TxtRoomCreatedByLabel", resourceCulture);
      }
    }

    public static string TxtRoomPictureChangedLabel {
      get {
        return ResourceManager.GetString("TxtRoomPictureChangedLabel", resourceCulture);
      }
    }

    public static string TxtRoomRenamedByLabel {
      get {
        return ResourceManager.GetString("TxtRoomRenamedByLabel", resourceCulture);
      }
    }

    public static string TxtRoomSettings {
      get {
        return ResourceManager.GetString("TxtRoomSettings", resourceCulture);
      }
    }

    public static string TxtSearchGifHint {
      get {
        return ResourceManager.GetString("TxtSearchGifHint", resourceCulture);
      }
    }

    public static string TxtShareLinkRecentDialogLabel {
      get {
        return ResourceManager.GetString("TxtShareLinkRecentDialogLabel", resourceCulture);
      }
    }

    /// <summary>
    /// The key ends in a lowercase "label". It must stay as written to match the .resx entry.
    /// </summary>
    public static string TxtShareLinkUserslabel {
      get {
        return ResourceManager.GetString("TxtShareLinkUserslabel", resourceCulture);
      }
    }

    public static string TxtShowSystemMessagesLabel {
      get {
        return ResourceManager.GetString("TxtShowSystemMessagesLabel", resourceCulture);
      }
    }

    public static string TxtSomeoneAnsweredToSomeoneLabel {
      get {
        return ResourceManager.GetString("TxtSomeoneAnsweredToSomeoneLabel", resourceCulture);
      }
    }

    public static string TxtSomeoneAnsweredYouLabel {
      get {
        return ResourceManager.GetString("TxtSomeoneAnsweredYouLabel", resourceCulture);
      }
    }

    /// <summary>
    /// The three typing keys (someone, two people, three or more) are independent lookups. This
    /// class does not count anyone; picking one by the number of typists is left to the caller.
    /// </summary>
    public static string TxtSomeoneIsTypingLabel {
      get {
        return ResourceManager.GetString("TxtSomeoneIsTypingLabel", resourceCulture);
      }
    }

    public static string TxtThreeOrMoreAreTypingLabel {
      get {
        return ResourceManager.GetString("TxtThreeOrMoreAreTypingLabel", resourceCulture);
      }
    }

    public static string TxtTodayLabel {
      get {
        return ResourceManager.GetString("TxtTodayLabel", resourceCulture);
      }
    }

    public static string TxtTwoPeopleAreTypingLabel {
      get {
        return ResourceManager.GetString("TxtTwoPeopleAreTypingLabel", resourceCulture);
      }
    }

    public static string TxtUnhandledMessage {
      get {
        return ResourceManager.GetString("TxtUnhandledMessage", resourceCulture);
      }
    }

    /// <summary>
    /// The key spells "UnMute" with a capital M, unlike "Unpin" below. The case must match the
    /// .resx entry.
    /// </summary>
    public static string TxtUnMuteChatBtn {
      get {
        return ResourceManager.GetString("TxtUnMuteChatBtn", resourceCulture);
      }
    }

    public static string TxtUnpinRoom {
      get {
        return ResourceManager.GetString("TxtUnpinRoom", resourceCulture);
      }
    }

    public static string TxtUnreadMessagesLabel {
      get {
        return ResourceManager.GetString("TxtUnreadMessagesLabel", resourceCulture);
      }
    }

    public static string TxtUserInvitedByLabel {
      get {
        return ResourceManager.GetString("TxtUserInvitedByLabel", resourceCulture);
      }
    }

    public static string TxtUserIsAdmin {
      get {
        return ResourceManager.GetString("TxtUserIsAdmin", resourceCulture);
      }
    }

    public static string TxtUserJoinedRoomLabel {
      get {
        return ResourceManager.GetString("TxtUserJoinedRoomLabel", resourceCulture);
      }
    }

    public static string TxtUserKickedByLabel {
      get {
        return ResourceManager.GetString("TxtUserKickedByLabel", resourceCulture);
      }
    }

    public static string TxtUserLeftRoomLabel {
      get {
        return ResourceManager.GetString("TxtUserLeftRoomLabel", resourceCulture);
      }
    }

    public static string TxtWaitingLabel {
      get {
        return ResourceManager.GetString("TxtWaitingLabel", resourceCulture);
      }
    }

    public static string TxtYesterdayLabel {
      get {
        return ResourceManager.GetString("TxtYesterdayLabel", resourceCulture);
      }
    }

    public static string TxtYouAnsweredToSomeoneLabel {
      get {
        return ResourceManager.GetString("TxtYouAnsweredToSomeoneLabel", resourceCulture);
      }
    }
  }
}
