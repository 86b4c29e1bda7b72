/*
 * Binds a bool two ways to the members filter panel. The bound value shows or hides the panel
 * through ToggleMenu, and the panel reports its own visibility changes back through
 * VisibilityChanged and FireValueChanged.
 */
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Members;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.MembersFiltersView
{
    public class MembersFiltersSlideInVisibilityTargetBinding: MvxAndroidTargetBinding<Views.Controls.Members.MembersFiltersView, bool>
    {
        public MembersFiltersSlideInVisibilityTargetBinding(Views.Controls.Members.MembersFiltersView target)
            : base(target)
        {
            // The subscription dereferences target, so this binding cannot be built on a null
            // panel.
            target.VisibilityChanged += VisibilityChanged;
        }

        /// <summary>
        /// TwoWay by default, so a binding that names no mode still carries the panel's changes to
        /// the view model.
        /// </summary>
        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(Views.Controls.Members.MembersFiltersView target, bool value)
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

        private void VisibilityChanged(object sender, bool value)
        {
            FireValueChanged(value);
        }
    }
}
