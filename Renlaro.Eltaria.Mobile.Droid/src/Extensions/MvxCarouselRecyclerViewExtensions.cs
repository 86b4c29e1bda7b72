/*
 * Reads the custom XML attributes of MvxCarouselRecyclerView (page duration, page indicator, auto
 * scroll and the popup flag) from a view's attribute set. The styleable ids are not referenced
 * directly. On the first read, they are fetched by reflection from the Styleable type nested in
 * the resource class that AndroidService finds, then cached in static properties shared by every
 * read method. Each reader obtains a TypedArray for the group, scans only the attributes actually
 * set, and recycles the array.
 */
using System.Reflection;
using Android.Content;
using Android.Util;
using Renlaro.Eltaria.Mobile.Droid;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel;
using Eltaria.Mobile.Droid.Services;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class MvxCarouselRecyclerViewExtensions
    {
		static bool areBindingResourcesInitialized;

		static int[] MvxCarouselRecyclerViewGroupId { get; set; }
		static int MvxCarouselRecyclerViewPageDuration { get; set; }
		static int MvxCarouselRecyclerViewShouldDisplayPageIndicator { get; set; }
		static int MvxCarouselRecyclerViewShouldAutoScroll { get; set; }
        static int MvxCarouselRecyclerViewIsWhatsUpPopup { get; set; }

        /// <summary>
        /// The flag is set before reflecting, so this runs at most once. If a lookup throws, later
        /// calls do not retry, and the ids keep their defaults (a null array and 0 indices).
        /// </summary>
        static void TryInitializeBindingResourcePaths()
		{
			// Avoid re-reflecting
			if (areBindingResourcesInitialized) return;
			areBindingResourcesInitialized = true;

			// Reflect and store the styleable attribute ids
			var t = AndroidService.Instance.ResourceTypeFinder.Find().GetNestedType("Styleable");

            // The int[] lists the attribute resource ids of the group. The other properties are
            // indices into it, which is the form TypedArray.GetIndex returns.
            MvxCarouselRecyclerViewGroupId = (int[])(t.GetField("MvxCarouselRecyclerView").GetValue(null));
			MvxCarouselRecyclerViewPageDuration = (int)(t.GetField("MvxCarouselRecyclerView_PageDuration").GetValue(null));
			MvxCarouselRecyclerViewShouldDisplayPageIndicator = (int)(t.GetField("MvxCarouselRecyclerView_ShouldDisplayPageIndicator").GetValue(null));
			MvxCarouselRecyclerViewShouldAutoScroll = (int)(t.GetField("MvxCarouselRecyclerView_ShouldAutoScroll").GetValue(null));
            MvxCarouselRecyclerViewIsWhatsUpPopup = (int)(t.GetField("MvxCarouselRecyclerView_IsWhatsUpPopup").GetValue(null));
        }

		public static int ReadCarouselRecyclerViewPageDuration(this MvxCarouselRecyclerView carouselView, Context context, IAttributeSet attrs)
		{
			TryInitializeBindingResourcePaths();

			Android.Content.Res.TypedArray abind = null;
			// 8000 is returned when the attribute is absent from the XML, and the same value is
			// the fallback passed to GetInt.
			var pageDuration = 8000;
			try
			{
				abind = context.ObtainStyledAttributes(attrs, MvxCarouselRecyclerViewGroupId);
				var n = abind.IndexCount;
				// IndexCount covers only the attributes present in the XML, so an unset attribute
				// never matches and the default stands.
				for (var j = 0; j < n; ++j)
				{
					var attr = abind.GetIndex(j);
					if (attr == MvxCarouselRecyclerViewPageDuration)
					{
						pageDuration = abind.GetInt(attr, 8000);
					}
				}
			}
			finally
			{
				// Recycling in finally returns the TypedArray to the framework even if reading
				// throws; the array must not be used afterwards.
				if (abind != null)
					abind.Recycle();
			}

			return pageDuration;
		}


		public static bool ReadCarouselRecyclerViewShouldDisplayPageIndicator(this MvxCarouselRecyclerView carouselView, Context context, IAttributeSet attrs)
		{
			TryInitializeBindingResourcePaths();

			Android.Content.Res.TypedArray abind = null;
			var shouldDisplayPageIndicator = false;
			try
			{
				abind = context.ObtainStyledAttributes(attrs, MvxCarouselRecyclerViewGroupId);
				var n = abind.IndexCount;
				for (var j = 0; j < n; ++j)
				{
					var attr = abind.GetIndex(j);
					if (attr == MvxCarouselRecyclerViewShouldDisplayPageIndicator)
					{
						shouldDisplayPageIndicator = abind.GetBoolean(attr, false);
					}
				}
			}
			finally
			{
				if (abind != null)
					abind.Recycle();
			}

			return shouldDisplayPageIndicator;
		}


		public static bool ReadCarouselRecyclerViewShouldAutoScroll(this MvxCarouselRecyclerView carouselView, Context context, IAttributeSet attrs)
		{
			TryInitializeBindingResourcePaths();

			Android.Content.Res.TypedArray abind = null;
			var shouldAutoScroll = false;
			try
			{
				abind = context.ObtainStyledAttributes(attrs, MvxCarouselRecyclerViewGroupId);
				var n = abind.IndexCount;
				for (var j = 0; j < n; ++j)
				{
					var attr = abind.GetIndex(j);
					if (attr == MvxCarouselRecyclerViewShouldAutoScroll)
					{
						shouldAutoScroll = abind.GetBoolean(attr, false);
					}
				}
			}
			finally
			{
				if (abind != null)
					abind.Recycle();
			}

			return shouldAutoScroll;
		}

        /// <summary>
        /// Same pattern as the other readers, for the IsWhatsUpPopup attribute. Each reader obtains
        /// its own TypedArray, so reading all four attributes scans the attribute set four times.
        /// </summary>
        public static bool ReadCarouselRecyclerViewIsWhatsUpPopup(this MvxCarouselRecyclerView carouselView, Context context, IAttributeSet attrs)
        {
            TryInitializeBindingResourcePaths();

            Android.Content.Res.TypedArray abind = null;
            var isWhatsUpPopup = false;
            try
            {
                abind = context.ObtainStyledAttributes(attrs, MvxCarouselRecyclerViewGroupId);
                var n = abind.IndexCount;
                for (var j = 0; j < n; ++j)
                {
                    var attr = abind.GetIndex(j);
                    if (attr == MvxCarouselRecyclerViewIsWhatsUpPopup)
                    {
                        isWhatsUpPopup = abind.GetBoolean(attr, false);
                    }
                }
            }
            finally
            {
                if (abind != null)
                    abind.Recycle();
            }

            return isWhatsUpPopup;
        }
    }
}
