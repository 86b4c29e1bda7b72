using System;
using System.Drawing;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat
{
    /// <summary>
    /// A basic control to manage Link sharing
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.views.controls.chat.ChatShareSendButtonView")]
    public class ChatShareSendButtonView : ConstraintLayout
    {
        /// <summary>
        /// Send Button that has a Press.MaterialButton effect in it.
        /// </summary>
        public RoundedFrameLayout RoundedSendLayout { get; set; }

        /// <summary>
        /// Button to allow users to send a link to a Chat.
        /// </summary>
        public ConstraintLayout SendButton { get; set; }

        /// <summary>
        /// Label over the button that usually displays "Send".
        /// </summary>
        public TextView SendButtonLabel { get; set; }

        /// <summary>
        /// Label over the button that usually displays "Sent".
        /// </summary>
        public TextView SentButtonLabel { get; set; }

        /// <summary>
        /// This is the JNI constructor, used when the managed wrapper is recreated for an existing
        /// Java view.
        /// </summary>
        protected ChatShareSendButtonView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        { }

        public ChatShareSendButtonView(Context context, IAttributeSet attrs) : base(context, attrs)
        {

            // Inflate attaches the layout to this view. Init relies on the ids inside
            // view_chat_share_send_button.
            var view = Inflate(context, Resource.Layout.view_chat_share_send_button, this);
            Init(context, view);
        }

        private void Init(Context context, View view)
        {
            RoundedSendLayout = view.FindViewById<RoundedFrameLayout>(Resource.Id.send_button);
            SendButton = view.FindViewById<ConstraintLayout>(Resource.Id.send_button_layout);
            //is just the displayed label and will trigger the send_button to send a link when clicked.
            SendButtonLabel = view.FindViewById<TextView>(Resource.Id.send_button_label);
            SendButtonLabel.Text = ChatStrings.TxtChatShareLinkSendLabel;
            SendButtonLabel.FormatButtonOk();

            SentButtonLabel = view.FindViewById<TextView>(Resource.Id.sent_button_label);
            SentButtonLabel.Text = ChatStrings.TxtChatShareLinkSentLabel;
            SentButtonLabel.FormatViewText(Android.Graphics.TypefaceStyle.Italic, 15);
            SentButtonLabel.SetTextColor(ThemeService.Instance.HighLightColor.ToAndroidColor());
        }

        /// <summary>
        /// Register a View.IOnTouchListener to the inner button view.
        /// </summary>
        /// <param name="touchListener">The listener to be registered to the inner button view.</param>
        public void RegisterInnerOnTouchListener(View.IOnTouchListener touchListener)
        {
            SendButton.SetOnTouchListener(touchListener);
        }


        /// <summary>
        /// Deregister the currently registered View.IOnTouchListener, if set.
        /// </summary>
        public void UnregisterInnerOnTouchListener()
        {
            SendButton.SetOnTouchListener(null);
        }


        /// <summary>
        /// Bind message as currently being sent.
        /// </summary>
        /// <param name="isSendingMessage"></param>
        public void BindMessageSending(bool isSendingMessage, bool messageSent)
        {
            // While sending, the button is disabled and pulses between full and 30% opacity, one
            // second each way, until the next call with false.
            if (isSendingMessage)
            {
                SendButtonLabel.Text = ChatStrings.TxtChatShareSendingButtonLabel;
                SendButton.Enabled = false;

                var animation = new AlphaAnimation(1.0f, 0.3f)
                {
                    Duration = 1000,
                    Interpolator = new LinearInterpolator(),
                    RepeatCount = Animation.Infinite,
                    RepeatMode = RepeatMode.Reverse
                };
                RoundedSendLayout.StartAnimation(animation);
            }
            else
            {
                // When sending stops, the button is enabled again only if the message was not
                // sent. The animation is cleared and alpha reset, so the pulse cannot leave the
                // button faded.
                SendButton.Enabled = !messageSent;
                SendButtonLabel.Text = ChatStrings.TxtChatShareLinkSendLabel;
                RoundedSendLayout.ClearAnimation();
                RoundedSendLayout.Alpha = 1f;
            }
        }

        /// <summary>
        /// Bind message is already sent.
        /// </summary>
        /// <param name="messageSent"></param>
        public void BindMessageSent(bool messageSent)
        {
            // After a successful send, the button is swapped for the Sent label. Invisible keeps
            // both the same size in the layout.
            if (messageSent)
            {
                RoundedSendLayout.Visibility = ViewStates.Invisible;
                SentButtonLabel.Visibility = ViewStates.Visible;
            }
            else
            {
                RoundedSendLayout.Visibility = ViewStates.Visible;
                SentButtonLabel.Visibility = ViewStates.Invisible;
            }
        }
    }
}
