/*
 * Binds a bool two ways to the members sorting criteria panel. The binding opens or closes the
 * panel through ToggleMenu and pushes the panel's own VisibilityChanged events back to the view
 * model, keeping its handler attached from the constructor until Dispose.
 */
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Members;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.MembersSortingCriteriasView
{
    public class MembersSortingCriteriasViewSlideInVisibilityTargetBinding: MvxAndroidTargetBinding<Views.Controls.Members.MembersSortingCriteriasView, bool>
    {
        public MembersSortingCriteriasViewSlideInVisibilityTargetBinding(Views.Controls.Members.MembersSortingCriteriasView target)
            : base(target)
        {
            // target cannot be null here, since the subscription dereferences it.
            target.VisibilityChanged += VisibilityChanged;
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(Views.Controls.Members.MembersSortingCriteriasView target, bool value)
        {
            target?.ToggleMenu(value);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && Target != null) //empty target is not disposed
            {
                Target.VisibilityChanged -= VisibilityChanged;
            }

            base.Dispose(isDisposing);
        }

        /// <summary>
        /// Forwards the panel's new state unchanged, so a visibility change made from within the
        /// panel reaches the bound property.
        /// </summary>
        private void VisibilityChanged(object sender, bool value)
        {
            FireValueChanged(value);
        }
    }
}
