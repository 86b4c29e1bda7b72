/*
 * Represents one day's section of the chat message list, with its messages, a section index and a
 * stable IosDiffableId identifying the section. It exposes the grouping members Key (the date
 * label), Count and Items. The copy constructor snapshots another group under a lock on that
 * group, copying each message through ChatDialogMessageViewModel's own copy constructor and
 * keeping the same IosDiffableId, so the copy keeps the source section's identity. On iOS the
 * Messages setter drops messages that share an IosDiffableId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Extensions;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.Mobile.EmbeddedResources;
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels
{
    public class ChatDialogGroupedMessagesViewModel : MvxNotifyPropertyChanged, IMessageGroup, ISectionViewModel
    {
        #region [ --------------- VARIABLES --------------- ]

        /// <summary>
        /// Section identity: new groups get a fresh Guid, and copies reuse the source's value.
        /// </summary>
        private Guid _iosDiffableId;
        
        private DateTime _date;
        private int _sectionIndex;
        private SocObservableCollection<ChatDialogMessageViewModel> _messages;

        #endregion

        #region [ --------------- CONSTRUCTOR --------------- ]

        public ChatDialogGroupedMessagesViewModel()
        {
            IosDiffableId = Guid.NewGuid();
        }

        /// <summary>
        /// A null source gets only a fresh IosDiffableId and leaves Messages null; exceptions are
        /// logged and swallowed, which can leave a partly filled instance.
        /// </summary>
        public ChatDialogGroupedMessagesViewModel(ChatDialogGroupedMessagesViewModel group)
        {
            try
            {
                if (group == null)
                {
                    IosDiffableId = Guid.NewGuid();
                    return;
                }

                // Locks on the source group object itself, which only guards against code that
                // locks the same object.
                lock (group)
                {
                    IosDiffableId = group.IosDiffableId;
                    Date = group.Date;
                    SectionIndex = group.SectionIndex;

                    // ToList takes a snapshot of the source list before the messages are mapped
                    // into copies.
                    var mCopy = group.Messages.Safe().ToList();
                    Messages = new SocObservableCollection<ChatDialogMessageViewModel>(mCopy.Select(m => new ChatDialogMessageViewModel(m))?.ToList());
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        #endregion

        #region [ --------------- BINDINGS --------------- ]

        public string Key
        {
            get
            {
                return DateLabel;
            }
        }

        public int Count
        {
            get
            {
                // Adds one row for the date header, so a day with 5 messages reports 6.
                return Messages.Count + 1; // note: +1 = because when grouping, a date label is required
            }
        }

        public IEnumerable<IMessage> Items
        {
            get
            {
                return Messages;
            }
        }

        public IEnumerable<object> Objects
        {
            get
            {
                // Returns the same sequence as Items, typed as objects.
                return Items;
            }
        }

        public string DateLabel
        {
            get
            {
                return GetDateLabel();
            }
        }

        #endregion

        #region [ --------------- PROPERTIES --------------- ]

        public Guid IosDiffableId
        {
            get
            {
                return _iosDiffableId;
            }
            set
            {
                SetProperty(ref _iosDiffableId, value);
                RaisePropertyChanged(() => IosDiffableId);
            }
        }

        public DateTime Date
        {
            get
            {
                return _date;
            }
            set
            {
                SetProperty(ref _date, value);
                RaisePropertyChanged(() => DateLabel);
            }
        }

        public int SectionIndex
        {
            get
            {
                return _sectionIndex;
            }
            set
            {
                SetProperty(ref _sectionIndex, value);
            }
        }

        public SocObservableCollection<ChatDialogMessageViewModel> Messages
        {
            get
            {
                return _messages;
            }
            set
            {
                // On iOS the first message for each IosDiffableId is kept, in original order; for
                // example, ids A, B, A become A, B. The list is rebuilt, so the caller's
                // collection instance is not stored. The setter skips SetProperty and always
                // raises Messages.
                if (EltariaApp.Instance.CurrentDevice.IsIos)
                {
                    // note: to fix an iOS crash removes duplicates
                    var distinctCollection = value.GroupBy(m => m.IosDiffableId).Select(i => i.First()).ToList();
                    _messages = new SocObservableCollection<ChatDialogMessageViewModel>(distinctCollection);
                }
                else
                {
                    // Other platforms store the given collection instance as is.
                    _messages = value;
                }

                RaisePropertyChanged(() => Messages);
            }
        }

        #endregion

        #region [ --------------- PRIVATE METHODS --------------- ]

        /// <summary>
        /// Compares only the date part with DateTime.Today on the device clock; no time-zone
        /// conversion is done here. Today's date and the day before get the localized labels, and
        /// any other date uses the culture's long date pattern "D", for example "Monday, March 1,
        /// 2021" in en-US.
        /// </summary>
        private string GetDateLabel()
        {
            if (Date.Date == DateTime.Today)
            {
                return ChatStrings.TxtTodayLabel;
            }
            else if (Date.Date == DateTime.Today.AddDays(-1))
            {
                return ChatStrings.TxtYesterdayLabel;
            }
            
            return Date.ToString("D");
        }

        #endregion
    }
}
