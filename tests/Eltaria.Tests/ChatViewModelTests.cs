/*
 * Drives the chat and media view models through the app's own navigation and services. A local web
 * API listener answers each request path with canned JSON, and pushes are raised by calling the
 * chat message bus directly. AppScreens.Start runs before every test and registers navigation, a
 * presenter that records the view models it is asked to show, a toaster that shows nothing, and a
 * signed-in user with private chat on. Screens opened through navigation are read back from that
 * record once their initialization task completes, while rooms are built by hand through Prepare,
 * Initialize and ViewCreated. The retry tests hold one upload request open so that the message's
 * state can be read while it is still being sent.
 */
using Eltaria.DataObject.ApiClients;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.DataObject.User;
using Eltaria.DataObject.User.Profile;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration.Versions;
using Eltaria.Mobile.Core.CrossPlugins.Toast;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.MvvmCrossElements.Navigation;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat.Detail;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Media.MediaAccess;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Eltaria.Mobile.Client;
using Android.Content;
using Android.Provider;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Files;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using Eltaria.Mobile.Core.CrossPlugins.Upload;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.SectionedList;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;
using Eltaria.Mobile.Core.ViewModels.Upload;
using MvvmCross;
using MvvmCross.Platforms.Android;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.FilePicker;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Upload;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Enums;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Media;
using System.Reflection;
using Xunit;
using static Eltaria.Tests.ViewModelHost;
using static Eltaria.Tests.WebApiRootServer;

namespace Eltaria.Tests
{
    /// <summary>
    /// The chat and media screens as the app opens them: through the navigation service, their
    /// services and the web API client against the listener of WebApiRootServer, pushes through the
    /// chat message bus.
    /// </summary>
    [Collection("WebApiRoot")]
    public class ChatViewModelTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so this runs Start before every
        /// test and replaces whatever an earlier test registered.
        /// </summary>
        public ChatViewModelTests() => AppScreens.Start();

        [Fact]
        public async Task ChatList_ShowsTheUsersRoomsTheApiGives()
        {
            // The id is embedded in the canned rooms page, so the final assertion can match the
            // room the view model built against it.
            var roomId = Guid.NewGuid();
            // Assigned inside the callback so that the opened screen is still reachable after
            // ServeAsync has returned the requested paths.
            ChatViewModel chat = null;
            // Only a rooms request under the API prefix gets the one-room page; every other path
            // gets an empty object. The final assertion expects ConversationType 1 in this JSON to
            // come back as Group.
            var paths = await ServeAsync(path => path.StartsWith("/api/") && path.Contains("/Chat/Rooms?")
                    ? $"{{\"Success\":true,\"PaginatedList\":[{{\"Id\":\"{roomId}\",\"Name\":\"Design team\",\"ConversationType\":1,\"UnreadCount\":2}}]}}"
                    : "{}",
                async () => chat = await AppScreens.Open<ChatViewModel>());

            Assert.Contains(paths, p => p.Contains("/Chat/Rooms?"));
            // Assert.Single fails on zero or several rooms and returns the only one, so the page
            // is expected to turn into exactly one dialog.
            var room = Assert.Single(chat.Dialogs);
            Assert.Equal((roomId, "Design team", RoomConversationTypeSdo.Group), (room.Id, room.Name, room.ConversationType));
            // The flag that drives the empty state must be off once one room has arrived.
            Assert.False(chat.ThereAreNoRooms);
        }

        [Fact]
        public async Task MessageDetail_ListsReadersBeforeNonReaders_AndAReaderWhoJoinsMovesToRead()
        {
            // Fresh ids per run make the recipients path unique, so the responder matches only
            // this message's request.
            var (roomId, messageId) = (Guid.NewGuid(), Guid.NewGuid());
            var (ann, bob) = (Participant("Ann"), Participant("Bob"));
            // Only the id and creation time are set, which is all the detail screen needs to ask
            // for recipients.
            var message = new ChatDialogMessageViewModel { Id = messageId, CreatedAt = DateTime.Now };
            ChatMessagesDetailViewModel detail = null;
            // Only the recipients path of this room and message is answered, with Ann among
            // readers and Bob among non-readers. Every other path gets null.
            await ServeAsync(path => path.EndsWith($"/Chat/Rooms/{roomId}/Messages/{messageId}/Recipients")
                    ? $"{{\"Success\":true,\"ReadUserList\":[{Json(ann)}],\"UnreadUserList\":[{Json(bob)}]}}"
                    : null,
                async () => detail = await AppScreens.Open<ChatMessagesDetailViewModel, ChatMessagesDetailViewModel.Navigation>(
                    new ChatMessagesDetailViewModel.Navigation(roomId, message)));

            // The read group is expected first even though readers and non-readers arrive in
            // separate lists. The test also expects a Count of 2 for each group.
            Assert.Equal(new[] { ChatMessageReceiptGroup.GroupType.Read, ChatMessageReceiptGroup.GroupType.Unread }, detail.Participants.Select(g => g.Type));
            Assert.Equal(new[] { 2, 2 }, detail.Participants.Select(g => g.Count));

            // The join push is sent between ViewAppearing and ViewDisappearing, the span in which
            // the screen is treated as visible, and the test expects the screen to react to the
            // bus there.
            detail.ViewAppearing();
            // Bob's join is pushed with the same participant object that was first listed as
            // unread, so his id matches.
            ChatMessageBus.Instance.ChatUserJoinedReceived(new ChatRoomConnectedUserPayloadSdo { ConnectedUser = bob });

            // With Bob moved, no non-reader is left, and the test expects the empty group to be
            // dropped rather than kept with no members.
            var read = Assert.Single(detail.Participants);
            // Bob is appended after Ann, who was already in the read group.
            Assert.Equal(new[] { ann.Id, bob.Id }, read.Participants.Select(p => p.Id));
            // Pairs with ViewAppearing so the screen stops reacting to later tests' pushes.
            detail.ViewDisappearing();
        }

        [Fact]
        public async Task MessageList_GroupsByDayNewestFirst_ANewMessageTopsItsDay_ReactionsRunByCount()
        {
            // Each test uses its own room id, so pushes from other tests on the shared bus target
            // different rooms.
            var roomId = Guid.NewGuid();
            var messages = await AppScreens.OpenRoom(roomId);
            // Noon UTC today. Morning is 09:00 and yesterday is noon on the day before, so the
            // three fall into two days whatever the local time zone's offset near midnight.
            var today = DateTime.UtcNow.Date.AddHours(12);
            var morning = UserMessage(roomId, today.AddHours(-3), "morning");
            var noon = UserMessage(roomId, today, "noon");
            var yesterday = UserMessage(roomId, today.AddDays(-1), "yesterday");

            // Messages are pushed out of order (morning, yesterday, noon) to show that the room
            // sorts them itself.
            ChatMessageBus.Instance.ChatMessageListReceived(new ChatMessageListPayloadSdo
            {
                TargetedGroupId = roomId,
                Messages = new List<ChatMessageBasePayloadSdo> { morning, yesterday, noon }
            });
            // Until polls the condition, so the assertions wait for the list push to be handled.
            await Until(() => messages.MessagesLoaded);

            // Worked example: today's group comes first and holds noon above morning, then
            // yesterday's group holds its one message, so both days and the messages within a day
            // run newest first.
            Assert.Equal(new[] { new[] { "noon", "morning" }, new[] { "yesterday" } },
                messages.GroupedMessages.Select(g => g.Messages.Select(m => m.Text).ToArray()));
            // The room's last message is the newest pushed, noon, not the last one in the pushed
            // list.
            Assert.Equal("noon", messages.Result.LastMessage.Text);

            // At 13:00 the new message is newer than noon on the same day, so it should go to the
            // top of today's group rather than start a new group.
            ChatMessageBus.Instance.ChatMessageReceived(UserMessage(roomId, today.AddHours(1), "afternoon"));
            // Waits until today's group holds three messages, meaning the pushed message has been
            // inserted.
            await Until(() => messages.GroupedMessages[0].Messages.Count == 3);
            Assert.Equal(new[] { "afternoon", "noon", "morning" }, messages.GroupedMessages[0].Messages.Select(m => m.Text));
            // The top message takes the last-message mark.
            Assert.True(messages.GroupedMessages[0].Messages[0].IsLastMessage);

            // Three reaction groups on noon: Love with 3, Laugh with 1 updated five minutes before
            // noon, and Sad with 1 updated five minutes after.
            ChatMessageBus.Instance.ChatMessageReactionCreated(new ChatMessageReactionCreatedPayloadSdo
            {
                Id = noon.Id,
                TargetedGroupId = roomId,
                Reactions = new List<GroupedChatMessageReactionsSdo>
                {
                    new() { Type = PostAndCommentReactionTypeSdo.Love, Count = 3, UpdateDate = today },
                    new() { Type = PostAndCommentReactionTypeSdo.Laugh, Count = 1, UpdateDate = today.AddMinutes(-5) },
                    new() { Type = PostAndCommentReactionTypeSdo.Sad, Count = 1, UpdateDate = today.AddMinutes(5) }
                }
            });
            // Looked up after the insert, because positions in today's group changed when
            // afternoon arrived.
            var reacted = messages.GroupedMessages[0].Messages.Single(m => m.Text == "noon");
            await Until(() => reacted.Reactions.AllReactions.Count == 3);
            // Worked example: ascending by count puts both single reactions before Love's 3, and
            // between the ties Sad, updated later, comes before Laugh.
            Assert.Equal(new[] { PostAndCommentReactionTypeSdo.Sad, PostAndCommentReactionTypeSdo.Laugh, PostAndCommentReactionTypeSdo.Love },
                reacted.Reactions.AllReactions.Select(r => r.ReactionType));
        }

        [Fact]
        public async Task ChatRoom_LoadsItsParticipants()
        {
            var roomId = Guid.NewGuid();
            // Built by hand rather than through navigation, so Initialize can run inside
            // ServeAsync and the participants request is captured.
            var room = new ChatMessagesViewModel();
            // A group room with the ChatRoom push key and this test's id. The remaining arguments
            // are the ones OpenRoom uses, with ChatViewModel as the screen type passed in.
            room.Prepare(new ChatMessagesViewModel.Navigation(RoomConversationTypeSdo.Group, "Room", PushGroupKeySdo.ChatRoom,
                roomId, null, false, typeof(ChatViewModel)));
            // Any path containing Participants gets one joined participant. The room's Initialize
            // runs while the listener serves.
            var paths = await ServeAsync(path => path.Contains("/Participants")
                ? "{\"Success\":true,\"PaginatedList\":[{\"Id\":\"b0b00000-0000-4000-8000-000000000002\",\"Firstname\":\"Bob\",\"HasJoined\":true}]}"
                : null, room.Initialize);

            // The request has to be scoped to this room's id, not just any participants path.
            Assert.Contains(paths, p => p.Contains($"/Chat/Rooms/{roomId}/Participants"));
            // The participant's id is parsed from the same literal that appears in the JSON, so
            // the list is expected to hold exactly that one entry.
            Assert.Equal(Guid.Parse("b0b00000-0000-4000-8000-000000000002"), Assert.Single(room.Participants).Id);
        }

        [Fact]
        public async Task MediaGallery_OpensOnTheTappedMedia_CountingFromOne()
        {
            // Two images, a at 640×480 and b at 800×600, each wrapped in an image view model at
            // original size with no parent given.
            var medias = new[] { ("a", 640, 480), ("b", 800, 600) }.Select(m => new EltariaMediaImageViewModel(null,
                new MediaGalleryImageItemSdo { Image = new ImageAccessSdo($"https://app.mediaservice.example/media/display/{m.Item1}/Original", m.Item2, m.Item3, m.Item1, Guid.NewGuid()) },
                MediaSize.Original)).ToList();

            // The parameters pass 1 as the index to open on, so the gallery should start on the
            // second image.
            var gallery = await AppScreens.Open<MediaGalleryViewModel, MediaGalleryViewModel.Navigation>(
                new MediaGalleryViewModel.Navigation(medias, (EventHandler)null, new MediaGalleryViewModel.MediaGalleryParameters(false, 1)));

            // SelectedIndex counts from zero, so 1 is image b.
            Assert.Equal(1, gallery.SelectedIndex);
            // The label counts from one: position 2 of 2 for the same image.
            Assert.Equal("2/2", gallery.IndexIndicatorLabel);
            // Every media gets the gallery as its parent, although none was given one when it was
            // built.
            Assert.All(gallery.Medias, m => Assert.Same(gallery, m.Parent));
            // The width and height come from the ImageAccessSdo of the second item, 800 by 600.
            Assert.Equal((800, 600), (((EltariaMediaImageViewModel)gallery.Medias[1]).Width, ((EltariaMediaImageViewModel)gallery.Medias[1]).Height));
        }

        [Fact]
        public async Task ImageRetry_OfAPhotoNotYetUploaded_ShowsTheListedMessageSendingWhileItUploads()
        {
            // The device holds the picture the failed message shows; the gallery gave its content address.
            var device = ContextWrapper.DataDirectory;
            // A fresh temporary data directory keeps the fake device storage of this run apart
            // from other runs. The original is restored in the finally block.
            ContextWrapper.DataDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // The picture goes under DCIM on external storage, where the media store query below
            // finds it.
            var dcim = Directory.CreateDirectory(Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "DCIM")).FullName;
            // The contents are only text; the retry reads the file, and nothing here decodes it as
            // an image.
            File.WriteAllText(Path.Combine(dcim, "lunch.png"), "picture bytes");
            // The Android globals and the Android upload client are registered so that the retry's
            // upload runs through the device implementation.
            Mvx.IoCProvider.RegisterSingleton<IMvxAndroidGlobals>(new UgcScreensTests.Globals());
            Mvx.IoCProvider.RegisterSingleton<UploadClient>(new AndroidUploadClient());
            // Queries the external files collection for ids only. The first row's id is combined
            // with the same collection URI to form the content address of the failed message.
            var media = new Android.App.Application().ContentResolver.Query(MediaStore.Files.GetContentUri("external"), new[] { MediaStore.IMediaColumns.Id }, null, null, null);
            // Without moving to the first row, the cursor sits before any row and GetLong has
            // nothing to read.
            media.MoveToFirst();
            var roomId = Guid.NewGuid();
            var messages = await AppScreens.OpenRoom(roomId);
            // A failed message holding an image that was never uploaded: it has a content URI, a
            // name and an extension, and no submitted media description.
            var failed = FailedMessage(m => (m.ContainsImage, m.Image) = (true, new UploadImageViewModel(new MediaInfos
            {
                OpenableData = ContentUris.WithAppendedId(MediaStore.Files.GetContentUri("external"), media.GetLong(0)),
                Filename = "lunch", Extension = ".png", MediaType = MediaCenterType.picture
            }, MediaStyleSdo.ChatMessageMedia)));
            // Replaces the room's list with a single day holding the failed message, which the
            // retry helper then looks up by its acknowledgment id.
            messages.GroupedMessages = Listed(failed);
            // The finally block restores the data directory even when an assertion inside fails,
            // so later tests see the original.
            try
            {
                await RetriedByTheRoomsList_IsListedSendingWhileItUploads(messages, roomId, failed);
            }
            finally
            {
                ContextWrapper.DataDirectory = device;
            }
        }

        [Fact]
        public async Task FileRetry_ShowsTheListedMessageSendingWhileItUploads()
        {
            // A unique name avoids clashes between runs. The six characters written match Size = 6
            // in the file infos.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            File.WriteAllText(file, "report");
            // The Android upload client performs the retry's upload.
            Mvx.IoCProvider.RegisterSingleton<UploadClient>(new AndroidUploadClient());
            // XService keeps the first picker it resolves; the retry reads the file again through this one.
            var picker = typeof(XService).GetField("_filePickerClient", BindingFlags.Instance | BindingFlags.NonPublic);
            // Kept so that the finally block can put the original picker back for the tests that
            // follow.
            var previous = picker.GetValue(XService.Instance);
            picker.SetValue(XService.Instance, new FilePickerClient());
            var roomId = Guid.NewGuid();
            var messages = await AppScreens.OpenRoom(roomId);
            // A failed message holding a PDF that is read again from the path on disk when
            // retried.
            var failed = FailedMessage(m => (m.ContainsFile, m.FileInfos) = (true, new FileInfos { Path = file, Filename = "report", Extension = ".pdf", MimeType = "application/pdf", Size = 6 }));
            // Replaces the room's list with a single day holding the failed message.
            messages.GroupedMessages = Listed(failed);
            try
            {
                await RetriedByTheRoomsList_IsListedSendingWhileItUploads(messages, roomId, failed);
            }
            finally
            {
                // Restores the picker even if the retry assertions fail.
                picker.SetValue(XService.Instance, previous);
            }
        }

        [Fact]
        public async Task LoadPrevious_AskedAgainWhileAPageLoads_LoadsThatPageOnce()
        {
            var roomId = Guid.NewGuid();
            var messages = await AppScreens.OpenRoom(roomId);
            // The continuation token page2 marks an older page as available, which is what lets
            // LoadPrevious ask for one.
            ChatMessageBus.Instance.ChatMessageListReceived(new ChatMessageListPayloadSdo
            {
                TargetedGroupId = roomId,
                ContinuationToken = "page2",
                Messages = new() { UserMessage(roomId, DateTime.UtcNow, "latest") }
            });
            await Until(() => messages.MessagesLoaded);
            // asked is released when a messages request reaches the listener; answer holds that
            // request's reply until the test sets it.
            var (asked, answer) = (new SemaphoreSlim(0), new ManualResetEventSlim());

            var paths = await ServeAsync(path =>
            {
                // Only message requests are held; everything else gets null straight away.
                if (!path.Contains("/Messages")) return null;
                asked.Release();
                // The listener's thread blocks here for up to five seconds, keeping the page in
                // flight while the test asks again.
                answer.Wait(TimeSpan.FromSeconds(5));
                // An empty token and no messages end paging, so the first load does not ask for
                // more.
                return "{\"Success\":true,\"ContinuationToken\":\"\",\"Messages\":[]}";
            }, async () =>
            {
                // The list's top is reached three times while the older page is on its way.
                var first = messages.LoadPreviousMessagesCommand.ExecuteAsync();
                // Waits until the first request is actually at the server, so the next two calls
                // happen while it is pending.
                Assert.True(await asked.WaitAsync(TimeSpan.FromSeconds(5)));
                // The second call is awaited while the first is still held; it has to return
                // without waiting on the held request, or the test would hang until the
                // five-second wait ran out.
                await messages.LoadPreviousMessagesCommand.ExecuteAsync();
                // The third call is started but not awaited before the release, so it may overlap
                // the answer.
                var third = messages.LoadPreviousMessagesCommand.ExecuteAsync();
                // Releases the held reply.
                answer.Set();
                await Task.WhenAll(first, third);
            });

            // Three asks while one page loads should reach the server once.
            Assert.Single(paths, p => p.Contains("/Messages"));
        }

        [Fact]
        public async Task ImageRetry_WhileTheUserDraftsAReply_LeavesTheDraftsReplyTarget()
        {
            var roomId = Guid.NewGuid();
            var messages = await AppScreens.OpenRoom(roomId);
            // The photo went up before its send failed: the retry only sends the message again.
            var failed = FailedMessage(m => (m.ContainsImage, m.Image) = (true, new UploadImageViewModel(new MediaInfos(), MediaStyleSdo.ChatMessageMedia)
            {
                MediaDescription = new SubmittedMediaDescription
                {
                    Metadata = new() { ["media"] = "lunch1" },
                    Attributes = new SubmittedMediaAttributes { Height = 480, Width = 640 }
                }
            }));
            // Puts the failed message in the room's list before the list push that triggers the
            // retry.
            messages.GroupedMessages = Listed(failed);
            // The user answers Ann's message, and is still typing.
            await messages.ReplyCommand.ExecuteAsync(new ChatDialogMessageViewModel { Id = Guid.NewGuid(), Text = "Lunch?", User = new ChatDialogUserViewModel { Firstname = "Ann" } });
            var answer = Assert.IsType<ChatAnswerViewModel>(messages.CurrentAnswer);

            // Every path gets null; the list push makes the room retry the failed message while
            // the user is still drafting.
            await ServeAsync(_ => null, async () =>
            {
                ChatMessageBus.Instance.ChatMessageListReceived(new ChatMessageListPayloadSdo { TargetedGroupId = roomId, Messages = new() { UserMessage(roomId, DateTime.UtcNow.AddHours(-1), "hi") } });
                await Until(() => messages.MessagesLoaded);
            });

            // The same answer instance is expected after the retry, so sending the failed message
            // must not take or clear the draft's reply target.
            Assert.Same(answer, messages.CurrentAnswer);
        }

        /// <summary>
        /// The current user's message whose send failed, as the room keeps it.
        /// </summary>
        private static ChatDialogMessageViewModel FailedMessage(Action<ChatDialogMessageViewModel> content)
        {
            // An outgoing message from the current user marked as failed. The fresh acknowledgment
            // id is what ListedMessage uses to find it again after the list changes.
            var message = new ChatDialogMessageViewModel
            {
                MessageState = BaseMessageViewModel.State.Failed,
                AcknowledgmentId = Guid.NewGuid(),
                CreatedAt = DateTime.Now,
                CreatorId = EltariaApp.Instance.CurrentUserProfile.User.Id,
                User = new ChatDialogUserViewModel { Id = EltariaApp.Instance.CurrentUserProfile.User.Id, Firstname = "Me" },
                Type = ChatDialogMessageType.Outcoming,
                Reactions = new ReactionsViewModel { AllReactions = new SocObservableCollection<ReactionViewModel>() }
            };
            // The caller sets the media part (image or file) on the message before it is returned.
            content(message);
            return message;
        }

        /// <summary>
        /// One day's group dated to the message's local creation date, holding that message alone.
        /// </summary>
        private static SectionedObservableCollection<ChatDialogGroupedMessagesViewModel> Listed(ChatDialogMessageViewModel message) => new(new[]
        {
            new ChatDialogGroupedMessagesViewModel { Date = message.CreatedAt.Date, Messages = new SocObservableCollection<ChatDialogMessageViewModel> { message } }
        });

        /// <summary>
        /// The room's list comes in, so the failed message is sent again; while its upload is held,
        /// the listed message shows it sending.
        /// </summary>
        private static async Task RetriedByTheRoomsList_IsListedSendingWhileItUploads(ChatMessagesViewModel messages, Guid roomId, ChatDialogMessageViewModel failed)
        {
            // asked signals that the upload-info request arrived; answer holds its reply so the
            // state can be read mid-upload.
            var (asked, answer) = (new SemaphoreSlim(0), new ManualResetEventSlim());
            try
            {
                await ServeAsync(path =>
                {
                    // Only the upload-info request is held; it is answered with Success false once
                    // released.
                    if (!path.Contains("/Media/GetNewUploadInfos")) return null;
                    asked.Release();
                    answer.Wait(TimeSpan.FromSeconds(5));
                    return "{\"Success\":false}";
                }, async () =>
                {
                    // A list push for the room triggers the retry of failed messages.
                    ChatMessageBus.Instance.ChatMessageListReceived(new ChatMessageListPayloadSdo { TargetedGroupId = roomId, Messages = new() { UserMessage(roomId, DateTime.UtcNow.AddHours(-1), "hi") } });
                    // Waits until the upload has actually started before checking the state.
                    Assert.True(await asked.WaitAsync(TimeSpan.FromSeconds(5)));
                    // While the upload request is held, the listed message, found by
                    // acknowledgment id, must already show IsSending.
                    Assert.Equal(BaseMessageViewModel.State.IsSending, ListedMessage(messages, failed.AcknowledgmentId).MessageState);
                    answer.Set();
                    // Waits for the list push to finish being handled before the listener stops
                    // serving.
                    await Until(() => messages.MessagesLoaded);
                });
            }
            finally
            {
                // Setting answer again guarantees the listener's thread stops waiting if an
                // assertion failed before the release; a second Set has no further effect.
                answer.Set();
            }
        }

        /// <summary>
        /// Single throws when no listed message, or more than one, carries the acknowledgment id.
        /// </summary>
        private static ChatDialogMessageViewModel ListedMessage(ChatMessagesViewModel room, Guid acknowledgmentId) =>
            room.GroupedMessages.SelectMany(g => g.Messages).Single(m => m.AcknowledgmentId == acknowledgmentId);

        /// <summary>
        /// A message from another user: the creator id is random, so it never matches the current
        /// user. Date is taken as the UTC time passed in.
        /// </summary>
        private static ChatMessagePayloadSdo UserMessage(Guid roomId, DateTime utc, string text) => new()
        {
            Id = Guid.NewGuid(),
            TargetedGroupId = roomId,
            Date = utc,
            Message = text,
            CreatorId = Guid.NewGuid(),
            CreatorFirstName = "Ann"
        };

        /// <summary>
        /// Each participant gets a fresh id and counts as joined.
        /// </summary>
        private static ChatRoomParticipantSdo Participant(string name) => new() { Id = Guid.NewGuid(), Firstname = name, HasJoined = true };

        /// <summary>
        /// Hand-built JSON with the participant's id and first name, always marked as joined.
        /// </summary>
        private static string Json(ChatRoomParticipantSdo p) => $"{{\"Id\":\"{p.Id}\",\"Firstname\":\"{p.Firstname}\",\"HasJoined\":true}}";
    }

    /// <summary>
    /// What the app's setup gives the chat screens: the navigation service and a presenter that
    /// shows each view model, the device, a signed-in user and the company's chat settings.
    /// </summary>
    internal static class AppScreens
    {
        /// <summary>
        /// Filled by the presenter and read by WaitShown, possibly on different threads, so each
        /// access takes a lock on the list.
        /// </summary>
        private static readonly List<IMvxViewModel> ShownScreens = new();

        /// <summary>
        /// One presenter and one toaster are kept across tests and registered again by every Start.
        /// </summary>
        private static readonly Presenter ScreenPresenter = new();
        private static readonly Toaster ScreenToaster = new();

        /// <summary>
        /// Registers them again before each test, as other tests' hosts register their own.
        /// </summary>
        public static void Start()
        {
            // A new container each time, so registrations from other test classes do not leak into
            // these tests.
            var ioc = MvxIoCProvider.Initialize();
            ioc.RegisterSingleton<IMvxViewModelLoader>(new MvxViewModelLoader());
            // One navigation object serves both the app's interface and the MvvmCross one, so both
            // paths reach the same service and presenter.
            var navigation = new CustomNavigationService();
            ioc.RegisterSingleton<ICustomNavigationService>(navigation);
            ioc.RegisterSingleton<IMvxNavigationService>(navigation);
            ioc.RegisterSingleton<IMvxViewPresenter>(ScreenPresenter);
            ioc.RegisterSingleton<IToasterClient>(ScreenToaster);
            // The device is reported as Android.
            EltariaApp.Instance.CurrentDevice = new DeviceDetails(DeviceName.Droid);
            // No current company is set for the chat screens.
            EltariaApp.Instance.CurrentCompany = null;
            // Signed out of the API, so the rooms don't reach for the chat hub.
            EltariaApiSecurity.Instance.ClearContext();
            // A new user id per test, so messages of earlier tests never count as the current
            // user's.
            EltariaApp.Instance.CurrentUserProfile = new UserProfileSdo { User = new UserSdo { Id = Guid.NewGuid(), FirstName = "Me" } };
            // Private chat on, with default feature settings.
            EltariaApp.Instance.CurrentCompanyParameters = new CompanyParameters
            {
                IsPrivateChatEnabled = true,
                FeaturesConfigurations = new FeaturesConfigurations()
            };
        }

        /// <summary>
        /// Runs once, the first time AppScreens is used in the process.
        /// </summary>
        static AppScreens()
        {
            // A company of its own, so cache keys never meet an earlier run's.
            PreferencesService.Instance.LastCompanyId = Guid.NewGuid();
        }

        /// <summary>
        /// Navigates without parameters and returns the shown screen once it has initialized.
        /// </summary>
        public static Task<T> Open<T>() where T : IMvxViewModel => Shown<T>(() => NavigationService.Instance.Navigate<T>());

        /// <summary>
        /// Navigates with a navigation parameter and returns the shown screen once it has
        /// initialized.
        /// </summary>
        public static Task<T> Open<T, TNav>(TNav navigation) where T : IMvxViewModel<TNav> => Shown<T>(() => NavigationService.Instance.Navigate<T, TNav>(navigation));

        /// <summary>
        /// A room's conversation, shown and listening to the chat message bus as its view does.
        /// </summary>
        public static async Task<ChatMessagesViewModel> OpenRoom(Guid roomId)
        {
            // Built and prepared directly, as a group room with this id, without going through
            // navigation.
            var room = new ChatMessagesViewModel();
            room.Prepare(new ChatMessagesViewModel.Navigation(RoomConversationTypeSdo.Group, "Room", PushGroupKeySdo.ChatRoom,
                roomId, null, false, typeof(ChatViewModel)));
            // Every request during initialization gets null, so the room starts without server
            // data and its messages come only from bus pushes.
            await ServeAsync(_ => null, room.Initialize);
            // ViewCreated is called as the view would call it, after initialization, so the room
            // reacts to the bus the way it does on screen.
            room.ViewCreated();
            return room;
        }

        private static async Task<T> Shown<T>(Func<Task> navigate)
        {
            // Cleared before navigating, so WaitShown cannot return a screen left from an earlier
            // open.
            lock (ShownScreens) ShownScreens.Clear();
            await navigate();
            return await WaitShown<T>();
        }

        /// <summary>
        /// The screen of that type last shown, once its initialization is done.
        /// </summary>
        public static async Task<T> WaitShown<T>()
        {
            // 200 tries at 25 ms apart give about five seconds before the TimeoutException.
            for (var i = 0; i < 200; i++)
            {
                T viewModel;
                // The latest screen of the type wins when several were shown.
                lock (ShownScreens) viewModel = ShownScreens.OfType<T>().LastOrDefault();
                if (viewModel != null)
                {
                    // Awaiting InitializeTask means the caller sees the screen with its first load
                    // done; a failing initialization surfaces here.
                    await ((IMvxViewModel)viewModel).InitializeTask;
                    return viewModel;
                }

                await Task.Delay(25);
            }

            throw new TimeoutException($"{typeof(T).Name} was not shown");
        }

        /// <summary>
        /// Toasts are dropped, so error paths that show one do not need a device.
        /// </summary>
        private sealed class Toaster : IToasterClient
        {
            public void DisplayToast(MvxMsgToast message) { }

            public void DisplayToast(Exception ex) { }

            public void DisplayToast(string message) { }
        }

        private sealed class Presenter : IMvxViewPresenter
        {
            /// <summary>
            /// Casts to an instance request, so a request of any other kind throws
            /// InvalidCastException here.
            /// </summary>
            public Task<bool> Show(MvxViewModelRequest request)
            {
                lock (ShownScreens) ShownScreens.Add(((MvxViewModelInstanceRequest)request).ViewModelInstance);
                return Task.FromResult(true);
            }

            /// <summary>
            /// Presentation changes and closes are accepted without doing anything.
            /// </summary>
            public Task<bool> ChangePresentation(MvxPresentationHint hint) => Task.FromResult(true);

            public Task<bool> Close(IMvxViewModel viewModel) => Task.FromResult(true);

            /// <summary>
            /// Hint handlers are ignored.
            /// </summary>
            public void AddPresentationHintHandler<THint>(Func<THint, Task<bool>> action) where THint : MvxPresentationHint { }
        }
    }
}
