/*
 * Binds a home feed post with several images, switching the media area between an image grid and a
 * horizontal PDF carousel. The constructor looks up the views held in BasePostV2ViewHolder's
 * fields, wires the first-category tap, and tints the image background with the theme's post
 * color. Bind runs the base binding, then shows the carousel when the post has more than one PDF
 * and native PDF display is on, and the grid otherwise. If binding throws, the exception is logged
 * and the grid is hidden. The social actions layout is initialized in every case.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home.Adapters.ViewHolders
{
    internal class PostMultiImageViewHolder : BasePostV2ViewHolder
    {
        ShowMoreImageGridLayoutView _imageMore;

        TextView _pdfIcon;
        MvxRecyclerView _pdfRecyclerView;
        /// <summary>
        /// One snap helper per holder lets the carousel page one item at a time; it is reattached
        /// on each bind, not recreated.
        /// </summary>
        PagerSnapHelper _pagerSnapHelper = new PagerSnapHelper();
       
        public PostMultiImageViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
        {
        }
        public PostMultiImageViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet, System.Action<PostMoblockViewModel> clickOnFirstCategory = null) : base(itemView, context, staticBindingSet, clickOnFirstCategory)
        {
            _userLabel = itemView.FindViewById<TextView>(Resource.Id.userTextView);
            _separatorLabel = itemView.FindViewById<TextView>(Resource.Id.separatorTextView);
            // These fields are declared in BasePostV2ViewHolder; assigning them here gives the
            // base class this layout's views.
            _campaignLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.campaignLayout);
            _campaignViewBorder = itemView.FindViewById<View>(Resource.Id.campaignViewBorder);
            _firstCategoryLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.firstCatChannelTextLayout);
            _pdfIcon = itemView.FindViewById<TextView>(Resource.Id.pdfIcon);
            _pdfRecyclerView = itemView.FindViewById<MvxRecyclerView>(Resource.Id.pdfCarousel);

            if(_firstCategoryLayout != null)
            {
                _firstCategoryLayout.Click -= ActionClickOnFirstCategory;
                _firstCategoryLayout.Click += ActionClickOnFirstCategory;
            }
     

            _imageMore = itemView.FindViewById<ShowMoreImageGridLayoutView>(Resource.Id.imageGridLayout);

            var imageLayout = itemView.FindViewById<FrameLayout>(Resource.Id.imageLayout);
            // The background drawable is loaded from resources and tinted with the theme's post
            // background color before it is set.
            var drawable = imageLayout.Context.GetDrawable(Resource.Drawable.images_background);
            drawable.SetTint(ThemeService.Instance.PostBackgroundColor.ToAndroidColor());
            imageLayout.Background = drawable;
            this._socialActions = itemView.FindViewById<SocialActionsV2View>(Resource.Id.socialActionsView);
        }

        public override void Bind()
        {
            try
            {
                base.Bind();
                var model = DataContext as PostMoblockViewModel;



                // For example, two PDFs with IsPdfNativeIncluded true show the carousel, while one
                // PDF, or native display turned off, shows the grid.
                if (model.MediasPdf.Count > 1 && model.IsPdfNativeIncluded)
                {
                    // A new adapter is built on every bind from the holder's binding context and a
                    // fresh binding set from GetStaticBinding.
                    _pdfRecyclerView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBinding());
                    // Adds the indicator decoration only once per holder.
                    if (_pdfRecyclerView.ItemDecorationCount == 0)
                        _pdfRecyclerView.AddItemDecoration(new LinePagerIndicatorDecoration(false));
                    // Detaching first means the helper is always unattached when it is attached to
                    // the carousel, so each bind ends with it attached and its callbacks
                    // registered anew.
                    _pagerSnapHelper.AttachToRecyclerView(null);
                    _pagerSnapHelper.AttachToRecyclerView(_pdfRecyclerView);

                    ThemeHelper.FormatPdfIndicator(_pdfIcon);

                    _pdfIcon.Visibility = ViewStates.Visible;
                    _pdfRecyclerView.Visibility = ViewStates.Visible;
                    // The two media areas exclude each other: the carousel and PDF icon are
                    // visible and the grid is gone here, and the else branch does the reverse.
                    _imageMore.Visibility = ViewStates.Gone;
                }
                else
                {
                    _pdfIcon.Visibility = ViewStates.Gone;
                    _pdfRecyclerView.Visibility = ViewStates.Gone;
                    _imageMore.Visibility = ViewStates.Visible;
                }
            }
            catch (System.Exception ex)
            {
                // An exception in base.Bind skips the media choice entirely; the grid is then
                // hidden instead of being left in its previous state.
                AppLogger.Instance.TrackException(ex);
                _imageMore.Visibility = ViewStates.Gone;
            }
            finally
            {
                // Runs whether binding succeeded or failed, so the social actions always get their
                // layout.
                InitLayoutSocialActions();
            }

        }

        #region private static

        /// <summary>
        /// Maps the PDF item layout's resource id to a binding set that paints each PDF card with
        /// the theme's view background color; each call builds a new dictionary.
        /// </summary>
        private static IDictionary<int, StaticBindingSet> GetStaticBinding()
        {
            var bindingDictionary = new Dictionary<int, StaticBindingSet>();
            var pdfsStaticBindingSet = new StaticBindingSet();
            pdfsStaticBindingSet.Bind<CardView>(Resource.Id.pdfCardView).Do(cardView =>
            {
                cardView.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            });

            bindingDictionary.Add(Resource.Layout.control_pdf_view, pdfsStaticBindingSet);

            return bindingDictionary;
        }

        #endregion
    }
}
