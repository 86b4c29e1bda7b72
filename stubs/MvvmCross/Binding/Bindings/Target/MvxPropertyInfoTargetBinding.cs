// Stands in for MvvmCross: a target binding that sets a plain property of the target object.
using System;
using System.Reflection;

namespace MvvmCross.Binding.Bindings.Target
{
    public class MvxPropertyInfoTargetBinding : MvxConvertingTargetBinding
    {
        public MvxPropertyInfoTargetBinding(object target, PropertyInfo targetPropertyInfo) : base(target)
        {
            TargetPropertyInfo = targetPropertyInfo;
        }

        protected PropertyInfo TargetPropertyInfo { get; }

        public override Type TargetValueType => TargetPropertyInfo.PropertyType;

        protected override void SetValueImpl(object target, object value) => TargetPropertyInfo.SetValue(target, value);
    }

    public class MvxPropertyInfoTargetBinding<TView> : MvxPropertyInfoTargetBinding where TView : class
    {
        public MvxPropertyInfoTargetBinding(object target, PropertyInfo targetPropertyInfo) : base(target, targetPropertyInfo) { }

        protected TView View => Target as TView;
    }
}
