/*
 * Backs an action sheet that lists the categories and channels attached to one post. The
 * navigation parameter holds the post view model, and initialization reads that post. Categories
 * are wrapped directly from its category list, while channels are first fetched by id through the
 * channels service. A category tap goes through the post view model's own navigation command. A
 * channel tap becomes a messenger event instead of a navigation.
 */
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Eltaria.DataObject;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.Mobile.Caches.Reference;
using Eltaria.Mobile.Common.AppResult;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Channels;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.MoblockReference;
using Eltaria.Mobile.Core.Services.Tags;
using Eltaria.Mobile.Core.Services.UserPosts;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Categories;
using Eltaria.Mobile.Core.ViewModels.Channels;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.Profiles;
using Eltaria.Mobile.Core.ViewModels.UserPosts;
using Eltaria.Mobile.Core.ViewModels.UserPosts.MqRelated;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Threading.Tasks;
using static Eltaria.Mobile.Core.ViewModels.Home.ChannelsAndCategoriesActionSheetViewModel;

namespace Eltaria.Mobile.Core.ViewModels.Home
{
    public class ChannelsAndCategoriesActionSheetViewModel : BaseViewModel<Navigation>
    {
        private List<TagElementViewModel> _categories;
        private MvxObservableCollection<TagElementViewModel> _channels;
        private IMvxAsyncCommand<CategoryLightSdo> _showCategoryCommand;

        /// <summary>
        /// Reads _nav, so PrepareImpl must have stored the navigation parameter before this runs.
        /// </summary>
        public override Task Initialize() => InitializeLogic();

        /// <summary>
        /// A new command instance is created on every read of this property.
        /// </summary>
        public IMvxCommand<TagElementViewModel> ShowChannelCommand => new MvxCommand<TagElementViewModel>(DoShowChannel);

        public IMvxAsyncCommand<CategoryLightSdo> ShowCategoryCommand
        {
            get => _showCategoryCommand;
            set => SetProperty(ref _showCategoryCommand, value);
        }

        public List<TagElementViewModel> Categories
        {
            get => _categories;
            set => SetProperty(ref _categories, value);
        }
        public MvxObservableCollection<TagElementViewModel> Channels
        {
            get => _channels;
            set => SetProperty(ref _channels, value);
        }
        private Navigation _nav { get; set; }

        protected override void PrepareImpl(Navigation parameter) => _nav = parameter;

        private async Task InitializeLogic()
        {
            try
            {
                Categories = _nav.PostVm.Post.CategoryList.Select(c => new TagElementViewModel(c)).ToList();
                var channels = await ChannelsService.Instance.ListByIds(_nav.PostVm.Post.ChannelIds);
                // A null result from the service gives an empty channel collection, so Channels is
                // never set to null here.
                IEnumerable<TagElementViewModel> chvm = channels?.Select(c => new TagElementViewModel(c)) ?? Enumerable.Empty<TagElementViewModel>();
                Channels = new MvxObservableCollection<TagElementViewModel>(chvm);
                // Reuses the post view model's command, so category navigation behaves the same as
                // it does from the post itself.
                ShowCategoryCommand = _nav.PostVm.NavigateToCategoryCommand;
            }
            catch (Exception ex)
            {
                // Any failure, including a null post or list, goes to the base handler. Properties
                // set before the failure keep their values, so Categories can be filled while
                // Channels stays null.
                ManageViewModelException(ex);
            }
        }

        private void DoShowChannel(TagElementViewModel channel)
        {
            // Only the channel id travels in the event, and any subscriber decides how to activate
            // it.
            EltariaMvxMessenger.Instance.Publish(new MvxChangeChannelActivationEvent(this, channel.Channel.Id));
        }

        public class Navigation(PostMoblockViewModel postVm)
        {
            public PostMoblockViewModel PostVm { get; set; } = postVm;
        }
    }
}
