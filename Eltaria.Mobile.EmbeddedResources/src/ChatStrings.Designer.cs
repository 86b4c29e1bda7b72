namespace Eltaria.Mobile.EmbeddedResources;

  public static class ChatStrings
  {
      static string GetString(string value)
      {
          return Eltaria.Mobile.EmbeddedResources.Strings.ChatComponent
                  .ResourceManager.GetString(
                      value,
                      System.Globalization.CultureInfo.CurrentUICulture);
      }
          
      public static string TxtInputTextHintLabel
      {
          get
          {
              return GetString("TxtInputTextHintLabel");
          }
      }
      public static string TxtYesterdayLabel
      {
          get
          {
              return GetString("TxtYesterdayLabel");
          }
      }
      public static string TxtTodayLabel
      {
          get
          {
              return GetString("TxtTodayLabel");
          }
      }
      public static string TxtUnreadMessagesLabel
      {
          get
          {
              return GetString("TxtUnreadMessagesLabel");
          }
      }

      public static string ChatTitleLabel
      {
          get
          {
              return GetString("ChatTitleLabel");
          }
      }

      public static string TxtAvailableDiscussionGroupsLabel
      {
          get
          {
              return GetString("TxtAvailableDiscussionGroupsLabel");
          }
      }

      public static string TxtConversationsLabel
      {
          get
          {
              return GetString("TxtConversationsLabel");
          }
      }
      
      public static string TxtDeleteMessagesConfirmLabel
      {
          get
          {
              return GetString("TxtDeleteMessagesConfirmLabel");
          }
      }
      public static string TxtDeleteMessageConfirmLabel
      {
          get
          {
              return GetString("TxtDeleteMessageConfirmLabel");
          }
      }
      public static string TxtMessageSendingFailedLabel
      {
          get
          {
              return GetString("TxtMessageSendingFailedLabel");
          }
      }
      public static string TxtLongPressHelpLabel
      {
          get
          {
              return GetString("TxtLongPressHelpLabel");
          }
      }
      public static string TxtMessageCopiedLabel
      {
          get
          {
              return GetString("TxtMessageCopiedLabel");
          }
      }
      public static string TxtRemoveMessageLabel
      {
          get
          {
              return GetString("TxtRemoveMessageLabel");
          }
      }
      public static string TxtCopyMessageLabel
      {
          get
          {
              return GetString("TxtCopyMessageLabel");
          }
      }
      public static string TxtMessageDetailLabel
      {
          get
          {
              return GetString("TxtMessageDetailLabel");
          }
      }
      public static string TxtReactionsTitleLabel
      {
          get
          {
              return GetString("TxtReactionsTitleLabel");
          }
      }
      public static string TxtAllReactionsFilterLabel
      {
          get
          {
              return GetString("TxtAllReactionsFilterLabel");
          }
      }
      public static string TxtCreateChatRoomNextLabel
      {
          get
          {
              return GetString("TxtCreateChatRoomNextLabel");
          }
      }
      public static string TxtRoomCreatedByLabel
      {
          get
          {
              return GetString("TxtRoomCreatedByLabel");
          }
      }
      public static string TxtUserInvitedByLabel
      {
          get
          {
              return GetString("TxtUserInvitedByLabel");
          }
      }
      public static string TxtUserKickedByLabel
      {
          get
          {
              return GetString("TxtUserKickedByLabel");
          }
      }
      public static string TxtRoomRenamedByLabel
      {
          get
          {
              return GetString("TxtRoomRenamedByLabel");
          }
      }
      public static string TxtCreateGroupTitle
      {
          get
          {
              return GetString("TxtCreateGroupTitle");
          }
      }
      public static string TxtGroupNameTitle
      {
          get
          {
              return GetString("TxtGroupNameTitle");
          }
      }
      public static string TxtAddMembersTitle
      {
          get
          {
              return GetString("TxtAddMembersTitle");
          }
      }
      public static string TxtMuteChatBtn
      {
          get
          {
              return GetString("TxtMuteChatBtn");
          }
      }
      public static string TxtUnMuteChatBtn
      {
          get
          {
              return GetString("TxtUnMuteChatBtn");
          }
      }
      public static string TxtLeaveChatGroupBtn
      {
          get
          {
              return GetString("TxtLeaveChatGroupBtn");
          }
      }
      public static string TxtMembersLabel
      {
          get
          {
              return GetString("TxtMembersLabel");
          }
      }
      public static string TxtEditBtn
      {
          get
          {
              return GetString("TxtEditBtn");
          }
      }
      public static string TxtChangeGroupNameDialogBtn
      {
          get
          {
              return GetString("TxtChangeGroupNameDialogBtn");
          }
      }
      public static string TxtChangeGroupImageDialogBtn
      {
          get
          {
              return GetString("TxtChangeGroupImageDialogBtn");
          }
      }
      public static string TxtCancelDialogBtn
      {
          get
          {
              return GetString("TxtCancelDialogBtn");
          }
      }
      public static string TxtNoDialogLabel
      {
          get
          {
              return GetString("TxtNoDialogLabel");
          }
      }
      public static string TxtNoMessagesLabel
      {
          get
          {
              return GetString("TxtNoMessagesLabel");
          }
      }
      public static string TxtLastActivityLabel
      {
          get
          {
              return GetString("TxtLastActivityLabel");
          }
      }
      public static string TxtLeaveRoomDialogLabel
      {
          get
          {
              return GetString("TxtLeaveRoomDialogLabel");
          }
      }
      public static string TxtLeaveRoomDialogYesBtn
      {
          get
          {
              return GetString("TxtLeaveRoomDialogYesBtn");
          }
      }
      public static string TxtLeaveRoomDialogNoBtn
      {
          get
          {
              return GetString("TxtLeaveRoomDialogNoBtn");
          }
      }
      public static string TxtRoomPictureChangedLabel
      {
          get
          {
              return GetString("TxtRoomPictureChangedLabel");
          }
      }
      public static string TxtShowSystemMessagesLabel
      {
          get
          {
              return GetString("TxtShowSystemMessagesLabel");
          }
      }
      public static string TxtHideSystemMessagesLabel
      {
          get
          {
              return GetString("TxtHideSystemMessagesLabel");
          }
      }
      public static string TxtCreateNewGroupLabel
      {
          get
          {
              return GetString("TxtCreateNewGroupLabel");
          }
      }
      public static string TxtChatShareLinkTitle
      {
          get
          {
              return GetString("TxtChatShareLinkTitle");
          }
      }
      public static string TxtChatShareLinkWriteMessageHintLabel
      {
          get
          {
              return GetString("TxtChatShareLinkWriteMessageHintLabel");
          }
      }

      public static string TxtShareLinkRecentDialogLabel
      {
          get
          {
              return GetString("TxtShareLinkRecentDialogLabel");
          }
      }
      public static string TxtShareLinkUserslabel
      {
          get
          {
              return GetString("TxtShareLinkUserslabel");
          }
      }
      public static string TxtChatShareLinkSendLabel
      {
          get
          {
              return GetString("TxtChatShareLinkSendLabel");
          }
      }
      public static string TxtChatShareLinkSentLabel
      {
          get
          {
              return GetString("TxtChatShareLinkSentLabel");
          }
      }
      public static string TxtChatShareLinkExtensionSelector
      {
          get
          {
              return GetString("TxtChatShareLinkExtensionSelector");
          }
      }
      public static string TxtChatRoomNameUpdatedSuccess
      {
          get
          {
              return GetString("TxtChatRoomNameUpdatedSuccess");
          }
      }
      public static string TxtChatRoomNameUpdatedFailed
      {
          get
          {
              return GetString("TxtChatRoomNameUpdatedFailed");
          }
      }
      public static string TxtChatMuteRoomEnabledSuccess
      {
          get
          {
              return GetString("TxtChatMuteRoomEnabledSuccess");
          }
      }
      public static string TxtChatMuteRoomDisabledSuccess
      {
          get
          {
              return GetString("TxtChatMuteRoomDisabledSuccess");
          }
      }
      public static string TxtChatMuteRoomEnabledFailed
      {
          get
          {
              return GetString("TxtChatMuteRoomEnabledFailed");
          }
      }
      public static string TxtChatMuteRoomDisabledFailed
      {
          get
          {
              return GetString("TxtChatMuteRoomDisabledFailed");
          }
      }
      public static string TxtChatRoomImageUpdatedSuccess
      {
          get
          {
              return GetString("TxtChatRoomImageUpdatedSuccess");
          }
      }
      public static string TxtChatRoomImageUpdatedFailed
      {
          get
          {
              return GetString("TxtChatRoomImageUpdatedFailed");
          }
      }
      public static string TxtUserJoinedRoomLabel
      {
          get
          {
              return GetString("TxtUserJoinedRoomLabel");
          }
      }
      public static string TxtUserLeftRoomLabel
      {
          get
          {
              return GetString("TxtUserLeftRoomLabel");
          }
      }
      public static string TxtCommentMenuChatTo
      {
          get
          {
              return GetString("TxtCommentMenuChatTo");
          }
      }
      public static string TxtJoinGroupBtn
      {
          get
          {
              return GetString("TxtJoinGroupBtn");
          }
      }
      public static string TxtLeaveGroupBtn
      {
          get
          {
              return GetString("TxtLeaveGroupBtn");
          }
      }
      public static string TxtDiscussionGroupsTitle
      {
          get
          {
              return GetString("TxtDiscussionGroupsTitle");
          }
      }
      public static string TxtChatShareSendingButtonLabel
      {
          get
          {
              return GetString("TxtChatShareSendingButtonLabel");
          }
      }
      public static string TxtSearchGifHint
      {
          get
          {
              return GetString("TxtSearchGifHint");
          }
      }
      public static string TxtSomeoneAnsweredToSomeoneLabel
      {
          get
          {
              return GetString("TxtSomeoneAnsweredToSomeoneLabel");
          }
      }
      public static string TxtYouAnsweredToSomeoneLabel
      {
          get
          {
              return GetString("TxtYouAnsweredToSomeoneLabel");
          }
      }
      public static string TxtSomeoneAnsweredYouLabel
      {
          get
          {
              return GetString("TxtSomeoneAnsweredYouLabel");
          }
      }
      public static string TxtReplyButtonLabel
      {
          get
          {
              return GetString("TxtReplyButtonLabel");
          }
      }
      public static string TxtReplyingToSomeoneLabel
      {
          get
          {
              return GetString("TxtReplyingToSomeoneLabel");
          }
      }
      public static string TxtAnswerImageHintLabel
      {
          get
          {
              return GetString("TxtAnswerImageHintLabel");
          }
      }
      public static string TxtSomeoneIsTypingLabel
      {
          get
          {
              return GetString("TxtSomeoneIsTypingLabel");
          }
      }
      public static string TxtTwoPeopleAreTypingLabel
      {
          get
          {
              return GetString("TxtTwoPeopleAreTypingLabel");
          }
      }
      public static string TxtThreeOrMoreAreTypingLabel
      {
          get
          {
              return GetString("TxtThreeOrMoreAreTypingLabel");
          }
      }
      public static string TxtChatMessageRemovedLabel
      {
          get
          {
              return GetString("TxtChatMessageRemovedLabel");
          }
      }
      public static string TxtChatMessageRemovedByUserLabel
      {
          get
          {
              return GetString("TxtChatMessageRemovedByUserLabel");
          }
      }
      public static string TxtChatMessageRemovedHisMessageLabel
      {
          get
          {
              return GetString("TxtChatMessageRemovedHisMessageLabel");
          }
      }
      public static string TxtChatMessageRemovedByUserAsAdmin
      {
          get
          {
              return GetString("TxtChatMessageRemovedByUserAsAdmin");
          }
      }
      public static string TxtChatMessageRemovedByPlatformAdminLabel
      {
          get
          {
              return GetString("TxtChatMessageRemovedByPlatformAdminLabel");
          }
      }
      public static string TxtChatMessageRemovedByRoomAdminLabel
      {
          get
          {
              return GetString("TxtChatMessageRemovedByRoomAdminLabel");
          }
      }
      public static string TxtGifSearchNoMatchesLabel
      {
          get
          {
              return GetString("TxtGifSearchNoMatchesLabel");
          }
      }
      public static string TxtGifButtonDone
      {
          get
          {
              return GetString("TxtGifButtonDone");
          }
      }
      public static string TxtEncryptedSomeoneInvitedYouLabel
      {
          get
          {
              return GetString("TxtEncryptedSomeoneInvitedYouLabel");
          }
      }
      public static string TxtEncryptedYouInvitedSomeoneLabel
      {
          get
          {
              return GetString("TxtEncryptedYouInvitedSomeoneLabel");
          }
      }
      public static string TxtEncryptedYouJoinedLabel
      {
          get
          {
              return GetString("TxtEncryptedYouJoinedLabel");
          }
      }
      public static string TxtEncryptedSomeoneJoinedLabel
      {
          get
          {
              return GetString("TxtEncryptedSomeoneJoinedLabel");
          }
      }
      public static string TxtIsEncryptedLabel
      {
          get
          {
              return GetString("TxtIsEncryptedLabel");
          }
      }
      public static string TxtHistoryRemovedLabel
      {
          get
          {
              return GetString("TxtHistoryRemovedLabel");
          }
      }
      public static string TxtWaitingLabel
      {
          get
          {
              return GetString("TxtWaitingLabel");
          }
      }
      public static string TxtAdminAddedLabel
      {
          get
          {
              return GetString("TxtAdminAddedLabel");
          }
      }
      public static string TxtAdminRemovedLabel
      {
          get
          {
              return GetString("TxtAdminRemovedLabel");
          }
      }
      public static string TxtFilesChooserBtn
      {
          get
          {
              return GetString("TxtFilesChooserBtn");
          }
      }
      public static string TxtGiphyChooserBtn
      {
          get
          {
              return GetString("TxtGiphyChooserBtn");
          }
      }
      public static string TxtDeleteChooserBtn
      {
          get
          {
              return GetString("TxtDeleteChooserBtn");
          }
      }
      public static string TxtErrorFileTypeNotSupportedMessage
      {
          get
          {
              return GetString("TxtErrorFileTypeNotSupportedMessage");
          }
      }
      public static string TxtUnhandledMessage
      {
          get
          {
              return GetString("TxtUnhandledMessage");
          }
      }
      public static string TxtErrorFileSizeMessage
      {
          get
          {
              return GetString("TxtErrorFileSizeMessage");
          }
      }
      public static string TxtAudioFileNotFoundError
      {
          get
          {
              return GetString("TxtAudioFileNotFoundError");
          }
      }
      public static string TxtAudioGenericError
      {
          get
          {
              return GetString("TxtAudioGenericError");
          }
      }
      public static string TxtPinRoom
      {
          get
          {
              return GetString("TxtPinRoom");
          }
      }
      public static string TxtUnpinRoom
      {
          get
          {
          return GetString("TxtUnpinRoom");
          }
      }
      public static string TxtOtherActions
      {
          get
          {
              return GetString("TxtOtherActions");
          }
      }
      public static string TxtRoomSettings
      {
          get
          {
              return GetString("TxtRoomSettings");
          }
      }
      public static string TxtUserIsAdmin
      {
          get
          {
              return GetString("TxtUserIsAdmin");
          }
      }
      public static string TxtMakeUserAdminBtn
      {
          get
          {
              return GetString("TxtMakeUserAdminBtn");
          }
      }
      public static string TxtRevokeUserAdminRightsBtn
      {
          get
          {
              return GetString("TxtRevokeUserAdminRightsBtn");
          }
      }
      public static string TxtGoToPublicProfileBtn
      {
          get
          {
              return GetString("TxtGoToPublicProfileBtn");
          }
      }
      public static string TxtRemoveUserBtn
      {
          get
          {
              return GetString("TxtRemoveUserBtn");
          }
      }
      public static string TxtChatUnpinFailed
      {
          get
          {
              return GetString("TxtChatUnpinFailed");
          }
      }
      public static string TxtChatUnpinSuccess
      {
          get
          {
              return GetString("TxtChatUnpinSuccess");
          }
      }
      public static string TxtChatPinFailed
      {
          get
          {
              return GetString("TxtChatPinFailed");
          }
      }
      public static string TxtChatPinSuccess
      {
          get
          {
              return GetString("TxtChatPinSuccess");
          }
      }
      public static string TxtChatReadLabel
      {
          get
          {
              return GetString("TxtChatReadLabel");
          }
      }
      public static string TxtChatUnReadLabel
      {
          get
          {
              return GetString("TxtChatUnReadLabel");
          }
      }
      public static string TxtChatNewMessageLabel
      {
          get
          {
              return GetString("TxtChatNewMessageLabel");
          }
      }

}
