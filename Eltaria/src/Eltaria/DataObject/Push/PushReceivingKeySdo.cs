namespace Eltaria.DataObject.Push
{
    /// <summary>
    /// Numérique ou dictionnaire, ces valeurs sont en dur dans les clés de traductions le code parle de lui même
    /// Chaines à compléter
    /// </summary>
    public enum PushReceivingKeySdo
    {
        /// <summary>
        /// Until the first explicit value, members are implicit ordinals: NbUserInGroup = 0 through
        /// ChatMessageRefused = 17. The values 18, 19, 20 and 23 are assigned explicitly further
        /// down.
        /// </summary>
        NbUserInGroup,
        CommentReceived,
        CommentDeleted,
        LiveStateStepUpdated,
        PostSocIndexed,
        ChallengeBegun,
        ChallengeEnded,
        ChallengeRankUpdated,
        NewChallengeAvailable,
        UserSummaryUpdated,
        UserJoinedChallenge,
        LastBadgeUpdated,

        ChatMessageConfirmed,
        ChatMessageDeleted,
        ChatMessageListReceived,
        ChatMessageReceived,
        ChatSystemMessageReceived,
        ChatMessageRefused,
        /// <summary>
        /// After an explicit value, numbering carries on from it. ChatRoomCreated = 24 makes
        /// ChatRoomNameChanged 25, ChatRoomPictureChanged 26 and ChatRoomLastMessage 27.
        /// </summary>
        ChatMessageReactionCreated = 21,
        ChatMessageReactionDeleted = 22,
        ChatRoomCreated = 24,
        ChatRoomNameChanged,
        ChatRoomPictureChanged,
        ChatRoomLastMessage,

        MediaEmbedUploaded = 18,
        MediaEmbedIsPlayable = 50,
        MediaEmbedProcessed = 20,

        NotificationCreated = 19,
        NotificationCounterUpdate = 23,
        
        /// <summary>
        /// Counting carries on from 28: MediaTagsChanged is 29 and so on, up to NewsfeedItemUpdated
        /// = 49. Any member added without a value takes the next number, so check that number is
        /// not already used.
        /// </summary>
        SmpItemIndexed = 28,

        /// <summary>
        /// Quand des tags de médias changent (en ban manager)
        /// </summary>
        MediaTagsChanged,
        /// <summary>
        /// Quand les dimensions d'un media changent (en ban manager)
        /// </summary>
        MediaDimensionsChanged,

        MediaAddedInLibrary,
        MediaImportFailed,
        MediaNameChanged,
        MediaFileChanged,

        IsTyping, // Obsolate

        HasStoppedTyping, // Obsolate

        InitializeUserRank,

        ExportRawDataReady,
        MediaLocked,
        MediaUnlocked,

        UserIdentityChanged,
        ClearEncryptedSession,
        ExportGridStats,
        InvitationsFileHandled,
        CompetitionExportReady,
        WorkerVideoShareChanged,

        #region Salon Evolution

        NewsfeedItemCreated,
        NewsfeedItemDeleted,
        NewsfeedItemUpdated,

        #endregion
        /// <summary>
        /// Restarts at 51, which makes LiveChaptersUpdated 52 and so on up to ExportUserList = 60.
        /// Value 50 is taken by MediaEmbedIsPlayable.
        /// </summary>
        LiveStreamStateChanged = 51,
        LiveChaptersUpdated,
        PostSocTargetedUserCountUpdated,
        UserRequestCreated,
        StreamingAI,

        ChatRoomConnectedUser,
        ChatRoomDisconnectedUser,
        ChatRoomUsers,
        TelemetryPayloadSent,

        /// <summary>
        /// Utilisé pour notifier de la fin de création du fichier d'export
        /// </summary>
        ExportUserList,
    }
}
