/*
 * Supplies the view IDs that chat message view holders look up, with each property returning
 * either an ID assigned by a caller or a default resource ID. The outgoing text holder reads its
 * time label and text IDs from here, so one instance passed into holder construction can point a
 * layout at different views. Nullable backing fields record whether a caller has assigned a value.
 */
namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    public class MessageDefaultElementAccessors
    {
        #region Header

        /// <summary>
        /// A null field means "not assigned", and the matching getter then returns its default.
        /// </summary>
        private int? _headerLabelId;
        private int? _systemMessageLabelId;
        private int? _headerBubbleId;

        #endregion

        #region Outcoming

        private int? _outcomingTextTimeLabelId;
        private int? _outcomingBubbleId;
        private int? _outcomingBubbleDocId;
        private int? _outcomingTextId;
        private int? _outcomingFileNameId;

        #endregion

        #region Incoming

        private int? _incomingUsernameId;
        private int? _incomingTextTimeLabelId;
        private int? _incomingBubbleId;
        private int? _incomingReactionsViewId;
        private int? _outcomingReactionsViewId;
        private int? _incomingReactionsBubbleId;
        private int? _incomingReactionAddBubbleId;
        private int? _outcomingReactionsBubbleId;
        private int? _outcomingReactionAddBubbleId;
        private int? _incomingTextId;
        private int? _incomingUserAvatarId;

        #endregion

        #region Header

        /// <summary>
        /// If _headerLabelId is null, the getter returns Resource.Id.ItemMessageHeaderDateText;
        /// after assigning 5, it returns 5. The setter takes a plain int, so the default can't be
        /// restored through the property once a value is assigned.
        /// </summary>
        public int HeaderLabelId { get => _headerLabelId ?? Resource.Id.ItemMessageHeaderDateText; set => _headerLabelId = value; }
        public int SystemMessageLabelId { get => _systemMessageLabelId ?? Resource.Id.ItemMessageHeaderSystemMessageText; set => _systemMessageLabelId = value; }
        public int HeaderBubbleId { get => _headerBubbleId ?? Resource.Id.ItemMessageHeaderDateText; set => _headerBubbleId = value; }

        #endregion

        #region Outcoming

        /// <summary>
        /// The outgoing view holder resolves its time label through this ID.
        /// </summary>
        public int OutcomingTextTimeLabelId { get => _outcomingTextTimeLabelId ?? Resource.Id.ItemMessageOutcomingTextDateText; set => _outcomingTextTimeLabelId = value; }
        public int OutcomingBubbleId { get => _outcomingBubbleId ?? Resource.Id.OutcomingMessageConstraintLayout; set => _outcomingBubbleId = value; }
        public int OutcomingBubbleDocId { get => _outcomingBubbleDocId ?? Resource.Id.ItemMessageOutcomingDocumentLayout; set => _outcomingBubbleDocId = value; }
        /// <summary>
        /// The outgoing view holder resolves its message text view through this ID.
        /// </summary>
        public int OutcomingTextId { get => _outcomingTextId ?? Resource.Id.OutcomingMessageTextView; set => _outcomingTextId = value; }
        public int OutcomingFileNameId { get => _outcomingFileNameId ?? Resource.Id.ItemMessageOutcomingLabelFileName; set => _outcomingFileNameId = value; }

        #endregion

        #region Incoming

        public int IncomingUsernameId { get => _incomingUsernameId ?? Resource.Id.ItemMessageIncomingUsernameText; set => _incomingUsernameId = value; }
        public int IncomingTextTimeLabelId { get => _incomingTextTimeLabelId ?? Resource.Id.ItemMessageIncomingTextDateText; set => _incomingTextTimeLabelId = value; }
        public int IncomingBubbleId { get => _incomingBubbleId ?? Resource.Id.ItemIncomingMessageBubbleBackgroundLayout; set => _incomingBubbleId = value; }
        /// <summary>
        /// Here the default is an integer literal, not a Resource.Id member; the getter returns it
        /// unchanged while unset.
        /// </summary>
        public int IncomingReactionsViewId { get => _incomingReactionsViewId ?? 2131232190; set => _incomingReactionsViewId = value; }
        public int OutcomingReactionsViewId { get => _outcomingReactionsViewId ?? Resource.Id.OutcomingMessageReactionsView; set => _outcomingReactionsViewId = value; }
        public int IncomingReactionsBubbleId { get => _incomingReactionsBubbleId ?? 2131231249; set => _incomingReactionsBubbleId = value; }
        public int IncomingReactionAddBubbleId { get => _incomingReactionAddBubbleId ?? Resource.Id.ItemReactionAvailableBubbleView; set => _incomingReactionAddBubbleId = value; }

        /// <summary>
        /// Starts from the same default as the incoming bubble, but its own backing field lets each
        /// be overridden on its own.
        /// </summary>
        public int OutcomingReactionsBubbleId { get => _outcomingReactionsBubbleId ?? 2131231249; set => _outcomingReactionsBubbleId = value; }
        public int OutcomingReactionAddBubbleId { get => _outcomingReactionAddBubbleId ?? Resource.Id.ItemReactionAvailableBubbleView; set => _outcomingReactionAddBubbleId = value; }
        public int IncomingTextId { get => _incomingTextId ?? Resource.Id.ItemIncomingMessageTextText; set => _incomingTextId = value; }
        public int IncomingUserAvatarId { get => _incomingUserAvatarId ?? Resource.Id.ItemChatDateHeaderAvatarFacesStack; set => _incomingUserAvatarId = value; }

        #endregion
    }
}
