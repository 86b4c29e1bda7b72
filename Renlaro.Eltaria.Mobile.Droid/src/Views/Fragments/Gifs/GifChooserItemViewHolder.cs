/*
 * Holds one GIF grid cell. A tap on the whole cell reports the holder's adapter position to the
 * click listener, and Bind loads the item's preview into the cell's image with Glide.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Load.Resource.Drawable;
using Bumptech.Glide.Request;
using MvvmCross.Binding.BindingContext;
using Eltaria.DataObject.Gif;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Gifs
{
    public class GifChooserItemViewHolder : RecyclerView.ViewHolder
    {
        private IGifChooserClickListener _clickListener;

        public GifChooserItemViewHolder(View itemView, IGifChooserClickListener clickListener) : base(itemView)
        {
            _clickListener = clickListener;

            Image = itemView.FindViewById<ImageView>(Resource.Id.img_gif);

            itemView.Click += OnGifClicked;
        }

        void OnGifClicked(object sender, EventArgs e)
        {
            // The adapter position can be NoPosition (-1) while the layout is changing, so the
            // listener has to check the range.
            _clickListener.OnGifClicked(AdapterPosition);
        }

        public void Bind(GifItemSdo item, int imageResize)
        {
            // The image is requested at a fixed square size, center-cropped to fill the cell, and
            // cross-faded in over 300 ms.
            Glide.With(Image)
                .Load(item.PreviewUrl)
                .Apply(new RequestOptions().Override(imageResize, imageResize).CenterCrop())
                .Transition(DrawableTransitionOptions.WithCrossFade(300))
                .Into(Image);
        }

        #region ImageView

        public ImageView Image { get; set; }

        #endregion
    }
}
