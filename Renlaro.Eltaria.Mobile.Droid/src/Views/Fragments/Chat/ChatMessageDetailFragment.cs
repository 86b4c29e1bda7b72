/*
 * Shows a chat room's detail screen as a fragment that slides in over the root activity's content
 * frame, with the drawer locked and an empty action bar title. Once the view exists, InitLayout
 * puts a new sectioned adapter on the room details list and styles the progress bar. The adapter
 * gets a dictionary of static binding sets keyed by row layout, which styles header titles and
 * participant names. A property-change subscription made when the view model is set forces a full
 * adapter refresh whenever Participants changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.ChatComponent;
using Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView;
using SectionedRecyclerAdapter = Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.SectionedRecyclerAdapter;
using Eltaria.Mobile.Core.ViewModels.Chat.Detail;
using RectangleF = System.Drawing.RectangleF;
using Eltaria.Mobile.Core.ViewModels.Root;
using Renlaro.Eltaria.Mobile.Droid.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat
{
    /// <summary>
    /// Hosts the fragment in RootViewModel's content_frame and adds it to the back stack; it enters
    /// from the right and exits left on push, with the reverse pair on pop.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, Resource.Animation.enter_from_right, Resource.Animation.exit_to_left, Resource.Animation.enter_from_left, Resource.Animation.exit_to_right)]
    public class ChatMessageDetailFragment : FragmentBase<ChatMessagesDetailViewModel>
    {
        /// <summary>
        /// Lists a room's message detail with sectioned headers and participants; the drawer is
        /// locked while shown.
        /// </summary>
        protected override int FragmentId => Resource.Layout.fragment_chat_messages_detail;
        protected override int SelectedMenuEntryId => nameof(Resource.Id.MenuEntryChat).GetMenuEntryViewId();
        protected override bool ShouldLockDrawerMenu => true;

        /// <summary>
        /// Does nothing when the host is not a RootActivity.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {
            (Activity as RootActivity)?.SetSupportActionBarTitle(string.Empty);
        }
        
        public override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // This subscription is the only path by which later view model changes reach the list.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Participants changes redraw the whole sectioned list, as the adapter gets no finer
        /// notification.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ChatMessagesDetailViewModel.GroupedMessages))
                InitMessage();

            if (e.PropertyName == nameof(ChatMessagesDetailViewModel.Participants))
            {
                // View may already be gone when the event arrives, so every step is
                // null-conditional.
                var recyclerView = View?.FindViewById<MvxSectionedRecyclerView>(Resource.Id.roomDetailsMessageRecyclerView);
                (recyclerView?.Adapter as SectionedRecyclerAdapter.MvxSectionedRecyclerAdapter)?.NotifyDataSetChanged();
            }
        }
        private void InitList()
        {
            // Not null-conditional because InitList is only reached through InitLayout, after its
            // View check.
            var recyclerView = View.FindViewById<MvxSectionedRecyclerView>(Resource.Id.roomDetailsMessageRecyclerView);

            // A new adapter on each call drops any previous list state.
            recyclerView.Adapter = new SectionedRecyclerAdapter.MvxSectionedRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
        }

        #region View

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // No layout work without a view.
            if (view == null)
                return;
            InitLayout();
        }

        /// <summary>
        /// Order matters: the adapter is installed before the progress bar is styled, and both need
        /// the inflated view.
        /// </summary>
        private void InitLayout()
        {
            // Rechecks the fragment's own View property, which is what every later lookup uses.
            if (View == null)
                return;

            InitMessage();

            InitList();

            var progressBar = View.FindViewById<ProgressBar>(Resource.Id.roomDetailsProgressBar);
            // Gets whatever FindViewById returned, including null if the layout has no such bar.
            ThemeHelper.FormatProgressBar(progressBar);
        }

        private void InitMessage()
        {
            var dialogMessagesRecyclerView = View?.FindViewById<DialogMessagesRecyclerView>(Resource.Id.messageRecyclerView);
        }
        #endregion
        #region private methods

        /// <summary>
        /// Each key is a layout id, so header and participant rows pick their own styling; adding
        /// the same layout twice throws.
        /// </summary>
        private System.Collections.Generic.IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            // The two helpers use different layout keys, so building the dictionary never hits a
            // duplicate key.
            var dictionary = new Dictionary<int, StaticBindingSet>();
            AddHeaderStaticBindingSet(dictionary);
            AddParticipantsStaticBindingSet(dictionary);
            return dictionary;
        }

        private void AddHeaderStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var headerStaticBindingSet = new StaticBindingSet();

            // Every header row's title passes through FormatListSectionTitle when it is bound.
            headerStaticBindingSet.Bind<TextView>(Resource.Id.titleTextView).Do(textView =>
            {
                textView.FormatListSectionTitle();
            });

            // The key must be the layout the adapter inflates for section headers, or the styling
            // never runs.
            staticBindingSetDictionary.Add(Resource.Layout.item_list_section_title, headerStaticBindingSet);
        }

        private void AddParticipantsStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var participantsStaticBindingSet = new StaticBindingSet();

            // Only the participant's display name is styled; other views in the row keep their
            // layout defaults.
            participantsStaticBindingSet.Bind<TextView>(Resource.Id.displayNameTextView).Do(textView =>
            {
                textView.FormatViewText();
            });


            // Keyed by the participant row layout, so this styling applies only to participant
            // rows.
            staticBindingSetDictionary.Add(Resource.Layout.item_detail_room_participant, participantsStaticBindingSet);
        }

        #endregion
    }
}
