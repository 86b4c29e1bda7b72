/*
 * Shows a post's title block as HTML-formatted text in the title style. It uses a caller-supplied
 * text colour or the theme's foreground colour when the caller passes zero, and reports how many
 * lines the title wraps to.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.DataObject.Post.Detail.Blocks;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.PostDetail
{
    public class TitleBlock : FrameLayout
    {
        private TextView _title;

        public TitleBlock(Context context) : base(context)
        {
            var inflater = (LayoutInflater) context?.GetSystemService(Context.LayoutInflaterService);
            inflater?.Inflate(Resource.Layout.block_title, this, true);
            Initialize();
        }

        public TitleBlock(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var inflater = (LayoutInflater) context?.GetSystemService(Context.LayoutInflaterService);
            inflater?.Inflate(Resource.Layout.block_title, this, true);
            Initialize();
        }

        private void Initialize()
        {
            // No GenerateViewId call here, so the block keeps whatever id it has.
            _title = FindViewById<TextView>(Resource.Id.text_title);
            ThemeHelper.FormatViewTitle(_title, 17);
        }

        public void InitValues(EltariaPostDetailTitleBlockSdo block , int foregroundColor)
        {
            // With a null block the null-conditional chain skips FromHtml and the title text
            // becomes null.
            _title.TextFormatted = block?.Title.FromHtml();

            // Zero means the caller has no colour, so the theme's foreground colour is used.
            if (foregroundColor == 0)
            {
                _title.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            }
            else
            {
                // A non-zero value is read as a packed ARGB int, so 0xFFFF0000 gives opaque red.
                _title.SetTextColor(new Color(foregroundColor));
            }
        }

        public int GetLineCount()
        {
            // Returns 0 when the title view is null. The count comes from the TextView's current
            // layout.
            return _title?.LineCount ?? 0;
        }
    }
}
