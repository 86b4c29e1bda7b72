// DroidHost plays Android's part for the app (Renlaro.Eltaria.Mobile.Droid), and no more: it creates the application and
// calls its OnCreate, starts the launcher activity (SplashScreen) as the app's icon does, then
// every activity the app asks for (ContextWrapper.StartedIntents), running their life cycles, and
// destroys those that finish. The app does the rest itself: its Setup, AndroidApp.Initialize and
// AndroidAppStart, which shows the first screen through its presenter.
// Usage: DroidHost [DATADIR] (the app's data folder, ELTARIA_DATA_DIR, and the device's storage). It
// prints the screen (the activity on top and the view model it shows, with its public properties; the
// dialog over it with its buttons; the popups over it with their views; what its lists draw under a
// swiped row; toasts and snackbars shown, notifications posted, what opened outside the app; the web
// pages shown: title, text, links), then
// reads lines from its standard input, each what a user does on that screen:
//   set PATH VALUE       sets the property at PATH; for an object, a VALUE that is a path on screen is
//                        the object there (a row picked in a list: set SelectedChannel Targets[1])
//   run PATH [PARAMETER] runs the command at PATH; a PARAMETER that is a path on screen is the object
//                        there (the item a user taps: run OpenPostCommand Posts[1]), any other is
//                        text, converted to the command's parameter type
//   show PATH            prints the object at PATH (a list's items, an item's properties and commands)
//   press TEXT|N         taps a button or row of the dialog on screen (Android's own asking for a
//                        permission: Allow, Deny), else a view of a popup (by its text, else its id's name;
//                        a tap beside the popups touches them outside first), else a snackbar's action, else
//                        on the screen a button, what a list draws under a swiped row, or a view by its id's
//                        name (press likeButton)
//   hold PATH[N]|NAME    long-presses the row of item N of the list on screen showing PATH (hold Comments[1]),
//                        else a view of the screen by its id's name (hold likeButton)
//   swipe PATH[N] left|right  swipes that row: the list's item touch helper moves it as its callback lets it
//   drag PATH[N] M       drags that row to the place of the row of item M
//   scroll PATH          scrolls the list on screen showing PATH to its end (scroll Moblocks)
//   offer PATH           the file the user picks when the app next opens the file picker
//   back                 presses back (a dialog on screen takes it first)
//   menu                 prints the items of the side menu, the bottom bar and the top bar on screen
//   select TEXT|N        taps such an item (a top-bar item by its title, else its id's name)
//   search TEXT          types TEXT in the top bar's search box the app listens to, and submits it
//   tap PATH[N]          taps the row of item N in the list view on screen showing the list at PATH
//                        (for a row whose tap the Android view handles itself: tap Users[1])
//   type PATH[N] TEXT    types TEXT in the text field of that row (where only the row's field takes it:
//                        type Answers[1] Car park)
//   push KEY=VALUE ...   a push arrives with that data (push title=Hello message=Alice posted
//                        notifid=<guid> messagetype=0 eltariaData=notifId=<guid>&companyId=<guid>)
//   open [N]             taps notification N (the last one posted) in the notification shade
//   link URL             taps a link outside the app (an e-mail's): its view intent opens the app
//   follow TEXT|N        taps a link of the web page on screen
//   pick FILE ...        picks files: answers the pick the app asked of another app (a file chooser, the
//                        camera) with them, else taps the rows of the list on screen that show them (the
//                        device's media: DATADIR/sdcard)
// and prints the screen again. A PATH is a property of the view models on screen (the topmost that
// has it), then properties and list items from there: Filter.Name, Posts[1].LikeCommand (items
// count from 0). At the end of its input it stops the app and exits 0.
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Service.Notification;
using Android.Widget;
using AndroidX.Fragment.App;
using Google.Android.Material.Snackbar;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using Renlaro.Eltaria.Mobile.Droid;
using WindowsAzure.Messaging.NotificationHubs;
using Dialog = Android.App.Dialog;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;
using FragmentManager = AndroidX.Fragment.App.FragmentManager;

// The data folder is the device's storage too (its files, cache, sdcard).
if (args.Length > 0)
{
    Environment.SetEnvironmentVariable(Stubs.StubData.Variable, Path.GetFullPath(args[0]));
    ContextWrapper.DataDirectory = Path.GetFullPath(args[0]);
}

var stack = new List<Activity>();
var handledIntents = 0;
var printed = new Dictionary<string, int>();
var notifications = new List<StatusBarNotification>();
var activeNotifications = new HashSet<Notification>();
// The permissions asked by each activity that the user answered, and the picks asked of other apps.
var answeredPermissions = new Dictionary<Activity, int>();
var outsidePicks = new List<(Activity caller, int requestCode, Intent intent)>();
var pausedForPermission = new HashSet<Activity>();
Dictionary<int, string> idNames = null;

// What a layout of the app gives a view that the app's code reads (nothing reads the app's layout
// files here): the media picker's album label carries a drop-down arrow at its end, which it tints, a
// cell of its grid is a media grid, and the audience buttons of a content's last step have a shape.
Android.Views.LayoutInflater.Layouts[Resource.Layout.item_photo_grid_item] = context =>
    new Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Ui.Widget.MediaGrid(context);
Android.Views.LayoutInflater.Layouts[Resource.Layout.fragment_write_content_step2] = context =>
{
    var root = new FrameLayout(context);
    foreach (var id in new[] { Resource.Id.write_content_step2_exposure_all_users_btn, Resource.Id.write_content_step2_exposure_followers_btn })
        root.AddView(new TextView(context) { Id = id, Background = new Android.Graphics.Drawables.GradientDrawable() });
    return root;
};
// The like button's layout lays out its label in a row beside its icon.
Android.Views.LayoutInflater.Layouts[Resource.Layout.LikeControl] = context =>
{
    var row = new LinearLayout(context) { Id = Resource.Id.social_button_container };
    row.AddView(new ImageView(context) { Id = Resource.Id.img_icon }, new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent));
    row.AddView(new TextView(context) { Id = Resource.Id.lbl_description }, new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent));
    return row;
};
// The lists of my contents and of the moderation are lists of sections in their layouts, each with its header's
// layout and its items' template selector.
foreach (var (layout, header, items) in new (int, int, Func<MvvmCross.DroidX.RecyclerView.ItemTemplates.IMvxTemplateSelector>)[]
         {
             (Resource.Layout.fragment_my_contents, Resource.Layout.item_section_header_my_content, () => new Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector.MyContentsTemplateSelector()),
             (Resource.Layout.fragment_admin_content, Resource.Layout.header_section_title, () => new Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector.AdminContentPostTemplateSelector()),
         })
    Android.Views.LayoutInflater.Layouts[layout] = context =>
    {
        var list = new Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.MvxSectionedRecyclerView(context, null) { Id = Resource.Id.recyclerView, ItemTemplateSelector = items() };
        ((Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.SectionedRecyclerAdapter.MvxSectionedRecyclerAdapter)list.Adapter).HeaderTemplateId = header;
        var root = new FrameLayout(context);
        root.AddView(list);
        return root;
    };
// An incoming chat message's layouts lay out the space under a message it answers in their constraint layout.
foreach (var (layout, space) in new[]
         {
             (Resource.Layout.chat_message_item_incoming, Resource.Id.answerSpace),
             (Resource.Layout.chat_message_item_incoming_image, Resource.Id.item_chat_detail_incoming_message_image_answer_space),
             (Resource.Layout.chat_message_item_incoming_doc, Resource.Id.chat_document_answer_space),
             (Resource.Layout.chat_message_item_incoming_audio, Resource.Id.chatIncomingMessageAudioAnswerSpace),
         })
    Android.Views.LayoutInflater.Layouts[layout] = context =>
    {
        var root = new AndroidX.ConstraintLayout.Widget.ConstraintLayout(context);
        root.AddView(new Space(context) { Id = space }, new AndroidX.ConstraintLayout.Widget.ConstraintLayout.LayoutParams(AndroidX.ConstraintLayout.Widget.ConstraintLayout.LayoutParams.MatchParent, 0));
        return root;
    };
Android.Views.LayoutInflater.Layouts[Resource.Layout.media_picker_activity] = context =>
{
    var label = new TextView(context) { Id = Resource.Id.button_album_spinner };
    label.SetCompoundDrawables(null, null, new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.White), null);
    var root = new FrameLayout(context);
    root.AddView(label);
    return root;
};

// What the layouts of these screens give the lists the gestures reach: the list of an id in the screen's view
// shows its view model's list (MvxBind ItemsSource), or has a layout manager (the chat's messages, the newest
// first, at the bottom). The layouts are not in the first commit, so the host binds such a list in the screen's
// binding context, or gives it its layout manager, once the screen shows it, as inflating its layout would.
var layoutLists = new Dictionary<Type, (int id, string path)>
{
    [typeof(Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.ChatFragment)] = (Resource.Id.roomsRV, "Dialogs"),
    [typeof(Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.ChatMessagesFragment)] = (Resource.Id.messages, null),
    [typeof(Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.ChatAddUsersFragment)] = (Resource.Id.user_list, "Members"),
    [typeof(Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home.HomeFragment)] = (Resource.Id.recyclerView, "Moblocks"),
    [typeof(Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Search.SearchFragment)] = (Resource.Id.activity_search_recyclerView, "PostsList"),
    [typeof(Renlaro.Eltaria.Mobile.Droid.Views.Fragments.NotificationFragment)] = (Resource.Id.notificationsView, "Notifications"),
    [typeof(Renlaro.Eltaria.Mobile.Droid.Views.Fragments.AlertsFragment)] = (Resource.Id.alert_item_list, "Alerts"),
    [typeof(SplashScreen).Assembly.GetType("Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Calendar.CalendarFragment")] = (Resource.Id.listView, "SelectedDateEvents"),
    [typeof(Renlaro.Eltaria.Mobile.Droid.Views.Activities.SelectPreferedLanguagesActivity)] = (Resource.Id.selectPreferedLanguagesRecyclerView, "UserContentLanguages"),
    [typeof(Renlaro.Eltaria.Mobile.Droid.Views.Fragments.MyContents.MyContentsFragment)] = (Resource.Id.recyclerView, "Posts"),
    [typeof(Renlaro.Eltaria.Mobile.Droid.Views.Fragments.AdminContent.AdminContentFragment)] = (Resource.Id.recyclerView, "PostGroups"),
    [typeof(Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Ugc.WriteContentStep1Fragment)] = (Resource.Id.medias_recycler_view, "ImageFiles"),
    [typeof(Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.PostDetailV2CommentsFragment)] = (Resource.Id.commentsRecylerView, "Comments"),
    [typeof(Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Members.MembersHubFragment)] = (Resource.Id.recyclerView, "Members"),
    [typeof(Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Invitations.InvitationsHubFragment)] = (Resource.Id.invitations_list, "Invitations"),
    [typeof(Renlaro.Eltaria.Mobile.Droid.Views.Fragments.AdminMembers.AdminMembersHubFragment)] = (2131230968, "Members"),
    [typeof(Renlaro.Eltaria.Mobile.Droid.Views.Fragments.AdminInvitations.AdminInvitationsHubFragment)] = (Resource.Id.InvitationsList, "Invitations"),
    [typeof(Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.ExternalComment.ExternalCommentFragment)] = (2131297375, "Comments"),
    [typeof(Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.Teams.ShareTeamsFragment)] = (Resource.Id.targetsListView, "Targets"),
};
var layoutBound = new HashSet<Android.Views.View>();

var application = new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
application.OnCreate();
Start(new Intent(application, typeof(SplashScreen)).SetAction(Intent.ActionMain).AddCategory(Intent.CategoryLauncher));
Settle();
PrintScreen();
PrintShown();

string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    var rest = line.Trim()[words[0].Length..].Trim();
    Console.WriteLine($"> {line.Trim()}");
    // What the user does runs on Android's main thread, which has a synchronization context.
    SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
    try
    {
        switch (words[0])
        {
            case "set" when words.Length == 3:
                ValueAt(words[1], out var owner, out var property);
                if (words[1].EndsWith(']'))
                    throw new ArgumentException("a list item can't be set");
                // An object a user picks from a list on screen (a row the view hands to the view model) is given by its path.
                var onScreen = property.PropertyType != typeof(string) && !property.PropertyType.IsValueType
                    && ScreenViewModels().Any(vm => Property(vm, Regex.Match(words[2], @"^\w+").Value) != null);
                property.SetValue(owner, onScreen ? ValueAt(words[2], out _, out _) : ConvertTo(words[2], property.PropertyType));
                break;
            case "run" when words.Length >= 2:
                await Run(words[1], words.Length == 3 ? words[2] : null);
                break;
            case "show" when words.Length == 2:
                PrintObject(ValueAt(words[1], out _, out _));
                continue;
            case "press" when words.Length >= 2:
                // A tap on Android's asking for a permission, on what the dialog on top shows, on a popup's
                // view (a tap beside the popups touches them outside), else on a snackbar's action, else on the
                // screen: a button, what a list draws under a swiped row, a view by its id's name.
                var choices = PermissionChoices() ?? Dialogs().Select(d => Choices(d.dialog, d.owner)).LastOrDefault();
                var popupChoices = PopupChoices();
                if (choices == null && Named(popupChoices, rest, c => c.text).tap != null)
                    choices = popupChoices;
                else if (choices == null)
                    TouchBesidePopups();
                choices ??= Enumerable.Reverse(Snapshot(Snackbar.Shown)).Where(b => b.IsShown && b.ActionText != null)
                    .Select(b => (text: b.ActionText, tap: (Action)b.PerformAction)).ToList();
                if (choices.Count == 0)
                    choices = ScreenViews().OfType<TextView>().Where(v => v.Visibility == Android.Views.ViewStates.Visible && v.Enabled && v.Clickable)
                        .Select(v => (text: v.Text, tap: (Action)(() => v.PerformClick()))).Concat(DrawnUnderRows())
                        .Concat(ScreenViews().Where(v => v.IsShown && IdName(v.Id) != null).Select(v => (text: IdName(v.Id), tap: (Action)(() => v.PerformClick()))))
                        .ToList();
                var choice = Named(choices, rest, c => c.text);
                (choice.tap ?? throw new ArgumentException($"nothing to press called {rest}"))();
                break;
            case "back":
                // Android's asking for a permission takes the key first (a refusal), then another app asked
                // for a pick (cancelled), then a dialog on screen: a cancelable one is cancelled and closed.
                if (PermissionChoices() is { } asking)
                {
                    asking[1].tap();
                    break;
                }

                if (outsidePicks.Count > 0)
                {
                    var (caller, code, _) = outsidePicks[^1];
                    outsidePicks.RemoveAt(outsidePicks.Count - 1);
                    caller.PerformActivityResult(code, Result.Canceled, null);
                    break;
                }

                var shown = Snapshot(Dialog.Showing).LastOrDefault();
                var dialog = DialogFragments().LastOrDefault();
                if (shown != null)
                    shown.OnBackPressed();
                else if (dialog == null)
                    stack.LastOrDefault()?.OnBackPressed();
                else if (dialog.Cancelable)
                {
                    dialog.OnCancel(dialog.Dialog);
                    dialog.Dismiss();
                }
                break;
            case "offer" when words.Length >= 2:
                // The file the user picks when the app next opens the file picker.
                Xamarin.Essentials.FilePicker.Offer(Path.GetFullPath(rest));
                break;
            case "push" when words.Length >= 2:
                // Android's messaging service hands the push's data to the listener the app set on its
                // push hub. A word without '=' goes on with the value before it.
                var data = new Dictionary<string, string>();
                var key = "";
                foreach (var word in rest.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                {
                    if (word.IndexOf('=') > 0)
                        data[key = word[..word.IndexOf('=')]] = word[(word.IndexOf('=') + 1)..];
                    else if (data.ContainsKey(key))
                        data[key] += " " + word;
                }

                (NotificationHub.Listener ?? throw new InvalidOperationException("the app set no push listener"))
                    .OnPushNotificationReceived(application, new Push(data));
                break;
            case "menu":
                // The side menu's, the bottom bar's and the top bar's items the screen shows.
                foreach (var (item, i) in MenuItems().Select((m, i) => (m.item, i + 1)))
                    Console.WriteLine($"  {i} \"{ItemName(item)}\"{(item.IsChecked ? " (checked)" : "")}");
                continue;
            case "select" when words.Length >= 2:
                // A tap on a side menu's, bottom bar's or top bar's item: its click listener (a top bar's
                // goes on to the activity), else the bar's selection.
                var items = MenuItems();
                var (picked, bar) = Named(items, rest, i => ItemName(i.item));
                if (picked == null)
                    throw new ArgumentException($"no menu item {rest}");
                if (!(picked as Android.Views.MenuItem)?.PerformClick() ?? true)
                    if (bar != null)
                        bar.SelectedItemId = picked.ItemId;
                break;
            case "search" when words.Length >= 2:
                // Typed in the top bar's search box the app listens to, then submitted (its listener gets both).
                var topBar = stack.LastOrDefault()?.TopBarMenu;
                var box = Enumerable.Range(0, topBar?.Size() ?? 0).Select(topBar.GetItem).Select(i => i.ActionView)
                    .OfType<AndroidX.AppCompat.Widget.SearchView>().FirstOrDefault(s => s.HasQueryListener)
                    ?? throw new ArgumentException("no search box in the top bar");
                box.SetQuery(rest, true);
                break;
            case "tap" when words.Length == 2:
                RowShowing(words[1]).row.ItemView.PerformClick();
                break;
            case "hold" when words.Length == 2:
                // A long press (half a second) on a row of a list on screen, else on a view of the screen by its
                // id's name: its long-click listeners. The popups over the screen are touched outside first.
                TouchBesidePopups();
                Thread.Sleep(500);
                var held = words[1].EndsWith(']') ? RowShowing(words[1]).row.ItemView
                    : ScreenViews().FirstOrDefault(v => v.IsShown && IdName(v.Id) == words[1]) ?? throw new ArgumentException($"no view {words[1]} on screen");
                held.PerformLongClick();
                break;
            case "swipe" when words.Length == 3:
                // A swipe of a row across its list: the list's item touch helper moves it as its callback lets it.
                var (swipedList, swiped) = RowShowing(words[1]);
                var direction = words[2] == "left" ? AndroidX.RecyclerView.Widget.ItemTouchHelper.Left
                    : words[2] == "right" ? AndroidX.RecyclerView.Widget.ItemTouchHelper.Right : throw new ArgumentException("swipe left or right");
                if (!swipedList.Swipe(swiped, direction))
                    Console.WriteLine("(the row doesn't move)");
                break;
            case "drag" when words.Length == 3:
                // A drag of a row to another's place: the list's item touch helper moves it as its callback lets it.
                var to = RowShowing(Regex.Replace(words[1], @"\[\d+\]$", $"[{words[2]}]")).row.AdapterPosition;
                var (draggedList, dragged) = RowShowing(words[1]);
                if (!draggedList.Drag(dragged, to))
                    Console.WriteLine("(the row doesn't move)");
                break;
            case "scroll" when words.Length == 2:
                // A scroll of a list on screen to its end: its scroll listeners are told.
                ListShowing(words[1]).ScrollToEnd();
                break;
            case "type" when words.Length == 3:
                var typedRow = RowShowing(words[1]).row.ItemView;
                typedRow.Descendants().Prepend(typedRow).OfType<EditText>().First().Text = words[2];
                break;
            case "open":
                // A tap on a notification in the shade: its content intent is sent, and an auto-cancel
                // notification goes away.
                var tapped = words.Length == 1 ? notifications.LastOrDefault()
                    : int.TryParse(rest, out var n) && n >= 1 && n <= notifications.Count ? notifications[n - 1] : null;
                if (tapped == null || !activeNotifications.Contains(tapped.Notification))
                    throw new ArgumentException($"no notification {rest} in the shade");
                tapped.Notification.ContentIntent?.Send();
                if (tapped.Notification.Flags.HasFlag(NotificationFlags.AutoCancel))
                    NotificationManager.FromContext(application).Cancel(tapped.Tag, tapped.Id);
                break;
            case "link" when words.Length == 2:
                // A link tapped outside the app (an e-mail's): Android hands it, as a view intent, to
                // the activity whose intent filter takes it.
                lock (ContextWrapper.StartedIntents)
                    ContextWrapper.StartedIntents.Add(new Intent(Intent.ActionView, Android.Net.Uri.Parse(words[1])).AddCategory(Intent.CategoryBrowsable));
                break;
            case "pick" when words.Length >= 2:
                Pick(rest.Split(' ', StringSplitOptions.RemoveEmptyEntries));
                break;
            case "follow" when words.Length >= 2:
                // A tap on a link of a web page on screen.
                var links = WebPages().SelectMany(page => page.Links.Select(link => (page, link))).ToList();
                var (onPage, followed) = Named(links, rest, k => k.link.text);
                (onPage ?? throw new ArgumentException($"no link {rest} on screen")).FollowLink(followed.url);
                break;
            default:
                Console.WriteLine("? set PATH VALUE | run PATH [PARAMETER] | show PATH | press TEXT|N|NAME | hold PATH[N]|NAME | swipe PATH[N] left|right | drag PATH[N] M | scroll PATH | back | menu | select TEXT|N | search TEXT | tap PATH[N] | type PATH[N] TEXT | push KEY=VALUE ... | open [N] | link URL | offer PATH | follow TEXT|N | pick FILE ...");
                continue;
        }
    }
    catch (Exception ex)
    {
        Console.WriteLine($"error: {(ex is TargetInvocationException { InnerException: { } inner } ? inner : ex).Message}");
    }

    Settle();
    PrintScreen();
    PrintShown();
}

// The app is stopped: its activities go through the end of their life cycle, top first.
for (var i = stack.Count - 1; i >= 0; i--)
{
    if (i == stack.Count - 1)
        stack[i].PerformLifecycle("Pause");
    stack[i].PerformLifecycle("Stop");
    stack[i].PerformLifecycle("Destroy");
}

Environment.Exit(0);

// Starts an activity as Android does: the one on top is paused, the new one created, started and
// resumed, then the former top stopped (and finished if it keeps no history).
void Start(Intent intent)
{
    var type = intent.Component?.ManagedType ?? Resolve(intent);
    if (type == null || !typeof(Activity).IsAssignableFrom(type))
    {
        // Another app asked for a result (a file chooser, the camera) waits for the user's pick.
        var caller = stack.LastOrDefault(a => a.StartedForResult.Any(r => r.intent == intent));
        if (caller != null)
            outsidePicks.Add((caller, caller.StartedForResult.Last(r => r.intent == intent).requestCode, intent));
        Console.WriteLine($"(started outside the app{(caller == null ? "" : ", for a pick")}: {Describe(intent)})");
        return;
    }

    // An activity kept single (launch mode) or cleared to (ClearTop) gets the intent anew; those
    // above it finish.
    var launchMode = type.GetCustomAttribute<ActivityAttribute>()?.LaunchMode;
    var existing = stack.LastOrDefault(a => a.GetType() == type && !a.IsFinishing);
    if (existing != null && (intent.Flags.HasFlag(ActivityFlags.ClearTop) || launchMode == LaunchMode.SingleTask
                             || launchMode == LaunchMode.SingleTop && existing == stack.Last()))
    {
        foreach (var above in stack.Skip(stack.IndexOf(existing) + 1))
            above.Finish();
        existing.Intent = intent;
        existing.PerformLifecycle("NewIntent");
        return;
    }

    // Brought to front (ReorderToFront): the one there moves on top, the others stay.
    if (existing != null && intent.Flags.HasFlag(ActivityFlags.ReorderToFront))
    {
        existing.Intent = intent;
        existing.PerformLifecycle("NewIntent");
        if (existing == stack.Last())
            return;
        var former = stack.Last();
        former.PerformLifecycle("Pause");
        stack.Remove(existing);
        stack.Add(existing);
        foreach (var step in new[] { "Restart", "Start", "Resume" })
            existing.PerformLifecycle(step);
        former.PerformLifecycle("Stop");
        return;
    }

    var top = stack.LastOrDefault();
    top?.PerformLifecycle("Pause");
    var activity = (Activity)Activator.CreateInstance(type);
    activity.Intent = intent;
    stack.Add(activity);
    foreach (var step in new[] { "Create", "Start", "Resume" })
        activity.PerformLifecycle(step);
    if (top == null)
        return;
    // One that finished while starting (a pass-through splash) is never drawn: the former top,
    // only paused, comes back at once.
    if (activity.IsFinishing)
    {
        stack.Remove(activity);
        foreach (var step in new[] { "Pause", "Stop", "Destroy" })
            activity.PerformLifecycle(step);
        top.PerformLifecycle("Resume");
        return;
    }
    top.PerformLifecycle("Stop");
    if (top.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
        top.Finish();
}

// The app's one activity whose intent filter takes an intent that names none (a link into the app, a
// tapped notification's), as Android resolves it; with none or several (a share), it leaves the app.
Type Resolve(Intent intent)
{
    if (intent.Package != null && intent.Package != application.PackageName)
        return null;
    bool Takes(IntentFilterAttribute filter) => filter.Actions.Contains(intent.Action) && filter.DataScheme == intent.Data?.Scheme
        && (filter.DataMimeType == null ? intent.Type == null
            : intent.Type != null && Regex.IsMatch(intent.Type, "^" + Regex.Escape(filter.DataMimeType).Replace(@"\*", ".*") + "$"));
    var matches = typeof(SplashScreen).Assembly.GetTypes()
        .Where(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttributes<IntentFilterAttribute>().Any(Takes)).ToList();
    return matches.Count == 1 ? matches[0] : null;
}

// What a user sees of an intent that leaves the app: a chooser's title and what it offers, the
// address a browser or other app opens, the subject, text or file shared, the app it goes to.
static string Describe(Intent intent)
{
    if (intent.Action == Intent.ActionChooser)
        return $"chooser \"{intent.GetStringExtra(Intent.ExtraTitle)}\" for "
               + Describe(intent.GetParcelableExtra(Intent.ExtraIntent) as Intent ?? new Intent());
    static string LastWord(string name) => name?[(name.LastIndexOf('.') + 1)..].ToLowerInvariant();
    var extras = new[] { Intent.ExtraSubject, Intent.ExtraText, Intent.ExtraStream }
        .Select(extra => intent.Extras?.Get(extra) is { } value ? $"{LastWord(extra)} \"{value}\"" : null);
    var parts = new[] { LastWord(intent.Action) ?? intent.Component?.ClassName, intent.Data?.ToString(), intent.Type,
        intent.Package == null ? null : $"to {intent.Package}" }.Concat(extras);
    return string.Join(" ", parts.Where(p => !string.IsNullOrEmpty(p)));
}

// Destroys a finishing activity; when it was on top, the one below comes back. Its dialogs close
// with its window.
void Close(Activity activity)
{
    foreach (var dialog in Snapshot(Dialog.Showing).Where(d => d.Context == activity))
        dialog.Dismiss();
    var wasTop = activity == stack.Last();
    stack.Remove(activity);
    // The activity that started it for a result gets it, as Android hands it back before resuming it.
    var caller = stack.LastOrDefault(a => a.StartedForResult.Any(r => r.intent == activity.Intent));
    if (wasTop)
    {
        activity.PerformLifecycle("Pause");
        if (stack.Count > 0)
            foreach (var step in new[] { "Restart", "Start" })
                stack.Last().PerformLifecycle(step);
    }

    caller?.PerformActivityResult(caller.StartedForResult.Last(r => r.intent == activity.Intent).requestCode, activity.ResultCode, activity.ResultData);
    if (wasTop && stack.Count > 0)
        stack.Last().PerformLifecycle("Resume");

    activity.PerformLifecycle("Stop");
    activity.PerformLifecycle("Destroy");
}

// Android's asking for the permissions the top activity requested and the user has not answered yet:
// Allow or Deny, each handing the answer to the activity. It stands over the activity, which is paused
// while it is shown and resumed once answered.
List<(string text, Action tap)> PermissionChoices()
{
    var top = stack.LastOrDefault();
    var answered = top == null ? 0 : answeredPermissions.GetValueOrDefault(top);
    if (top == null || top.RequestedPermissions.Count <= answered)
        return null;
    var (permissions, code) = top.RequestedPermissions[answered];
    void Answer(bool allow)
    {
        answeredPermissions[top] = answered + 1;
        if (allow)
            lock (ContextWrapper.GrantedPermissions)
                ContextWrapper.GrantedPermissions.UnionWith(permissions);
        top.OnRequestPermissionsResult(code, permissions, permissions.Select(_ => allow ? Permission.Granted : Permission.Denied).ToArray());
        if (pausedForPermission.Remove(top))
            top.PerformLifecycle("Resume");
    }

    return new List<(string, Action)> { ("Allow", () => Answer(true)), ("Deny", () => Answer(false)) };
}

// The user picks files: in the other app the app asked for a pick (a file chooser: the files handed back;
// the camera: the first written where the app asked), else in the list on screen (a tap on each row that
// shows one of them, by its name).
void Pick(string[] files)
{
    if (outsidePicks.Count > 0)
    {
        var (caller, code, asked) = outsidePicks[^1];
        outsidePicks.RemoveAt(outsidePicks.Count - 1);
        var uris = files.Select(f => Android.Net.Uri.FromFile(new Java.IO.File(Path.GetFullPath(f)))).ToList();
        var data = new Intent();
        if (asked.Action == Android.Provider.MediaStore.ActionImageCapture)
        {
            using var output = application.ContentResolver.OpenOutputStream((Android.Net.Uri)asked.GetParcelableExtra(Android.Provider.MediaStore.ExtraOutput));
            using var input = File.OpenRead(Path.GetFullPath(files[0]));
            input.CopyTo(output);
            data = null;
        }
        else if (uris.Count == 1)
            data.SetData(uris[0]);
        else
        {
            data.ClipData = new ClipData("files", null, new ClipData.Item(uris[0]));
            foreach (var uri in uris.Skip(1))
                data.ClipData.AddItem(new ClipData.Item(uri));
        }

        caller.PerformActivityResult(code, Result.Ok, data);
        return;
    }

    string NameShown(Android.Views.View row) => row.Descendants().Prepend(row).OfType<ImageView>().Select(i => i.ImageUri).Where(u => u != null)
        .Select(u => application.ContentResolver.Query(u, new[] { Android.Provider.IOpenableColumns.DisplayName }, null, null, null) is { } c && c.MoveToFirst() ? c.GetString(0) : u.LastPathSegment)
        .FirstOrDefault();
    foreach (var file in files.Select(Path.GetFileName))
    {
        var row = ScreenViews().OfType<AndroidX.RecyclerView.Widget.RecyclerView>().Where(r => r.Visibility == Android.Views.ViewStates.Visible)
            .SelectMany(r => r.LayOutItems()).Select(h => h.ItemView).FirstOrDefault(v => NameShown(v) == file)
            ?? throw new ArgumentException($"no {file} in a list on screen");
        (row.Descendants().Prepend(row).OfType<ImageView>().First(i => i.ImageUri != null) is var image && image.Clickable ? image : row).PerformClick();
    }
}

// Runs what the app asks of Android (activities to start, activities finished) until it has asked
// nothing for a second.
void Settle()
{
    for (var quiet = 0; quiet < 10;)
    {
        Thread.Sleep(100);
        List<Intent> started;
        lock (ContextWrapper.StartedIntents)
            started = ContextWrapper.StartedIntents.Skip(handledIntents).ToList();
        handledIntents += started.Count;
        var finished = stack.Where(a => a.IsFinishing).Reverse().ToList();
        foreach (var intent in started)
            Start(intent);
        foreach (var activity in finished)
            Close(activity);
        // Android's asking for a permission comes over the activity, which pauses.
        var asking = stack.LastOrDefault();
        if (asking != null && PermissionChoices() != null && !pausedForPermission.Contains(asking))
        {
            pausedForPermission.Add(asking);
            asking.PerformLifecycle("Pause");
        }

        quiet = started.Count + finished.Count > 0 ? 0 : quiet + 1;
    }

    BindLayoutLists();
}

// The visible items of the menus of the side menus (NavigationView) and bottom bars
// (NavigationBarView) in the top activity's views, with the bar each belongs to, then of its top bar.
List<(Android.Views.IMenuItem item, Google.Android.Material.Navigation.NavigationBarView bar)> MenuItems()
{
    var topBar = stack.LastOrDefault()?.TopBarMenu;
    return ScreenViews()
        .SelectMany(v => v switch
        {
            Google.Android.Material.Navigation.NavigationView side => Items(side.Menu).Select(i => (i, (Google.Android.Material.Navigation.NavigationBarView)null)),
            Google.Android.Material.Navigation.NavigationBarView bar => Items(bar.Menu).Select(i => (i, bar)),
            _ => Enumerable.Empty<(Android.Views.IMenuItem, Google.Android.Material.Navigation.NavigationBarView)>()
        }).Concat(topBar == null ? [] : Items(topBar).Select(i => (i, (Google.Android.Material.Navigation.NavigationBarView)null))).ToList();

    static IEnumerable<Android.Views.IMenuItem> Items(Android.Views.IMenu menu)
        => Enumerable.Range(0, menu.Size()).Select(menu.GetItem).Where(i => i.IsVisible);
}

// The entry of a list on screen the user names: by its number (from 1), else by its text, case ignored;
// the default when none is.
static T Named<T>(List<T> entries, string rest, Func<T, string> text) =>
    int.TryParse(rest, out var number) && number >= 1 && number <= entries.Count ? entries[number - 1]
        : entries.FirstOrDefault(e => string.Equals(text(e), rest, StringComparison.OrdinalIgnoreCase));

// An item's title, else (a top-bar item the app names by id only) its id's name in the app's resources.
string ItemName(Android.Views.IMenuItem item) => item.TitleFormatted?.ToString() ?? IdName(item.ItemId) ?? item.ItemId.ToString();

// The name of an id in the app's resources.
string IdName(int id) => (idNames ??= typeof(Resource.Id).GetFields().Where(f => f.IsLiteral).GroupBy(f => (int)f.GetRawConstantValue())
    .ToDictionary(g => g.Key, g => g.First().Name)).GetValueOrDefault(id);

// The views on screen: the top activity's (and those it looked up) and those of its visible fragments
// (a dialog's, a child's).
List<Android.Views.View> ScreenViews()
{
    static IEnumerable<Fragment> Shown(FragmentManager manager) => manager.Fragments.Where(f => !f.IsHidden).SelectMany(f => Shown(f.ChildFragmentManager).Prepend(f));
    var top = stack.LastOrDefault();
    var roots = new List<Android.Views.View> { top?.ContentView };
    roots.AddRange(top?.LookedUpViews() ?? new List<Android.Views.View>());
    if (top is FragmentActivity host)
        roots.AddRange(Shown(host.SupportFragmentManager).Select(f => f.View));
    return roots.Where(v => v != null).SelectMany(v => v.Descendants().Prepend(v)).Distinct().ToList();
}

// The list view on screen showing the list at PATH (an MvvmCross list's items source, else a list its adapter
// holds).
AndroidX.RecyclerView.Widget.RecyclerView ListShowing(string path)
{
    BindLayoutLists();
    var items = ValueAt(path, out _, out _);
    bool Shows(AndroidX.RecyclerView.Widget.RecyclerView list) => list is MvvmCross.DroidX.RecyclerView.MvxRecyclerView mvx
        ? ReferenceEquals(mvx.ItemsSource, items)
        : list.GetAdapter() is { } a && a.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Any(f => ReferenceEquals(f.GetValue(a), items));
    return ScreenViews().OfType<AndroidX.RecyclerView.Widget.RecyclerView>().FirstOrDefault(Shows)
        ?? throw new ArgumentException($"no list on screen shows {path}");
}

// The row on screen showing item N of the list at PATH (PATH[N]), with its list, laid out as on screen: row N
// of the list showing PATH, else (an item of a list of sections, of a list's item) the row whose holder shows
// that item.
(AndroidX.RecyclerView.Widget.RecyclerView list, AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder row) RowShowing(string pathAndIndex)
{
    var row = Regex.Match(pathAndIndex, @"^(.+)\[(\d+)\]$");
    if (!row.Success)
        throw new ArgumentException($"{pathAndIndex} names no list item");
    var index = int.Parse(row.Groups[2].Value);
    try
    {
        var listView = ListShowing(row.Groups[1].Value);
        return (listView, LayOut(listView).FirstOrDefault(h => h.AdapterPosition == index) ?? throw new ArgumentException($"no row {index}"));
    }
    catch (ArgumentException) when (ValueAt(pathAndIndex, out _, out _) is { } item)
    {
        static bool HolderShows(object holder, object item)
        {
            if (holder is MvvmCross.DroidX.RecyclerView.IMvxRecyclerViewHolder h && ReferenceEquals(h.DataContext, item))
                return true;
            for (var type = holder.GetType(); type != typeof(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder); type = type.BaseType)
                if (type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Any(f => ReferenceEquals(f.GetValue(holder), item)))
                    return true;
            return false;
        }

        return ScreenViews().OfType<AndroidX.RecyclerView.Widget.RecyclerView>().Where(l => l.IsShown)
            .SelectMany(l => LayOut(l).Where(h => HolderShows(h, item)).Select(h => (l, h))).FirstOrDefault() is var (list, holder) && holder != null
            ? (list, holder) : throw new ArgumentException($"no row on screen shows {pathAndIndex}");
    }
}

// Binds the lists of the screens shown that their layouts bind, or gives them their layout manager
// (layoutLists), once each.
void BindLayoutLists()
{
    var top = stack.LastOrDefault();
    var owners = top is FragmentActivity host ? AllFragments(host.SupportFragmentManager).Cast<object>().Prepend(top) : new object[] { top };
    foreach (var owner in owners)
        if (owner is MvvmCross.Binding.BindingContext.IMvxBindingContextOwner { BindingContext: { } context } && layoutLists.TryGetValue(owner.GetType(), out var bound)
            && ((owner as Fragment)?.View?.FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(bound.id) ?? (owner as Activity)?.FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(bound.id)) is { } list
            && layoutBound.Add(list))
        {
            if (bound.path == null)
                list.SetLayoutManager(new AndroidX.RecyclerView.Widget.LinearLayoutManager(list.Context, AndroidX.RecyclerView.Widget.LinearLayoutManager.Vertical, true));
            else
                context.RegisterBinding(list, new MvvmCross.Binding.Bindings.MvxFullBinding(list, new MvvmCross.Binding.Bindings.MvxBindingDescription { TargetName = "ItemsSource", SourcePath = bound.path }));
        }
}

// Lays out a list's rows as on screen (an MvvmCross list shows them as its children); its rows' holders.
static List<AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder> LayOut(AndroidX.RecyclerView.Widget.RecyclerView list)
{
    if (list is MvvmCross.DroidX.RecyclerView.MvxRecyclerView shown)
        shown.ShowItems();
    else
        list.LayOutItems();
    return Enumerable.Range(0, list.GetAdapter()?.ItemCount ?? 0).Select(list.FindViewHolderForAdapterPosition).Where(h => h != null).ToList();
}

// What the lists on screen draw under their swiped rows (the buttons their item touch callbacks draw),
// each with a tap where its text is drawn, through the list's touches (a finger down, then up).
List<(string text, Action tap)> DrawnUnderRows()
{
    var drawn = new List<(string, Action)>();
    foreach (var list in ScreenViews().OfType<AndroidX.RecyclerView.Widget.RecyclerView>().Where(l => l.IsShown))
    {
        var canvas = new TextCanvas();
        list.Draw(canvas);
        drawn.AddRange(canvas.Texts.Select(t => (t.text, (Action)(() =>
        {
            list.DispatchTouchEvent(new Android.Views.MotionEvent(Android.Views.MotionEventActions.Down, t.x, t.y));
            list.DispatchTouchEvent(new Android.Views.MotionEvent(Android.Views.MotionEventActions.Up, t.x, t.y));
        }))));
    }
    return drawn;
}

// The views of the popups showing that take a tap (by their text, else their id's name), each with its tap.
List<(string text, Action tap)> PopupChoices() => Snapshot(PopupWindow.Showing).Where(p => p.ContentView != null)
    .SelectMany(p => p.ContentView.Descendants().Prepend(p.ContentView)).Where(v => v.IsShown && v.Clickable)
    .Select(v => (text: (v as TextView)?.Text is { Length: > 0 } text ? text : IdName(v.Id), tap: (Action)(() => v.PerformClick()))).ToList();

// A touch beside the popups showing: each is touched outside.
void TouchBesidePopups()
{
    foreach (var popup in Snapshot(PopupWindow.Showing))
        popup.TouchOutside();
}

// The web views on screen that show a page.
List<Android.Webkit.WebView> WebPages() => ScreenViews().OfType<Android.Webkit.WebView>()
    .Where(w => w.Url != null && w.Visibility == Android.Views.ViewStates.Visible).ToList();

// The view models on screen: the top activity's, then those of its visible fragments, then those of
// the dialog fragments drawn over them (a child fragment's too).
List<IMvxViewModel> ScreenViewModels()
{
    var top = stack.LastOrDefault();
    var viewModels = new List<IMvxViewModel>();
    if ((top as IMvxView)?.ViewModel is IMvxViewModel own)
        viewModels.Add(own);
    // The screen's own fragments are those on the back stack, in its order; the others (a side
    // menu, a bottom bar) stay under them.
    if (top is FragmentActivity host)
    {
        var manager = host.SupportFragmentManager;
        var backStack = Enumerable.Range(0, manager.BackStackEntryCount).Select(i => manager.GetBackStackEntryAt(i).Name).ToList();
        // A fragment's own child fragments (a pager's pages) come just under it.
        static IEnumerable<Fragment> WithPages(Fragment f) => f.ChildFragmentManager.Fragments.Where(c => !c.IsHidden && c is not DialogFragment).SelectMany(WithPages).Append(f);
        viewModels.AddRange(manager.Fragments.Where(f => !f.IsHidden && f is not DialogFragment { Dialog: not null })
            .OrderBy(f => backStack.LastIndexOf(f.Tag))
            .Concat(DialogFragments()).SelectMany(WithPages).Select(f => (f as IMvxView)?.ViewModel).OfType<IMvxViewModel>().Distinct());
    }
    return viewModels;
}

// The fragments a manager holds, each followed by its children's.
static IEnumerable<Fragment> AllFragments(FragmentManager manager) => manager.Fragments.SelectMany(f => AllFragments(f.ChildFragmentManager).Prepend(f));

// The dialog fragments showing on the top activity, in the order added.
List<DialogFragment> DialogFragments()
{
    return stack.LastOrDefault() is FragmentActivity host
        ? AllFragments(host.SupportFragmentManager).OfType<DialogFragment>().Where(d => d.Dialog != null && !d.IsHidden).ToList()
        : new List<DialogFragment>();
}

// The object at PATH on screen: a property of the topmost view model that has the first name, then
// properties and list items from there (Posts[1].Author); owner and property are the last name's.
object ValueAt(string path, out object owner, out PropertyInfo property)
{
    var steps = path.Split('.').Select(step => Regex.Match(step, @"^(\w+)(?:\[(\d+)\])*$")).ToList();
    if (steps.Any(step => !step.Success))
        throw new ArgumentException($"{path} is no path");
    object value = Enumerable.Reverse(ScreenViewModels()).FirstOrDefault(vm => Property(vm, steps[0].Groups[1].Value) != null)
        ?? throw new ArgumentException($"no {steps[0].Groups[1].Value} on screen");
    (owner, property) = (null, null);
    foreach (var step in steps)
    {
        owner = value ?? throw new ArgumentException($"{path}: null before {step.Value}");
        property = Property(owner, step.Groups[1].Value)
                   ?? throw new ArgumentException($"no {step.Groups[1].Value} on {owner.GetType().Name}");
        value = property.GetValue(owner);
        foreach (Capture index in step.Groups[2].Captures)
            value = (value as IEnumerable)?.Cast<object>().ElementAtOrDefault(int.Parse(index.Value))
                ?? throw new ArgumentException($"no item {index.Value} in {step.Groups[1].Value}");
    }

    return value;
}

static PropertyInfo Property(object owner, string name) => owner.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
    .FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0);

async Task Run(string path, string parameter)
{
    var command = ValueAt(path, out _, out _) as ICommand ?? throw new ArgumentException($"{path} is no command");
    var parameterType = command.GetType().GetInterfaces().Append(command.GetType())
        .Where(t => t.IsGenericType && t.GetGenericArguments().Length == 1 && t.Name.Contains("Command"))
        .Select(t => t.GetGenericArguments()[0]).FirstOrDefault();
    // A parameter whose first name is on screen is the object at that path (the item a user taps).
    var onScreen = parameter != null && ScreenViewModels().Any(vm => Property(vm, Regex.Match(parameter, @"^\w+").Value) != null);
    var argument = parameter == null ? null : onScreen ? ValueAt(parameter, out _, out _)
        : parameterType == null ? parameter : ConvertTo(parameter, parameterType);
    if (!command.CanExecute(argument))
    {
        Console.WriteLine($"({path} can't run now)");
        return;
    }

    // The user waits for the command (a minute at most), or, where it opens a screen whose result it
    // waits for, for that screen: once one is shown, the user goes on with it.
    var before = ScreenViewModels();
    var executeAsync = command.GetType().GetMethods().FirstOrDefault(m => m.Name == "ExecuteAsync" && m.GetParameters().Length == 1);
    if (executeAsync?.Invoke(command, new[] { argument }) is Task task)
    {
        for (var waited = 0; !task.IsCompleted && waited < 600; waited++)
        {
            await Task.WhenAny(task, Task.Delay(100));
            int asked;
            lock (ContextWrapper.StartedIntents)
                asked = ContextWrapper.StartedIntents.Count;
            if (waited >= 10 && (asked > handledIntents || ScreenViewModels().Except(before).Any()))
                break;
        }
    }
    else
        command.Execute(argument);
}

static object ConvertTo(string text, Type type)
{
    type = Nullable.GetUnderlyingType(type) ?? type;
    if (type == typeof(string) || type == typeof(object))
        return text;
    if (type.IsEnum)
        return Enum.Parse(type, text, true);
    return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
}

void PrintScreen()
{
    var top = stack.LastOrDefault();
    Console.WriteLine($"activity: {top?.GetType().FullName ?? "(none: the app is closed)"}");
    var viewModels = ScreenViewModels();
    foreach (var other in viewModels.Take(viewModels.Count - 1))
        Console.WriteLine($"  under it: {other.GetType().FullName}");
    var viewModel = viewModels.LastOrDefault();
    if (viewModel == null)
        return;
    // A dialog fragment's view model holds its texts; its commands are its buttons.
    if (DialogFragments().FirstOrDefault(f => (f as IMvxView)?.ViewModel == viewModel) is { } dialog)
        Console.WriteLine($"dialog: {dialog.GetType().FullName}");
    Console.WriteLine($"view model: {viewModel.GetType().FullName}");
    PrintObject(viewModel);
}

// An object's public properties and commands; a list's items; a plain value.
void PrintObject(object viewModel)
{
    if (viewModel is null or string or ValueType)
    {
        Console.WriteLine($"  {Show(viewModel)}");
        return;
    }

    if (viewModel is IEnumerable items)
    {
        var index = 0;
        foreach (var item in items)
            Console.WriteLine($"  [{index++}] {Show(item)}");
        Console.WriteLine($"  ({index} items)");
        return;
    }

    var commands = new List<string>();
    foreach (var property in viewModel.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                 .Where(p => p.GetIndexParameters().Length == 0).OrderBy(p => p.Name))
    {
        if (typeof(ICommand).IsAssignableFrom(property.PropertyType))
        {
            commands.Add(property.Name);
            continue;
        }

        string value;
        try
        {
            value = Show(property.GetValue(viewModel));
        }
        catch (Exception ex)
        {
            value = $"<{(ex.InnerException ?? ex).GetType().Name}>";
        }

        Console.WriteLine($"  {property.Name} = {value}");
    }

    Console.WriteLine($"  commands: {string.Join(", ", commands)}");
}

// What the app shows beyond its view models: the dialogs on screen with what they offer to press, and,
// since the last look, the toasts and snackbars shown, the notifications posted or taken away, and
// the addresses and files Essentials opened outside the app.
void PrintShown()
{
    if (PermissionChoices() != null)
    {
        var top = stack.Last();
        Console.WriteLine($"dialog: (Android) allow {string.Join(", ", top.RequestedPermissions[answeredPermissions.GetValueOrDefault(top)].permissions)}?");
        Console.WriteLine("  press: 1 Allow, 2 Deny");
    }

    foreach (var (dialog, owner) in Dialogs())
    {
        var texts = new[] { dialog.Title, (dialog as AlertDialog)?.Message }.Where(t => t != null).Select(Show);
        Console.WriteLine($"dialog: {string.Join(" ", texts)}");
        Console.WriteLine($"  press: {string.Join(", ", Choices(dialog, owner).Select((c, i) => $"{i + 1} {Show(c.text)}"))}");
    }

    var popupChoices = PopupChoices();
    if (popupChoices.Count > 0)
        Console.WriteLine($"popup: press: {string.Join(", ", popupChoices.Select((c, i) => $"{i + 1} {Show(c.text)}"))}");
    foreach (var (text, _) in DrawnUnderRows())
        Console.WriteLine($"under a swiped row: {Show(text)}");
    foreach (var toast in Unseen("toast", Toast.Shown))
        Console.WriteLine($"toast: {Show(toast.Text)}");
    foreach (var bar in Unseen("snackbar", Snackbar.Shown))
        Console.WriteLine($"snackbar: {Show(bar.Text)}{(bar.ActionText == null ? "" : $" [{bar.ActionText}]")}");
    var active = NotificationManager.FromContext(application).GetActiveNotifications();
    var stillActive = active.Select(a => a.Notification).ToHashSet();
    foreach (var gone in notifications.Where(n => activeNotifications.Contains(n.Notification) && !stillActive.Contains(n.Notification)))
        Console.WriteLine($"(notification {notifications.IndexOf(gone) + 1} taken away)");
    foreach (var posted in active.Where(a => notifications.All(n => n.Notification != a.Notification)))
    {
        notifications.Add(posted);
        Console.WriteLine($"notification {notifications.Count}: {Show(posted.Notification.Extras.GetString(Notification.ExtraTitle))} "
                          + Show(posted.Notification.Extras.GetString(Notification.ExtraText)));
    }

    activeNotifications = stillActive;
    var link = 0;
    foreach (var page in WebPages())
    {
        Console.WriteLine($"web page: {page.Url} {Show(page.Title)}");
        if (!string.IsNullOrEmpty(page.Text))
            Console.WriteLine($"  text: {(page.Text.Length > 400 ? page.Text[..397] + "..." : page.Text)}");
        foreach (var (text, url) in page.Links)
            Console.WriteLine($"  link {++link} {Show(text)} {url}");
    }

    var browsed = Unseen("browser", Xamarin.Essentials.Browser.Opened);
    foreach (var uri in browsed.Concat(Unseen("maui browser", Microsoft.Maui.ApplicationModel.Browser.Opened)))
        Console.WriteLine($"(opened in the browser: {uri})");
    foreach (var file in Unseen("launcher", Microsoft.Maui.ApplicationModel.Launcher.Opened))
        Console.WriteLine($"(opened in another app: {file})");
}

// The entries of a stand-in's record not printed yet.
List<T> Unseen<T>(string name, IEnumerable<T> record)
{
    var all = Snapshot(record);
    printed.TryGetValue(name, out var count);
    printed[name] = all.Count;
    return all.Skip(count).ToList();
}

static List<T> Snapshot<T>(IEnumerable<T> record)
{
    lock (record)
        return record.ToList();
}

// The dialogs over the top activity: those shown, and the alert dialogs of dialog fragments (the
// others show a view model).
List<(Dialog dialog, DialogFragment owner)> Dialogs()
{
    var shown = Snapshot(Dialog.Showing);
    return shown.Select(d => (d, (DialogFragment)null))
        .Concat(DialogFragments().Where(f => f.Dialog is AlertDialog && !shown.Contains(f.Dialog)).Select(f => (f.Dialog, f))).ToList();
}

// What a dialog offers to tap, as Android draws it: its list's rows, then its buttons; each with what
// a tap does (a dialog fragment goes with its dialog).
static List<(string text, Action tap)> Choices(Dialog dialog, DialogFragment owner)
{
    var choices = new List<(string text, Action tap)>();
    if (dialog is not AlertDialog alert)
        return choices;
    for (var i = 0; i < (alert.ListAdapter?.Count ?? 0); i++)
    {
        var row = alert.ListAdapter.GetView(i, null, null);
        var texts = row?.Descendants().Prepend(row).OfType<TextView>().Select(t => t.Text).Where(t => t != "");
        var text = string.Join(" ", texts ?? Enumerable.Empty<string>());
        var position = i;
        choices.Add((text == "" ? alert.ListAdapter.GetItem(i)?.ToString() : text, () => alert.PressItem(position)));
    }

    choices.AddRange(alert.Buttons.Where(b => b.Text != null).Select(b => (b.Text, (Action)(() => alert.Press(b.Which)))));
    return owner == null ? choices : choices.Select(c => (c.text, (Action)(() => { c.tap(); owner.Dismiss(); }))).ToList();
}

static string Show(object value)
{
    var text = value switch
    {
        null => "null",
        string s => $"\"{s}\"",
        IEnumerable items => $"[{items.Cast<object>().Count()} items]",
        _ => value.ToString()
    };
    return text.Length > 120 ? text[..117] + "..." : text.Replace('\n', ' ');
}

// A canvas that keeps the texts drawn on it, each where a finger taps it (its middle).
sealed class TextCanvas : Android.Graphics.Canvas
{
    public List<(string text, float x, float y)> Texts { get; } = new();
    public override void DrawText(string text, float x, float y, Android.Graphics.Paint paint) => Texts.Add((text, x + paint.MeasureText(text) / 2, y - paint.TextSize / 2));
}

// A push as the hub's messaging service hands it to the app's listener.
sealed record Push(IDictionary<string, string> Data) : INotificationMessage;
