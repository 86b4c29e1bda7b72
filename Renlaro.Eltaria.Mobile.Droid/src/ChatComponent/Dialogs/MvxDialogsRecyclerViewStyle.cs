using Android.Content;
using Android.Content.Res;
using Android.Util;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Dialogs
{
    /// <summary>
    /// Look of the chat room list, read once from the layout attributes of MvxDialogsRecyclerView.
    /// Sizes are in pixels; an attribute left out of the layout keeps its default.
    /// </summary>
    public class MvxDialogsRecyclerViewStyle
    {
        public int DialogAvatarWidth { get; set; }
        public int DialogAvatarHeight { get; set; }

        /// <summary>Whether the avatar of the last message's sender shows in a room row.</summary>
        public bool IsDialogMessageAvatarEnabled { get; set; }
        public int DialogMessageAvatarWidth { get; set; }
        public int DialogMessageAvatarHeight { get; set; }

        public static MvxDialogsRecyclerViewStyle Parse(Context context, IAttributeSet attrs)
        {
            var density = context.Resources?.DisplayMetrics?.Density ?? 1f;
            int Dp(int dp) => (int)(dp * density);

            var style = new MvxDialogsRecyclerViewStyle();
            TypedArray a = null;
            try
            {
                a = context.ObtainStyledAttributes(attrs, Resource.Styleable.MvxDialogsRecyclerView);

                style.DialogAvatarWidth = a.GetDimensionPixelSize(Resource.Styleable.MvxDialogsRecyclerView_dialogAvatarWidth, Dp(56));
                style.DialogAvatarHeight = a.GetDimensionPixelSize(Resource.Styleable.MvxDialogsRecyclerView_dialogAvatarHeight, Dp(56));
                style.IsDialogMessageAvatarEnabled = a.GetBoolean(Resource.Styleable.MvxDialogsRecyclerView_dialogMessageAvatarEnabled, true);
                style.DialogMessageAvatarWidth = a.GetDimensionPixelSize(Resource.Styleable.MvxDialogsRecyclerView_dialogMessageAvatarWidth, Dp(20));
                style.DialogMessageAvatarHeight = a.GetDimensionPixelSize(Resource.Styleable.MvxDialogsRecyclerView_dialogMessageAvatarHeight, Dp(20));
            }
            finally
            {
                a?.Recycle();
            }

            return style;
        }
    }
}
