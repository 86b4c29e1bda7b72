/*
 * Shows a kudos about to be sent and sends it. The caller's Navigation object is stored by
 * PrepareImpl. Initialize then copies its kudos, comment and recipients into properties that raise
 * change notifications. Send builds a request from those properties plus Nav's privacy flag and
 * calls the kudos service. On success it shows a toast and closes the view with a Result.
 */
#region #using Directives

using System.Linq;

using MvvmCross.Commands;
using MvvmCross.ViewModels;

using Eltaria.Mobile.Core.Services.Kudos;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Common.Models.ToastMessaging;

using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Kudos;

#endregion

namespace Eltaria.Mobile.Core.ViewModels.Kudos
{
    public class KudosCreationPreviewViewModel : BaseViewModel<KudosCreationPreviewViewModel.Navigation,
        KudosCreationPreviewViewModel.Result>
    {
        #region Members

        private KudosViewModel _currentlySelectedKudos;
        private string _comment;
        private MvxObservableCollection<KudosUserViewModel> _users;

        #endregion

        #region Properties

        public Navigation Nav { get; set; }

        #endregion

        /// <summary>
        /// Initialize and Send both read Nav, so it must be set before either runs.
        /// </summary>
        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        #region Lifecycle

        /// <summary>
        /// The collection is assigned as is, so Users and Nav.Users point to the same instance.
        /// </summary>
        public override async System.Threading.Tasks.Task Initialize()
        {
            Users = Nav.Users;
            CurrentlySelectedKudos = Nav.SelectedKudos;
            Comment = Nav.Comment;
        }
        #endregion

        #region Mvvvm
        public KudosViewModel CurrentlySelectedKudos
        {
            get => _currentlySelectedKudos;
            set
            {
                _currentlySelectedKudos = value;
                RaisePropertyChanged(() => CurrentlySelectedKudos);
            }
        }

        public string Comment
        {
            get => _comment;
            set
            {
                _comment = value;
                RaisePropertyChanged(() => Comment);
            }
        }

        public IMvxAsyncCommand SendCommand
        {
            get => new MvxAsyncCommand(Send);
        }

        public async System.Threading.Tasks.Task Send()
        {
            IsLoading = true;

            // Recipients are sent as the ids of Users, in collection order. Privacy is read from
            // Nav because no bound property here holds it.
            var res = await KudosService.Instance.GiveKudos(CurrentlySelectedKudos.KudosId, new GiveKudosRequestPcl()
            {
                IsPrivate = Nav.IsPrivate,
                Message = Comment,
                UserIds = Users.Select(u => u.Id).ToList()
            });

            IsLoading = false;

            // A null response or a false Success leaves the view open with no toast and no Result.
            if (res?.Success == true)
            {
               ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, "[Votre kudos a bien été envoyé]");
               await NavigationService.Instance.Close(this, new Result()
               {
                   DidSendKudos = res.Success
               });
            }
        }

        public MvxObservableCollection<KudosUserViewModel> Users
        {
            get => _users;
            set
            {
                _users = value;
                RaisePropertyChanged(() => Users);
            }
        }

        #endregion

        #region Models

        /// <summary>
        /// Holds the values the caller passes when opening the preview.
        /// </summary>
        public class Navigation
        {
            public Navigation(KudosViewModel kudos, MvxObservableCollection<KudosUserViewModel> users, string comment, bool isPrivate)
            {
                SelectedKudos = kudos;
                Users = users;
                Comment = comment;
                IsPrivate = isPrivate;
            }
            
            public KudosViewModel SelectedKudos { get; set; }
            public MvxObservableCollection<KudosUserViewModel> Users { get; set; }

            public string Comment { get; set; }

            public bool IsPrivate { get; set; }
        }
        /// <summary>
        /// Returned to the caller on close. DidSendKudos is set only on the success path, so it is
        /// true whenever Send closes this view.
        /// </summary>
        public class Result
        {
            public bool DidSendKudos { get; set; }
        }

        #endregion

    }
}
