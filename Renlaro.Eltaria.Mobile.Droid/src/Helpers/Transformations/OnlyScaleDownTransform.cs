/*
 * A Glide FitCenter that only shrinks images: a bitmap larger than OutWidth or OutHeight is fitted
 * into that size, and a smaller one is returned untouched. The disk cache key, Equals and
 * GetHashCode all depend on OutWidth and OutHeight, so two instances with the same size count as
 * the same transformation.
 */
using System;
using System.Text;
using Android.Graphics;
using Bumptech.Glide.Load.Engine.BitmapRecycle;
using Bumptech.Glide.Load.Resource.Bitmap;
using Java.Lang;
using Java.Security;
using Java.Util;
using Exception = System.Exception;
using Math = System.Math;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Transformations
{
    public class OnlyScaleDownTransform : FitCenter
    {
        public OnlyScaleDownTransform(int outWidth, int outHeight)
        {
            OutWidth = outWidth;
            OutHeight = outHeight;
        }

        public int OutWidth { get; set; }
        public int OutHeight { get; set; }

        private static readonly string Id = "renlaro.eltaria.mobile.droid.helpers.transformations.OnlyScaleDownTransform";

        public override void UpdateDiskCacheKey(MessageDigest p1)
        {
            // The fixed Id comes first and both sizes follow, so a size change produces a
            // different disk key. BitConverter writes the bytes in the machine's byte order.
            p1.Update(Encoding.Default.GetBytes(Id));
            p1.Update(BitConverter.GetBytes(OutWidth));
            p1.Update(BitConverter.GetBytes(OutHeight));
        }

        protected override Bitmap Transform(IBitmapPool p0, Bitmap p1, int p2, int p3)
        {
            // The requested p2 and p3 are ignored in favour of OutWidth and OutHeight. With
            // 100x100, a 200x50 bitmap is fitted, but an 80x80 one comes back as is.
            if (p1.Height > OutHeight || p1.Width > OutWidth)
            {
                return base.Transform(p0, p1, OutWidth, OutHeight);
            }

            return p1;
        }

        public override bool Equals(Java.Lang.Object obj)
        {
            if (obj is OnlyScaleDownTransform transformation
                && transformation.OutHeight == OutHeight
                && transformation.OutWidth == OutWidth)
            {
                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Both sizes use the same multiplier, so 100x200 and 200x100 give the same hash, and
            // only Equals tells them apart.
            return Id.GetHashCode() + OutWidth * 31 + OutHeight * 31;
        }
    }
}
