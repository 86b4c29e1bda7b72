/*
 * A list row that looks like a search field but acts as a button. The constructor loads the search
 * icon with Glide and tints it grey, sets the field's text to the search placeholder, and listens
 * for touches on the root layout. Lifting a finger on that layout reports OnSearchBarClicked to
 * the listener. The grey is resolved once and stored in GlobalCache.ColorsCache under
 * "EltariaGray", so later holders reuse it.
 */
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.GlobalCaches;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Models;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.ViewHolders
{
    public class ChatShareSearchBarViewHolder : RecyclerView.ViewHolder, View.IOnTouchListener, IOnViewHolderRecycled
    {
        private IChatShareLinkClickListener _clickListener;

        public ChatShareSearchBarViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
		
        public ChatShareSearchBarViewHolder(View itemView, IChatShareLinkClickListener clickListener) : base(itemView)
        {
            _clickListener = clickListener;

            // The using blocks dispose these views' managed wrappers once setup is done. Only
            // Layout is kept in a property.
            using (var searchMagIconView = itemView.FindViewById<ImageView>(Resource.Id.SearchMagIcon))
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(itemView.Context)
                    .Load(Resource.Mipmap.Icon_search)
                    .Into(searchMagIconView);

                if (!GlobalCache.ColorsCache.TryGet("EltariaGray", out var eltariaGrayColor))
                {
                    eltariaGrayColor = new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.WhatsAppGray));
                    GlobalCache.ColorsCache.Add("EltariaGray", eltariaGrayColor);
                }

                // SrcIn paints the grey over the icon's opaque pixels only, keeping its shape.
                searchMagIconView.SetColorFilter(eltariaGrayColor, PorterDuff.Mode.SrcIn);
            }

            using (var searchTextEdit = itemView.FindViewById<TextView>(Resource.Id.SearchTextEdit))
            {
                // Sets the field's Text, not its hint.
                searchTextEdit.Text = global::Eltaria.Mobile.EmbeddedResources.Search.SearchPlaceHolder;
            }

            Layout = itemView.FindViewById<ConstraintLayout>(Resource.Id.Layout);
            Layout.SetOnTouchListener(this);
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            // Only ACTION_UP on the layout counts as a click. Down and move events do nothing.
            if (v.Id == Layout.Id && e.Action == MotionEventActions.Up)
            {
                // Setting Pressed on and then off gives the layout its pressed-state change, since
                // the touch never reaches the view's own handling.
                Layout.Pressed = true;
                Layout.Pressed = false;
                _clickListener.OnSearchBarClicked();
            }

            // Returning true for every event consumes the whole gesture, which also keeps the
            // following events, including Up, coming to this listener.
            return true;
        }

        public void OnRecycled() { }

        public ConstraintLayout Layout { get; set; }
    }
}
