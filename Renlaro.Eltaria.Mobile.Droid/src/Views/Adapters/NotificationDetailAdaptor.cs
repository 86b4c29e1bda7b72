/*
 * Lists notification details in which each SectionItem is either a section heading or a post row.
 * GetView inflates a fresh layout on each call, choosing the heading layout for section items and
 * the post layout otherwise. It stores that layout's child views in instance fields, styles them,
 * and then fills them from the item. A post row shows the post's description, or its title when
 * there is none, with line breaks turned into spaces. It loads the post image through the supplied
 * Glide RequestManager, or hides the image view when there is no URL.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Bumptech.Glide;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Views;
using System.Collections;
using System.Collections.Generic;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Adapters
{
    internal class NotificationDetailAdaptor : ArrayAdapter<Fragments.SectionItem>, IMvxAdapter
    {
        private TextView _postContent;
        private ImageView _postImage;

        private TextView _sectionTitle;
        private LayoutInflater _vi;
        private readonly RequestManager _glide;

        public NotificationDetailAdaptor(
            Context context,
            List<Fragments.SectionItem> items,
            RequestManager glide)
            : base(context, 0, items)
        {
            _glide = glide;
        }

        public int SimpleViewLayoutId { get; set; }

        public IEnumerable ItemsSource { get; set; }

        public int ItemTemplateId { get; set; }

        public int DropDownItemTemplateId { get; set; }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView;
            var item = GetItem(position);

            _vi = LayoutInflater.From(Android.App.Application.Context);

            if (_vi != null)
            {
                // A null item takes the post layout, and the code below then returns that row
                // unfilled because item?.Post is null.
                if ((item != null) && item.IsSection)
                {
                    view = _vi.Inflate(Resource.Layout.item_mvx_single_text, parent, false);
                    _sectionTitle = view.FindViewById<TextView>(Resource.Id.text_view);
                    ThemeHelper.FormatViewTitle(_sectionTitle, 17);

                }
                else
                {
                    view = _vi.Inflate(Resource.Layout.item_notification_detail_list, parent, false);
                    _postImage = view.FindViewById<ImageView>(Resource.Id.notification_post_image);
                    _postContent = view.FindViewById<TextView>(Resource.Id.notification_post_content);
                    ThemeHelper.FormatViewText(_postContent, TypefaceStyle.Normal, 13);
                }
            }

            // This is reached with null only when no inflater was available and no convertView was
            // passed.
            if (view == null)
            {
                return null;
            }

            // When a layout was inflated above, the fields hold that layout's views, so the
            // heading or post views filled here belong to the view being returned.
            if (item is { IsSection: true })
            {
                if (_sectionTitle != null)
                {
                    _sectionTitle.Text = item.SectionTitle;
                }
            }
            else
            {
                if ((_postContent == null) || (_postImage == null) || (item?.Post == null))
                {
                    return view;
                }

                if (!string.IsNullOrEmpty(item.Post.Description))
                {
                    // For example, "Line one\nLine two" becomes "Line one Line two", so the row
                    // shows one continuous run of text.
                    var descClear = item.Post.Description.Replace('\n', ' ');
                    _postContent.Text = descClear;
                }
                else if (!string.IsNullOrEmpty(item.Post?.Title))
                {
                    var descClear = item.Post.Title.Replace('\n', ' ');
                    _postContent.Text = descClear;
                }

                // Without an image URL the image view is hidden entirely rather than left as an
                // empty gap.
                if (!string.IsNullOrEmpty(item.Post.ImageUrl))
                {
                    _glide
                        .Load(item.Post.ImageUrl)
                        .Into(_postImage);
                }
                else
                {
                    _postImage.Visibility = ViewStates.Gone;
                }
            }

            return view;
        }

        public object GetRawItem(int position)
        {
            return null;
        }

        public int GetPosition(object value)
        {
            return 0;
        }
    }
}
