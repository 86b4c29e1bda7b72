/*
 * Creates and binds newsfeed rows. OnCreateViewHolder resolves the layout for a view type and
 * builds a media post holder, a comment holder, or a generic StaticBindableRecyclerViewHolder.
 * OnBindViewHolder sets the DataContext, rewires click handlers and then applies styling by post
 * type. Poll/quiz and idea posts are styled directly through views found in the row, while media
 * posts with an image and comment items call their holders' Bind. Those casts rely on the item
 * type matching the layout that ItemTemplateSelector gives its view type.
 */
using System.Collections.Generic;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Adapters.NewsfeedAdapter;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.ViewModels.Newsfeed;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Adapters.StaticBindableAdapter
{
    /// <summary>
    /// Register gives the adapter a fixed Java class name, so it can be referenced by that name
    /// from the Java side.
    /// </summary>
    [Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.fragments.adapters.staticbindableadapter.NewsfeedBindableRecyclerAdapter")]
    public class NewsfeedBindableRecyclerAdapter : StaticBindableRecyclerAdapter
    {
        /// <summary>
        /// Optional binding sets keyed by view type, passed to the base adapter.
        /// </summary>
        public NewsfeedBindableRecyclerAdapter(IMvxAndroidBindingContext bindingContext, IDictionary<int, StaticBindingSet>? staticBindingSet = null) 
            : base(bindingContext, staticBindingSet)
        {
        }

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Each holder gets its own binding context over the parent's Context, sharing the
            // adapter's layout inflater holder.
            MvxAndroidBindingContext bindingContext =
                new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            // A view type with no registered binding set gets an empty one, so every holder
            // receives a non-null set.
            if (!StaticBindingSet.TryGetValue(viewType, out var staticBinding))
            {
                staticBinding = new StaticBindingSet();
            }

            var layoutRes = ItemTemplateSelector.GetItemLayoutId(viewType);
            // The holder class is chosen by layout id, not by view type; any other layout gets the
            // generic holder with that layout id stored in Id.
            if (layoutRes == Resource.Layout.newsfeed_ucsitem)
            {
                return new NewsfeedUcsViewHolder(InflateViewForHolder(parent, viewType, bindingContext), bindingContext, staticBinding);
            }else if (layoutRes == Resource.Layout.newsfeed_commentitem)
            {
                return new NewsfeedCommentViewHolder(InflateViewForHolder(parent, viewType, bindingContext), bindingContext, staticBinding);
            }
            
            var newViewHolder = new StaticBindableRecyclerViewHolder(InflateViewForHolder(parent, viewType, bindingContext), bindingContext, staticBinding)
            {
                Id = layoutRes
            };
            return newViewHolder;
        }
        
        
        
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = GetItem(position);

            IMvxRecyclerViewHolder viewHolder = (IMvxRecyclerViewHolder) holder;
            // DataContext is set before the styling below, because both holders' Bind methods read
            // their item from it.
            viewHolder.DataContext = item;

            // Detaching before attaching keeps exactly one subscription to each handler on a
            // recycled holder.
            viewHolder.Click -= OnItemViewClick;
            viewHolder.LongClick -= OnItemViewLongClick;
            viewHolder.Click += OnItemViewClick;
            viewHolder.LongClick += OnItemViewLongClick;

            // Only NewsFeedPostItemViewModel items are styled by PostType; comment items go to
            // NewsfeedCommentViewHolder.Bind, and other items get only DataContext and click
            // wiring.
            if (item is NewsFeedPostItemViewModel vm)
            {
                var itemVm = item as NewsFeedPostItemViewModel;
                if (itemVm != null)
                {
                    if (itemVm.PostType == PostSocTypeSdo.PollQuizz)
                    {
                        // Poll colours come from the post and fall back to theme defaults when
                        // empty; the text colour is shared by the title, category name, icon tint
                        // and button text.
                        var bgColor = !string.IsNullOrEmpty(itemVm.PollColor)
                            ? itemVm.PollColor
                            : ThemeService.Instance.PollQuizzDefaultHeaderColor;
                        
                        var cardViewTitle = holder.ItemView.FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id.newsfeed_card_poll_title)!;
                        cardViewTitle.SetCardBackgroundColor(bgColor.ToAndroidColor());

                        var textColor = !string.IsNullOrEmpty(itemVm.PollTextColor)
                            ? itemVm.PollTextColor
                            : ThemeService.Instance.PollQuizzDefaultHeaderTextColor;
                        
                        var title = holder.ItemView.FindViewById<TextView>(Resource.Id.newsfeed_poll_title)!;
                        title.SetTextColor(textColor.ToAndroidColor());
                        
                        var subTitle = holder.ItemView.FindViewById<TextView>(Resource.Id.newsfeed_poll_category_name)!;
                        subTitle.SetTextColor(textColor.ToAndroidColor());
                        
                        var type = holder.ItemView.FindViewById<ImageView>(Resource.Id.newsfeed_poll_category_poll_icon)!;
                        type.SetColorFilter(textColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                        
                        var textButton = holder.ItemView.FindViewById<TextView>(Resource.Id.newsfeed_poll_category_btn)!;
                        // The button uses the poll text colour as foreground and the header colour
                        // as background, matching the card.
                        textButton.FormatTextViewAsButton(textColor, bgColor);
                        textButton.Text = itemVm.PollButtonText;
                    }else if (itemVm.PostType == PostSocTypeSdo.idea)
                    {
                        var postIdeaImageView = holder.ItemView.FindViewById<ImageView>(Resource.Id.newsfeed_idea_image)!;
                        // Idea posts tint their icon with the theme's view foreground colour and
                        // pass null colours to FormatTextViewAsButton.
                        postIdeaImageView.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                        
                        
                        var textView = holder.ItemView.FindViewById<TextView>(Resource.Id.newsfeed_idea_label)!;
                        textView.FormatTextViewAsButton(null, null);
                        textView.Text = NewsFeed.TxtNewsfeedIdeaBtn;
                    }else if (itemVm.PostType == PostSocTypeSdo.Media && !string.IsNullOrEmpty(vm.ContentImageUrl))
                    {
                        ((NewsfeedUcsViewHolder) holder).Bind();
                    }
                }
            }
            else if (item is NewsFeedCommentItemViewModel vmComment)
            {
                ((NewsfeedCommentViewHolder) holder).Bind();
            }
        }
    }
}
