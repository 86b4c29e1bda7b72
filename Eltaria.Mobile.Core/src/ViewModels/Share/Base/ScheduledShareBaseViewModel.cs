/*
 * A bindable base for the screen that edits or cancels an already scheduled share. It holds the
 * labels, the comment, the optional company tagline, the post link, the preview and the schedule
 * date as properties that raise change notifications. Subclasses supply the share-now, save and
 * cancel commands and fill the protected Post, ScheduleInfo and EndorsementSettings fields.
 * Editing Comment or toggling the tagline recomputes the Twitter remaining-character count from
 * Post. ScheduleDateIsNotValid gives subclasses one check of the chosen date against now and the
 * company's scheduling window.
 */
using System;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialActions;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;

namespace Eltaria.Mobile.Core.ViewModels.Share.Base
{
    public abstract class ScheduledShareBaseViewModel : BaseViewModel
    {
        /// <summary>
        /// A nested adapter that derives from its own enclosing class. It lets MvvmCross pass a
        /// typed navigation parameter, which Prepare forwards to PrepareImpl.
        /// </summary>
        public abstract class ScheduledShareOldBaseViewModel<TParam> : ScheduledShareBaseViewModel, IMvxViewModel<TParam> where TParam : class
        {
            protected abstract void PrepareImpl(TParam parameter);

            public void Prepare(TParam parameter)
            {
                PrepareImpl(parameter);
            }
        }

        private string _cancelScheduleButtonLabel;
        /// <summary>
        /// These protected fields raise no notifications. Subclasses fill them while preparing, and
        /// SetRemainingChars reads Post whenever the comment or the tagline choice changes.
        /// </summary>
        protected Common.Models.SocialActions.EndorsementSetting EndorsementSettings;
        protected EltariaPostSdo Post;
        protected ScheduleInfoSdo ScheduleInfo;
        private string _postButtonLabel;
        private string _scheduleButtonLabel;
        private bool _twitterRemainingCharsShouldBeVisible;
        private string _twitterRemainingCharsLabel;
        private int _twitterRemainingChars;
        private bool _isCompanyTaglineChecked;
        private bool _isCompanyTaglineRequired;
        private bool _isCompanyTaglineVisible;
        private string _postLinkLabel;
        private string _customizeLabel;
        private string _companyTaglineLabel;
        private string _companyTagline;
        private string _commentPlaceholder;
        private string _comment;
        private bool _isPostLinkLabelVisible;
        private bool _isPostLinkVisible;
        private bool _isPostLinkEditEnabled;
        private string _postLink;
        private SocialNetworkNameSdo _targetNetwork;
        private bool _isPostSharePreviewVisible;
        private PostSharePreviewViewModel _postSharePreview;
        private DateTime _scheduleDate;

        /// <summary>
        /// "d" and "t" give the short date and the short time in the current culture. They are
        /// computed on each read, so the ScheduleDate setter raises their changes itself.
        /// </summary>
        public string DateLabel => ScheduleDate.ToString("d");
        public string TimeLabel => ScheduleDate.ToString("t");

        public string CancelScheduleButtonLabel
        {
            get => _cancelScheduleButtonLabel;
            set => SetProperty(ref _cancelScheduleButtonLabel, value);
        }

        /// <summary>
        /// Each subclass provides the three commands; this base never invokes them.
        /// </summary>
        public abstract IMvxAsyncCommand ShareNowCommand { get; }

        public abstract IMvxAsyncCommand SaveCommand { get; }

        public abstract IMvxAsyncCommand CancelScheduleCommand { get; }

        public string PostButtonLabel
        {
            get => _postButtonLabel;
            set => SetProperty(ref _postButtonLabel, value);
        }

        public string ScheduleButtonLabel
        {
            get => _scheduleButtonLabel;
            set => SetProperty(ref _scheduleButtonLabel, value);
        }

        public bool TwitterRemainingCharsShouldBeVisible
        {
            get => _twitterRemainingCharsShouldBeVisible;
            set => SetProperty(ref _twitterRemainingCharsShouldBeVisible, value);
        }

        public string TwitterRemainingCharsLabel
        {
            get => _twitterRemainingCharsLabel;
            set => SetProperty(ref _twitterRemainingCharsLabel, value);
        }

        public int TwitterRemainingChars
        {
            get => _twitterRemainingChars;
            set => SetProperty(ref _twitterRemainingChars, value);
        }

        public bool IsCompanyTaglineChecked
        {
            get => _isCompanyTaglineChecked;
            set
            {
                // The count is recomputed after every assignment, even when SetProperty finds the
                // value unchanged, because its result is ignored.
                SetProperty(ref _isCompanyTaglineChecked , value);
                SetRemainingChars();
            }
        }

        public bool IsCompanyTaglineRequired
        {
            get => _isCompanyTaglineRequired;
            set => SetProperty(ref _isCompanyTaglineRequired, value);
        }

        public bool IsCompanyTaglineVisible
        {
            get => _isCompanyTaglineVisible;
            set => SetProperty(ref _isCompanyTaglineVisible, value);
        }

        public string PostLinkLabel
        {
            get => _postLinkLabel;
            set => SetProperty(ref _postLinkLabel, value);
        }

        public string CustomizeLabel
        {
            get => _customizeLabel;
            set => SetProperty(ref _customizeLabel, value);
        }

        public string CompanyTaglineLabel
        {
            get => _companyTaglineLabel;
            set => SetProperty(ref _companyTaglineLabel, value);
        }

        public string CompanyTagline
        {
            get => _companyTagline;
            set => SetProperty(ref _companyTagline, value);
        }

        public string CommentPlaceholder
        {
            get => _commentPlaceholder;
            set => SetProperty(ref _commentPlaceholder, value);
        }

        public string Comment
        {
            get => _comment;
            set
            {
                // The count is recomputed on every keystroke-driven assignment, so the counter
                // always tracks the latest comment text.
                SetProperty(ref _comment, value);
                SetRemainingChars();
            }
        }

        public bool IsPostLinkLabelVisible
        {
            get => _isPostLinkLabelVisible;
            set => SetProperty(ref _isPostLinkLabelVisible, value);
        }

        public bool IsPostLinkVisible
        {
            get => _isPostLinkVisible;
            set => SetProperty(ref _isPostLinkVisible, value);
        }

        public bool IsPostLinkEditEnabled
        {
            get => _isPostLinkEditEnabled;
            set => SetProperty(ref _isPostLinkEditEnabled, value);
        }

        public string PostLink
        {
            get => _postLink;
            set => SetProperty(ref _postLink, value);
        }

        public SocialNetworkNameSdo TargetNetwork
        {
            get => _targetNetwork;
            set => SetProperty(ref _targetNetwork, value);
        }

        public bool IsPostSharePreviewVisible
        {
            get => _isPostSharePreviewVisible;
            set => SetProperty(ref _isPostSharePreviewVisible, value);
        }

        public PostSharePreviewViewModel PostSharePreview
        {
            get => _postSharePreview;
            set => SetProperty(ref _postSharePreview, value);
        }

        public DateTime ScheduleDate
        {
            get => _scheduleDate;
            set
            {
                SetProperty(ref _scheduleDate, value);
                // DateLabel and TimeLabel have no backing fields, so bound views only refresh them
                // because of these two explicit notifications.
                RaisePropertyChanged(() => DateLabel);
                RaisePropertyChanged(() => TimeLabel);
            }
        }

        protected ScheduledShareBaseViewModel()
        {
            // The preview starts visible, and subclasses may hide it later.
            IsPostSharePreviewVisible = true;
        }

        /// <summary>
        /// The date is invalid if it lies more than SchedulingMaxDays ahead, lies in the past, or
        /// falls on today's day and month less than 14 minutes from now. For example, with now at
        /// 10:00, a 10:13 slot gives 10:14 &lt; 10:15 and is rejected, while 10:14 gives 10:15,
        /// which is not less, and passes. The same-day test compares only Day and Month, not Year.
        /// </summary>
        protected bool ScheduleDateIsNotValid()
        {
            var maxScheduledDate = DateTime.Now.AddDays(EltariaApp.Instance.CurrentCompanyParameters.SchedulingMaxDays);
            var atLeastFifteenFromNowTime = DateTime.Now.AddMinutes(15);

            return ScheduleDate > maxScheduledDate ||
                   ScheduleDate < DateTime.Now ||
                   (ScheduleDate.Day == DateTime.Now.Day &&
                    ScheduleDate.Month == DateTime.Now.Month &&
                    ScheduleDate.AddMinutes(1) < atLeastFifteenFromNowTime);
        }

        private void SetRemainingChars()
        {
            // The tagline counts against the limit only while it is checked. Otherwise an empty
            // string is passed in its place.
            var companyTagline = IsCompanyTaglineChecked ? CompanyTagline : string.Empty;

            // The comment is read from the backing field. The result is stored, and its decimal
            // text becomes the label.
            TwitterRemainingChars = Post.GetTwitterRemainingChars(_comment, companyTagline, string.Empty);
            TwitterRemainingCharsLabel = TwitterRemainingChars.ToString();
        }
    }
}
