/*
 * Base for media filters: a subclass lists the MIME types it constrains and implements Filter to
 * return an IncapableCause for an item. NeedFiltering tells a subclass whether an item matches any
 * of those types.
 */
using Android.Content;
using Android.Graphics;
using Android.Webkit;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity;
using Eltaria.Mobile.Common.Helpers;
using System.Collections.Generic;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Filter
{
    public abstract class BaseFilter
    {
        public const int MIN = 0;
        public const int MAX = int.MaxValue;
        public const int K = 1024;

        protected abstract List<MimeType> ConstraintTypes();

        public abstract IncapableCause Filter(Context context, IMediaPickerItem item);

        /// <summary>
        /// Stops at the first type that CheckType accepts through the context's content resolver;
        /// an empty ConstraintTypes list gives false.
        /// </summary>
        protected bool NeedFiltering(Context context, IMediaPickerItem item)
        {
            foreach (MimeType type in ConstraintTypes())
            {
                if (item.CheckType(type, context.ContentResolver))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
