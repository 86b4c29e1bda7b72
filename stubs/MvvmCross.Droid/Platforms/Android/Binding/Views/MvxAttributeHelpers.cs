// Stands in for MvvmCross's Android side: reading MvvmCross's attributes from a view's attribute set
// (with no layout files here, from whatever attribute set a host builds the view with).
// "MvxItemTemplate" names the item layout: "@layout/name" (looked up in the app's Resource.Layout)
// or a resource id.
using System;
using System.Globalization;
using System.Reflection;
using Android.Content;
using Android.Util;
using MvvmCross.Platforms.Android.Binding.ResourceHelpers;

namespace MvvmCross.Platforms.Android.Binding.Views
{
    public static class MvxAttributeHelpers
    {
        public const string ItemTemplateAttributeName = "MvxItemTemplate";

        public static int ReadListItemTemplateId(Context context, IAttributeSet attrs) => ReadResourceId(ReadAttributeValue(attrs, ItemTemplateAttributeName));

        /// <summary>The value of the attribute of that name (with or without a namespace prefix); null if absent.</summary>
        public static string ReadAttributeValue(IAttributeSet attrs, string name)
        {
            if (attrs == null)
                return null;
            for (var i = 0; i < attrs.AttributeCount; i++)
            {
                var attributeName = attrs.GetAttributeName(i);
                if (attributeName == name || (attributeName?.EndsWith(":" + name, StringComparison.Ordinal) ?? false))
                    return attrs.GetAttributeValue(i);
            }
            return null;
        }

        /// <summary>"@type/name" through the app's Resource class, "@123" or "123" as it is; 0 when unknown.</summary>
        public static int ReadResourceId(string value)
        {
            if (string.IsNullOrEmpty(value))
                return 0;
            var text = value.TrimStart('@');
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var id))
                return id;
            var parts = text.Split('/');
            if (parts.Length != 2 || !Mvx.IoCProvider.TryResolve<IMvxAppResourceTypeFinder>(out var finder))
                return 0;
            var kind = parts[0].Length == 0 ? parts[0] : char.ToUpperInvariant(parts[0][0]) + parts[0].Substring(1);
            var field = finder.Find().GetNestedType(kind)?.GetField(parts[1], BindingFlags.Public | BindingFlags.Static);
            return field?.GetValue(null) is int resourceId ? resourceId : 0;
        }
    }
}
