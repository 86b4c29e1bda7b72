/*
 * Describes one fixed binding for a row: the id of a view to look up and an action to run on it.
 * Apply finds a TView under the row's item view and hands it to the stored action.
 */
using Android.Views;
using System;

namespace Renlaro.eltaria.Mobile.Droid.Views.Fragments.Adapters.StaticBindableAdapter.StaticBindingDescriptions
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
        protected Action<TView> BindingAction;

        public StaticBindingDescription(int viewId) : base(viewId)
        {
        }

        /// <summary>
        /// Only the last action set is kept. Do or a subclass setter must run before Apply, because
        /// Apply invokes BindingAction without checking it.
        /// </summary>
        public void Do(Action<TView> bindingAction)
        {
            BindingAction = bindingAction;
        }

        public override void Apply(View itemView)
        {
            var view = itemView.FindViewById<TView>(ViewId);
            BindingAction(view);
        }
    }
}
