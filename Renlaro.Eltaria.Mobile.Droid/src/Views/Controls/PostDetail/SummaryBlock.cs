/*
 * Displays a post summary as HTML-formatted text inside a rounded box in the theme's light
 * background colour. Initialize styles the view once, InitValues sets the text, and the text view
 * reference is disposed and cleared on detach.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.PostDetail
{
    public class SummaryBlock : FrameLayout
    {
        private TextView _summary;

        public SummaryBlock(Context context) : base(context)
        {
            var inflater = (LayoutInflater) context?.GetSystemService(Context.LayoutInflaterService);
            inflater?.Inflate(Resource.Layout.block_summary, this, true);
            Initialize();
        }

        public SummaryBlock(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var inflater = (LayoutInflater) context?.GetSystemService(Context.LayoutInflaterService);
            inflater?.Inflate(Resource.Layout.block_summary, this, true);
            Initialize();
        }

        private void Initialize()
        {
            Id = GenerateViewId();
            // Rounded-corner background in the theme's light colour, built with 16 as the radius
            // argument.
            Background = ThemeHelper.GetRadiusCornerDrawable(ThemeService.Instance.ViewBackgroundColorLight.ToAndroidColor(), 16);

            _summary = FindViewById<TextView>(Resource.Id.text_summary);
            // Summary text is normal weight at size 15.
            ThemeHelper.FormatViewText(_summary, TypefaceStyle.Normal, 15);
        }

        public void InitValues(string summary)
        {
            // The HTML string is converted into styled text rather than shown as raw markup.
            _summary.TextFormatted = StringExtensions.FromHtml(summary);
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            // Disposes the managed wrapper and nulls the field on detach.
            _summary?.Dispose();
            _summary = null;
        }
    }
}
