/*
 * One square grid cell showing a media thumbnail with a GIF tag, a video duration and a check
 * view. Taps on the thumbnail or the check view are forwarded to a listener. Callers pass a
 * PreBindInfo first and then call BindLocalMedia or BindAvailableMedia; the bind reads the resize,
 * placeholder and countable flag from that info, and clicks report the stored holder and item. The
 * check display is driven from outside through SetCheckEnabled, SetCheckedNum and SetChecked.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text.Format;
using Android.Util;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity;
using global::Eltaria.Mobile.Core.Services.Theme;
using Renlaro.Eltaria.Mobile.Droid.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Ui.Widget
{
    public class MediaGrid : SquareFrameLayout, View.IOnClickListener
    {
        private ImageView _thumbnail;
        private CheckView _checkview;

        private ImageView _gifTag;
        private TextView _videoDuration;

        public MediaGrid(Context context) : base(context)
        {
            Init(context);
        }

        public MediaGrid(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init(context);
        }

        private void Init(Context context)
        {
            // Inflated with attachToRoot set to true, so the item_photo_grid children become
            // children of this cell and the lookups below find them.
            LayoutInflater.FromContext(context).Inflate(Resource.Layout.item_photo_grid, this, true);

            _thumbnail = FindViewById<ImageView>(Resource.Id.MediaPickerThumbnail);
            _checkview = FindViewById<CheckView>(Resource.Id.check_view);
            _gifTag = FindViewById<ImageView>(Resource.Id.gif);
            _videoDuration = FindViewById<TextView>(Resource.Id.video_duration);

            // Only the thumbnail and the check view are clickable; OnClick tells them apart by
            // reference.
            _thumbnail.SetOnClickListener(this);
            _checkview.SetOnClickListener(this);
        }

        private IMediaPickerItem _media;
        private PreBindInfo _preBindInfo;

        private IOnMediaGridClickListener _listener;

        public void OnClick(View v)
        {
            if (_listener != null)
            {
                if (v == _thumbnail)
                {
                    // The holder comes from the last PreBindMedia call, so it matches the recycled
                    // row currently shown.
                    _listener.OnThumbnailClicked(_thumbnail, _checkview, _media, _preBindInfo.ViewHolder);
                }
                else if (v == _checkview)
                {
                    _listener.OnCheckViewClicked(_checkview, _media, _preBindInfo.ViewHolder);
                }
            }
        }

        /// <summary>
        /// Must run before either bind method, since both read the stored info.
        /// </summary>
        public void PreBindMedia(PreBindInfo info)
        {
            _preBindInfo = info;
        }

        public void BindLocalMedia(LocalMediaPickerItem item)
        {
            _media = item;
            // Only local items can show the GIF tag; available media always hide it.
            _gifTag.Visibility = item.IsGif() ? ViewStates.Visible : ViewStates.Gone;
            _checkview.SetCountable(_preBindInfo.CheckViewCountable);
            // GIF items go through the image engine's GIF loader and all other items through the
            // still-thumbnail loader, both at the precomputed resize.
            if (item.IsGif())
            {
                SelectionSpec.GetInstance().ImageEngine.LoadGifThumbnail(Context, _preBindInfo.Resize, _preBindInfo.Placeholder, _thumbnail, item.ContentUri);
            }
            else
            {
                SelectionSpec.GetInstance().ImageEngine.LoadThumbnail(Context, _preBindInfo.Resize, _preBindInfo.Placeholder, _thumbnail, item.ContentUri);
            }

            if (item.IsVideo())
            {
                _videoDuration.Visibility = ViewStates.Visible;
                // Divided by 1000 to get seconds for FormatElapsedTime: 83000 becomes 83 and is
                // shown as 01:23.
                _videoDuration.Text = DateUtils.FormatElapsedTime(item.Duration / 1000);
            }
            else
            {
                _videoDuration.Visibility = ViewStates.Gone;
            }
        }

        public void BindAvailableMedia(ParcelableAvailableMedia item)
        {
            _media = item;
            _gifTag.Visibility = ViewStates.Gone;
            _checkview.SetCountable(_preBindInfo.CheckViewCountable);
            // Available media load from their Url rather than from a content URI.
            SelectionSpec.GetInstance().ImageEngine.LoadThumbnail(Context, _preBindInfo.Resize, _preBindInfo.Placeholder, _thumbnail, item.Url);
            _videoDuration.Visibility = ViewStates.Gone;
        }

        public IMediaPickerItem GetMedia()
        {
            return _media;
        }

        public void SetCheckEnabled(bool enabled)
        {
            _checkview.SetEnabled(enabled);
        }

        /// <summary>
        /// Any value of 0 or less, including int.MinValue, hides the check view; a positive count
        /// shows it.
        /// </summary>
        public void SetCheckedNum(int checkedNum)
        {
            _checkview.Visibility = checkedNum > 0 ? ViewStates.Visible : ViewStates.Gone;
            _checkview.SetCheckedNum(checkedNum);
        }

        public void SetChecked(bool isChecked)
        {
            _checkview.SetChecked(isChecked);
        }

        public void SetOnMediaGridClickListener(IOnMediaGridClickListener listener)
        {
            _listener = listener;
        }

        public void RemoveOnMediaGridClickListener()
        {
            _listener = null;

        }

        public interface IOnMediaGridClickListener
        {
            void OnThumbnailClicked(ImageView thumbnail, CheckView checkView, IMediaPickerItem item, global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder);

            void OnCheckViewClicked(CheckView checkView, IMediaPickerItem item, global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder);
        }

        /// <summary>
        /// Bundles the per-bind settings the adapter computes so that a single call hands them to
        /// the cell before binding.
        /// </summary>
        public class PreBindInfo
        {
            public PreBindInfo(
                int resize,
                Drawable placeholder,
                bool checkViewCountable,
                global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder viewHolder)
            {
                Resize = resize;
                Placeholder = placeholder;
                CheckViewCountable = checkViewCountable;
                ViewHolder = viewHolder;
            }

            public int Resize { get; }
            public Drawable Placeholder { get; }
            public bool CheckViewCountable { get; }
            public global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder ViewHolder { get; }
        }
    }
}
