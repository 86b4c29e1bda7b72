/*
 * Serves as the shared base for item view models in the content list. It copies the type, post,
 * state, display date and reason from a MyContentPostSdo and keeps a link to the owning
 * MyContentsViewModel. Deletion takes two steps: the item shows a confirmation dialog, and only
 * after confirmation hands itself to the parent's delete command.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.MyContent;
using Eltaria.Mobile.Client.Core.Services.Home;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Eltaria.Mobile.Core.ViewModels.Home;
using static Eltaria.Mobile.Core.ViewModels.Dialogs.GenericConfirmRemoveViewModel;

namespace Eltaria.Mobile.Core.ViewModels.Ugc.MyContents
{
    public abstract class MyContentItemViewModel : BaseViewModel
    {
        #region Data

        private MyContentsViewModel _parent;
        private PostSocTypeSdo _type;
        private PostSocStateSdo _state;
        private DateTime _displayDate;
        private string _lastStateAuthor;
        private string _reason;

        #endregion

        #region Commands

        public IMvxAsyncCommand<MyContentItemViewModel> DeletePostCommand =>
            new MvxAsyncCommand<MyContentItemViewModel>(DeletePost);

        #endregion


        #region Properties

        /// <summary>
        /// Post holds the source post object, and its Id is how groups find and remove this item.
        /// </summary>
        public EltariaPostSdo Post { get; set; }

        public MyContentsViewModel Parent
        {
            get => _parent;
            set => SetProperty(ref _parent, value);
        }

        public PostSocTypeSdo Type
        {
            get => _type;
            set => SetProperty(ref _type, value);
        }

        public PostSocStateSdo State
        {
            get => _state;
            set => SetProperty(ref _state, value);
        }

        public DateTime DisplayDate
        {
            get => _displayDate;
            set => SetProperty(ref _displayDate, value);
        }

        public string LastStateAuthor
        {
            get => _lastStateAuthor;
            set => SetProperty(ref _lastStateAuthor, value);
        }

        public string Reason
        {
            get => _reason;
            set => SetProperty(ref _reason, value);
        }

        #endregion


        #region Constructor

        protected MyContentItemViewModel(MyContentPostSdo myContentPost, MyContentsViewModel parent)
        {
            Parent = parent;
            // A post without a type gets the default PostSocTypeSdo value rather than failing.
            Type = myContentPost.Post.PostSocType.GetValueOrDefault();
            Post = myContentPost.Post;
            State = myContentPost.State;
            // The display date is stored in local time, matching how group dates are shown.
            DisplayDate = myContentPost.DisplayDate.ToLocalTime();
            Reason = myContentPost.Reason;
        }

        #endregion Constructor

        #region Command methods

        /// <summary>
        /// Once confirmed, this method forwards this instance, rather than the command argument, to
        /// the parent.
        /// </summary>
        private async Task DeletePost(MyContentItemViewModel item)
        {
            // display confirmation
            var confirmed = await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, Navigation, NavigationResults.BoolResult>(new Navigation(EmbeddedResources.MyContent.TxtDeleteConfirmLabel, EmbeddedResources.MyContent.TxtDeleteBtn, EmbeddedResources.MyContent.TxtCancelBtn, false, true));

            // A null result is treated the same as a false answer, so nothing is deleted.
            if (confirmed is null || !confirmed.Value)
            {
                return;
            }

            // Actual removal is left to the parent's DeletePostCommand, which receives this item.
            await Parent.DeletePostCommand.ExecuteAsync(this);
        }

        #endregion
    }
}
