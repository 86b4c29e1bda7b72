/*
 * Works out which swipe directions a recycler row allows from the underlying buttons registered
 * under each ItemTouchHelper direction. A side is enabled when at least one of its buttons accepts
 * the row's bound data context. The result is the ItemTouchHelper flag mask of the enabled sides.
 */
using System;
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.ViewHolders;
using MvvmCross.DroidX.RecyclerView;
using Exception = System.Exception;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.Extensions
{
    public static class UnderlyingButtonsExtensions
    {
        public static int GetSwipeableDirections<T>(
            this IDictionary<int, List<UnderlyingButton<T>>> buttons, RecyclerView.ViewHolder viewHolder)
        {
            // Section headers never swipe, whatever buttons are registered.
            if (viewHolder is MvxHeaderViewHolder)
            {
                return 0;
            }

            bool swipeToLeftEnabled = false;
            bool swipeToRightEnabled = false;

            // A direction with no list in the dictionary stays disabled. So does a row whose
            // holder is not an MvxRecyclerViewHolder, or whose DataContext is null or not a T,
            // because the type test fails.
            if (buttons.TryGetValue(ItemTouchHelper.Left, out List<UnderlyingButton<T>> leftButtons))
            {
                if (viewHolder is MvxRecyclerViewHolder mvxHolder &&
                    mvxHolder.DataContext is T dataContext)
                {
                    // One satisfying button is enough. A button without a condition always
                    // satisfies, so it enables its side for every row that passes the type test.
                    foreach (UnderlyingButton<T> button in leftButtons)
                    {
                        if (button.SatisfiesCondition(dataContext))
                        {
                            swipeToLeftEnabled = true;
                            break;
                        }
                    }
                }
            }
            // Same test for the right side. Example: a left list with one button whose condition
            // rejects the row, plus a right list with a button that has no condition, gives Right
            // only.
            if (buttons.TryGetValue(ItemTouchHelper.Right, out List<UnderlyingButton<T>> rightButtons))
            {
                if (viewHolder is MvxRecyclerViewHolder mvxHolder &&
                    mvxHolder.DataContext is T dataContext)
                {
                    foreach (UnderlyingButton<T> button in rightButtons)
                    {
                        if (button.SatisfiesCondition(dataContext))
                        {
                            swipeToRightEnabled = true;
                            break;
                        }
                    }
                }
            }

            // Combines the two flags into the mask: both sides give Left | Right, one side gives
            // its own flag, and neither gives 0.
            if (swipeToRightEnabled)
            {
                return swipeToLeftEnabled
                    ? ItemTouchHelper.Left | ItemTouchHelper.Right
                    : ItemTouchHelper.Right;
            }
            if (swipeToLeftEnabled)
            {
                return ItemTouchHelper.Left;
            }

            return 0;
        }
    }
}
