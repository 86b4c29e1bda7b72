/*
 * Shows an editable post-detail screen by styling a fixed layout and then stacking block views
 * (title, summary, rich text, translation) under a fixed anchor inside a ConstraintLayout.
 * View-model property changes drive rebuilds of the blocks, the categories and channels lists, the
 * shareable switch and the media grid. While blocks are being built, a progress bar replaces the
 * static sections, and the _areBlocksLoading flag blocks re-entrant rebuilds. When exactly one
 * image is shown, colors taken from its bitmap tint the gradients, texts, close button and status
 * bar. The toolbar and status bar are hidden while the fragment is resumed and restored when it
 * stops.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using Bumptech.Glide;
using Renlaro.Eltaria.Mobile.Droid.Components.DroidTEditor;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.BackCallbacks;
using Renlaro.Eltaria.Mobile.Droid.Listeners.Glide;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Edit;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.PostDetail;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.VideoEnabledWebView;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Helpers;
using MvvmCross.DroidX.RecyclerView;
using Google.Android.Material.AppBar;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Detail.Blocks;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Mention;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.SocialActions.Messages.Events;
using Eltaria.Mobile.Core.TEditor.API;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Eltaria.Mobile.Core.ViewModels.Edit;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Droid.Shared.Extensions;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme;
using Color = Android.Graphics.Color;
using RecyclerViewHelper = Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments;

/// <summary>
/// Presents the fragment inside the root view model's container view and adds it to the back stack;
/// the numeric arguments are passed through unchanged, and popping uses the inclusive back-stack
/// flag.
/// </summary>
[MvxFragmentPresentation(
    typeof(RootViewModel),
    Resource.Id.container,
    true,
    2130772015,
    Resource.Animation.abc_fade_out,
    Resource.Animation.abc_fade_in,
    2130772017,
    int.MinValue,
    null,
    false,
    null,
    "",
    MvxPopBackStack.Inclusive)]
[Register("renlaro.eltaria.mobile.droid.views.fragments.EditDetailFragment")]
public class EditDetailFragment : MentionsFragmentBase<EditDetailViewModel>, VideoEnabledWebChromeClient.IToggledFullscreenCallback, View.IOnLayoutChangeListener, View.IOnTouchListener
{
    /// <summary>
    /// Background color extracted from the single displayed image; 0 means none was extracted yet,
    /// in which case HideStatusBar leaves the status bar color as it is.
    /// </summary>
    private int _gradientColor = 0;
    /// <summary>
    /// Media grid looked up by InitShowMoreImageGrid; OnDestroyView dereferences it without a null
    /// check.
    /// </summary>
    private ShowMoreImageGridLayoutView _album;
    /// <summary>
    /// Top gradient overlay; its height and background are set by InitGradient, and its visibility
    /// by the media-grid setup.
    /// </summary>
    private View _gradient;
    /// <summary>
    /// Full-height overlay whose height follows the root layout's measured height through
    /// SetGradientHeight and OnLayoutChange.
    /// </summary>
    private View _footerGradient;
    
    /// <summary>
    /// Animated loading indicator; it may be null when the layout has no such view, and every show
    /// or hide call checks for that.
    /// </summary>
    private ImageView _progressBar;
    /// <summary>
    /// ConstraintLayout that receives the dynamically created block views and holds the anchor
    /// views they are chained to.
    /// </summary>
    private readonly int _blocksRootId = Resource.Id.post_block_layout_root;
    
    /// <summary>
    /// Re-entrancy guard for InitBlocksLayout; while true, Blocks change notifications are ignored
    /// and categories are forced hidden. OnStop clears it.
    /// </summary>
    private bool _areBlocksLoading = false;
    /// <summary>
    /// View ids of the block controls currently added, in insertion order; ClearBlocks removes them
    /// and OnTouch walks them.
    /// </summary>
    private List<int> blockIndexes = new List<int>();
    
    /// <summary>
    /// Set once the footer gradient height has been applied; OnLayoutChange clears it when the
    /// measured height changes so the height is recomputed.
    /// </summary>
    private bool _isGradientInitialized = false;

    protected override int FragmentId => Resource.Layout.fragment_edit_detail;
    
    /// <summary>
    /// Menu entry marked as selected while this fragment is shown, resolved from its key.
    /// </summary>
    protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();

    public override void OnViewCreated(View view,
        Bundle savedInstanceState)
    {
        // The base call runs first so ViewModel and the inflated view are available to everything
        // below.
        base.OnViewCreated(view,
            savedInstanceState);

        if (view == null)
        {
            return;
        }
        // The back-press callback is registered with the view lifecycle owner, so it is removed
        // together with this view; the close button also routes through this dispatcher.
        var activity = Activity as RootActivity;
        if (activity != null)
        {
            _onBackPressedCallback = new BaseViewModelCloseBackPressedCallback(ViewModel);
            activity.OnBackPressedDispatcher.AddCallback(ViewLifecycleOwner, _onBackPressedCallback);
        }
        // Subscribed here and unsubscribed in OnDestroyView, so the handler only runs while the
        // view exists.
        ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        InitLayout(view);
    }
    
    /// <summary>
    /// Maps each changed view-model property to the part of the screen it affects; each event
    /// carries one name, so at most one branch runs per notification.
    /// </summary>
    private void ViewModel_PropertyChanged(object sender,
        PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(EditDetailViewModel.Blocks))
        {
            // A change raised while blocks are being built is dropped, because a rebuild in
            // progress would be cleared and restarted half-way.
            if (!_areBlocksLoading)
            {
                InitBlocksLayout();
            }
        }
        if (e.PropertyName == nameof(EditDetailViewModel.CanSelectCategories))
        {
            // Re-runs the category setup so the item click gets wired when selection becomes
            // possible, then reapplies visibility under SetCategoriesVisibility's conditions.
            InitCategories();
            SetCategoriesVisibility(ViewStates.Visible);  
        }
        if (e.PropertyName == nameof(EditDetailViewModel.HasCategories)
            || e.PropertyName == nameof(EditDetailViewModel.Categories)
            || e.PropertyName == nameof(EditDetailViewModel.Loading))
        {
            // Visibility is requested here, but SetCategoriesVisibility still hides the section
            // unless categories exist and nothing is loading.
            SetCategoriesVisibility(ViewStates.Visible);
        }
        if (e.PropertyName == nameof(EditDetailViewModel.HasChannels))
        {
            InitChannels();
        }
        if (e.PropertyName == nameof(EditDetailViewModel.Post))
        {
            // A new post only restyles the shareable row; its visibility for ad posts is decided
            // later by SetShareableVisibility.
            InitShareable();
        }
        if (e.PropertyName == nameof(EditDetailViewModel.Medias))
        {
            // Passes the fragment's root view so the grid is looked up again and rebound to the
            // new media list.
            InitShowMoreImageGrid(View);
        }
    }

    /// <summary>
    /// Order matters: the static views are styled before the progress bar hides them, and the
    /// blocks are built last so they can be chained below the anchor views.
    /// </summary>
    private void InitLayout(View view)
    {
        ((RootActivity) Activity).SetSupportActionBarTitle(String.Empty);
        
        EltariaMvxMessenger.Instance.Publish(new MvxBackFromShareMessage(this), false);
        // The app bar takes the theme's view background before any image color is known.
        View.FindViewById<AppBarLayout>(Resource.Id.appBar_layout).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

        InitDefaultLayout(view);
        // InitProgressBar shows the loader and hides the static sections; they only come back when
        // InitBlocksLayout finishes.
        InitProgressBar();
        
        if (ViewModel != null)
        {
            // With no blocks yet, the loader stays visible until a Blocks change notification
            // triggers the build.
            if (ViewModel.Blocks.Safe().Count > 0)
            {
                InitBlocksLayout();
            }
        }
        
        InitNegativeButtons();
        InitPositiveButtons();
    }

    /// <summary>
    /// Loads the loading drawable through Glide, picking the dark variant in dark mode, and shows
    /// it immediately.
    /// </summary>
    private void InitProgressBar()
    {
        _progressBar = View.FindViewById<ImageView>(Resource.Id.progress_bar);
        if (_progressBar != null)
        {
            var sourceId = Resource.Drawable.loading;

            if (ThemeService.Instance.UseDarkMode)
            {
                sourceId = Resource.Drawable.loading_dark;
            }

            Glide.With(Context).Load(sourceId).Into(_progressBar);
            ShowProgressBar();
        }
    }

    /// <summary>
    /// Rebuilds all block views from ViewModel.Blocks as a vertical chain. For example, Blocks =
    /// [Title, RichText]: the title is anchored below refuse_reason_container, the rich text below
    /// the title, and original_link_value is finally pinned below the rich text. Blocks whose type
    /// yields no control are skipped and do not break the chain.
    /// </summary>
    private void InitBlocksLayout()
    {
        // Defensive check: the Blocks handler already filters on this flag, but InitLayout calls
        // in directly.
        if (_areBlocksLoading)
        {
            return;
        }

        ShowProgressBar();
        
        _areBlocksLoading = true;
        // Previously added blocks must go first, or their ids would stay in the chain and the
        // layout would hold duplicates.
        ClearBlocks();

        // The first block hangs below the refuse-reason section rather than the parent top.
        var lastChildId = Resource.Id.refuse_reason_container;
        foreach (var block in ViewModel.Blocks)
        {
            var control = GetBlockFromType(block);
            if (control != null)
            {
                SetBlockConstraints(control,
                    lastChildId);
                // The next block attaches to the bottom of this one.
                lastChildId = control.Id;
                blockIndexes.Add(control.Id);
            }
        }

        // Reattaches the static content that follows the blocks so it flows after the last one.
        SetLastBlockConstraints(lastChildId);
        SetGradientHeight();
        // Cleared before HideProgressBar, because ShowStaticViews calls SetCategoriesVisibility,
        // which keeps categories hidden while this flag is set.
        _areBlocksLoading = false;
        
        HideProgressBar();
    }
    
    /// <summary>
    /// Builds the view for one block, or returns null for unsupported types. A translation view
    /// model is tested first, so it wins whatever its Type value is.
    /// </summary>
    private View GetBlockFromType(PostDetailBlockViewModel block)
    {
        if (block is PostDetailTranslationBlockViewModel translationBlock)
        {
            var translateBlock = new TranslateBlock(Context);
            translateBlock.InitValues(translationBlock);

            return translateBlock;
        }

        switch (block.Type)
        {
            case EltariaPostDetailBlockTypeSdo.Title:
                var editTitleBlock = new EditTitleBlock(Context);
                editTitleBlock.InitValues(block);
                editTitleBlock.Visibility = ViewStates.Visible;
                // Tries to size the footer gradient as soon as a title exists; this only has an
                // effect the first time, while _isGradientInitialized is false.
                SetGradientHeight();
                return editTitleBlock;
            case EltariaPostDetailBlockTypeSdo.Summary:
                var summaryBlock = new SummaryBlock(Context);
                // The cast yields null for any other block payload, and InitValues then receives a
                // null summary.
                var summaryBlockSdo = block.Block as EltariaPostDetailSummaryBlockSdo;
                summaryBlock.InitValues(summaryBlockSdo?.Summary);
                return summaryBlock;
            case EltariaPostDetailBlockTypeSdo.RichText:
                var editRichTextBlock = new EditRichTextBlock(Context);
                editRichTextBlock.InitValues(block, ViewModel);
                // Detaching before attaching keeps exactly one click subscription.
                editRichTextBlock.Click -= EditRichTextBlock_Click;
                editRichTextBlock.Click += EditRichTextBlock_Click;
                // Touches on the web view go to this fragment's OnTouch, which turns a finger-up
                // into a click on the rich-text blocks.
                editRichTextBlock.Webview.SetOnTouchListener(this);
                return editRichTextBlock;
        }

        return null;
    } 
    
    /// <summary>
    /// Handles a click on a rich-text block, but only when its rich text is activated. If mentions
    /// exist, it asks to switch to plain text; otherwise it opens the HTML editor on the block's
    /// current content.
    /// </summary>
    private async void EditRichTextBlock_Click(object sender, EventArgs e)
    {
        if (sender is EditRichTextBlock block)
        {
            if (block.RichTextActivated)
            {
                if (ViewModel.Mentions.Safe().Any())
                {
                    // Confirmation dialog whose result is awaited through the navigation service;
                    // a null result is treated as a refusal.
                    var alertResult = await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation, NavigationResults.BoolResult>(new GenericConfirmRemoveViewModel.Navigation(MyContent.TxtMentionNoRichTextLabel, Ui.TxtConfirmYesLabel, Ui.TxtCancelLabel, false, true));
                    if (alertResult?.Value ?? false)
                    {
                        // Mentions are converted before the plain EditText is wired for mention
                        // input and shown, so the text field starts from the updated mentions.
                        await ViewModel.UpdateMentionsForNoRichTextCommand.ExecuteAsync();
                        InitMentions(block.EditText, true);
                        block.ShowEditText();   
                    }
                }
                else
                {
                    // Opens the editor on the web view's current markdown, styled with the theme
                    // CSS; a null web view passes null content.
                    TEditorResponse response = await CrossTEditor.Current.ShowTEditor(block.Webview?.Markdown, "", null, true, ThemeHelper.GetCss(null), "");

                    // Only a saved response replaces the block content; cancelling keeps the
                    // existing HTML.
                    if(response is not null && response.IsSave)
                    {
                        block.SetWebviewContent(response.HTML);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes every tracked block view from the blocks root by id, then forgets the ids so the
    /// next build starts empty.
    /// </summary>
    private void ClearBlocks()
    {
        var blocksRoot = View.FindViewById<ConstraintLayout>(_blocksRootId);

        foreach (var blockId in blockIndexes)
        {
            blocksRoot.RemoveView(blocksRoot.FindViewById<View>(blockId));
        }
        
        blockIndexes.Clear();
    }

    /// <summary>
    /// Adds a block to the blocks root and constrains it: full width between the parent edges with
    /// 12dp side margins, and its top 12dp below the previous block (or the parent top when
    /// lastChildId is 0). 12dp is converted to pixels with the screen density, e.g. 24 px at
    /// density 2.0.
    /// </summary>
    private void SetBlockConstraints(View control, int lastChildId)
    {
        var blocksRoot = View.FindViewById<ConstraintLayout>(_blocksRootId);
        // The control is added last in child order; its on-screen position comes only from the
        // constraints. A match-constraint width is stretched between the start and end anchors.
        blocksRoot.AddView(control, ConstraintSet.MatchConstraint, ViewGroup.LayoutParams.WrapContent);

        var constraints = new ConstraintSet();
        // Cloning copies the constraints of all current children, so applying the set keeps the
        // existing layout and only adds this block's constraints.
        constraints.Clone(blocksRoot);
        
        // Both sides are tied to the parent, so the block spans the full parent width minus
        // margins.
        constraints.Connect(control.Id, ConstraintSet.Start, ConstraintSet.ParentId, ConstraintSet.Start);
        constraints.Connect(control.Id, ConstraintSet.End, ConstraintSet.ParentId, ConstraintSet.End);
        constraints.SetMargin(control.Id, ConstraintSet.Start, (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 12, Context.Resources.DisplayMetrics));
        constraints.SetMargin(control.Id, ConstraintSet.End, (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 12, Context.Resources.DisplayMetrics));
        
        // 0 means there is no previous view to chain to.
        if (lastChildId == 0)
        {
            constraints.Connect(control.Id, ConstraintSet.Top, ConstraintSet.ParentId, ConstraintSet.Top);
        }
        else
        {
            constraints.Connect(control.Id, ConstraintSet.Top, lastChildId, ConstraintSet.Bottom);
        }
        constraints.SetMargin(control.Id, ConstraintSet.Top, (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 12, Context.Resources.DisplayMetrics));
        
        // ApplyTo writes the whole cloned set back, including the new block's constraints.
        constraints.ApplyTo(blocksRoot);

        blocksRoot.Invalidate();
        control.Invalidate();
    }
    
    /// <summary>
    /// Pins the original-link value below the last built block; when lastChild is 0, the existing
    /// constraints stay as they are.
    /// </summary>
    private void SetLastBlockConstraints(int lastChild)
    {
        if (lastChild != 0)
        {
            var blocksRoot = View.FindViewById<ConstraintLayout>(_blocksRootId);
            var constraints = new ConstraintSet();
            constraints.Clone(blocksRoot);
            
            constraints.Connect(Resource.Id.original_link_value, ConstraintSet.Top, lastChild, ConstraintSet.Bottom);
            
            constraints.ApplyTo(blocksRoot);
        }
    }

    /// <summary>
    /// Styles all static sections with the theme, hooks the root layout for size changes, and sets
    /// up categories, channels, dates, shareable, campaign, media grid, original link and refuse
    /// reason.
    /// </summary>
    private void InitDefaultLayout(View view)
    {
        // Init title
        ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.title_textview), TypefaceStyle.Normal, 15);

        // Init text content
        ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.text_content), TypefaceStyle.Normal, 15);
        
        // Init date 
        ThemeHelper.FormatViewTextDateTime(view.FindViewById<TextView>(Resource.Id.date));

        // Init show full width
        ThemeHelper.FormatViewLayoutBackground(View.FindViewById<View>(Resource.Id.show_full_width_container), null);
        ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.show_full_width), TypefaceStyle.Normal, 15);
        ThemeHelper.FormatSwitch(View.FindViewById<Switch>(Resource.Id.show_full_width));
        
        // Init gradient
        _gradient = view.FindViewById<View>(Resource.Id.gradient);
        _footerGradient = view.FindViewById<View>(Resource.Id.footer_gradient);
        
        var rootLayout = View.FindViewById<View>(Resource.Id.root_layout);
        // Removing before adding keeps one registration even if this runs again.
        rootLayout.RemoveOnLayoutChangeListener(this);
        rootLayout.AddOnLayoutChangeListener(this);

        // The close button starts with theme colors and a stroke; SetColors later recolors it from
        // the image without a stroke.
        InitCloseButton(ThemeService.Instance.ButtonsColor.ToAndroidColor(), ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor(), true);
        
        // Init categories
        InitCategories();

        // Init channels
        InitChannels();
        
        // Init dates
        InitDates();
        
        // Init shareable
        InitShareable();
        
        if (ViewModel != null)
        {
            // The campaign header is only styled when the view model asks for it, and InitCampaign
            // still needs a campaign on the post.
            if (ViewModel.ShouldDisplayCampaign)
            {
                InitCampaign();
            }
        }

        // Init show more image grid
        InitShowMoreImageGrid(view);

        // Init original link
        InitOriginalLink();
        
        // Init refuse reason
        InitRefuseReason();
    }

    /// <summary>
    /// Styles the shareable row and its switch; it does nothing until a view model exists.
    /// </summary>
    private void InitShareable()
    {
        if (ViewModel != null)
        {
            ThemeHelper.FormatViewLayoutBackground(View.FindViewById<View>(Resource.Id.shareable_container), null);
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.shareable), TypefaceStyle.Normal, 15);
            ThemeHelper.FormatSwitch(View.FindViewById<Switch>(Resource.Id.shareable));
        }
    }

    /// <summary>
    /// Styles the original-link section; its value view is also the anchor placed after the last
    /// block.
    /// </summary>
    private void InitOriginalLink()
    {
        ThemeHelper.FormatViewLayoutBackground(View.FindViewById<View>(Resource.Id.original_link_container), null);
        ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.original_link_title), TypefaceStyle.Normal, 15);
        ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.original_link_value), TypefaceStyle.Normal, 13);
    }

    /// <summary>
    /// Styles the refuse-reason section, which is the anchor placed before the first block.
    /// </summary>
    private void InitRefuseReason()
    {
        ThemeHelper.FormatViewLayoutBackground(View.FindViewById<View>(Resource.Id.refuse_reason_container), null);
        ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.refuse_reason_title), TypefaceStyle.Normal, 15);
        ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.refuse_reason_text), TypefaceStyle.Normal, 13);
    }

    /// <summary>
    /// Styles the date section; the end date and end hour are drawn as button-colored fields with
    /// button-colored text, next to a tinted reset button.
    /// </summary>
    private void InitDates()
    {
        // Container
        ThemeHelper.FormatViewLayoutBackground(View.FindViewById<View>(Resource.Id.start_date_container), null);
        
        // Start date
        ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.start_date_title), TypefaceStyle.Normal, 13);
        
        // End date
        ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.end_date_title), TypefaceStyle.Normal, 15);
        var endDate = View.FindViewById<TextView>(Resource.Id.end_date);
        ThemeHelper.FormatViewText(endDate, TypefaceStyle.Normal, 15);
        ThemeHelper.FormatViewLayoutBackground(endDate, ThemeService.Instance.ButtonsColor);
        endDate.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
        
        // End hour
        ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.end_hour_title), TypefaceStyle.Normal, 15);
        var endHour = View.FindViewById<TextView>(Resource.Id.end_hour);
        ThemeHelper.FormatViewText(endHour, TypefaceStyle.Normal, 15);
        ThemeHelper.FormatViewLayoutBackground(endHour, ThemeService.Instance.ButtonsColor);
        endHour.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());

        // EndDate Reset Button
        var resetDateButton = View.FindViewById<ImageButton>(Resource.Id.reset_end_date);
        resetDateButton.SetBackgroundColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
        resetDateButton.SetColorFilter(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
    }

    /// <summary>
    /// Builds the campaign header from the campaign type and header color, and tints the icon with
    /// the matching color; SrcIn keeps the icon's shape and replaces its colors.
    /// </summary>
    private void InitCampaign()
    {
        if (ViewModel.Post?.Campaign != null)
        {
            TileFormatHelpers.GetCampaignLayout(View.FindViewById<View>(Resource.Id.campaign_container), ViewModel.Post.Campaign.Type, ViewModel.Post.Campaign.ColorHeader, true);

            var campaignIconView = View.FindViewById<ImageView>(Resource.Id.campaign_icon);
            var campaignIconColor = TileFormatHelpers.GetCampaignColor(ViewModel.Post.Campaign.Type, ViewModel.Post.Campaign.ColorHeader);
            campaignIconView.SetColorFilter(campaignIconColor, PorterDuff.Mode.SrcIn);
        }
    }

    /// <summary>
    /// Styles the categories section and wires its list. It runs again on each CanSelectCategories
    /// change, so the spacing decoration is only added when none exists; otherwise spacing would
    /// stack up.
    /// </summary>
    private void InitCategories()
    {
        // Init Categories
        ThemeHelper.FormatViewLayoutBackground(View.FindViewById<View>(Resource.Id.categories_container), null);
        ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.categories_invitation), TypefaceStyle.Normal, 13);
        View.FindViewById<ImageView>(Resource.Id.categories_invitation_icon).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
        
        var categoriesChildRecyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.categories_layout);
        if (categoriesChildRecyclerView.ItemDecorationCount == 0)
        {
            categoriesChildRecyclerView.AddItemDecoration(new RecyclerViewHelper.GridSpaceItemDecoration(10));
        }

        if (ViewModel.CanSelectCategories)
        {
            // Tapping a category opens the selector only when selection is allowed; otherwise the
            // adapter's click is left as it was.
            categoriesChildRecyclerView.Adapter.ItemClick = ViewModel.ShowCategorySelectorCommand;
        }
    }

    /// <summary>
    /// Styles the channels section and wires its list; unlike categories, tapping always opens the
    /// channel selector.
    /// </summary>
    private void InitChannels()
    {
        // Init Channels
        ThemeHelper.FormatViewLayoutBackground(View.FindViewById<View>(Resource.Id.channels_container), null);
        ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.channels_invitation), TypefaceStyle.Normal, 13);
        View.FindViewById<ImageView>(Resource.Id.channels_invitation_icon).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
        
        var channelsChildRecyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.btn_channel_layout);
        // Guards against adding the spacing decoration again when HasChannels changes and this
        // runs a second time.
        if (channelsChildRecyclerView.ItemDecorationCount == 0)
        {
            channelsChildRecyclerView.AddItemDecoration(new RecyclerViewHelper.GridSpaceItemDecoration(10));
        }
        channelsChildRecyclerView.Adapter.ItemClick = ViewModel.ShowChannelSelectorCommand;
    }

    /// <summary>
    /// Configures the media grid for the current media list: with none, the grid and both gradients
    /// are hidden; with exactly one, the gradients are shown and the image colors are extracted;
    /// with several, the content moves into the app bar. The grid is then made visible and bound.
    /// </summary>
    private void InitShowMoreImageGrid(View view)
    {
        if (view != null)
        {
            _album = view.FindViewById<ShowMoreImageGridLayoutView>(Resource.Id.more_image_grid);

            if (ViewModel != null && _album != null)
            {
                if (ViewModel.Medias != null)
                {
                    if (ViewModel.Medias.Medias.Safe().Any())
                    {
                        // Gradient if one image
                        if (ViewModel.Medias.Medias.Count == 1)
                        {
                            // The listener is attached before BindMedias, so the load of the
                            // single image reports its bitmap for color extraction.
                            SetGlideRequestListener();
                            _gradient.Visibility = ViewStates.Visible;
                            _footerGradient.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            SetMultiImageVisibility();
                        }

                        // Detaching first keeps a single click subscription across repeated Medias
                        // changes.
                        _album.Click -= OnAlbumClicked;
                        _album.Click += OnAlbumClicked;
                        _album.DisplayMode = ShowMoreImageGridLayoutView.DisplayModeType.GenericPostDetailV2;
                        _album.Visibility = ViewStates.Visible;
                        _album.OnViewRecycled();
                        _album.BindMedias(ViewModel.Medias.Medias.ToList(), ViewModel.Post?.SocialNetwork(), false);
                    }
                    else
                    {
                        SetNoImageVisibility();
                    }
                }
                else
                {
                    SetNoImageVisibility();
                }
            }
        }
    }

    /// <summary>
    /// Attaches a Glide listener to the grid: a failed load is only logged, and a successful one
    /// passes the bitmap's background and text colors to SetColors. Any error during extraction is
    /// caught and logged so the image load is not disturbed.
    /// </summary>
    private void SetGlideRequestListener()
    {
        var listener = new GlideRequestListenerObject(() => { AppLogger.Instance.TrackException(new ArgumentNullException("GlideRequestListenerWallV2 - GenericPostDetailV2 - Didn't load image")); },
            (obj) =>
            {
                try
                {
                    if (obj != null)
                    {
                        var bitmap = obj.GetBitmap();
                        if (bitmap != null)
                        {
                            // The returned array holds the background color at index 0 and the
                            // text color at index 1, as SetColors reads them.
                            SetColors(ImageHelper.GetBackgroundAndTextColors(bitmap));

                            bitmap = null;
                        }
                        else
                        {
                            AppLogger.Instance.TrackException(new ArgumentNullException("GlideRequestListenerWallV2 - GenericPostDetailV2 - bitmap is null"));
                        }
                    }
                    else
                    {
                        AppLogger.Instance.TrackException(new ArgumentNullException("GlideRequestListenerWallV2 - GenericPostDetailV2 - obj is null"));
                    }
                }
                catch (Exception e)
                {
                    AppLogger.Instance.TrackException(e);
                }
            });
        _album.Listener = listener;
    }

    /// <summary>
    /// Sets the top gradient to 5dp, e.g. 15 px at density 3.0, and fills both gradients from the
    /// same image color with different parameters.
    /// </summary>
    private void InitGradient(Color gradientColor)
    {
        _gradient.LayoutParameters.Height = (int) (5 * AndroidService.Instance.DisplayMetrics.Density);
        _gradient.Background = ThemeHelper.GetDetailledGradientFromColor((int) gradientColor, 1, 0.8, 0);
        
        _footerGradient.Background = ThemeHelper.GetDetailledGradientFromColor((int) gradientColor, 1, 1, 1);
    }
    
    /// <summary>
    /// Gives the footer gradient the root layout's measured height once. Before the first layout
    /// pass, that height can be 0; OnLayoutChange then sees a difference (0 against, say, 1200) and
    /// forces a second run that applies 1200.
    /// </summary>
    private void SetGradientHeight()
    {
        if (!_isGradientInitialized)
        {
            var rootLayout = View.FindViewById<View>(Resource.Id.root_layout);
            _footerGradient.LayoutParameters.Height = rootLayout.MeasuredHeight;
            _footerGradient.RequestLayout();

            _isGradientInitialized = true;
        }
    }
    
    /// <summary>
    /// Recolors the title, content, date and, when present, the comment field with the text color
    /// derived from the image.
    /// </summary>
    private void InitText(Color textColor, Color backgroundColor)
    {
        View.FindViewById<TextView>(Resource.Id.title_textview).SetTextColor(textColor);
        View.FindViewById<TextView>(Resource.Id.text_content).SetTextColor(textColor);
        View.FindViewById<TextView>(Resource.Id.date).SetTextColor(textColor);

        var commentEditText = View.FindViewById<EditText>(Resource.Id.post_detail_text_comment);
        if (commentEditText != null)
        {
            commentEditText.SetTextColor(textColor);
        }
    }

    /// <summary>
    /// Styles the close button as a circle in the given colors and routes its click to the back
    /// dispatcher; detach-then-attach lets repeated calls keep one handler.
    /// </summary>
    private void InitCloseButton(Color textColor, Color buttonBackgroundColor, bool stroke = false)
    {
        var closeButton = View.FindViewById<ImageView>(Resource.Id.btn_close);

        if (closeButton != null)
        {
            ThemeHelper.FormatSocialActionButtonCircleBackground(closeButton, buttonBackgroundColor, textColor, stroke);
            closeButton.Click -= OnCloseViewClick;
            closeButton.Click += OnCloseViewClick;
        }
    }

    /// <summary>
    /// Hides the grid and both gradients when there is no image to show.
    /// </summary>
    private void SetNoImageVisibility()
    {
        _album.Visibility = ViewStates.Gone;
        _gradient.Visibility = ViewStates.Gone;
        _footerGradient.Visibility = ViewStates.Gone;
    }
    
    /// <summary>
    /// For several images, the gradients are hidden and the content container is moved into the app
    /// bar.
    /// </summary>
    private void SetMultiImageVisibility()
    {
        _gradient.Visibility = ViewStates.Gone;
        _footerGradient.Visibility = ViewStates.Gone;
        
        var contentContainer = View.FindViewById<ConstraintLayout>(Resource.Id.content_container);
        ((ViewGroup) contentContainer.Parent).RemoveView(contentContainer);
        
        View.FindViewById<AppBarLayout>(Resource.Id.appBar_layout).AddView(contentContainer);
        View.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.root_layout).Visibility = ViewStates.Gone;
    }

    /// <summary>
    /// Applies colors extracted from the image. Example: with black text, the button color is the
    /// background lightened by 0.15; with any other text color, it is darkened by 0.15. The
    /// gradient, texts and close button are then recolored.
    /// </summary>
    private void SetColors(int[] colors)
    {
        // Stored so HideStatusBar can tint the status bar with it now and on later resumes.
        _gradientColor = colors[0];

        var backgroundColor = new Color(_gradientColor);
        var textColor = new Color(colors[1]);

        Color buttonColor;
        if (textColor == Color.Black)
        {
            buttonColor = ImageHelper.GetLighterColor(backgroundColor, 0.15f);
        }
        else
        {
            buttonColor = ImageHelper.GetDarkerColor(backgroundColor, 0.15f);
        }

        InitGradient(backgroundColor);
        InitText(textColor, buttonColor);
        InitCloseButton(textColor, buttonColor);

        // Reapplies the status bar now that _gradientColor is set.
        HideStatusBar();
    }
    
    /// <summary>
    /// Shows the loader and hides the static sections together, so they never appear over an
    /// unfinished block chain.
    /// </summary>
    private void ShowProgressBar()
    {
        if (_progressBar != null)
        {
            _progressBar.Visibility = ViewStates.Visible;
            HideStaticViews();
        }
    }

    /// <summary>
    /// Hides the loader and brings the static sections back, each still subject to its own
    /// visibility rules.
    /// </summary>
    private void HideProgressBar()
    {
        if (_progressBar != null)
        {
            _progressBar.Visibility = ViewStates.Gone;
            ShowStaticViews();
        }
    }

    /// <summary>
    /// Hides every static section; categories are forced hidden whatever the flags, because the
    /// argument is Gone.
    /// </summary>
    private void HideStaticViews()
    {
        View.FindViewById<View>(Resource.Id.channels_container).Visibility = ViewStates.Gone;
        View.FindViewById<View>(Resource.Id.channels_invitation_icon).Visibility = ViewStates.Gone;
        View.FindViewById<View>(Resource.Id.channels_invitation).Visibility = ViewStates.Gone;
        View.FindViewById<View>(Resource.Id.btn_channel_layout).Visibility = ViewStates.Gone;
        View.FindViewById<View>(Resource.Id.show_full_width_container).Visibility = ViewStates.Gone;
        View.FindViewById<View>(Resource.Id.show_full_width).Visibility = ViewStates.Gone;
        SetShareableVisibility(ViewStates.Gone);
        SetDateVisibility(ViewStates.Gone);
        SetButtonsVisibility(ViewStates.Gone);
        SetCategoriesVisibility(ViewStates.Gone);
    }

    /// <summary>
    /// Restores the static sections; the channel invitation icon only comes back when channels
    /// exist, although HideStaticViews hides it unconditionally.
    /// </summary>
    private void ShowStaticViews()
    {
        View.FindViewById<View>(Resource.Id.channels_container).Visibility = ViewStates.Visible;
        View.FindViewById<View>(Resource.Id.channels_invitation).Visibility = ViewStates.Visible;
        View.FindViewById<View>(Resource.Id.btn_channel_layout).Visibility = ViewStates.Visible;
        if (ViewModel.HasChannels)
        {
            View.FindViewById<View>(Resource.Id.channels_invitation_icon).Visibility = ViewStates.Visible;   
        }
        View.FindViewById<View>(Resource.Id.show_full_width_container).Visibility = ViewStates.Visible;
        View.FindViewById<View>(Resource.Id.show_full_width).Visibility = ViewStates.Visible;
        SetShareableVisibility(ViewStates.Visible);
        SetDateVisibility(ViewStates.Visible);
        SetButtonsVisibility(ViewStates.Visible);
        SetCategoriesVisibility(ViewStates.Visible);
    }

    /// <summary>
    /// Ad posts never show the shareable row, whatever visibility is requested.
    /// </summary>
    private void SetShareableVisibility(ViewStates visibility)
    {
        if (ViewModel?.Post?.PostSocType != null
            && ViewModel.Post.PostSocType == PostSocTypeSdo.Ad)
        {
            View.FindViewById<View>(Resource.Id.shareable_container).Visibility = ViewStates.Gone;
            View.FindViewById<View>(Resource.Id.shareable).Visibility = ViewStates.Gone;
        }
        else
        {
            View.FindViewById<View>(Resource.Id.shareable_container).Visibility = visibility;
            View.FindViewById<View>(Resource.Id.shareable).Visibility = visibility;
        }
    }
    
    private void SetDateVisibility(ViewStates visibility)
    {
        View.FindViewById<View>(Resource.Id.start_date_container).Visibility = visibility;
        View.FindViewById<View>(Resource.Id.start_date_title).Visibility = visibility;
        View.FindViewById<View>(Resource.Id.end_date).Visibility = visibility;
        View.FindViewById<View>(Resource.Id.end_date_title).Visibility = visibility;
        View.FindViewById<View>(Resource.Id.end_hour).Visibility = visibility;
        View.FindViewById<View>(Resource.Id.end_hour_title).Visibility = visibility;
        // The reset button only follows the requested visibility when an end date is set, meaning
        // any value above DateTime.MinValue.
        View.FindViewById<View>(Resource.Id.reset_end_date).Visibility = ViewModel.EndDate > DateTime.MinValue? visibility : ViewStates.Gone;
    }
    
    /// <summary>
    /// Each action button follows the requested visibility only when its view-model flag allows it;
    /// otherwise it stays hidden.
    /// </summary>
    private void SetButtonsVisibility(ViewStates visibility)
    {
        View.FindViewById<TextView>(Resource.Id.btn_refuse).Visibility = ViewModel.ShouldDisplayRefuseBtn? visibility : ViewStates.Gone;
        View.FindViewById<TextView>(Resource.Id.btn_archive).Visibility = ViewModel.ShouldDisplayArchiveBtn? visibility : ViewStates.Gone;
        View.FindViewById<TextView>(Resource.Id.btn_remove).Visibility = ViewModel.ShouldDisplayDeleteBtn? visibility : ViewStates.Gone;
        View.FindViewById<TextView>(Resource.Id.btn_publish).Visibility = ViewModel.ShouldDisplayPublishBtn? visibility : ViewStates.Gone;
        View.FindViewById<TextView>(Resource.Id.btn_unpublish).Visibility = ViewModel.ShouldDisplayDraftBtn? visibility : ViewStates.Gone;
        View.FindViewById<TextView>(Resource.Id.btn_save).Visibility = ViewModel.ShouldDisplaySaveBtn? visibility : ViewStates.Gone;
    }
    
    /// <summary>
    /// Shows categories only when they exist, the view model is not loading, and no block build is
    /// running; in every other case all four views are hidden whatever the argument. The invitation
    /// icon also requires that categories can be selected.
    /// </summary>
    private void SetCategoriesVisibility(ViewStates visibility)
    {
        if (ViewModel.HasCategories && !ViewModel.Loading && !_areBlocksLoading)
        {
            View.FindViewById<View>(Resource.Id.categories_container).Visibility = visibility;
            View.FindViewById<View>(Resource.Id.categories_invitation).Visibility = visibility;
            View.FindViewById<View>(Resource.Id.categories_layout).Visibility = visibility;
            if (ViewModel.CanSelectCategories)
            {
                View.FindViewById<View>(Resource.Id.categories_invitation_icon).Visibility = visibility;
            }
            else
            {
                View.FindViewById<View>(Resource.Id.categories_invitation_icon).Visibility = ViewStates.Gone;
            }
        }
        else
        {
            View.FindViewById<View>(Resource.Id.categories_container).Visibility = ViewStates.Gone;
            View.FindViewById<View>(Resource.Id.categories_invitation).Visibility = ViewStates.Gone;
            View.FindViewById<View>(Resource.Id.categories_layout).Visibility = ViewStates.Gone;
            View.FindViewById<View>(Resource.Id.categories_invitation_icon).Visibility = ViewStates.Gone;
        }
    }

    /// <summary>
    /// All three negative actions get the same fixed button color; the positive ones use the
    /// default styling.
    /// </summary>
    private void InitNegativeButtons()
    {
        ThemeHelper.FormatViewButton(View.FindViewById<TextView>(Resource.Id.btn_refuse), "#ff0000");
        ThemeHelper.FormatViewButton(View.FindViewById<TextView>(Resource.Id.btn_archive), "#ff0000");
        ThemeHelper.FormatViewButton(View.FindViewById<TextView>(Resource.Id.btn_remove), "#ff0000");
    }
    
    private void InitPositiveButtons()
    {
        ThemeHelper.FormatViewButton(View.FindViewById<TextView>(Resource.Id.btn_publish));
        ThemeHelper.FormatViewButton(View.FindViewById<TextView>(Resource.Id.btn_unpublish));
        ThemeHelper.FormatViewButton(View.FindViewById<TextView>(Resource.Id.btn_save));
    }

    public override void OnStop()
    {
        base.OnStop();

        // Gives the status bar and toolbar back to the next screen.
        ShowStatusBar();

        // Clears the guard so a build cut off by the stop does not block later rebuilds.
        _areBlocksLoading = false;
    }

    public override void OnResume()
    {
        base.OnResume();

        // Hides the toolbar again and reapplies the image color, if one was extracted, each time
        // the fragment comes back.
        HideStatusBar();
    }

    private void OnAlbumClicked(object sender, EventArgs e)
    {
        ViewModel.ShowMediaDetailCommand.Execute();
    }
    
    /// <summary>
    /// Closing goes through the back dispatcher, so the registered back callback decides what
    /// happens.
    /// </summary>
    private void OnCloseViewClick(object sender, EventArgs e)
    {
        if (Activity != null)
        {
            Activity.OnBackPressedDispatcher.OnBackPressed();
        }
    }

    /// <summary>
    /// Forces the footer gradient height to be recomputed on the next SetGradientHeight call and
    /// re-registers the layout listener exactly once.
    /// </summary>
    private void ResetElements()
    {
        _isGradientInitialized = false;
        
        var rootLayout = View.FindViewById<View>(Resource.Id.root_layout);
        rootLayout.RemoveOnLayoutChangeListener(this);
        rootLayout.AddOnLayoutChangeListener(this);
    }

    /// <summary>
    /// Fullscreen video from the web view forces landscape; leaving fullscreen forces portrait.
    /// </summary>
    public void ToggledFullscreen(bool fullscreen)
    {
        if (fullscreen)
        {
            Activity.RequestedOrientation = Android.Content.PM.ScreenOrientation.Landscape;
        }
        else
        {
            Activity.RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
        }
    }

    /// <summary>
    /// Shows the toolbar and gives the status bar an opaque theme color: the top-menu background
    /// when the status bar is meant to be white, otherwise the top-menu foreground.
    /// </summary>
    public void ShowStatusBar()
    {
        if (Activity is RootActivity rootActivity)
        {
            rootActivity.ShowToolbar(false);
            
            Activity.Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
            Activity.Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);

            if (ThemeService.Instance.StatusBarColorIsWhite)
            {
                Activity.Window.SetStatusBarColor(ThemeService.Instance.TopMenuBackgroundColor.ToAndroidColor());
            }
            else
            {
                Activity.Window.SetStatusBarColor(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());
            }
        }
    }

    /// <summary>
    /// Hides the toolbar and, once an image color exists, paints the status bar with it; until
    /// then, the current status bar color is kept.
    /// </summary>
    public void HideStatusBar()
    {
        if (Activity is RootActivity rootActivity)
        {
            rootActivity.HideToolbar();

            Activity.Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
            Activity.Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
    
            if (_gradientColor != 0)
            {
                Activity.Window.SetStatusBarColor(new Color(_gradientColor));
            }
        }
    }

    public override void OnDestroyView()
    {
        // Detaches the album click and clears the grid before the view hierarchy is released.
        _album.Click -= OnAlbumClicked;
        _album.CleanAll();

        // Matches the subscription made in OnViewCreated, so later notifications cannot touch a
        // destroyed view.
        ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        
        base.OnDestroyView();
    }

    /// <summary>
    /// Runs on every layout of the root layout; a measured height that differs from the footer
    /// gradient's height resets the flag so SetGradientHeight applies the new height.
    /// </summary>
    public void OnLayoutChange(View v, int left, int top, int right,
        int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
    {
        if (_footerGradient.LayoutParameters.Height != v.MeasuredHeight)
        {
            _isGradientInitialized = false;
            SetGradientHeight();
        }
    }

    /// <summary>
    /// On each finger-up from a rich-text web view, it clicks every tracked rich-text block, not
    /// just the touched one. Returning true consumes every touch event, so the web view's own touch
    /// handling is skipped.
    /// </summary>
    public bool OnTouch(View v,
        MotionEvent e)
    {
        if (e.Action == MotionEventActions.Up)
        {
            foreach (var blockId in blockIndexes)
            {
                if (View.FindViewById(blockId) is EditRichTextBlock control)
                {
                    control.CallOnClick();
                }
            }
        }

        return true;
    }
}
