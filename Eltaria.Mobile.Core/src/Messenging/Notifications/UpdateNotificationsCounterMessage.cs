/*
 * A notification-counter message whose only member is an observable of counter payloads.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Push.Payload;
using System;
using System.Reactive.Subjects;

namespace Eltaria.Mobile.Core.Messenging.Notifications
{
    public class UpdateNotificationsCounterMessage : MvxMessage
    {
        private Subject<NotificationCounterPayloadSdo> _chatRoomPictureChangedObservable;

        public UpdateNotificationsCounterMessage(object sender) : base(sender) { }

        /// <summary>
        /// The subject is exposed as IObservable, so subscribers can listen but cannot push values
        /// through it.
        /// </summary>
        public IObservable<NotificationCounterPayloadSdo> ChatRoomPictureChangedObservable => this._chatRoomPictureChangedObservable;
    }
}
