// Stands in for MvvmCross's Android side: the base of the target bindings that set a value on an
// Android view (SetValueImpl), with the platform's globals at hand.
using MvvmCross.Binding.Bindings.Target;

namespace MvvmCross.Platforms.Android.Binding.Target
{
    public abstract class MvxAndroidTargetBinding : MvxConvertingTargetBinding
    {
        private IMvxAndroidGlobals _androidGlobals;

        protected MvxAndroidTargetBinding(object target) : base(target)
        {
        }

        protected IMvxAndroidGlobals AndroidGlobals => _androidGlobals ??= Mvx.IoCProvider.Resolve<IMvxAndroidGlobals>();
    }

    public abstract class MvxAndroidTargetBinding<TTarget, TValue> : MvxConvertingTargetBinding<TTarget, TValue> where TTarget : class
    {
        private IMvxAndroidGlobals _androidGlobals;

        protected MvxAndroidTargetBinding(TTarget target) : base(target)
        {
        }

        protected IMvxAndroidGlobals AndroidGlobals => _androidGlobals ??= Mvx.IoCProvider.Resolve<IMvxAndroidGlobals>();
    }
}
