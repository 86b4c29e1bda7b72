/*
 * Reads the MvxHeaderTemplate attribute of a sectioned recycler view from its XML attributes. It
 * finds the styleable array and index it needs by reflection on the Styleable class nested in the
 * resource type that AndroidService locates. That lookup runs once, on the first call to
 * ReadHeaderTemplateId, and every later call reuses the values stored in the static properties.
 */
using System;
using System.Reflection;
using Android.Content;
using Android.Util;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView;
using MvvmCross.DroidX.RecyclerView;
using Serilog;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.Extensions
{
    public static class MvxSectionedRecyclerViewExtensions
    {
        /// <summary>
        /// The flag is set before the reflection runs, so a lookup that throws is not retried, and
        /// later calls read the properties as they were left.
        /// </summary>
        private static bool areBindingResourcesInitialized = false;

        /// <summary>
        /// Attribute ids of the MvxSectionedRecyclerView styleable, passed to
        /// ObtainStyledAttributes.
        /// </summary>
        private static int[] MvxSectionedRecyclerViewGroupId { get; set; }
        
        /// <summary>
        /// Index of MvxHeaderTemplate within that array, compared with the indices the typed array
        /// reports.
        /// </summary>
        private static int MvxSectionedRecyclerViewMvxHeaderTemplate { get; set; }
        
        private static void TryInitializeBindingResourcePaths()
        {
            if (areBindingResourcesInitialized)
            {
                return;
            }
            areBindingResourcesInitialized = true;
            
            Type styleable = AndroidService.Instance.ResourceTypeFinder.Find().GetNestedType("Styleable");
            
            FieldInfo mvxSectionedRecyclerViewField = styleable.GetField("MvxSectionedRecyclerView");
            MvxSectionedRecyclerViewGroupId = (int[])mvxSectionedRecyclerViewField.GetValue(null);
            
            FieldInfo templateField = styleable.GetField("MvxSectionedRecyclerView_MvxHeaderTemplate");
            MvxSectionedRecyclerViewMvxHeaderTemplate = (int) templateField.GetValue(null);
        }
        
        public static int ReadHeaderTemplateId(this MvxSectionedRecyclerView sectionedRecyclerView, Context context, IAttributeSet attrs)
        {
            TryInitializeBindingResourcePaths();

            // IndexCount and GetIndex visit only attributes actually set, so a missing header
            // template falls through to 0.
            var attributes = context.ObtainStyledAttributes(attrs, MvxSectionedRecyclerViewGroupId);
            try
            {
                var attributeCount = attributes.IndexCount;
                for (int index = 0; index < attributeCount; index++)
                {
                    var attributeIndex = attributes.GetIndex(index);
                    if (attributeIndex == MvxSectionedRecyclerViewMvxHeaderTemplate)
                    {
                        // This also returns 0 when the attribute is present but is not a resource
                        // reference.
                        return attributes.GetResourceId(attributeIndex, 0);
                    }
                }

                return 0;
            }
            finally
            {
                // Runs on both the early return and the fall-through return, so the typed array is
                // recycled either way.
                attributes.Recycle();
            }
        }
    }
}
