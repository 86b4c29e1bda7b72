/*
 * Shows categories as styled buttons in a RecyclerView and raises CategoryClicked with the
 * category that was tapped. Each view holder wraps an inflated Button. Its click handler passes
 * the holder's current adapter position back to OnCategoryClicked, which turns that position into
 * the category at the same index. When a button is bound, the code looks up the category with the
 * same Id in the current company's categories. The button's name and colors come from that company
 * copy, not from the item in the list.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.Mobile.Common;
using Eltaria.DataObject.ChannelCategory;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Adapters
{
    [Register("renlaro.eltaria.mobile.droid.views.adapters.CategoriesAdapter")]
    public class CategoriesAdapter : RecyclerView.Adapter
    {
        public event EventHandler<CategoryLightSdo> CategoryClicked;
        /// <summary>
        /// The list is kept by reference, not copied, so ItemCount and click lookups always read
        /// its current contents.
        /// </summary>
        private readonly IList<CategoryLightSdo> _categories;

        public CategoriesAdapter(IList<CategoryLightSdo> categories)
        {
            _categories = categories;
        }

        public override int ItemCount => _categories.Count;

         
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var categoryViewHolder = (CategoryViewHolder)holder;

            var category = this._categories[position];
            categoryViewHolder.BindCategory(category);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_category_filter, parent, false);
            var viewHolder = new CategoryViewHolder(itemView, OnCategoryClicked);
            return viewHolder;
        }

        private void OnCategoryClicked(int position)
        {
            // AdapterPosition is -1 (RecyclerView.NoPosition) when the holder is not bound to an
            // item, for example when a tap lands during a removal. Indexing the list with -1 would
            // throw.
            if( position < 0 )
            {
                return;
            }
            CategoryClicked?.Invoke(this, _categories[position]);
        }

        private class CategoryViewHolder : RecyclerView.ViewHolder
        {
            private readonly Button _buttonView;

            public CategoryViewHolder(View itemView, Action<int> listener) : base(itemView)
            {
                // The root view of item_category_filter must itself be a Button, or this cast
                // throws.
                _buttonView = (Button)itemView;

                // The position is read when the click happens, not captured at bind time, so a
                // recycled holder reports the item it currently shows.
                _buttonView.Click += (sender, args) => listener(this.AdapterPosition);
            }

            public void BindCategory(CategoryLightSdo category)
            {
                var applicationCategory = EltariaApp.Instance.CurrentCompany.Categories.FirstOrDefault( c => c.Id == category.Id );

                // When the company has no category with this Id, the method returns before any
                // styling, and the button is left exactly as it was.
                if(applicationCategory == null)
				{
                    return;
				}

                // The cast to GradientDrawable below requires this background resource to be a
                // shape drawable.
                _buttonView.SetBackgroundResource(Resource.Drawable.button_rounded);
                if (!string.IsNullOrEmpty(applicationCategory.TextColor))
                {
                    _buttonView.SetTextColor(Color.ParseColor(applicationCategory.TextColor));
                }
                _buttonView.Text = applicationCategory.Name;
                GradientDrawable bgShape = (GradientDrawable)_buttonView.Background;
                if (!string.IsNullOrEmpty(applicationCategory.BgColor))
                {
                    // The stroke is always 2 pixels in BgColor. The fill is white when
                    // IsLightDisplay is set, which gives an outlined button. Otherwise the fill is
                    // the same BgColor, which gives a solid button.
                    bgShape.SetStroke(2, Color.ParseColor(applicationCategory.BgColor));
                    bgShape.SetColor(applicationCategory.IsLightDisplay ? Color.White : Color.ParseColor(applicationCategory.BgColor));
                }
                // Changing the drawable's stroke and fill needs a redraw before it shows.
                _buttonView.Invalidate();
            }
        }
    }
}
