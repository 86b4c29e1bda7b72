/*
 * Turns a post's live-event info into four bindable values: a title, the event step, a formatted
 * begin-date label and the raw begin date. The values are read once in the constructor, and
 * nothing here refreshes them, so a changed post needs a new view model.
 */
using System;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts;
using Newtonsoft.Json;
using Eltaria.Mobile.Client.Resources.Enum;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Live;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall
{
    public class LivePostViewModel : BaseViewModel
    {
        #region Fields

        private string _label;
        private LiveEventStep _liveStep;
        private string _dateLabel;
        private DateTime _beginningDate;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Requires post.LiveInfos to be non-null, because every line dereferences it.
        /// </summary>
        public LivePostViewModel(EltariaPostSdo post)
        {
            Label = post.LiveInfos.GetTitle(true);
            LiveStep = post.LiveInfos.LiveEventStep;
            // DateLabel is the display form of the same date that BeginningDate keeps unformatted.
            DateLabel = post.LiveInfos.LiveBeginDate.ToLiveDisplay();
            BeginningDate = post.LiveInfos.LiveBeginDate;
        }

        #endregion Constructor

        #region Properties

        public string Label
        {
            get => _label;
            set => SetProperty(ref _label, value);
        }

        public LiveEventStep LiveStep
        {
            get => _liveStep;
            set => SetProperty(ref _liveStep, value);
        }

        public string DateLabel
        {
            get => _dateLabel;
            set => SetProperty(ref _dateLabel, value);
        }

        public DateTime BeginningDate
        {
            get => _beginningDate;
            set => SetProperty(ref _beginningDate, value);
        }

        #endregion Properties
    }
}
