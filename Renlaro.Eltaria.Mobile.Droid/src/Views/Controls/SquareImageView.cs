/*
 * An ImageView that always measures as a square of its measured width. Setting ImageUrl loads the
 * image from that URL through GlideHelper.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Widget;

using AndroidX.Core.Content;

using Renlaro.Eltaria.Mobile.Droid.Helpers;


namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.SquareImageView")]
    internal class SquareImageView : ImageView
    {
        readonly ColorDrawable _fallbackResource;
        string _imageUrl;

        public SquareImageView(Context context, IAttributeSet attrs) :
            base(context, attrs)
        {
            _fallbackResource = new ColorDrawable(new Color(ContextCompat.GetColor(Context, Resource.Color.solitude)));
        }

        public string ImageUrl
        {
            get => _imageUrl;
            set
            {
                _imageUrl = value;
                // Context is cast to Activity, so the view must be created with an Activity
                // context or the cast throws. While the activity is finishing, the URL is stored
                // but nothing is loaded.
                var activity = (Activity) Context;
                if (!activity.IsFinishing)
                {
                    GlideHelper.WithCurrentFragmentOrDefaultContext(activity).Load(_imageUrl).Into(this);
                }
            }
        }

        /// <summary>
        /// On measure, squarefy the view
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

            // The height is forced to equal the width measured by the base pass, so 300x120
            // becomes 300x300. Any height constraint is ignored.
            SetMeasuredDimension(MeasuredWidth, MeasuredWidth);
        }
    }

}
