/*
 * Holds the identifiers that tie a set of reactions to its parent message and group: the parent
 * message id, the group id and a PushGroupKeySdo, all bindable.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.Push;
using System;

namespace Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels
{
    public class OriginalReactionsViewModel : MvxViewModel
    {
        private Guid _parentMessageId;
        public Guid ParentMessageId { get=>_parentMessageId; set=>SetProperty(ref _parentMessageId, value); }

        private Guid _groupId;
        public Guid GroupId { get => _groupId; set => SetProperty(ref _groupId, value); }

        private PushGroupKeySdo _groupKey;
        public PushGroupKeySdo GroupKey { get => _groupKey; set => SetProperty(ref _groupKey, value); }

    }
}
