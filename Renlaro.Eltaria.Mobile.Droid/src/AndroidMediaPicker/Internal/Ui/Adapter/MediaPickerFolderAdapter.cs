/*
 * Shows the media folders (albums) from a cursor as list rows. NewView inflates one row layout,
 * and BindView fills it from the cursor's current row with the folder name, its item count and a
 * cover thumbnail. The thumbnail is loaded through the image engine held by the SelectionSpec
 * singleton. A single placeholder color drawable is built in the constructor and shared by every
 * row.
 */
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity;
using AndroidX.Core.Content;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Ui.Adapter
{
    public class MediaPickerFolderAdapter : CursorAdapter
    {
        private readonly Drawable _placeholder;

        public MediaPickerFolderAdapter(Context context, ICursor c, bool autoRequery) : base(context, c, autoRequery)
        {
            // Resolved once here so that each bind reuses the same placeholder instead of
            // allocating a drawable per row.
            _placeholder = new ColorDrawable(new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.media_grid_placeholder)));
        }

        public override View NewView(Context context, ICursor cursor, ViewGroup parent)
        {
            return LayoutInflater.From(context).Inflate(Resource.Layout.media_picker_folder_item, parent, false);
        }

        public override void BindView(View view, Context context, ICursor cursor)
        {
            // ValueOf reads only the row the cursor is currently on, which is the row being bound.
            MediaPickerFolder folder = MediaPickerFolder.ValueOf(cursor);
            view.FindViewById<TextView>(Resource.Id.album_name).Text = folder.DisplayName;
            view.FindViewById<TextView>(Resource.Id.album_media_count).Text = folder.Count.ToString();

            // The cover is requested at the media_grid_size dimension converted to pixels, and the
            // placeholder shows until it loads.
            SelectionSpec.GetInstance().ImageEngine.LoadThumbnail(context, context.Resources.GetDimensionPixelSize(Resource.Dimension.media_grid_size),
                _placeholder, view.FindViewById<ImageView>(Resource.Id.album_cover), folder.CoverUri);
        }
    }
}
