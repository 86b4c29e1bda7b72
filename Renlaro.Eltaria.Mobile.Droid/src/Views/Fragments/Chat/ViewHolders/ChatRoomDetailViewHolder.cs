/*
 * Binds a participant row in the chat room detail list and sends taps on its details button to a
 * command supplied by the caller, passing the row's current ViewModel.
 */
using System;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.DataObject.User;
using Eltaria.Mobile.Core.ViewModels.Users.Profile;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Profiles.Profile;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.ChatBackground;
using Eltaria.Mobile.Core.ViewModels.Channel;
using Eltaria.Mobile.Theme;
using Renlaro.Eltaria.Mobile.Droid.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.ViewHolders
{
    class ChatRoomDetailViewHolder : StaticBindableRecyclerViewHolder
    {
        /// <summary>
        /// Holds the command from the latest Bind call; the click handler reads it when the tap
        /// happens.
        /// </summary>
        private IMvxAsyncCommand<ChatRoomDetailParticipantViewModel> GoToDetailCommand;
        public ChatRoomDetailViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet) : base(itemView, context, staticBindingSet)
        {
        }

        public void Bind(IMvxAsyncCommand<ChatRoomDetailParticipantViewModel> goToDetailCommand)
        {
            GoToDetailCommand = goToDetailCommand;

            var editBtn = ItemView.FindViewById<ImageButton>(Resource.Id.detailsButton);

            if(editBtn != null)
            {
                // Removing the handler before adding it keeps exactly one subscription when a
                // recycled holder is bound again.
                editBtn.Click -= EditBtn_Click;
                editBtn.Click += EditBtn_Click;
            }
        }

        void EditBtn_Click(object sender, EventArgs e)
        {
            // DataContext is read at click time, so the tap acts on the participant bound at that
            // moment; any other context type makes the tap do nothing.
            var viewModel = DataContext as ChatRoomDetailParticipantViewModel;

            if (viewModel != null)
            {
                GoToDetailCommand.Execute(viewModel);
            }
        }
    }
}
