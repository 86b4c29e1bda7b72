// Stands in for AndroidX Core's app helpers (AndroidX.Core.App): the core component activity,
// permission requests, and the notification builder with its styles and people. The builder keeps
// what is set and builds a platform notification; a messaging style stays tied to the notification
// built with it, so it can be read back from it.
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using AndroidX.Core.Graphics.Drawable;

namespace AndroidX.Core.App
{
    using Activity = Android.App.Activity;

    public class ComponentActivity : Activity
    {
        public ComponentActivity() { }
        protected ComponentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class ActivityCompat : global::AndroidX.Core.Content.ContextCompat
    {
        /// <summary>The activity asks the user (Activity.RequestPermissions: a host answers).</summary>
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) => activity?.RequestPermissions(permissions, requestCode);
    }

    public class Person : Java.Lang.Object
    {
        public string Name { get; private set; }
        public IconCompat Icon { get; private set; }

        public class Builder : Java.Lang.Object
        {
            readonly Person _person = new Person();
            public Builder SetName(string name) { _person.Name = name; return this; }
            public Builder SetIcon(IconCompat icon) { _person.Icon = icon; return this; }
            public Person Build() => new Person { Name = _person.Name, Icon = _person.Icon };
        }
    }

    public class NotificationCompat : Java.Lang.Object
    {
        static readonly ConditionalWeakTable<Notification, Style> Styles = new ConditionalWeakTable<Notification, Style>();

        public abstract class Style : Java.Lang.Object { }

        public class BigTextStyle : Style
        {
            public string Text { get; private set; }
            public string SummaryText { get; private set; }
            public BigTextStyle BigText(string cs) { Text = cs; return this; }
            public BigTextStyle SetSummaryText(string cs) { SummaryText = cs; return this; }
        }

        public class MessagingStyle : Style
        {
            readonly List<Message> _messages = new List<Message>();

            public MessagingStyle(Person user) { User = user; }

            public Person User { get; }
            public IList<Message> Messages => _messages;
            public string ConversationTitle { get; private set; }
            public bool IsGroupConversation { get; private set; }

            /// <summary>
            /// Keeps every message; AndroidX's style keeps only the newest 25.
            /// </summary>
            public MessagingStyle AddMessage(Message message) { _messages.Add(message); return this; }
            public MessagingStyle SetConversationTitle(string conversationTitle) { ConversationTitle = conversationTitle; return this; }
            public MessagingStyle SetGroupConversation(bool isGroupConversation) { IsGroupConversation = isGroupConversation; return this; }

            /// <summary>The messaging style the notification was built with, or null.</summary>
            public static MessagingStyle ExtractMessagingStyleFromNotification(Notification notification)
                => notification != null && Styles.TryGetValue(notification, out var style) ? style as MessagingStyle : null;

            public class Message : Java.Lang.Object
            {
                public Message(string text, long timestamp, Person person) { Text = text; Timestamp = timestamp; Person = person; }
                public string Text { get; }
                public long Timestamp { get; }
                public Person Person { get; }
            }
        }

        public class Builder : Java.Lang.Object
        {
            public Builder(Context context, string channelId) { Context = context; ChannelId = channelId; }

            public Context Context { get; }
            public string ChannelId { get; }
            public string ContentTitle { get; private set; }
            public string ContentText { get; private set; }
            public int Color { get; private set; }
            public Style Style { get; private set; }
            public bool AutoCancel { get; private set; }
            public string Category { get; private set; }
            public Android.Net.Uri Sound { get; private set; }
            public int Priority { get; private set; }
            public int Visibility { get; private set; }
            public int SmallIcon { get; private set; }
            public Bitmap LargeIcon { get; private set; }
            public PendingIntent ContentIntent { get; private set; }

            public Builder SetContentTitle(string title) { ContentTitle = title; return this; }
            public Builder SetContentText(string text) { ContentText = text; return this; }
            public Builder SetColor(int argb) { Color = argb; return this; }
            public Builder SetStyle(Style style) { Style = style; return this; }
            public Builder SetAutoCancel(bool autoCancel) { AutoCancel = autoCancel; return this; }
            public Builder SetCategory(string category) { Category = category; return this; }
            public Builder SetSound(Android.Net.Uri sound) { Sound = sound; return this; }
            public Builder SetPriority(int pri) { Priority = pri; return this; }
            public Builder SetVisibility(int visibility) { Visibility = visibility; return this; }
            public Builder SetSmallIcon(int icon) { SmallIcon = icon; return this; }
            public Builder SetLargeIcon(Bitmap icon) { LargeIcon = icon; return this; }
            public Builder SetContentIntent(PendingIntent intent) { ContentIntent = intent; return this; }

            public Notification Build()
            {
                // Only the channel, content intent, category, auto-cancel flag, title and text
                // reach the notification. Colour, sound, priority, visibility and icons stay on
                // the builder, though AndroidX's builder copies them all in.
                var notification = new Notification { ChannelId = ChannelId, ContentIntent = ContentIntent, Category = Category, Flags = AutoCancel ? NotificationFlags.AutoCancel : 0 };
                notification.Extras.PutString(Notification.ExtraTitle, ContentTitle);
                notification.Extras.PutString(Notification.ExtraText, ContentText);
                // The style lives only in this table, not in the extras, so only the same
                // notification object gives it back; AndroidX writes the messages into the extras
                // and rebuilds a style from them.
                if (Style != null) Styles.AddOrUpdate(notification, Style);
                return notification;
            }
        }
    }
}
