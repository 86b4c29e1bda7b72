/*
 * A bound MvvmCross recycler adapter for picking users. It forwards taps on user rows to the
 * handler given at construction. Each time a row is bound, it brings that user's IsSelected in
 * line with membership in the SelectedUsers collection.
 */
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using System;
using System.Collections.Generic;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using System.Linq;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Kudos;
using Android.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Adapters
{
    [Register("renlaro.eltaria.mobile.droid.views.adapters.KudosUserSelectionAdapter")]
    class KudosUserSelectionAdapter : StaticBindableRecyclerAdapter
    {
        /// <summary>
        /// This handler is called without a null check in OnItemViewClick, so the itemClick passed
        /// to the constructor must not be null.
        /// </summary>
        private EventHandler<KudosUserViewModel> OnItemAdapterClick;
        /// <summary>
        /// Users are matched by Id, not by reference. When this is null, both comparisons in
        /// OnBindViewHolder come out false and no IsSelected value is changed.
        /// </summary>
        public MvxObservableCollection<KudosUserViewModel> SelectedUsers { get; set; }

        public KudosUserSelectionAdapter(EventHandler<KudosUserViewModel> itemClick, IMvxAndroidBindingContext bindingContext, IDictionary<int, StaticBindingSet> staticBindingSet = null) : base(bindingContext, staticBindingSet)
        {
            OnItemAdapterClick = itemClick;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = this.GetItem(position);
            var mvxRecyclerViewHolder = (IMvxRecyclerViewHolder)holder;
            mvxRecyclerViewHolder.DataContext = item;
            // Removing the handlers before adding them keeps a recycled holder from piling up
            // duplicates, which would fire one click per earlier binding.
            mvxRecyclerViewHolder.Click -= this.OnItemViewClick;
            mvxRecyclerViewHolder.LongClick -= this.OnItemViewLongClick;
            mvxRecyclerViewHolder.Click += this.OnItemViewClick;
            mvxRecyclerViewHolder.LongClick += this.OnItemViewLongClick;

            if (item is KudosUserViewModel user)
            {
                var checkbox = holder.ItemView.FindViewById<CheckBox>(Resource.Id.checkbox);
                // IsSelected is changed only when the checkbox's Selected state disagrees with
                // membership. For example, a user found in SelectedUsers whose checkbox is not
                // Selected gets IsSelected = true.
                if ((SelectedUsers?.Any(u => u.Id == user.Id) == true) && checkbox.Selected == false)
                {
                    user.IsSelected = true;
                }
                else if((SelectedUsers?.Any(u => u.Id == user.Id) == false) && checkbox.Selected == true)
                {
                    user.IsSelected = false;
                }
            }
        }

         protected override void OnItemViewClick(object sender, EventArgs e)
         {
            // The base click handling runs before the handler given at construction.
            base.OnItemViewClick(sender, e);


            var mvxRecyclerViewHolder = (IMvxRecyclerViewHolder)sender;
            // Only KudosUserViewModel items reach the handler; taps on rows with any other data
            // context are ignored.
            if (mvxRecyclerViewHolder.DataContext is KudosUserViewModel)
            {
                OnItemAdapterClick(sender, (KudosUserViewModel)mvxRecyclerViewHolder.DataContext);
            }
        }
    }
}
