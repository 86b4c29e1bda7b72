// Stands in for MvvmCross: marks a view member the platform sets to null once its bindings are cleared.
using System;

namespace MvvmCross.Binding.Attributes
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class MvxSetToNullAfterBindingAttribute : Attribute
    {
    }
}
