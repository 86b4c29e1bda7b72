/*
 * Configures and launches a media selection screen and reads back what it returns. A MediaPicker
 * wraps the calling activity or fragment in weak references. Choose hands that picker to a
 * SelectionCreator, which fills the SelectionSpec returned by GetCleanInstance through chained
 * setters. ForResult then starts MediaPickerActivity with a request code. The intent carries no
 * extras, so the settings reach the screen only through that spec object; ObtainMediaPickerItems
 * and ObtainOriginalState read the selection and the original flag from the result intent, and
 * MimeType supplies type lists plus prefix checks on raw MIME strings.
 */
using System.Collections.Generic;
using System.Linq;

using Android.App;

using AndroidX.Fragment.App;

using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Filter;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.ImageEngines;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Listener;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Ui;

using Java.Lang.Ref;
using WeakReference = Java.Lang.Ref.WeakReference;

using Eltaria.Mobile.Common.Extensions;

using Boolean = System.Boolean;
using CaptureStrategy = Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity.CaptureStrategy;
using Exception = System.Exception;
using Fragment = AndroidX.Fragment.App.Fragment;
using Intent = Android.Content.Intent;
using LocalMediaPickerItem = Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity.LocalMediaPickerItem;
using MimeType = Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.MimeType;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker
{
    public class MediaPicker
    {
        /// <summary>
        /// Weak references keep the picker from holding the screen alive; once it is collected,
        /// Activity reads null and ForResult does nothing.
        /// </summary>
        private readonly WeakReference _context;
        private readonly WeakReference _fragment;

        private MediaPicker(Activity activity, Fragment fragment = null)
        {
            _context = new WeakReference(activity);
            // For a picker built from an activity alone this wraps null, so Fragment reads null
            // and ForResult launches from the activity.
            _fragment = new WeakReference(fragment);
        }

        public Activity Activity => _context?.Get() as Activity;
        public Fragment Fragment => _fragment?.Get() as Fragment;

        /// <summary>
        /// Takes the host activity from the fragment; a fragment not yet attached gives null here,
        /// and ForResult later returns without launching.
        /// </summary>
        private MediaPicker(Fragment fragment) : this(fragment.Activity, fragment)
        {
        }

        public static MediaPicker From(Activity activity)
        {
            return new MediaPicker(activity);
        }

        public static MediaPicker From(Fragment fragment)
        {
            return new MediaPicker(fragment);
        }

        /// <summary>
        /// Expects the result intent to hold the selection list under this key; Cast throws if any
        /// element is not a LocalMediaPickerItem.
        /// </summary>
        public static List<LocalMediaPickerItem> ObtainMediaPickerItems(Intent data) =>
            data.GetParcelableArrayListExtra("extra_result_selection").Cast<LocalMediaPickerItem>()
                .ToList();

        /// <summary>
        /// Reads false when the result intent lacks the flag.
        /// </summary>
        public static Boolean ObtainOriginalState(Intent data) =>
            data.GetBooleanExtra("extra_result_original_enable", false);

        /// <summary>
        /// Defaults to exclusive media types.
        /// </summary>
        public SelectionCreator Choose(List<MimeType> mimeTypes)
        {
            return Choose(mimeTypes, true);
        }

        public SelectionCreator Choose(List<MimeType> mimeTypes, bool mediaTypeExclusive)
        {
            return new SelectionCreator(this, mimeTypes, mediaTypeExclusive);
        }
    }

    /// <summary>
    /// Pairs a MIME type string with the file extensions it covers; the constructor is private, so
    /// instances come only from the static factories.
    /// </summary>
    public class MimeType
    {
        private readonly string _mimeTypeName;

        public List<string> Extensions { get; set; }

        private MimeType(string mimeTypeName, List<string> extensions)
        {
            _mimeTypeName = mimeTypeName;
            Extensions = extensions;
        }

        /// <summary>
        /// Gives the bare MIME string, e.g. "image/jpeg" for Jpeg().
        /// </summary>
        public override string ToString()
        {
            return _mimeTypeName;
        }

        /// <summary>
        /// Classifies by prefix only, so "image/png" and "image/gif" both count; null or blank
        /// input gives false.
        /// </summary>
        public static Boolean IsImage(string mimeType)
        {
            if (mimeType.IsNullOrWhiteSpace())
            {
                return false;
            }

            return mimeType.StartsWith("image");
        }

        public static Boolean IsVideo(string mimeType)
        {
            if (mimeType.IsNullOrWhiteSpace())
            {
                return false;
            }

            return mimeType.StartsWith("video");
        }

        public static Boolean IsGif(string mimeType)
        {
            if (mimeType.IsNullOrWhiteSpace())
            {
                return false;
            }

            return mimeType.StartsWith("image/gif");
        }

        /// <summary>
        /// Covers JPEG and PNG only, so GIF, BMP and WebP must be added by hand. Each call builds
        /// new instances, and since Equals is not overridden, two Jpeg() results compare unequal.
        /// </summary>
        public static List<MimeType> OfImage()
        {
            return new List<MimeType> { Jpeg(), Png() };
        }

        /// <summary>
        /// MPEG, MP4, Matroska and AVI; the remaining video factories are opt-in.
        /// </summary>
        public static List<MimeType> OfVideo()
        {
            return new List<MimeType> { Mpeg(), Mp4(), Mkv(), Avi() };
        }

        public static MimeType Jpeg()
        {
            return new MimeType("image/jpeg", new List<string> { "jpg", "jpeg" });
        }

        public static MimeType Png()
        {
            return new MimeType("image/png", new List<string> { "png" });
        }

        public static MimeType Gif()
        {
            return new MimeType("image/gif", new List<string> { "gif" });
        }

        public static MimeType Bmp()
        {
            return new MimeType("image/x-ms-bmp", new List<string> { "bmp" });
        }

        public static MimeType Webp()
        {
            return new MimeType("image/webp", new List<string> { "webp" });
        }

        public static MimeType Mpeg()
        {
            return new MimeType("video/mpeg", new List<string> { "mpg", "mpeg" });
        }

        public static MimeType Mp4()
        {
            return new MimeType("video/mp4", new List<string> { "mp4", "m4v" });
        }

        public static MimeType Quicktime()
        {
            return new MimeType("video/quicktime", new List<string> { "mov" });
        }

        public static MimeType Threegpp()
        {
            return new MimeType("video/3gpp", new List<string> { "3gp", "3gpp" });
        }

        public static MimeType Threegpp2()
        {
            return new MimeType("video/3gpp2", new List<string> { "3g2", "3gpp2" });
        }

        public static MimeType Mkv()
        {
            return new MimeType("video/x-matroska", new List<string> { "mkv" });
        }

        public static MimeType Webm()
        {
            return new MimeType("video/webm", new List<string> { "webm" });
        }

        public static MimeType Ts()
        {
            return new MimeType("video/mp2ts", new List<string> { "ts" });
        }

        public static MimeType Avi()
        {
            return new MimeType("video/avi", new List<string> { "avi" });
        }
    }

    /// <summary>
    /// Fluent builder over one SelectionSpec: each setter writes straight into it and returns this,
    /// so calls chain and a later call to the same setter overwrites an earlier one.
    /// </summary>
    public class SelectionCreator
    {
        private readonly MediaPicker _mediaPicker;
        private readonly SelectionSpec _selectionSpec;

        public SelectionCreator(MediaPicker matisse, List<MimeType> mimeTypes, Boolean mediaTypeExclusive)
        {
            _mediaPicker = matisse;
            _selectionSpec = SelectionSpec.GetCleanInstance();
            _selectionSpec.MimeTypeSet = mimeTypes;
            _selectionSpec.MediaTypeExclusive = mediaTypeExclusive;
        }

        /// <summary>
        /// Leaves the picker reference unset; the collected settings are reached through Build.
        /// </summary>
        public SelectionCreator(List<MimeType> mimeTypes, Boolean mediaTypeExclusive)
        {
            _selectionSpec = SelectionSpec.GetCleanInstance();
            _selectionSpec.MimeTypeSet = mimeTypes;
            _selectionSpec.MediaTypeExclusive = mediaTypeExclusive;
        }

        public SelectionCreator ShowSingleMediaType(Boolean showSingleMediaType)
        {
            _selectionSpec.ShowSingleMediaType = showSingleMediaType;
            return this;
        }

        public SelectionCreator Countable(Boolean countable)
        {
            _selectionSpec.Countable = countable;
            return this;
        }

        /// <summary>
        /// Rejects values below 1 and refuses once positive per-type limits exist. Order matters:
        /// MaxSelectablePerMediaType(5, 1) then MaxSelectable(9) throws, while MaxSelectable(9)
        /// then MaxSelectablePerMediaType(5, 1) leaves MaxSelectable at -1.
        /// </summary>
        public SelectionCreator MaxSelectable(int maxSelectable)
        {
            if (maxSelectable < 1)
            {
                throw new System.Exception("maxSelectable must be greater than or equal to one");
            }

            if (_selectionSpec.MaxImageSelectable > 0 || _selectionSpec.MaxVideoSelectable > 0)
            {
                throw new System.Exception("already set maxImageSelectable and maxVideoSelectable");
            }

            _selectionSpec.MaxSelectable = maxSelectable;
            return this;
        }

        /// <summary>
        /// Zero is allowed. The guard trips only on positive per-type minimums, so
        /// MinSelectablePerMediaType(0, 0) followed by MinSelectable(2) succeeds and replaces the
        /// -1 with 2.
        /// </summary>
        public SelectionCreator MinSelectable(int minSelectable)
        {
            if (minSelectable < 0)
            {
                throw new System.Exception("minSelectable must be greater than or equal to zero");
            }

            if (_selectionSpec.MinImageSelectable > 0 || _selectionSpec.MinVideoSelectable > 0)
            {
                throw new System.Exception("already set MinImageSelectable and MinVideoSelectable");
            }

            _selectionSpec.MinSelectable = minSelectable;
            return this;
        }

        public SelectionCreator MaxSelectablePerMediaType(int maxImageSelectable, int maxVideoSelectable)
        {
            if (maxImageSelectable < 1 || maxVideoSelectable < 1)
            {
                throw new System.Exception("max selectable must be greater than or equal to one");
            }

            // -1 marks the overall limit as replaced by the two per-type limits.
            _selectionSpec.MaxSelectable = -1;
            _selectionSpec.MaxImageSelectable = maxImageSelectable;
            _selectionSpec.MaxVideoSelectable = maxVideoSelectable;
            return this;
        }

        public SelectionCreator MinSelectablePerMediaType(int minImageSelectable, int minVideoSelectable)
        {
            if (minImageSelectable < 0 || minVideoSelectable < 0)
            {
                throw new System.Exception("min selectable must be greater than or equal to zero");
            }

            // -1 marks the overall minimum as replaced by the per-type minimums.
            _selectionSpec.MinSelectable = -1;
            _selectionSpec.MinImageSelectable = minImageSelectable;
            _selectionSpec.MinVideoSelectable = minVideoSelectable;
            return this;
        }

        /// <summary>
        /// The list is created before the null check, so passing null leaves an empty Filters list
        /// behind and then throws. Repeated calls accumulate filters.
        /// </summary>
        public SelectionCreator AddFilter(BaseFilter filter)
        {
            if (_selectionSpec.Filters == null)
            {
                _selectionSpec.Filters = new List<BaseFilter>();
            }

            if (filter == null)
            {
                throw new System.Exception("filter cannot be null");
            }

            _selectionSpec.Filters.Add(filter);
            return this;
        }

        public SelectionCreator Capture(Boolean enable)
        {
            _selectionSpec.Capture = enable;
            return this;
        }

        public SelectionCreator CaptureStrategy(CaptureStrategy captureStrategy)
        {
            _selectionSpec.CaptureStrategy = captureStrategy;
            return this;
        }

        /// <summary>
        /// Values below 1 throw.
        /// </summary>
        public SelectionCreator SpanCount(int spanCount)
        {
            if (spanCount < 1)
            {
                throw new System.Exception("spanCount cannot be less than 1");
            }

            _selectionSpec.SpanCount = spanCount;
            return this;
        }

        public SelectionCreator MaxVideoSize(long size)
        {
            _selectionSpec.MaxVideoSize = size;
            return this;
        }

        public SelectionCreator GridExpectedSize(int size)
        {
            _selectionSpec.GridExpectedSize = size;
            return this;
        }

        /// <summary>
        /// Range is (0, 1]: 0.5 and 1 pass, while 0 and 1.5 throw.
        /// </summary>
        public SelectionCreator ThumbnailScale(float scale)
        {
            if (scale <= 0f || scale > 1f)
            {
                throw new System.Exception("Thumbnail scale must be between (0.0, 1.0]");
            }

            _selectionSpec.ThumbnailScale = scale;
            return this;
        }

        public SelectionCreator ImageEngine(IImageEngine imageEngine)
        {
            _selectionSpec.ImageEngine = imageEngine;
            return this;
        }

        public SelectionCreator SetOnSelectedListener(IMediaOnSelectedListener listener)
        {
            _selectionSpec.OnSelectedListener = listener;
            return this;
        }

        public SelectionCreator SetOnCheckedListener(IMediaOnCheckedListener listener)
        {
            _selectionSpec.OnCheckedListener = listener;
            return this;
        }

        /// <summary>
        /// Returns silently when the activity is gone or was never attached. Launching through a
        /// still-referenced fragment routes the result to that fragment's OnActivityResult;
        /// otherwise the activity receives it.
        /// </summary>
        public void ForResult(int requestCode)
        {
            var activity = _mediaPicker.Activity;

            if (activity == null)
            {
                return;
            }

            var intent = new Intent(activity, typeof(MediaPickerActivity));

            var fragment = _mediaPicker.Fragment;

            if (fragment != null)
            {
                fragment.StartActivityForResult(intent, requestCode);
            }
            else
            {
                activity.StartActivityForResult(intent, requestCode);
            }
        }

        /// <summary>
        /// Returns the same spec instance the setters mutate, not a copy, so later setter calls
        /// still change it.
        /// </summary>
        public SelectionSpec Build()
        {
            return _selectionSpec;
        }
    }
}
