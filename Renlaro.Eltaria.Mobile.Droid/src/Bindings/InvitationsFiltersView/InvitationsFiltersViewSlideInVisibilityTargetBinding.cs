/*
 * Binds a bool to the invitation filters panel in both directions. A new value opens or closes the
 * panel through ToggleMenu, and the panel's VisibilityChanged event sends its state back to the
 * view model through FireValueChanged. The handler is attached in the constructor and detached in
 * Dispose.
 */
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Invitations;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.InvitationsFiltersView
{
    public class InvitationsFiltersViewSlideInVisibilityTargetBinding: MvxAndroidTargetBinding<Views.Controls.Invitations.InvitationsFiltersView, bool>
    {
        public InvitationsFiltersViewSlideInVisibilityTargetBinding(Views.Controls.Invitations.InvitationsFiltersView target)
            : base(target)
        {
            target.VisibilityChanged += VisibilityChanged;
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(Views.Controls.Invitations.InvitationsFiltersView target, bool value)
        {
            target?.ToggleMenu(value);
        }

        protected override void Dispose(bool isDisposing)
        {
            // Detaching stops the panel from holding a reference to this binding and calling into
            // it after disposal.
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
