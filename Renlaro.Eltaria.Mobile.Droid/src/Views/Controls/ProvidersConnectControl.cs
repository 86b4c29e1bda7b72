/*
 * A FrameLayout that shows one tappable logo per access provider and reports taps through
 * ProviderClicked. The constructor inflates the ProvidersConnect layout and finds the eight
 * ImageViews. It loads each logo through GlideHelper, tints it white and attaches a click handler.
 * The Providers setter then shows only the providers in the assigned list. This setter reads the
 * image fields, which are assigned during construction, so it can run only on a fully built
 * instance.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using Renlaro.Eltaria.Mobile.Droid.Helpers;

using Eltaria.DataObject.AuthAndRegister;
using Eltaria.Mobile.Common.Extensions;

using Object = Java.Lang.Object;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.ProvidersConnectControl")]
    public class ProvidersConnectControl : FrameLayout 
    {
        /// <summary>
        /// Each of these fields references a child of the inflated layout and is assigned in
        /// InflateView. FindViewById returns null for an id the layout lacks.
        /// </summary>
        private ImageView _facebook;
        private ImageView _google;
        private ImageView _instagram;
        private ImageView _linkedIn;
        private ImageView _twitter;
        private ImageView _vkontakte;
        private ImageView _xing;
        private ImageView _yammer;

        /// <summary>
        /// The only constructor takes XML attributes, the form used when the view is declared in a
        /// layout.
        /// </summary>
        public ProvidersConnectControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            InflateView();
        }

        /// <summary>
        /// Write-only. Each assignment recomputes all eight visibilities, so a missing provider
        /// becomes Gone, which frees its space, rather than Invisible. For example, [Facebook,
        /// Google] leaves two logos visible.
        /// </summary>
        public List< AccessProviderTypeSdo> Providers
        {
            set
            {
                _facebook.Visibility = value.Safe().Contains(AccessProviderTypeSdo.Facebook) ? ViewStates.Visible : ViewStates.Gone;
                _twitter.Visibility = value.Safe().Contains(AccessProviderTypeSdo.Twitter) ? ViewStates.Visible : ViewStates.Gone;
                _linkedIn.Visibility = value.Safe().Contains(AccessProviderTypeSdo.LinkedIn) ? ViewStates.Visible : ViewStates.Gone;
                _yammer.Visibility = value.Safe().Contains(AccessProviderTypeSdo.Yammer) ? ViewStates.Visible : ViewStates.Gone;
                _xing.Visibility = value.Safe().Contains(AccessProviderTypeSdo.Xing) ? ViewStates.Visible : ViewStates.Gone;
                _vkontakte.Visibility = value.Safe().Contains(AccessProviderTypeSdo.VKontakte) ? ViewStates.Visible : ViewStates.Gone;
                _instagram.Visibility = value.Safe().Contains(AccessProviderTypeSdo.Instagram) ? ViewStates.Visible : ViewStates.Gone;
                _google.Visibility = value.Safe().Contains(AccessProviderTypeSdo.Google) ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        private void InflateView()
        {

            // Inflating with a null root and then calling AddView nests the layout as a child of
            // this FrameLayout. With no parent at inflation time, the layout_ attributes on the
            // XML root are not applied.
            var view = Android.Views.View.Inflate(Context, Resource.Layout.ProvidersConnect, null);
            AddView(view);
            

            _facebook = view.FindViewById<ImageView>(Resource.Id.facebook);
            _twitter = view.FindViewById<ImageView>(Resource.Id.twitter);
            _linkedIn = view.FindViewById<ImageView>(Resource.Id.linkedIn);
            _yammer = view.FindViewById<ImageView>(Resource.Id.yammer);
            _google = view.FindViewById<ImageView>(Resource.Id.google);
            _xing = view.FindViewById<ImageView>(Resource.Id.xing);
            _vkontakte = view.FindViewById<ImageView>(Resource.Id.vkontakte);
            _instagram = view.FindViewById<ImageView>(Resource.Id.instagram);

            // Logos come from local 48dp drawables; the Google button uses the googleplus
            // drawable.
            GlideHelper.WithCurrentFragmentOrDefaultContext(Context).Load(Resource.Drawable.social_facebook_logo_48dp).Into(_facebook);

            // SrcIn keeps each drawable's alpha shape and replaces its colours with white, so
            // every logo renders as a white silhouette. The filter belongs to the ImageView, so it
            // also applies to the drawable Glide sets later.
            _facebook.SetColorFilter(Color.White, PorterDuff.Mode.SrcIn);

            GlideHelper.WithCurrentFragmentOrDefaultContext(Context).Load(Resource.Drawable.social_twitter_logo_48dp).Into(_twitter);
            _twitter.SetColorFilter(Color.White, PorterDuff.Mode.SrcIn);

            GlideHelper.WithCurrentFragmentOrDefaultContext(Context).Load(Resource.Drawable.social_linkedin_logo_48dp).Into(_linkedIn);
            _linkedIn.SetColorFilter(Color.White, PorterDuff.Mode.SrcIn);

            GlideHelper.WithCurrentFragmentOrDefaultContext(Context).Load(Resource.Drawable.social_yammer_logo_48dp).Into(_yammer);
            _yammer.SetColorFilter(Color.White, PorterDuff.Mode.SrcIn);

            GlideHelper.WithCurrentFragmentOrDefaultContext(Context).Load(Resource.Drawable.social_googleplus_logo_48dp).Into(_google);
            _google.SetColorFilter(Color.White, PorterDuff.Mode.SrcIn);

            GlideHelper.WithCurrentFragmentOrDefaultContext(Context).Load(Resource.Drawable.social_xing_logo_48dp).Into(_xing);
            _xing.SetColorFilter(Color.White, PorterDuff.Mode.SrcIn);

            GlideHelper.WithCurrentFragmentOrDefaultContext(Context).Load(Resource.Drawable.social_vk_logo_48dp).Into(_vkontakte);
            _vkontakte.SetColorFilter(Color.White, PorterDuff.Mode.SrcIn);

            GlideHelper.WithCurrentFragmentOrDefaultContext(Context).Load(Resource.Drawable.social_instagram_logo_48dp).Into(_instagram);
            _instagram.SetColorFilter(Color.White, PorterDuff.Mode.SrcIn);

            // Each handler forwards a fixed provider value through ProviderClicked.
            _facebook.Click += FacebookOnClick;
            _twitter.Click += TwitterOnClick;
            _linkedIn.Click += LinkedInOnClick;
            _yammer.Click += YammerOnClick;
            _google.Click += GoogleOnClick;
            _xing.Click += XingOnClick;
            _vkontakte.Click += VkontakteOnClick;
            _instagram.Click += InstagramOnClick;
        }

        /// <summary>
        /// The sender is this control. With no subscriber, a tap has no effect.
        /// </summary>
        public event EventHandler<AccessProviderTypeSdo> ProviderClicked;

        private void InstagramOnClick(object sender, EventArgs e)
        {
            ProviderClicked?.Invoke(this, AccessProviderTypeSdo.Instagram);
        }

        private void VkontakteOnClick(object sender, EventArgs e)
        {
            ProviderClicked?.Invoke(this, AccessProviderTypeSdo.VKontakte);
        }

        private void XingOnClick(object sender, EventArgs e)
        {
            ProviderClicked?.Invoke(this, AccessProviderTypeSdo.Xing);
        }

        private void GoogleOnClick(object sender, EventArgs eventArgs)
        {
            ProviderClicked?.Invoke(this, AccessProviderTypeSdo.Google);
        }

        private void YammerOnClick(object sender, EventArgs eventArgs)
        {
            ProviderClicked?.Invoke(this, AccessProviderTypeSdo.Yammer);
        }

        private void LinkedInOnClick(object sender, EventArgs eventArgs)
        {
            ProviderClicked?.Invoke(this, AccessProviderTypeSdo.LinkedIn);
        }

        private void TwitterOnClick(object sender, EventArgs eventArgs)
        {
            ProviderClicked?.Invoke(this, AccessProviderTypeSdo.Twitter);
        }

        private void FacebookOnClick(object sender, EventArgs eventArgs)
        {
            ProviderClicked?.Invoke(this, AccessProviderTypeSdo.Facebook);
        }

        public class ViewHolder : Object
        {
            public ViewHolder(View view)
            {
            }
        }
    }
}
