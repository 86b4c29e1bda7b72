// Stands in for MvvmCross's Android side (DroidX RecyclerView): the template selector a recycler
// view's attributes name ("MvxTemplateSelector": an assembly-qualified type name of a selector with a
// parameterless constructor), else the default selector of its item template.
using System;
using Android.Content;
using Android.Util;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.Views;

namespace MvvmCross.DroidX.RecyclerView.AttributeHelpers
{
    public static class MvxRecyclerViewAttributeExtensions
    {
        public const string TemplateSelectorAttributeName = "MvxTemplateSelector";

        public static IMvxTemplateSelector BuildItemTemplateSelector(this Context context, IAttributeSet attrs, int itemTemplateId)
        {
            var typeName = MvxAttributeHelpers.ReadAttributeValue(attrs, TemplateSelectorAttributeName);
            if (string.IsNullOrEmpty(typeName))
                return new MvxDefaultTemplateSelector(itemTemplateId);
            var type = Type.GetType(typeName)
                ?? throw new InvalidOperationException($"Template selector type {typeName} not found");
            if (!typeof(IMvxTemplateSelector).IsAssignableFrom(type))
                throw new InvalidOperationException($"{type.FullName} is not an {nameof(IMvxTemplateSelector)}");
            var selector = (IMvxTemplateSelector)Activator.CreateInstance(type);
            selector.ItemTemplateId = itemTemplateId;
            return selector;
        }
    }
}
