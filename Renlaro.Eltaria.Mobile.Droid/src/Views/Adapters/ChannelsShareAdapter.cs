/*
 * Shows a checkable list of channels, each row with a picture and a name, and lets a tap flip a
 * row's check mark. GetView builds or reuses a row, keeps its child views in a ViewHolder stored
 * on the row's Tag, and reads the checked state from the hosting ListView. OnItemClick, used as
 * the list's click listener, finds that same ViewHolder through the tapped view's Tag and toggles
 * it.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using Java.Lang;
using Object = Java.Lang.Object;
using Eltaria.DataObject.Channel;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Adapters
{
    public class ChannelsShareAdapter : ArrayAdapter<ChannelSdo>, AdapterView.IOnItemClickListener
    {
        /// <summary>
        /// This is the same list handed to the base ArrayAdapter, and GetView indexes into it
        /// directly by position.
        /// </summary>
        private readonly IList<ChannelSdo> _channels;
        private readonly LayoutInflater _layoutInflater;

        public ChannelsShareAdapter(Context context, IList<ChannelSdo> channels) : base(context, 0, channels)
        {
            _layoutInflater = context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;
            _channels = channels;
        }

        public void OnItemClick(AdapterView parent, View view, int position, long id)
        {
            // Rows whose Tag isn't a ViewHolder are ignored, so only rows built by GetView react
            // to taps.
            if (!(view.Tag is ViewHolder viewHolder))
            {
                return;
            }

            viewHolder.Name.Checked = !viewHolder.Name.Checked;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ViewHolder viewHolder;
            if (null == convertView)
            {
                convertView = _layoutInflater.Inflate(Resource.Layout.item_channel_checkable, parent, false);
                viewHolder = new ViewHolder(convertView);
                convertView.Tag = viewHolder;
            }
            else
            {
                viewHolder = convertView.Tag as ViewHolder;
            }

            var currentChannel = _channels[position];
            if (viewHolder != null)
            {
                viewHolder.Name.Text = currentChannel.Name;
                // Without a ListView parent or a checked-positions array the expression is null
                // and GetValueOrDefault yields false, so a reused row takes the list's state
                // rather than keeping an old mark.
                viewHolder.Name.Checked = ((parent as ListView)?.CheckedItemPositions?.Get(position, false)).GetValueOrDefault();
                viewHolder.Picture.ImageUrl = currentChannel.ChannelPictureUrl;
            }

            return convertView;
        }

        /// <summary>
        /// Derives from Java.Lang.Object so it can be stored in View.Tag.
        /// </summary>
        internal class ViewHolder : Object
        {
            public ViewHolder(View view)
            {
                Picture = view.FindViewById<SquareImageView>(Resource.Id.item_channel_checkable_picture);
                Name = view.FindViewById<CheckedTextView>(Resource.Id.item_channel_checkable_name);
            }

            public SquareImageView Picture { get; }

            public CheckedTextView Name { get; }
        }
    }
}
