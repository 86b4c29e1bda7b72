/*
 * A bindable MvvmCross panel that inflates the suggest-channels layout, styles its title, icon and
 * empty message, and gives its channel list a recycler adapter built from static binding sets. Its
 * view model reaches the binding context only while the view is in a window: on detaching it is
 * cached and the binding context cleared, and on attaching it is put back. The item formatting is
 * described per list item layout, in a dictionary that the adapter receives together with this
 * view's binding context.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using MvvmCross.Base;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Ugc
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.ugc.SuggestChannelsView")]
    public class SuggestChannelsView : ConstraintLayout, IMvxBindingContextOwner
    {
        private object _cachedDataContext;
        private bool _isAttachedToWindow;

        public SuggestChannelsView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // The binding context needs a context that holds an MvvmCross layout inflater. A
            // wrapper is unwrapped one level only, and the cast below throws if its base context
            // is not a holder either.
            if (!(context is IMvxLayoutInflaterHolder))
            {
                if (context is ContextWrapper wrapper)
                {
                    context = wrapper.BaseContext;
                }
                else
                {
                    throw new Exception("The owning Context for a SuggestChannelsView must implement LayoutInflater");
                }
            }

            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context);
            // DelayBind runs this once a data context is present. The layout is inflated only
            // while Content is null, but InitLayout runs each time this action runs, so each run
            // also installs a new adapter.
            this.DelayBind(() =>
            {
                if (ViewModel != null)
                {
                    var dummy = ViewModel.ToString();
                }

                if (Content == null)
                {
                    Content = AndroidBindingContext.BindingInflate(Resource.Layout.suggest_channels_view, this);
                }
                InitLayout();
            });
        }

        protected SuggestChannelsView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }


        protected IMvxAndroidBindingContext AndroidBindingContext { get; }

        protected View Content { get; set; }

        [MvxSetToNullAfterBinding]
        public object ViewModel
        {
            get { return AndroidBindingContext.DataContext; }
            set
            {
                // While attached, the value goes to the binding context and the view redraws.
                // While detached, it is only cached and any live data context is cleared.
                if (_isAttachedToWindow)
                {
                    AndroidBindingContext.DataContext = value;
                    Content?.Invalidate();
                    Invalidate();
                }
                else
                {
                    _cachedDataContext = value;
                    if (AndroidBindingContext.DataContext != null)
                    {
                        AndroidBindingContext.DataContext = null;
                    }
                }
            }
        }

        public IMvxBindingContext BindingContext
        {
            get => AndroidBindingContext;
            set => throw new NotImplementedException("BindingContext is readonly in the list item");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clears the bindings before the base dispose and drops the cached view model.
                this.ClearAllBindings();

                _cachedDataContext = null;
            }

            base.Dispose(disposing);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            _isAttachedToWindow = true;

            // The attach flag is set first, so this restore reaches the binding context instead of
            // being cached again.
            if (_cachedDataContext != null && ViewModel == null)
            {
                ViewModel = _cachedDataContext;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            // The view model is cached before it is cleared. The flag is still true, so the null
            // goes straight to the binding context; the flag drops only after the base call.
            _cachedDataContext = ViewModel;
            ViewModel = null;
            base.OnDetachedFromWindow();
            _isAttachedToWindow = false;
        }

        private void InitLayout()
        {
            // Views are found through this layout, into which the content was inflated, rather
            // than through Content.
            FindViewById<TextView>(Resource.Id.tv_suggest_ugc_channel_list_title).FormatViewTitle(17);

            var ivSuggestUgcChannels = FindViewById<ImageView>(Resource.Id.iv_suggest_ugc_channels);
            // The icon is tinted with the theme's go-up icon color, keeping only its opaque shape.
            ivSuggestUgcChannels.SetColorFilter(ThemeService.Instance.GoUpIconColor.ToAndroidColor(),
                PorterDuff.Mode.SrcIn);

            FindViewById<TextView>(Resource.Id.tv_suggest_ugc_channel_list_empty_message)
                .FormatViewText(TypefaceStyle.Normal, 15);
            var mvxRecyclerViewUgcChannelSuggestions =
                FindViewById<MvxRecyclerView>(Resource.Id.rv_suggest_ugc_channel_list);
            // The adapter gets the binding context and the per-layout binding sets. The as-cast
            // yields the same AndroidBindingContext the property returns.
            mvxRecyclerViewUgcChannelSuggestions.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
        }

        /// <summary>
        /// Maps each channel item layout resource id to the StaticBindingSet for views of that
        /// layout.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            Dictionary<int, StaticBindingSet> staticBindingSetDictionary = new Dictionary<int, StaticBindingSet>();

            // Dictionary.Add throws on a duplicate key, so each helper must register a different
            // layout id.
            AddColoredStaticBindingSet(staticBindingSetDictionary);
            AddPicturedStaticBindingSet(staticBindingSetDictionary);

            return staticBindingSetDictionary;
        }

        private void AddColoredStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            StaticBindingSet coloredStaticBindingSet = new StaticBindingSet();

            // In the plain channel item, the name text is set in normal style at size 15.
            coloredStaticBindingSet.Bind<TextView>(Resource.Id.tv_suggest_ugc_channel_name).Do(textView =>
            {
                textView.FormatViewText(TypefaceStyle.Normal, 15);
            });


            staticBindingSetDictionary.Add(Resource.Layout.suggest_ugc_channel_list_item, coloredStaticBindingSet);
        }

        private void AddPicturedStaticBindingSet(Dictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            StaticBindingSet picturedStaticBindingSet = new StaticBindingSet();
            // The picture channel item gets the same name formatting as the plain one.
            picturedStaticBindingSet.Bind<TextView>(Resource.Id.tv_suggest_ugc_channel_name).Do(textView =>
            {
                textView.FormatViewText(TypefaceStyle.Normal, 15);
            });

            staticBindingSetDictionary.Add(Resource.Layout.suggest_ugc_channel_pict_list_item, picturedStaticBindingSet);
        }
    }
}
