/*
 * Holds the message list's sizes, resource ids, link mask and link colours, filled once by Parse
 * from the layout's DialogMessagesRecyclerView attributes. Parse gives each attribute a default,
 * and dp defaults are scaled by screen density. The TypedArray is recycled in a finally block even
 * when reading fails.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    /// <summary>
    /// Look of the message list, read once from the layout attributes of DialogMessagesRecyclerView.
    /// Sizes and paddings are in pixels; an attribute left out of the layout keeps its default.
    /// </summary>
    public class DialogMessagesRecyclerViewStyle
    {
        /// <summary>
        /// A layout resource id, with item_date_separator as the default.
        /// </summary>
        public int HeaderTemplateId { get; set; }

        /// <summary>
        /// Avatar size in pixels; the default is 40dp converted at the device's density.
        /// </summary>
        public int IncomingAvatarWidth { get; set; }
        public int IncomingAvatarHeight { get; set; }

        public int IncomingDefaultBubblePaddingTop { get; set; }
        public int IncomingDefaultBubblePaddingBottom { get; set; }

        public int IncomingReactionsDefaultBubblePaddingLeft { get; set; }
        public int IncomingReactionsDefaultBubblePaddingTop { get; set; }
        public int IncomingReactionsDefaultBubblePaddingRight { get; set; }
        public int IncomingReactionsDefaultBubblePaddingBottom { get; set; }

        /// <summary>
        /// These hold drawable resource ids, not drawables; both default to
        /// msg_shape_reactions_detail.
        /// </summary>
        public int IncomingReactionsBubbleDrawable { get; set; }
        public int OutcomingReactionsBubbleDrawable { get; set; }

        /// <summary>Linkify mask bits applied to message texts.</summary>
        public int TextAutoLinkMask { get; set; }
        public Color IncomingTextLinkColor { get; set; }
        public Color OutcomingTextLinkColor { get; set; }

        public static DialogMessagesRecyclerViewStyle Parse(Context context, IAttributeSet attrs)
        {
            // With no resources or display metrics, density is taken as 1, so each dp default is
            // used as a plain pixel count.
            var density = context.Resources?.DisplayMetrics?.Density ?? 1f;
            // The cast truncates: at density 2.75, Dp(40) is 110 px and Dp(6) is 16.5, which
            // becomes 16 px.
            int Dp(int dp) => (int)(dp * density);

            var style = new DialogMessagesRecyclerViewStyle();
            TypedArray a = null;
            try
            {
                // The returned array must be recycled, which the finally block does.
                a = context.ObtainStyledAttributes(attrs, Resource.Styleable.DialogMessagesRecyclerView);

                style.HeaderTemplateId = a.GetResourceId(Resource.Styleable.DialogMessagesRecyclerView_headerLayout, Resource.Layout.item_date_separator);

                // An attribute set in the layout is converted to whole pixels; when it is absent
                // the scaled default given here is used.
                style.IncomingAvatarWidth = a.GetDimensionPixelSize(Resource.Styleable.DialogMessagesRecyclerView_incomingAvatarWidth, Dp(40));
                style.IncomingAvatarHeight = a.GetDimensionPixelSize(Resource.Styleable.DialogMessagesRecyclerView_incomingAvatarHeight, Dp(40));

                style.IncomingDefaultBubblePaddingTop = a.GetDimensionPixelSize(Resource.Styleable.DialogMessagesRecyclerView_incomingBubblePaddingTop, Dp(8));
                style.IncomingDefaultBubblePaddingBottom = a.GetDimensionPixelSize(Resource.Styleable.DialogMessagesRecyclerView_incomingBubblePaddingBottom, Dp(8));

                style.IncomingReactionsDefaultBubblePaddingLeft = a.GetDimensionPixelSize(Resource.Styleable.DialogMessagesRecyclerView_reactionsBubblePaddingLeft, Dp(6));
                style.IncomingReactionsDefaultBubblePaddingTop = a.GetDimensionPixelSize(Resource.Styleable.DialogMessagesRecyclerView_reactionsBubblePaddingTop, Dp(2));
                style.IncomingReactionsDefaultBubblePaddingRight = a.GetDimensionPixelSize(Resource.Styleable.DialogMessagesRecyclerView_reactionsBubblePaddingRight, Dp(6));
                style.IncomingReactionsDefaultBubblePaddingBottom = a.GetDimensionPixelSize(Resource.Styleable.DialogMessagesRecyclerView_reactionsBubblePaddingBottom, Dp(2));

                style.IncomingReactionsBubbleDrawable = a.GetResourceId(Resource.Styleable.DialogMessagesRecyclerView_incomingReactionsBubbleDrawable, Resource.Drawable.msg_shape_reactions_detail);
                style.OutcomingReactionsBubbleDrawable = a.GetResourceId(Resource.Styleable.DialogMessagesRecyclerView_outcomingReactionsBubbleDrawable, Resource.Drawable.msg_shape_reactions_detail);

                // Web urls, emails and phone numbers, as Linkify's All.
                style.TextAutoLinkMask = a.GetInt(Resource.Styleable.DialogMessagesRecyclerView_textAutoLink, 15);
                // Link colours default to blue for incoming messages and white for outgoing ones.
                style.IncomingTextLinkColor = a.GetColor(Resource.Styleable.DialogMessagesRecyclerView_incomingTextLinkColor, Color.Blue);
                style.OutcomingTextLinkColor = a.GetColor(Resource.Styleable.DialogMessagesRecyclerView_outcomingTextLinkColor, Color.White);
            }
            finally
            {
                // The array is null when ObtainStyledAttributes threw, hence the null-conditional
                // call.
                a?.Recycle();
            }

            return style;
        }
    }
}
