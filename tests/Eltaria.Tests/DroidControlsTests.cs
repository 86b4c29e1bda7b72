/*
 * Exercises the Android chat list adapter, the sectioned list adapter, the media carousel, a
 * template selector and the post actions view. Each test asserts the rows, view types, focus or
 * visibility these produce from view models. The chat adapter flattens day groups of messages into
 * rows and follows an observable collection of days. The sectioned adapter flattens
 * ISectionViewModel sections, each counting its own header row. Some tests register MvvmCross
 * singletons or write entries into static Android dictionaries, which every test shares, so those
 * tests remove their entries in finally blocks.
 */
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;
using Eltaria.DataObject.Post;
using MvvmCross.ViewModels;
using Renlaro.Eltaria.Mobile.Droid;
using Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages;
using Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages.Models;
using Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages.ViewHolders;
using Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.SectionedRecyclerAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall;
using Xunit;

namespace Eltaria.Tests
{
    /// <summary>
    /// The app's own list controls: the chat list's day groups, the sectioned list and the filters' templates.
    /// </summary>
    public class DroidControlsTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so every test starts its own
        /// host.
        /// </summary>
        private readonly ViewModelHost _host = ViewModelHost.Start();

        private static ChatDialogMessageViewModel Message(string text) =>
            new ChatDialogMessageViewModel { Type = ChatDialogMessageType.Incoming, Text = text };

        /// <summary>
        /// Wraps the messages in one group, which the chat adapter treats as one day with its own
        /// header row.
        /// </summary>
        private static ChatDialogGroupedMessagesViewModel Day(params ChatDialogMessageViewModel[] messages) =>
            new ChatDialogGroupedMessagesViewModel { Messages = new SocObservableCollection<ChatDialogMessageViewModel>(messages) };

        [Fact]
        public void ChatList_PutsEachDaysHeaderAfterItsMessages_AndAnIncomingTextGetsTheIncomingLayout()
        {
            var adapter = new DialogMessagesRecyclerViewAdapter(new IMessageGroup[] { Day(Message("a1"), Message("a2")), Day(Message("b1")) })
            {
                Style = new DialogMessagesRecyclerViewStyle { HeaderTemplateId = Resource.Layout.item_date_separator }
            };

            // Two days of two and one messages give five rows: three message rows plus one header
            // per day.
            Assert.Equal(5, adapter.ItemCount);
            // Each day's header follows its messages: rows 0 and 1 are the first day's messages,
            // row 2 its header, row 3 the second day's message and row 4 its header.
            Assert.Collection(adapter.Messages,
                m => Assert.Equal("a1", ((MessageItem)m).Message.Text),
                m => Assert.Equal("a2", ((MessageItem)m).Message.Text),
                m => Assert.IsType<HeaderMessageItem>(m),
                m => Assert.Equal("b1", ((MessageItem)m).Message.Text),
                m => Assert.IsType<HeaderMessageItem>(m));

            // The view type is the layout id itself: the incoming text row gives the incoming
            // message layout, and the header row gives the HeaderTemplateId set in Style.
            Assert.Equal(Resource.Layout.chat_message_item_incoming, adapter.GetItemViewType(0));
            Assert.Equal(Resource.Layout.item_date_separator, adapter.GetItemViewType(2));

        }

        [Fact]
        public void ChatList_DropsARemovedDayWithItsHeader_AndEmptiesWhenTheDaysAreCleared()
        {
            var days = new System.Collections.ObjectModel.ObservableCollection<IMessageGroup> { Day(Message("a1"), Message("a2")), Day(Message("b1")) };
            // Built on an ObservableCollection, the adapter follows later changes to the days
            // without being rebuilt.
            var adapter = new DialogMessagesRecyclerViewAdapter(days);

            // Removing the first day drops both its messages and its header. What remains is the
            // other day's message and a header whose MessageGroup is that same day object.
            days.RemoveAt(0);
            Assert.Collection(adapter.Messages,
                m => Assert.Equal("b1", ((MessageItem)m).Message.Text),
                m => Assert.Same(days[0], ((HeaderMessageItem)m).MessageGroup));

            // ObservableCollection.Clear raises a reset rather than removals, and the adapter has
            // to handle that by emptying its rows.
            days.Clear();
            Assert.Empty(adapter.Messages);
        }

        [Fact]
        public void ChatList_ALongPressOnAnOutgoingRow_ReportsItsMessageOnce()
        {
            var row = new Android.Views.View(new Android.Content.ContextWrapper(null));
            var holder = new DialogOutcomingDeletedMessageViewHolder(row);
            var message = Message("deleted");
            var pressed = new List<ChatDialogMessageViewModel>();
            // Collects every long-click report so the test can check that exactly one arrived,
            // carrying the bound message.
            holder.LongClickEvent += (sender, m) => pressed.Add(m);
            // Bind comes before the long click because the holder reports the message it was bound
            // to.
            holder.Bind(message);

            row.PerformLongClick();

            Assert.Equal(new[] { message }, pressed);
        }

        [Fact]
        public void ChatList_AnOutgoingVoiceMessage_ShowsPauseWhilePlaying_AndPlayOnceItHasPlayedToItsEnd()
        {
            // Registers UgcScreensTests.Globals as the Android globals in MvvmCross's process-wide
            // IoC container before any row is created.
            MvvmCross.Mvx.IoCProvider.RegisterSingleton<MvvmCross.Platforms.Android.IMvxAndroidGlobals>(new UgcScreensTests.Globals());
            // The play and pause icons, told apart by a colour each, for this test only.
            const int play = 0x11223344, pause = 0x55667788;
            // Resources.Values is a static dictionary from resource id to value that all tests
            // share, so writes to it are locked and the entries are removed in finally.
            var values = Android.Content.Res.Resources.Values;
            lock (values)
            {
                values[Resource.Drawable.ic_play] = play;
                values[Resource.Drawable.ic_pause] = pause;
            }
            try
            {
                // The player starts out awaiting play, so the later switch to Playing is a real
                // state change the bound row must follow.
                var player = new ChatAudioPlayerViewModel { PlayerState = ChatAudioPlayerViewModel.State.AwaitingPlay };
                // The outgoing type and ContainsAudio make this a voice-message row; an empty
                // reactions list is supplied for the row's binding.
                var message = new ChatDialogMessageViewModel { Type = ChatDialogMessageType.Outcoming, ContainsAudio = true, PlayerViewModel = player, Reactions = new ReactionsViewModel { AllReactions = new MvxObservableCollection<ReactionViewModel>() } };
                var adapter = new DialogMessagesRecyclerViewAdapter(new IMessageGroup[] { Day(message) })
                {
                    Style = new DialogMessagesRecyclerViewStyle { HeaderTemplateId = Resource.Layout.item_date_separator }
                };
                // Creates and binds row 0 as a RecyclerView would, with a FrameLayout parent built
                // on a RootActivity.
                var row = adapter.OnCreateViewHolder(new Android.Widget.FrameLayout(new Renlaro.Eltaria.Mobile.Droid.Views.Activities.RootActivity()), adapter.GetItemViewType(0));
                adapter.OnBindViewHolder(row, 0);
                var button = row.ItemView.FindViewById<Android.Widget.ImageButton>(Resource.Id.play_button);
                // Reads the colour of the play button's current drawable, which tells which of the
                // two registered icons is shown.
                int Icon() => ((Android.Graphics.Drawables.GradientDrawable)button.Drawable).Color.DefaultColor;

                // The state changes after binding, so the already bound row has to follow the
                // player rather than read it only once.
                player.PlayerState = ChatAudioPlayerViewModel.State.Playing;
                Assert.Equal(pause, Icon());

                // Played to its end, the player awaits a play again.
                player.PlayerState = ChatAudioPlayerViewModel.State.AwaitingPlay;
                Assert.Equal(play, Icon());
            }
            finally
            {
                // Removing both entries restores the shared dictionary even when an assertion
                // above failed.
                lock (values)
                {
                    values.Remove(Resource.Drawable.ic_play);
                    values.Remove(Resource.Drawable.ic_pause);
                }
            }
        }

        [Fact]
        public void SectionedList_FlattensSections_HeaderFirstThenTheSectionsObjects()
        {
            var first = new Section("Read", "r1", "r2", "r3");
            var second = new Section("Unread", "u1", "u2");
            // Each section contributes Count rows: its header, then its Objects in order.
            var adapter = new MvxSectionedRecyclerAdapter { ItemsSource = new[] { first, second } };

            // Sections of Count 4 and 3: rows 0 and 4 are headers, row 5 the second section's first item.
            Assert.Equal(7, adapter.ItemCount);
            Assert.Same(first, adapter.GetItem(0));
            // Row 3 is the first section's last item: header at 0, r1 at 1, r2 at 2, r3 at 3.
            Assert.Equal("r3", adapter.GetItem(3));
            Assert.Same(second, adapter.GetItem(4));
            Assert.Equal("u1", adapter.GetItem(5));
        }

        [Fact]
        public void SectionedList_FindsAnItemAtItsOwnRow_AfterItsSectionsHeader()
        {
            var adapter = new MvxSectionedRecyclerAdapter { ItemsSource = new[] { new Section("Read", "r1", "r2", "r3"), new Section("Unread", "u1", "u2") } };

            // The string cast would throw on a Section, so the search is expected to test only
            // section items. It returns the flat row, here 6: four rows of the first section, the
            // second header at 4, u1 at 5.
            Assert.True(adapter.TryGetItemPosition(o => (string)o == "u2", out var position));
            Assert.Equal("u2", adapter.GetItem(position));
        }

        [Fact]
        public void SectionedList_ASectionAddedAtTheEnd_IsAnnouncedAsItsHeaderAndItsItems()
        {
            var sections = new System.Collections.ObjectModel.ObservableCollection<Section> { new Section("Read", "r1", "r2") };
            var adapter = new MvxSectionedRecyclerAdapter { ItemsSource = sections };
            var inserted = new InsertedRows();
            // The observer records every insertion notification the adapter raises after this
            // point.
            adapter.RegisterAdapterDataObserver(inserted);

            sections.Add(new Section("Unread", "u1", "u2", "u3"));

            // Rows 0 to 2 are the first section's; the new one's header and three items follow.
            Assert.Equal(new[] { (3, 4) }, inserted.Ranges);
            // Three rows from the first section plus four from the new one.
            Assert.Equal(7, adapter.ItemCount);
        }

        [Fact]
        public void MediaCarousel_SwipedToTheNextMedia_FocusesItAndTakesTheFocusFromThePreviousOne()
        {
            // Lets MvvmCross's Android binding find the app's Resource class through AppResources
            // below.
            MvvmCross.Mvx.IoCProvider.RegisterSingleton<MvvmCross.Platforms.Android.Binding.ResourceHelpers.IMvxAppResourceTypeFinder>(new AppResources());
            var gallery = new MediaGalleryViewModel();
            var medias = new[] { new EltariaMediaImageViewModel { Parent = gallery }, new EltariaMediaImageViewModel { Parent = gallery }, new EltariaMediaImageViewModel { Parent = gallery } };
            var carousel = new MvxCarouselRecyclerView(new Android.Content.ContextWrapper(null), null) { ItemsSource = medias };

            // Snapping to 0 and then to 1 must unfocus the first media and focus the second,
            // leaving the third unfocused.
            carousel.OnSnapPositionChange(0);
            carousel.OnSnapPositionChange(1);

            Assert.Equal(new[] { false, true, false }, medias.Select(m => m.IsFocused));
        }

        [Fact]
        public void InvitationFilters_EachFilterGetsTheSectionTemplateTheFiltersViewStyles()
        {
            var selector = new InvitationsFiltersTemplateSelector();

            // The selector maps a view model to a view type, then that view type to a layout id;
            // the test checks both steps for one filter view model.
            var viewType = selector.GetItemViewType(new Eltaria.Mobile.Core.ViewModels.Invitations.Filters.InvitationFilterViewModel());

            Assert.Equal(Resource.Layout.template_invitation_filter_section, selector.GetItemLayoutId(viewType));
        }

        [Fact]
        public async Task PostActions_TheFirstReactionOnAPostWithNone_ShowsItsReactionsSummary()
        {
            MvvmCross.Mvx.IoCProvider.RegisterSingleton<MvvmCross.Platforms.Android.Binding.ResourceHelpers.IMvxAppResourceTypeFinder>(new AppResources());
            // The like, comment and share buttons' layouts lay out their label in a row, for this test only.
            var layouts = new[] { Resource.Layout.LikeControl, Resource.Layout.CommentControl, Resource.Layout.ShareControl };
            // LayoutInflater.Layouts is a static map from layout id to a factory building the
            // view. Each factory here builds a LinearLayout with the container id, holding a
            // TextView with the description id.
            foreach (var layout in layouts)
                Android.Views.LayoutInflater.Layouts[layout] = context =>
                {
                    var row = new Android.Widget.LinearLayout(context) { Id = Resource.Id.social_button_container };
                    row.AddView(new Android.Widget.TextView(context) { Id = Resource.Id.lbl_description }, new Android.Widget.LinearLayout.LayoutParams(Android.Widget.LinearLayout.LayoutParams.WrapContent, Android.Widget.LinearLayout.LayoutParams.WrapContent));
                    return row;
                };
            try
            {
                var reactions = new ReactionsViewModel { AllReactions = new MvxObservableCollection<ReactionViewModel>() };
                var actions = new SocialActionsV2View(new Renlaro.Eltaria.Mobile.Droid.Views.Activities.RootActivity(), null);
                actions.BindReactions(reactions);
                // With no reaction yet, the summary view starts out Gone.
                Assert.Equal(Android.Views.ViewStates.Gone, actions.ReactionsView.Visibility);

                // Running the update command with a thumbs-up adds the first reaction, and the
                // bound view has to react to that change of its view model.
                await reactions.UpdateReactionCommand.ExecuteAsync(PostAndCommentReactionTypeSdo.ThumbsUp);

                Assert.Equal(Android.Views.ViewStates.Visible, actions.ReactionsView.Visibility);
            }
            finally
            {
                // Removes the factories so that other tests inflate these layouts as before.
                foreach (var layout in layouts)
                    Android.Views.LayoutInflater.Layouts.Remove(layout);
            }
        }

        private sealed class AppResources : MvvmCross.Platforms.Android.Binding.ResourceHelpers.IMvxAppResourceTypeFinder
        {
            public Type Find() => typeof(Resource);
        }

        /// <summary>Keeps the row ranges a list is told were inserted.</summary>
        private sealed class InsertedRows : AndroidX.RecyclerView.Widget.RecyclerView.AdapterDataObserver
        {
            public List<(int, int)> Ranges { get; } = new();

            /// <summary>
            /// Stores each inserted range as its start row and row count.
            /// </summary>
            public override void OnItemRangeInserted(int positionStart, int itemCount) => Ranges.Add((positionStart, itemCount));
        }

        /// <summary>
        /// A minimal section whose Count is its item count plus one for the header row, so a
        /// section of three items takes four rows.
        /// </summary>
        private sealed class Section : Eltaria.Mobile.Core.ViewModels.ISectionViewModel
        {
            private readonly string[] _items;
            public Section(string key, params string[] items) { Key = key; _items = items; }
            public int Count => _items.Length + 1;
            public IEnumerable<object> Objects => _items;
            public string Key { get; }
        }
    }
}
