/*
 * Extends the themed adapter so that each bound row hosts a horizontal badge list. After the base
 * binding and theme colors are applied, it attaches a badges adapter to a nested
 * HorizontalMvxRecyclerView found by id.
 */
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.DataObject.WallOfFame.Theme;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Adapters.StaticBindableAdapter
{
    [Register("Renlaro.eltaria.Mobile.Droid.Views.Fragments.Adapters.WofRecyclerAdapter")]
    public class WofRecyclerAdapter : BaseWofRecyclerAdapter
    {
        public WofRecyclerAdapter(IMvxAndroidBindingContext bindingContext, WofThemeVarsSdo theme,
            IDictionary<int, StaticBindingSet> staticBindingSet = null) : base(bindingContext, theme, staticBindingSet)
        {
        }

        /// <summary>
        /// Only delegates to the base class.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return base.OnCreateViewHolder(parent, viewType);
        }


        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);
            // A new WofRecyclerBadgesAdapter is created on every bind, using this adapter's
            // binding context and current theme. A later SetTheme therefore reaches the nested
            // list once the row rebinds, and each new badges adapter measures its own item limit
            // afresh.
            var recyclerList = holder.ItemView.FindViewById<HorizontalMvxRecyclerView>(2131299093);
            recyclerList.Adapter = new WofRecyclerBadgesAdapter(BindingContext, _theme);
        }
    }
}
