/*
 * Describes a fixed binding for one view of a row: a view id, plus an action run on the view found
 * by that id inside the item view.
 */
using System;
using Android.Views;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter.StaticBindingDescriptions
{
    public abstract class StaticBindingDescription
    {
        public int ViewId { get; set; }

        protected StaticBindingDescription(int viewId)
        {
            ViewId = viewId;
        }

        public abstract void Apply(View itemView);
    }

    public class StaticBindingDescription<TView> : StaticBindingDescription where TView : View
    {
        /// <summary>
        /// Null until Do or a subclass method sets it; each call replaces the previous action.
        /// </summary>
        protected Action<TView> BindingAction;
        public StaticBindingDescription(int viewId) : base(viewId)
        {
        }

        public void Do(Action<TView> bindingAction)
        {
            BindingAction = bindingAction;
        }

        public override void Apply(View itemView)
        {
            // A missing id yields null, which is handed to the action as it is.
            var view = itemView.FindViewById<TView>(ViewId);

            BindingAction(view);
        }
    }
}
