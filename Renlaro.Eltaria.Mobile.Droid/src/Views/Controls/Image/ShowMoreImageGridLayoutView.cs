/*
 * Lays out up to ten media thumbnails of a post or comment in a square 4x4 GridLayout. When there
 * are more than ten, the cell at position 5 becomes a "+N" overlay instead. BindMedias counts the
 * medias and looks up a fixed row, column, span and padding configuration for each position under
 * the shown count. It sizes each cell from the grid width and adds a plain ImageView, an overlay
 * FrameLayout, or a video FrameLayout with a play icon, each loaded through Glide. Views are
 * pooled per cell size in three caches whose IsDirty flag marks a view in use; OnViewRecycled
 * frees them for the next bind, while CleanAll drops them. Taps open an in-app video player or the
 * media gallery, or, in Comment mode, raise events for the comment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.GlobalCaches;
using Renlaro.Eltaria.Mobile.Droid.Services;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image.Models;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image
{
    /// <summary>
    /// Register gives the class a fixed Java name, so layouts and Java code can refer to it by that
    /// name.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.views.controls.image.ShowMoreImageGridLayoutView")]
    public class ShowMoreImageGridLayoutView : GridLayout, View.IOnClickListener, View.IOnLongClickListener
    {
        #region Constants and fields

        /// <summary>
        /// Medias of the last bind, kept by reference. OnClick reads them to choose between the
        /// video player and the gallery, and passes them on to the gallery.
        /// </summary>
        private IEnumerable<EltariaMediaViewModel> _medias;
        private SocialNetworkNameSdo? _sourceNetwork;
        /// <summary>
        /// Set only by the carousel overload of BindMedias and kept across later binds. When
        /// _carouselItemCount is above 1, it narrows GridWidth to 80% of the screen.
        /// </summary>
        private bool _isInCarousel;
        private int _carouselItemCount;

        /// <summary>
        /// Pool of plain image cells keyed by cell size. GridCellSize compares by value, so two
        /// cells of the same width and height share one list. An entry with IsDirty true is in the
        /// grid for the current bind; false means it can be handed out again.
        /// </summary>
        private IDictionary<GridCellSize, IList<CachedImageView>> _imageCache = new Dictionary<GridCellSize, IList<CachedImageView>>();
        /// <summary>
        /// Same pooling for the "+N" overlay cells built by CreateFrameLayout.
        /// </summary>
        private IDictionary<GridCellSize, IList<CachedFrameLayout>> _frameLayoutCache = new Dictionary<GridCellSize, IList<CachedFrameLayout>>();
        /// <summary>
        /// Same pooling for the video cells built by CreateVideoFrameLayout, whose children are a
        /// thumbnail and a play icon.
        /// </summary>
        private IDictionary<GridCellSize, IList<CachedFrameLayout>> _videoFrameCache = new Dictionary<GridCellSize, IList<CachedFrameLayout>>();

        #endregion

        #region Constructors

        /// <summary>
        /// Used by the Android runtime when it wraps an existing Java instance; it skips the grid
        /// setup done by the full constructor below.
        /// </summary>
        protected ShowMoreImageGridLayoutView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer) { }

        public ShowMoreImageGridLayoutView(Context context) : this(context, null) { }

        public ShowMoreImageGridLayoutView(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }

        public ShowMoreImageGridLayoutView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }

        /// <summary>
        /// Every other public constructor chains here, so each instance created from code or from
        /// XML gets a 4x4 grid sized as a square.
        /// </summary>
        public ShowMoreImageGridLayoutView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : base(context, attrs, defStyleAttr, defStyleRes)
        {
            ColumnCount = 4;
            RowCount = 4;

            // Height is the screen width in pixels, so a 1080 px wide screen gives a 1080 by 1080
            // grid. That matches the cells from GetSize when GridWidth is the full width. In a
            // carousel of several cards the cells use 80% of the width, but this constructor still
            // sets the full width as height.
            var layoutParams = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, Context.Resources.DisplayMetrics.WidthPixels);
            LayoutParameters = layoutParams;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Read while binding, so it must be set before BindMedias. Wall and both GenericPostDetail
        /// modes let a lone media take its own height and wire taps. Comment wires taps and long
        /// presses. Share and Podcast wire neither.
        /// </summary>
        public DisplayModeType DisplayMode { get; set; }

        /// <summary>
        /// Told when the image of each cell has loaded (a screen reads the colours of a lone image
        /// from it); null attaches none.
        /// </summary>
        public IRequestListener Listener { get; set; }

        public PostMoblockViewModel PostMoblockVm { get; set; }

        /// <summary>
        /// Raised by the media gallery opened from this grid once a video of it has been read.
        /// </summary>
        public event EventHandler VideoReadDone;

        /// <summary>
        /// In Comment mode a tap or a long press on a cell is reported to the comment instead of
        /// opening the gallery.
        /// </summary>
        public event EventHandler ClickDone;

        /// <summary>
        /// Raised on a long press, which is wired only in Comment mode.
        /// </summary>
        public event EventHandler LongClickDone;

        /// <summary>
        /// Caps the shown cells at ten, the largest count in GridCellConfigurations. For example,
        /// 13 medias give ItemCount 10, TotalCount 13 and RemainingCount 3.
        /// </summary>
        public int ItemCount => Math.Min(TotalCount, 10);

        /// <summary>
        /// Set by BindMedias from the media count; ItemCount and RemainingCount are derived from
        /// it.
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// Positive only when TotalCount is above ten, so ItemCount is then 10 and BindMedia uses
        /// the ten-cell layout with the overlay.
        /// </summary>
        public int RemainingCount => TotalCount - ItemCount;

        #endregion

        #region Helpers

        /// <summary>
        /// Adds one cell per shown media in position order, so after a recycle child index i holds
        /// media i; OnClick relies on this to open the gallery at the tapped media. Between binds
        /// call OnViewRecycled or CleanAll: otherwise the previous cells stay marked in use and in
        /// the grid, and new views are added next to them. With no medias nothing is added.
        /// </summary>
        public void BindMedias<TMedia>(List<TMedia> medias, SocialNetworkNameSdo? sourceNetwork = null) where TMedia : EltariaMediaViewModel
        {
            this._medias = medias;
            this._sourceNetwork = sourceNetwork;

            // ItemCount is derived from this, so it has to be set before the loop bound is read.
            TotalCount = medias.Safe().Count();

            for (int i = 0; i < ItemCount; i++)
            {
                var media = medias.Safe().ElementAt(i);

                BindMedia(media, i, sourceNetwork);
            }

            // Asks for a new layout pass so the grid measures the cells just added.
            RequestLayout();
        }

        /// <summary>
        /// Binds medias shown as a card of a carousel: with more than one card, each card takes 80%
        /// of the width, and the cells are sized from that width.
        /// </summary>
        public void BindMedias<TMedia>(List<TMedia> medias, SocialNetworkNameSdo? sourceNetwork, bool isInCarousel, int carouselItemCount = 0) where TMedia : EltariaMediaViewModel
        {
            // Stored before delegating because BindMedia reads GridWidth, which depends on both
            // fields.
            _isInCarousel = isInCarousel;
            _carouselItemCount = carouselItemCount;

            BindMedias(medias, sourceNetwork);
        }

        /// <summary>
        /// Binds the images of a comment, picked from the device or already uploaded.
        /// </summary>
        public void BindUploadImageMedias(IEnumerable<UploadImageViewModel> images)
        {
            // Each upload becomes an image media with a null first argument. No source network is
            // passed, so ShouldDisplayRealSize depends on DisplayMode alone.
            BindMedias(images.Safe().Select(image => new EltariaMediaImageViewModel(null, image)).ToList());
        }

        /// <summary>
        /// For example, a 1080 px screen in a carousel of three cards gives 864; a carousel of one
        /// card, or no carousel, keeps 1080.
        /// </summary>
        private int GridWidth => _isInCarousel && _carouselItemCount > 1
            ? (int)(Context.Resources.DisplayMetrics.WidthPixels * 0.8)
            : Context.Resources.DisplayMetrics.WidthPixels;

        #endregion

        #region Private helpers

        /// <summary>
        /// Picks the configuration for this position under ItemCount, sizes the cell from
        /// GridWidth, and chooses one of three cell kinds. The size is final before it is used as a
        /// pool key. A pooled view keeps the layout size it was created with, because the bind
        /// methods change only its specs and padding.
        /// </summary>
        private void BindMedia<TMedia>(TMedia media, int position, SocialNetworkNameSdo? sourceNetwork) where TMedia : EltariaMediaViewModel
        {
            // Positions 0 to ItemCount-1, with ItemCount from 1 to 10, are all keys of the table,
            // so the lookup finds an entry for every shown media.
            var configuration = GridCellConfigurations[new GridCellPositionKey(position, ItemCount)];
            var size = configuration.GetSize(GridWidth);

            // One request builder per cell. The bind methods add the size override, center crop
            // and error image before loading it into the view. The listener, when set, is attached
            // to every cell.
            var imageLoader = Glide.With(Context).Load(media.ThumbnaiUrl?.ToString());
            if (Listener != null)
                imageLoader = imageLoader.Listener(Listener);

            // With more than ten medias, every cell is a plain image except position 5; videos get
            // no play icon in this branch.
            if (RemainingCount > 0)
            {
                // With ten cells, position 5 is the bottom-right 2x2 block (rows 2-3, columns
                // 2-3). It carries the count of medias not shown, for example "+3" for 13 medias.
                if (position == 5)
                {
                    var frameLayout = GetFrameLayout(size);
                    BindFrameLayout(frameLayout, configuration, size, imageLoader, RemainingCount);
                    AddView(frameLayout);
                }
                else
                {
                    var imageView = GetImageView(size);
                    BindImageView(imageView, imageLoader, configuration, size);
                    AddView(imageView);
                }
            }
            else
            {
                // Image medias carry their own width and height, which a lone image may use for
                // its height.
                if (media is EltariaMediaImageViewModel mediaImage)
                {
                    var imageWidth = mediaImage.Width;
                    var imageHeight = mediaImage.Height;

                    // Only a lone media is resized; in grids of two or more, cells keep the
                    // heights from the table.
                    if (ItemCount == 1)
                    {
                        if (ShouldDisplayRealSize(sourceNetwork))
                        {
                            // A real-size lone image with both dimensions known gets its height
                            // from ImageHelper using the grid width, its dimensions and the screen
                            // density. If either dimension is 0, the HD ratio height is used
                            // instead.
                            if (imageWidth != 0 && imageHeight != 0)
                            {
                                size.Height = ImageHelper.GetAspectRatioHeight(size.Width, imageWidth, imageHeight, Context.Resources.DisplayMetrics.Density);
                            }
                            else
                            {
                                size.Height = ImageHelper.GetHdRatioHeight(size.Width);
                            }
                        }
                        else
                        {
                            size.Height = size.Height;
                        }
                    }

                    // The size may have a new height by now, so the pool lookup uses the final
                    // size.
                    var imageView = GetImageView(size);

                    BindImageView(imageView, imageLoader, configuration, size);

                    AddView(imageView);
                }
                else
                {
                    // Non-image medias are given no dimensions here, so a real-size lone media
                    // always takes the HD ratio height.
                    if (ItemCount == 1)
                    {
                        if (ShouldDisplayRealSize(sourceNetwork))
                        {
                            size.Height = ImageHelper.GetHdRatioHeight(size.Width);
                        }
                        else
                        {
                            size.Height = size.Height;
                        }
                    }

                    // Videos get the frame with a play icon; any other media kind is shown as a
                    // plain image.
                    if (media is EltariaMediaVideoViewModel)
                    {
                        // The thumbnail inside the frame is created with the same size as the
                        // frame, so it fills the cell.
                        var frameLayout = GetVideoFrameLayout(size);

                        BindVideoFrameLayout(frameLayout, configuration, size, imageLoader);

                        AddView(frameLayout);
                    }
                    else
                    {
                        var imageView = GetImageView(size);

                        BindImageView(imageView, imageLoader, configuration, size);

                        AddView(imageView);
                    }
                }
            }
        }

        /// <summary>
        /// AdMob sources keep the table height even in Wall or post detail modes. Share, Podcast
        /// and Comment never use the real size.
        /// </summary>
        private bool ShouldDisplayRealSize(SocialNetworkNameSdo? sourceNetwork = null) =>
            sourceNetwork != SocialNetworkNameSdo.AdMob && (DisplayMode == DisplayModeType.Wall || DisplayMode == DisplayModeType.GenericPostDetail || DisplayMode == DisplayModeType.GenericPostDetailV2);

        /// <summary>
        /// Modes in which taps are wired. Comment is included so that its taps reach OnClick, which
        /// then raises ClickDone instead of opening the gallery.
        /// </summary>
        private bool ShouldShowMediaGallery() =>
            DisplayMode == DisplayModeType.Wall || DisplayMode == DisplayModeType.GenericPostDetail || DisplayMode == DisplayModeType.GenericPostDetailV2 || DisplayMode == DisplayModeType.Comment;


        /// <summary>
        /// Returns a free pooled overlay of this size and marks it in use, or creates, pools and
        /// returns a new one; the list for a size is created on its first use. Each returned view
        /// is marked dirty, so two cells of the same size in one bind never share a view.
        /// </summary>
        private FrameLayout GetFrameLayout(GridCellSize size)
        {
            if (_frameLayoutCache.TryGetValue(size, out var frameLayouts))
            {
                var frameLayout = frameLayouts.Safe().FirstOrDefault(l => !l.IsDirty);

                if (frameLayout == null)
                {
                    var newFrameLayout = CreateFrameLayout(size);

                    frameLayout = new CachedFrameLayout { FrameLayout = newFrameLayout, IsDirty = true };

                    frameLayouts.Add(frameLayout);
                }
                else
                {
                    frameLayout.IsDirty = true;
                }

                return frameLayout.FrameLayout;
            }
            else
            {
                var newFrameLayout = CreateFrameLayout(size);

                var cachedFrameLayout = new CachedFrameLayout { FrameLayout = newFrameLayout, IsDirty = true };

                _frameLayoutCache.Add(size, new List<CachedFrameLayout>() { cachedFrameLayout });

                return cachedFrameLayout.FrameLayout;
            }
        }

        /// <summary>
        /// Builds a FrameLayout with three children drawn in order: the thumbnail ImageView, a
        /// semi-transparent dark cover, and a centred bold 16sp white TextView for the count. The
        /// bind methods fill every child of the matching type, so a second ImageView or TextView
        /// here would get the same image or text.
        /// </summary>
        private FrameLayout CreateFrameLayout(GridCellSize size)
        {
            var frameLayout = new FrameLayout(Context)
            {
                LayoutParameters = new GridLayout.LayoutParams
                {
                    Height = size.Height,
                    Width = size.Width
                }
            };

            var imageView = new ImageView(Context)
            {
                LayoutParameters = new ViewGroup.LayoutParams(size.Width, size.Height)
            };

            frameLayout.AddView(imageView);

            var background = new View(Context);

            // Colours are resolved once and kept in the shared GlobalCache under a fixed key, so
            // later overlays skip the resource lookup.
            if (!GlobalCache.ColorsCache.TryGet("EltariaDarkGraySemiTransparent", out Color backgroundColor))
            {
                backgroundColor = new Color(ContextCompat.GetColor(Context, Resource.Color.EltariaDarkGraySemiTransparent));
                GlobalCache.ColorsCache.Add("EltariaDarkGraySemiTransparent", backgroundColor);
            }

            background.Background = new ColorDrawable(backgroundColor);
            background.LayoutParameters = new ViewGroup.LayoutParams(size.Width, size.Height);

            frameLayout.AddView(background);

            if (!GlobalCache.ColorsCache.TryGet("white", out Color color))
            {
                color = new Color(ContextCompat.GetColor(Context, global::Android.Resource.Color.White));
                GlobalCache.ColorsCache.Add("white", color);
            }

            var textView = new TextView(this.Context);
            textView.SetTypeface(null, TypefaceStyle.Bold);
            textView.SetTextSize(ComplexUnitType.Sp, 16);
            textView.SetTextColor(color);
            // Wrap-content with centre gravity keeps the count centred over the image whatever its
            // length.
            var textViewLayoutParams = new FrameLayout.LayoutParams(FrameLayout.LayoutParams.WrapContent, FrameLayout.LayoutParams.WrapContent);
            textViewLayoutParams.Gravity = GravityFlags.Center;
            textView.LayoutParameters = textViewLayoutParams;

            frameLayout.AddView(textView);

            return frameLayout;
        }

        /// <summary>
        /// Tap and long-press listeners follow DisplayMode. The row and column specs and the
        /// padding come from the configuration. The layout params are set back on the view so the
        /// grid picks up the new specs.
        /// </summary>
        private void BindFrameLayout(FrameLayout frameLayout, GridCellPositionConfiguration configuration, GridCellSize size, RequestBuilder imageLoader, int remainingCount)
        {
            if (ShouldShowMediaGallery())
                frameLayout.SetOnClickListener(this);
            if (DisplayMode == DisplayModeType.Comment)
                frameLayout.SetOnLongClickListener(this);

            // The params were created as GridLayout.LayoutParams in CreateFrameLayout, so this
            // cast holds for pooled overlays.
            var frameLayoutLayoutParams = (LayoutParams)frameLayout.LayoutParameters;

            frameLayoutLayoutParams.RowSpec = InvokeSpec(configuration.RowStart, configuration.RowSpan);
            frameLayoutLayoutParams.ColumnSpec = InvokeSpec(configuration.ColumnStart, configuration.ColumnSpan);

            frameLayout.LayoutParameters = frameLayoutLayoutParams;

            // Margins are applied as padding in pixels, inside the cell's computed size, so they
            // do not widen a row.
            frameLayout.SetPadding(configuration.Margins.Left, configuration.Margins.Top, configuration.Margins.Right, configuration.Margins.Bottom);

            BindFrameLayoutImageView(frameLayout, imageLoader, size);
            BindFrameLayoutTextView(frameLayout, remainingCount);
        }

        /// <summary>
        /// Loads into every ImageView child with the cell size as override and center crop, so
        /// Glide decodes at the cell size. The error image is given by the numeric resource id as
        /// it stands.
        /// </summary>
        private void BindFrameLayoutImageView(FrameLayout frameLayout, RequestBuilder imageLoader, GridCellSize size)
        {
            for (int i = 0; i < frameLayout.ChildCount; i++)
            {
                var childAt = frameLayout.GetChildAt(i);

                if (childAt is ImageView imageView)
                {
                    imageLoader
                        .Apply(new RequestOptions().Override(size.Width, size.Height).CenterCrop().Error(2131034178))
                        .Into(imageView);
                }
            }
        }

        /// <summary>
        /// Writes "+N" into each TextView child; with 13 medias it reads "+3". A reused overlay
        /// keeps its old text until this runs.
        /// </summary>
        private void BindFrameLayoutTextView(FrameLayout frameLayout, int remainingCount)
        {
            for (int i = 0; i < frameLayout.ChildCount; i++)
            {
                var childAt = frameLayout.GetChildAt(i);

                if (childAt is TextView textView)
                {
                    textView.Text = $"+{remainingCount}";
                }
            }
        }

        /// <summary>
        /// Same pooling as GetFrameLayout, for plain image cells.
        /// </summary>
        private ImageView GetImageView(GridCellSize size)
        {
            if (_imageCache.TryGetValue(size, out var imageViews))
            {
                var imageView = imageViews.Safe().FirstOrDefault(l => !l.IsDirty);

                if (imageView == null)
                {
                    var newImageView = CreateImageView(size);

                    imageView = new CachedImageView { ImageView = newImageView, IsDirty = true };
                    
                    imageViews.Add(imageView);
                }
                else
                {
                    imageView.IsDirty = true;
                }

                return imageView.ImageView;
            }
            else
            {
                var newImageView = CreateImageView(size);

                var cachedImageView = new CachedImageView { ImageView = newImageView, IsDirty = true };

                _imageCache.Add(size, new List<CachedImageView>() { cachedImageView });

                return cachedImageView.ImageView;
            }
        }

        /// <summary>
        /// The GridLayout params carry the cell size; BindImageView fills in the row and column
        /// specs later.
        /// </summary>
        private ImageView CreateImageView(GridCellSize size)
        {
            return new ImageView(Context)
            {
                LayoutParameters = new GridLayout.LayoutParams
                {
                    Height = size.Height,
                    Width = size.Width
                }
            };
        }

        /// <summary>
        /// Same wiring as BindFrameLayout, but the image is loaded straight into the view. The
        /// specs are set on the params object, which is assigned back after the padding so the grid
        /// applies them.
        /// </summary>
        private void BindImageView(ImageView imageView, RequestBuilder imageLoader, GridCellPositionConfiguration configuration, GridCellSize size)
        {
            if (ShouldShowMediaGallery())
                imageView.SetOnClickListener(this);
            if (DisplayMode == DisplayModeType.Comment)
                imageView.SetOnLongClickListener(this);

            imageLoader
                .Apply(new RequestOptions().Override(size.Width, size.Height).CenterCrop().Error(2131034178))
                .Into(imageView);

            var layoutParams = (GridLayout.LayoutParams)imageView.LayoutParameters;
            layoutParams.RowSpec = InvokeSpec(configuration.RowStart, configuration.RowSpan);
            layoutParams.ColumnSpec = InvokeSpec(configuration.ColumnStart, configuration.ColumnSpan);

            imageView.SetPadding(configuration.Margins.Left, configuration.Margins.Top, configuration.Margins.Right, configuration.Margins.Bottom);

            imageView.LayoutParameters = layoutParams;
        }

        /// <summary>
        /// Same pooling as GetFrameLayout, for video cells.
        /// </summary>
        private FrameLayout GetVideoFrameLayout(GridCellSize size)
        {
            if (_videoFrameCache.TryGetValue(size, out var frameLayouts))
            {
                var frameLayout = frameLayouts.Safe().FirstOrDefault(l => !l.IsDirty);

                if (frameLayout == null)
                {
                    var newFrameLayout = CreateVideoFrameLayout(size);

                    frameLayout = new CachedFrameLayout { FrameLayout = newFrameLayout, IsDirty = true };

                    frameLayouts.Add(frameLayout);
                }
                else
                {
                    frameLayout.IsDirty = true;
                }

                return frameLayout.FrameLayout;
            }
            else
            {
                var newFrameLayout = CreateVideoFrameLayout(size);

                var cachedFrameLayout = new CachedFrameLayout { FrameLayout = newFrameLayout, IsDirty = true };

                _videoFrameCache.Add(size, new List<CachedFrameLayout>() { cachedFrameLayout });

                return cachedFrameLayout.FrameLayout;
            }
        }

        /// <summary>
        /// Builds a FrameLayout holding the thumbnail and a play icon marked with Id 2, which
        /// BindVideoFrameLayoutImageView uses to tell the two apart.
        /// </summary>
        private FrameLayout CreateVideoFrameLayout(GridCellSize size)
        {
            var frameLayout = new FrameLayout(Context)
            {
                LayoutParameters = new GridLayout.LayoutParams
                {
                    Height = size.Height,
                    Width = size.Width
                }
            };

            var videoImageView = new ImageView(Context)
            {
                LayoutParameters = new ViewGroup.LayoutParams(size.Width, size.Height)
            };

            frameLayout.AddView(videoImageView);

            var playImage = new ImageView(this.Context);

            // 65 dp converted to pixels, for example 65 × 2.625 = 170.625, which the casts below
            // truncate to 170 px.
            float dp = 65f * Context.Resources.DisplayMetrics.Density;

            var playLayoutParams = new FrameLayout.LayoutParams((int)dp, (int)dp);
            // The thumbnail keeps its default id, so only this icon matches the Id 2 check when
            // binding.
            playImage.Id = 2;
            playLayoutParams.Gravity = GravityFlags.Center;
            playImage.LayoutParameters = playLayoutParams;

            frameLayout.AddView(playImage);

            return frameLayout;
        }

        /// <summary>
        /// Same wiring as BindFrameLayout. Both the play icon and the thumbnail are loaded again on
        /// each bind.
        /// </summary>
        private void BindVideoFrameLayout(FrameLayout frameLayout, GridCellPositionConfiguration configuration, GridCellSize size, RequestBuilder imageLoader)
        {
            if (ShouldShowMediaGallery())
                frameLayout.SetOnClickListener(this);
            if (DisplayMode == DisplayModeType.Comment)
                frameLayout.SetOnLongClickListener(this);

            var frameLayoutLayoutParams = (GridLayout.LayoutParams)frameLayout.LayoutParameters;

            frameLayoutLayoutParams.RowSpec = GridLayout.InvokeSpec(configuration.RowStart, configuration.RowSpan);
            frameLayoutLayoutParams.ColumnSpec = GridLayout.InvokeSpec(configuration.ColumnStart, configuration.ColumnSpan);

            frameLayout.LayoutParameters = frameLayoutLayoutParams;

            frameLayout.SetPadding(configuration.Margins.Left, configuration.Margins.Top, configuration.Margins.Right, configuration.Margins.Bottom);

            BindVideoFrameLayoutImageView(frameLayout, imageLoader, size);
        }

        private void BindVideoFrameLayoutImageView(FrameLayout frameLayout, RequestBuilder imageLoader, GridCellSize size)
        {
            for (int i = 0; i < frameLayout.ChildCount; i++)
            {
                var childAt = frameLayout.GetChildAt(i);

                if (childAt is ImageView imageView)
                {
                    // Both children are ImageViews, so the id is what separates the play icon from
                    // the thumbnail.
                    if (childAt.Id == 2)
                    {
                        // The play icon comes from a drawable resource through Glide, without the
                        // cell listener or a size override.
                        Glide.With(Context).Load(Resource.Drawable.sb_video_play).Into(imageView);
                    }
                    else
                    {
                        imageLoader
                            .Apply(new RequestOptions().Override(size.Width, size.Height).CenterCrop().Error(2131034178))
                            .Into(imageView);
                    }
                }
            }
        }

        #endregion

        #region Events handling

        /// <summary>
        /// Frees all pooled views for the next bind. Each loses its Glide request and tap listener,
        /// leaves the grid, and is marked free, while the pools keep it for reuse. Leaving the grid
        /// lets AddView take the view again, since Android does not add a view that still has a
        /// parent.
        /// </summary>
        public void OnViewRecycled()
        {
            // The three pools hold separate views, so these calls are independent of each other.
            RecycleFrameLayoutCache();
            RecycleImageViewCache();
            RecycleVideoFrameLayoutCache();
        }

        private void RecycleImageViewCache()
        {
            foreach (var cachedImageViews in _imageCache.Values)
            {
                foreach (var cachedImageView in cachedImageViews)
                {
                    // The view's Context must be an Activity, or this cast throws. Glide is asked
                    // to clear only while the activity is not destroyed.
                    var activity = (Activity)Context;
                    if (!activity.IsDestroyed)
                    {
                        Glide.With(Context).Clear(cachedImageView.ImageView);
                    }
                    
                    cachedImageView.ImageView.SetOnClickListener(null);

                    RemoveView(cachedImageView.ImageView);

                    // Marked free last, after the view has left the grid, so GetImageView can hand
                    // it out on the next bind.
                    cachedImageView.IsDirty = false;
                }
            }
        }

        /// <summary>
        /// For overlay cells, the listener is dropped and every ImageView child is cleared; the
        /// text keeps its old count until BindFrameLayoutTextView rewrites it.
        /// </summary>
        private void RecycleFrameLayoutCache()
        {
            foreach (var cachedFrameLayouts in _frameLayoutCache.Values)
            {
                foreach (var cachedFrameLayout in cachedFrameLayouts)
                {
                    cachedFrameLayout.FrameLayout.SetOnClickListener(null);

                    RecycleFrameLayoutImageView(cachedFrameLayout.FrameLayout);

                    RemoveView(cachedFrameLayout.FrameLayout);

                    cachedFrameLayout.IsDirty = false;
                }
            }
        }

        /// <summary>
        /// For video cells, both the thumbnail and the play icon are cleared, since both are
        /// ImageViews.
        /// </summary>
        private void RecycleVideoFrameLayoutCache()
        {
            foreach (var cachedFrameLayouts in _videoFrameCache.Values)
            {
                foreach (var cachedFrameLayout in cachedFrameLayouts)
                {
                    cachedFrameLayout.FrameLayout.SetOnClickListener(null);

                    RecycleVideoFrameLayoutImageView(cachedFrameLayout.FrameLayout);

                    RemoveView(cachedFrameLayout.FrameLayout);

                    cachedFrameLayout.IsDirty = false;
                }
            }
        }

        /// <summary>
        /// Clears every ImageView child, with the same destroyed-activity check as
        /// RecycleImageViewCache.
        /// </summary>
        private void RecycleVideoFrameLayoutImageView(FrameLayout frameLayout)
        {
            for (int i = 0; i < frameLayout.ChildCount; i++)
            {
                var childAt = frameLayout.GetChildAt(i);

                if (childAt is ImageView imageView)
                {
                    var activity = (Activity)Context;
                    if (!activity.IsDestroyed)
                    {
                        Glide.With(Context).Clear(imageView);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as RecycleVideoFrameLayoutImageView, applied to overlay cells.
        /// </summary>
        private void RecycleFrameLayoutImageView(FrameLayout frameLayout)
        {
            for (int i = 0; i < frameLayout.ChildCount; i++)
            {
                var childAt = frameLayout.GetChildAt(i);

                if (childAt is ImageView imageView)
                {
                    var activity = (Activity)Context;
                    if (!activity.IsDestroyed)
                    {
                        Glide.With(Context).Clear(imageView);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike OnViewRecycled, clears the Glide loads, removes every pooled view and empties the
        /// three pools, so the next bind creates all views anew.
        /// </summary>
        public void CleanAll()
        {
            CleanFrameLayoutCache();
            CleanImageViewCache();
            CleanVideoFrameLayoutCache();
        }

        private void CleanVideoFrameLayoutCache()
        {
            foreach (var cachedFrameLayouts in _videoFrameCache.Values)
            {
                foreach (var cachedFrameLayout in cachedFrameLayouts)
                {
                    CleanFrameLayoutImageView(cachedFrameLayout.FrameLayout);

                    RemoveView(cachedFrameLayout.FrameLayout);
                }
            }

            // With the pool emptied, the next GetVideoFrameLayout finds no entry and starts a new
            // list.
            _videoFrameCache.Clear();
        }

        private void CleanFrameLayoutCache()
        {
            foreach (var cachedFrameLayouts in _frameLayoutCache.Values)
            {
                foreach (var cachedFrameLayout in cachedFrameLayouts)
                {
                    CleanFrameLayoutImageView(cachedFrameLayout.FrameLayout);

                    RemoveView(cachedFrameLayout.FrameLayout);
                }
            }

            _frameLayoutCache.Clear();
        }

        /// <summary>
        /// Clears the Glide requests of the ImageView children of an overlay or video frame; both
        /// frame Clean methods use it.
        /// </summary>
        private void CleanFrameLayoutImageView(FrameLayout frameLayout)
        {
            for (int i = 0; i < frameLayout.ChildCount; i++)
            {
                var childAt = frameLayout.GetChildAt(i);

                if (childAt is ImageView imageView)
                {
                    var activity = (Activity)Context;
                    if (!activity.IsDestroyed)
                    {
                        Glide.With(Context).Clear(imageView);
                    }
                }
            }
        }

        private void CleanImageViewCache()
        {
            foreach (var cachedImageViews in _imageCache.Values)
            {
                foreach (var cachedImageView in cachedImageViews)
                {
                    var activity = (Activity)Context;
                    if (!activity.IsDestroyed)
                    {
                        Glide.With(Context).Clear(cachedImageView.ImageView);
                    }

                    RemoveView(cachedImageView.ImageView);
                }
            }

            _imageCache.Clear();
        }

        /// <summary>
        /// Three outcomes. In Comment mode ClickDone is raised. With exactly one media that is a
        /// video, the in-app player is tried first. Otherwise the gallery opens at the tapped cell.
        /// </summary>
        public async void OnClick(View v)
        {
            if (DisplayMode == DisplayModeType.Comment)
            {
                ClickDone?.Invoke(this, EventArgs.Empty);
                return;
            }

            if (_medias.Safe().Count() == 1)
            {
                var onlyMedia = _medias.Safe().FirstOrDefault();

                if (onlyMedia is EltariaMediaVideoViewModel video)
                {
                    // The player is opened with the hosting Activity; a false result lets the tap
                    // fall through to the gallery.
                    if (EltariaTools.Instance.OpenMediaVideoInAppOrDefault((Activity)Context, video))
                        return;
                }
            }

            // Child order matches media order because BindMedias adds cells by position after a
            // recycle, so the index selects the tapped media. For example, tapping the overlay of
            // a ten-cell grid gives index 5.
            var index = IndexOfChild(v);

            // The gallery gets all the medias, including those beyond the ten shown, along with
            // the VideoReadDone handler. It opens full screen with download and YouTube buttons.
            await NavigationService.Instance.Navigate<MediaGalleryViewModel, MediaGalleryViewModel.Navigation>(    
                new MediaGalleryViewModel.Navigation(_medias, VideoReadDone, new MediaGalleryParametersBuilder()
                    .FullScreenOnly()
                    .ShowDownloadButton()
                    .ShowOpenYoutubeButton()
                    .InitialIndex(index)
                    .Build()));
        }

        /// <summary>
        /// Returning true consumes the long press, so no tap follows it.
        /// </summary>
        public bool OnLongClick(View v)
        {
            LongClickDone?.Invoke(this, EventArgs.Empty);
            return true;
        }

        #endregion

        #region Configurations

        /// <summary>
        /// Layout table keyed by position and shown count; each value is row start, row span,
        /// column start, column span and left, top, right, bottom padding in pixels on the 4x4
        /// grid. For each count the cells tile all 16 squares; for 3, position 0 fills the top half
        /// and positions 1 and 2 fill the bottom-left and bottom-right quarters. Positions are not
        /// in reading order: for 10, position 5 is the bottom-right 2x2 block and positions 6 to 9
        /// split the top-right block.
        /// </summary>
        private static IDictionary<GridCellPositionKey, GridCellPositionConfiguration> GridCellConfigurations =
            new Dictionary<GridCellPositionKey, GridCellPositionConfiguration>()
            {
                #region 1

                {
                    new GridCellPositionKey(0, 1),
                    new GridCellPositionConfiguration(0, 4, 0, 4, new GridCellMargins(0, 0, 0, 0))
                },

                #endregion

                #region 2

                {
                    new GridCellPositionKey(0, 2),
                    new GridCellPositionConfiguration(0, 2, 0, 4, new GridCellMargins(0, 0, 0, 2))
                },
                {
                    new GridCellPositionKey(1, 2),
                    new GridCellPositionConfiguration(2, 2, 0, 4, new GridCellMargins(0, 2, 0, 0))
                },

                #endregion

                #region 3

                {
                    new GridCellPositionKey(0, 3),
                    new GridCellPositionConfiguration(0, 2, 0, 4, new GridCellMargins(0, 0, 0, 2))
                },
                {
                    new GridCellPositionKey(1, 3),
                    new GridCellPositionConfiguration(2, 2, 0, 2, new GridCellMargins(0, 2, 2, 0))
                },
                {
                    new GridCellPositionKey(2, 3),
                    new GridCellPositionConfiguration(2, 2, 2, 2, new GridCellMargins(2, 2, 0, 0))
                },

                #endregion

                #region 4

                {
                    new GridCellPositionKey(0, 4),
                    new GridCellPositionConfiguration(0, 2, 0, 2, new GridCellMargins(0, 0, 2, 2))
                },
                {
                    new GridCellPositionKey(1, 4),
                    new GridCellPositionConfiguration(2, 2, 0, 2, new GridCellMargins(0, 2, 2, 0))
                },
                {
                    new GridCellPositionKey(2, 4),
                    new GridCellPositionConfiguration(2, 2, 2, 2, new GridCellMargins(2, 2, 0, 0))
                },
                {
                    new GridCellPositionKey(3, 4),
                    new GridCellPositionConfiguration(0, 2, 2, 2, new GridCellMargins(2, 0, 0, 2))
                },

                #endregion

                #region 5

                {
                    new GridCellPositionKey(0, 5),
                    new GridCellPositionConfiguration(0, 2, 0, 2, new GridCellMargins(0, 0, 2, 2))
                },
                {
                    new GridCellPositionKey(1, 5),
                    new GridCellPositionConfiguration(2, 1, 0, 2, new GridCellMargins(0, 2, 2, 2))
                },
                {
                    new GridCellPositionKey(2, 5),
                    new GridCellPositionConfiguration(3, 1, 0, 2, new GridCellMargins(0, 2, 2, 0))
                },
                {
                    new GridCellPositionKey(3, 5),
                    new GridCellPositionConfiguration(2, 2, 2, 2, new GridCellMargins(2, 2, 0, 0))
                },
                {
                    new GridCellPositionKey(4, 5),
                    new GridCellPositionConfiguration(0, 2, 2, 2, new GridCellMargins(2, 0, 0, 2))
                },

                #endregion

                #region 6

                {
                    new GridCellPositionKey(0, 6),
                    new GridCellPositionConfiguration(0, 2, 0, 2, new GridCellMargins(0, 0, 2, 2))
                },
                {
                    new GridCellPositionKey(1, 6),
                    new GridCellPositionConfiguration(2, 1, 0, 2, new GridCellMargins(0, 2, 2, 2))
                },
                {
                    new GridCellPositionKey(2, 6),
                    new GridCellPositionConfiguration(3, 1, 0, 1, new GridCellMargins(0, 2, 2, 0))
                },
                {
                    new GridCellPositionKey(3, 6),
                    new GridCellPositionConfiguration(3, 1, 1, 1, new GridCellMargins(2, 2, 2, 0))
                },
                {
                    new GridCellPositionKey(4, 6),
                    new GridCellPositionConfiguration(2, 2, 2, 2, new GridCellMargins(2, 2, 0, 0))
                },
                {
                    new GridCellPositionKey(5, 6),
                    new GridCellPositionConfiguration(0, 2, 2, 2, new GridCellMargins(2, 0, 0, 2))
                },

                #endregion

                #region 7

                {
                    new GridCellPositionKey(0, 7),
                    new GridCellPositionConfiguration(0, 2, 0, 2, new GridCellMargins(0, 0, 2, 2))
                },
                {
                    new GridCellPositionKey(1, 7),
                    new GridCellPositionConfiguration(2, 1, 0, 1, new GridCellMargins(0, 2, 2, 2))
                },
                {
                    new GridCellPositionKey(2, 7),
                    new GridCellPositionConfiguration(3, 1, 0, 1, new GridCellMargins(0, 2, 2, 0))
                },
                {
                    new GridCellPositionKey(3, 7),
                    new GridCellPositionConfiguration(3, 1, 1, 1, new GridCellMargins(2, 2, 2, 0))
                },
                {
                    new GridCellPositionKey(4, 7),
                    new GridCellPositionConfiguration(2, 1, 1, 1, new GridCellMargins(2, 2, 2, 2))
                },
                {
                    new GridCellPositionKey(5, 7),
                    new GridCellPositionConfiguration(2, 2, 2, 2, new GridCellMargins(2, 2, 0, 0))
                },
                {
                    new GridCellPositionKey(6, 7),
                    new GridCellPositionConfiguration(0, 2, 2, 2, new GridCellMargins(2, 2, 0, 0))
                },

                #endregion

                #region 8

                {
                    new GridCellPositionKey(0, 8),
                    new GridCellPositionConfiguration(0, 2, 0, 2, new GridCellMargins(0, 0, 2, 2))
                },
                {
                    new GridCellPositionKey(1, 8),
                    new GridCellPositionConfiguration(2, 1, 0, 1, new GridCellMargins(0, 2, 2, 2))
                },
                {
                    new GridCellPositionKey(2, 8),
                    new GridCellPositionConfiguration(3, 1, 0, 1, new GridCellMargins(0, 2, 2, 0))
                },
                {
                    new GridCellPositionKey(3, 8),
                    new GridCellPositionConfiguration(3, 1, 1, 1, new GridCellMargins(2, 2, 2, 0))
                },
                {
                    new GridCellPositionKey(4, 8),
                    new GridCellPositionConfiguration(2, 1, 1, 1, new GridCellMargins(2, 2, 2, 2))
                },
                {
                    new GridCellPositionKey(5, 8),
                    new GridCellPositionConfiguration(2, 2, 2, 2, new GridCellMargins(2, 2, 0, 0))
                },
                {
                    new GridCellPositionKey(6, 8),
                    new GridCellPositionConfiguration(0, 1, 2, 2, new GridCellMargins(2, 2, 0, 2))
                },
                {
                    new GridCellPositionKey(7, 8),
                    new GridCellPositionConfiguration(1, 1, 2, 2, new GridCellMargins(2, 2, 0, 2))
                },

                #endregion

                #region 9

                {
                    new GridCellPositionKey(0, 9),
                    new GridCellPositionConfiguration(0, 2, 0, 2, new GridCellMargins(0, 0, 2, 2))
                },
                {
                    new GridCellPositionKey(1, 9),
                    new GridCellPositionConfiguration(2, 1, 0, 1, new GridCellMargins(0, 2, 2, 2))
                },
                {
                    new GridCellPositionKey(2, 9),
                    new GridCellPositionConfiguration(3, 1, 0, 1, new GridCellMargins(0, 2, 2, 0))
                },
                {
                    new GridCellPositionKey(3, 9),
                    new GridCellPositionConfiguration(3, 1, 1, 1, new GridCellMargins(2, 2, 2, 0))
                },
                {
                    new GridCellPositionKey(4, 9),
                    new GridCellPositionConfiguration(2, 1, 1, 1, new GridCellMargins(2, 2, 2, 2))
                },
                {
                    new GridCellPositionKey(5, 9),
                    new GridCellPositionConfiguration(2, 2, 2, 2, new GridCellMargins(2, 2, 0, 0))
                },
                {
                    new GridCellPositionKey(6, 9),
                    new GridCellPositionConfiguration(0, 1, 2, 2, new GridCellMargins(2, 0, 0, 2))
                },
                {
                    new GridCellPositionKey(7, 9),
                    new GridCellPositionConfiguration(1, 1, 2, 1, new GridCellMargins(2, 2, 2, 2))
                },
                {
                    new GridCellPositionKey(8, 9),
                    new GridCellPositionConfiguration(1, 1, 3, 1, new GridCellMargins(2, 2, 0, 2))
                },

                #endregion

                #region 10

                {
                    new GridCellPositionKey(0, 10),
                    new GridCellPositionConfiguration(0, 2, 0, 2, new GridCellMargins(0, 0, 2, 2))
                },
                {
                    new GridCellPositionKey(1, 10),
                    new GridCellPositionConfiguration(2, 1, 0, 1, new GridCellMargins(0, 2, 2, 2))
                },
                {
                    new GridCellPositionKey(2, 10),
                    new GridCellPositionConfiguration(3, 1, 0, 1, new GridCellMargins(0, 2, 2, 0))
                },
                {
                    new GridCellPositionKey(3, 10),
                    new GridCellPositionConfiguration(3, 1, 1, 1, new GridCellMargins(2, 2, 2, 0))
                },
                {
                    new GridCellPositionKey(4, 10),
                    new GridCellPositionConfiguration(2, 1, 1, 1, new GridCellMargins(2, 2, 2, 2))
                },
                {
                    new GridCellPositionKey(5, 10),
                    new GridCellPositionConfiguration(2, 2, 2, 2, new GridCellMargins(2, 2, 0, 0))
                },
                {
                    new GridCellPositionKey(6, 10),
                    new GridCellPositionConfiguration(0, 1, 2, 1, new GridCellMargins(2, 0, 2, 2))
                },
                {
                    new GridCellPositionKey(7, 10),
                    new GridCellPositionConfiguration(1, 1, 2, 1, new GridCellMargins(2, 2, 2, 2))
                },
                {
                    new GridCellPositionKey(8, 10),
                    new GridCellPositionConfiguration(1, 1, 3, 1, new GridCellMargins(2, 2, 0, 2))
                },
                {
                    new GridCellPositionKey(9, 10),
                    new GridCellPositionConfiguration(0, 1, 3, 1, new GridCellMargins(2, 0, 0, 2))
                }

                #endregion
            };

        #endregion

        #region Configuration helper classes

        /// <summary>
        /// Where a cell sits and how many grid squares it spans; GetSize turns the spans into
        /// pixels for a given grid width.
        /// </summary>
        private class GridCellPositionConfiguration
        {
            private GridCellPositionConfiguration() { }

            public GridCellPositionConfiguration(int rowStart, int rowSpan, int columnStart, int columnSpan, GridCellMargins margins)
            {
                this.RowStart = rowStart;
                this.RowSpan = rowSpan;
                this.ColumnStart = columnStart;
                this.ColumnSpan = columnSpan;
                this.Margins = margins;
            }

            public int RowStart { get; private set; }
            public int RowSpan { get; private set; }
            public int ColumnStart { get; private set; }
            public int ColumnSpan { get; private set; }
            public GridCellMargins Margins { get; set; }

            /// <summary>
            /// For example, with a 1080 px width, position 1 of 5 (row span 1, column span 2)
            /// measures 540 by 270.
            /// </summary>
            public GridCellSize GetSize(int screenWidth)
            {
                var width = GetWidth(screenWidth);
                var height = GetHeight(screenWidth);

                return new GridCellSize(width, height);
            }

            /// <summary>
            /// Spans of 1, 2 and 4 squares give a quarter, a half or all of the width. A span of 3,
            /// which the table does not use, gives 0.
            /// </summary>
            private int GetWidth(int screenWidth)
            {
                return ColumnSpan switch
                {
                    1 => screenWidth / 4,
                    2 => screenWidth / 2,
                    4 => screenWidth / 1,
                    _ => 0,
                };
            }

            /// <summary>
            /// Heights are also fractions of the width because the grid is square; a row span of 2
            /// is half the width.
            /// </summary>
            private int GetHeight(int screenWidth)
            {
                return RowSpan switch
                {
                    1 => screenWidth / 4,
                    2 => screenWidth / 2,
                    4 => screenWidth / 1,
                    _ => 0,
                };
            }
        }

        /// <summary>
        /// Padding for the four sides in pixels, compared by value.
        /// </summary>
        private class GridCellMargins
        {
            private GridCellMargins() { }

            public GridCellMargins(int left, int top, int right, int bottom)
            {
                this.Left = left;
                this.Top = top;
                this.Right = right;
                this.Bottom = bottom;
            }

            public int Left { get; private set; }
            public int Top { get; private set; }
            public int Right { get; private set; }
            public int Bottom { get; private set; }

            /// <summary>
            /// Compares all four sides field by field. Both operands must be non-null, since their
            /// fields are read directly.
            /// </summary>
            public static bool operator ==(GridCellMargins a, GridCellMargins b) => a.Left == b.Left && a.Top == b.Top && a.Right == b.Right && a.Bottom == b.Bottom;

            public static bool operator !=(GridCellMargins a, GridCellMargins b) => a.Left != b.Left || a.Top != b.Top || a.Right != b.Right || a.Bottom != b.Bottom;

            public override bool Equals(object obj)
            {
                if (!(obj is GridCellMargins cell)) return false;

                return this.Left == cell.Left && this.Top == cell.Top && this.Right == cell.Right && this.Bottom == cell.Bottom;
            }

            /// <summary>
            /// Hashes the same four fields that Equals compares, so equal margins hash alike.
            /// </summary>
            public override int GetHashCode() => HashCode.Combine(Left, Top, Right, Bottom);
        }

        /// <summary>
        /// Lookup key of GridCellConfigurations. Equals and GetHashCode cover both fields, so a key
        /// built in BindMedia finds the entry built in the table.
        /// </summary>
        private class GridCellPositionKey
        {
            private GridCellPositionKey() { }

            public GridCellPositionKey(int position, int totalCellCount)
            {
                this.Position = position;
                this.TotalCellCount = totalCellCount;
            }

            public int Position { get; private set; }
            public int TotalCellCount { get; private set; }

            public static bool operator ==(GridCellPositionKey a, GridCellPositionKey b) => a.Position == b.Position && a.TotalCellCount == b.TotalCellCount;

            public static bool operator !=(GridCellPositionKey a, GridCellPositionKey b) => a.Position != b.Position || a.TotalCellCount != b.TotalCellCount;

            public override bool Equals(object obj)
            {
                if (!(obj is GridCellPositionKey key)) return false;

                return this.Position == key.Position && this.TotalCellCount == key.TotalCellCount;
            }

            public override int GetHashCode() => HashCode.Combine(Position, TotalCellCount);
        }

        /// <summary>
        /// Pixel size of a cell and the key of the three view pools; equality and hash cover both
        /// fields.
        /// </summary>
        private class GridCellSize
        {
            private GridCellSize() { }

            public GridCellSize(int width, int height)
            {
                this.Width = width;
                this.Height = height;
            }

            public int Width { get; private set; }
            /// <summary>
            /// Settable so BindMedia can give a lone media its own height. It must not change after
            /// the size is used as a pool key, or its hash would no longer match.
            /// </summary>
            public int Height { get; set; }

            public static bool operator ==(GridCellSize a, GridCellSize b) => a.Width == b.Width && a.Height == b.Height;

            public static bool operator !=(GridCellSize a, GridCellSize b) => a.Width != b.Width || a.Height != b.Height;

            public override bool Equals(object obj)
            {
                if (!(obj is GridCellSize cell)) return false;

                return this.Width == cell.Width && this.Height == cell.Height;
            }

            public override int GetHashCode() => HashCode.Combine(Width, Height);
        }

        #endregion

        /// <summary>
        /// Share and Podcast appear in neither ShouldDisplayRealSize nor ShouldShowMediaGallery.
        /// Cells in those modes keep the table heights and take no taps or long presses.
        /// </summary>
        public enum DisplayModeType
        {
            Wall,
            Share,
            GenericPostDetail,
            GenericPostDetailV2,
            Podcast,
            Comment
        }
    }
}
