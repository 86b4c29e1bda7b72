/*
 * Shows categories as checkable list rows and keeps the checked ones in a set owned by the
 * adapter. GetView inflates or reuses a row, keeps a ViewHolder in its Tag, and sets the text and
 * check mark from that set. OnItemClick, when used as the list's item click listener, toggles the
 * clicked category in the same set and updates that row's mark directly, so both methods agree on
 * what is checked.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Object = Java.Lang.Object;
using System.Collections.Generic;
using Eltaria.Mobile.Common;
using Eltaria.DataObject.ChannelCategory;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Adapters
{
    [Register("renlaro.eltaria.mobile.droid.views.adapters.CategoriesShareAdapter")]
    public class CategoriesShareAdapter : ArrayAdapter<CategoryLightSdo>, global::Android.Widget.AdapterView.IOnItemClickListener
    {
        private readonly LayoutInflater _layoutInflater;
        private readonly IList<CategoryLightSdo> _categories;
        /// <summary>
        /// Checked state lives here rather than in the row views, so a recycled row is re-marked
        /// correctly; membership follows CategoryLightSdo equality.
        /// </summary>
        private readonly HashSet<CategoryLightSdo> _checkedCategories = new HashSet<CategoryLightSdo>();

        /// <summary>
        /// Resource id 0 is passed because GetView inflates its own layout.
        /// </summary>
        public CategoriesShareAdapter(Context context, IList<CategoryLightSdo> categories) : base(context, 0, categories)
        {
            _layoutInflater = context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;
            _categories = categories;
        }

        /// <summary>
        /// Toggles the checked mark of the clicked category; the checked categories are kept in the adapter.
        /// </summary>
        public void OnItemClick(global::Android.Widget.AdapterView parent, View view, int position, long id)
        {
            var viewHolder = view.Tag as ViewHolder;

            // A clicked row with no ViewHolder in Tag changes nothing.
            if (viewHolder == null)
            {
                return;
            }
            
            
            // The position indexes the same list passed to the base adapter, so both must stay in
            // step.
            var category = this._categories[position];
            // Remove returns false when the category was not checked, so the first click adds it
            // and the second removes it.
            if (!_checkedCategories.Remove(category))
            {
                _checkedCategories.Add(category);
            }
            viewHolder.Name.Checked = _checkedCategories.Contains(category);
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ViewHolder viewHolder;
            // Recycled rows reuse the ViewHolder stored in Tag instead of searching the view
            // again.
            if (convertView == null)
            {
                convertView = _layoutInflater.Inflate(Resource.Layout.item_category_filter_share, parent, false);
                viewHolder = new ViewHolder(convertView);
                convertView.Tag = viewHolder;
            }
            else
            {
                viewHolder = convertView.Tag as ViewHolder;
            }

            var category = this._categories[position];

            // A recycled row whose Tag holds no ViewHolder is returned without new text or mark.
            if (viewHolder != null)
			{
                viewHolder.Name.Text = category.Name;
                viewHolder.Name.Checked = _checkedCategories.Contains(category);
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
                Name = view.FindViewById<CheckedTextView>(Resource.Id.text);
            }

            public CheckedTextView Name { get; }
        }
    }
}
