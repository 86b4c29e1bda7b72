/*
 * Holds the media picker's configuration in one process-wide object. GetInstance creates it lazily
 * under a lock. GetCleanInstance resets that same object to defaults before returning it, so every
 * holder of the instance sees the reset. The query methods derive the selection mode and
 * single-type display from the stored limits and the MIME type set.
 */
using System.Collections.Generic;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Filter;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.ImageEngines;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Listener;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity
{
    public sealed class SelectionSpec
    {
        static readonly object Instancelock = new object();
        static SelectionSpec _instance;

        private SelectionSpec()
        {
        }

        public List<MimeType> MimeTypeSet { get; set; }

        public bool MediaTypeExclusive { get; set; }

        public bool ShowSingleMediaType { get; set; }

        public bool Countable { get; set; }

        public int MaxSelectable { get; set; }

        public int MinSelectable { get; set; }

        public int MaxImageSelectable { get; set; }

        public int MaxVideoSelectable { get; set; }

        public int MinImageSelectable { get; set; }

        public int MinVideoSelectable { get; set; }

        public bool Capture { get; set; }

        public CaptureStrategy CaptureStrategy { get; set; }

        public int SpanCount { get; set; }

        public int GridExpectedSize { get; set; }

        public float ThumbnailScale { get; set; }

        public bool IsInitialized { get; set; } = false;

        public IMediaOnSelectedListener OnSelectedListener { get; set; }

        public IMediaOnCheckedListener OnCheckedListener { get; set; }

        public int OriginalMaxSize { get; set; }

        public IImageEngine ImageEngine { get; set; }

        public List<BaseFilter> Filters { get; set; }

        public long MaxVideoSize { get; set; }

        /// <summary>
        /// Double-checked creation: the unlocked test skips the lock once the instance exists, and
        /// the second test inside the lock keeps two threads that both saw null from creating two
        /// instances.
        /// </summary>
        public static SelectionSpec GetInstance()
        {
            if (_instance == null)
            {
                lock (Instancelock)
                {
                    if (_instance == null)
                    {
                        _instance = new SelectionSpec();
                    }
                }
            }
            return _instance;
        }

        public static SelectionSpec GetCleanInstance()
        {
            var spec = GetInstance();
            spec.Reset();
            return spec;
        }

        /// <summary>
        /// Restores defaults and sets IsInitialized. OnSelectedListener, OnCheckedListener,
        /// ImageEngine and MaxVideoSize are not touched and keep their earlier values.
        /// </summary>
        void Reset()
        {
            MimeTypeSet = null;
            MediaTypeExclusive = true;
            ShowSingleMediaType = false;
            Countable = false;
            MaxSelectable = 1;
            MaxImageSelectable = 0;
            MaxVideoSelectable = 0;
            MinSelectable = 1;
            MinImageSelectable = 0;
            MinVideoSelectable = 0;
            Capture = false;
            CaptureStrategy = null;
            SpanCount = 3;
            GridExpectedSize = 0;
            ThumbnailScale = 0.5f;
            IsInitialized = true;
            OriginalMaxSize = int.MaxValue;
            Filters = null;
        }

        public bool SingleSelectionModeEnabled()
        {
            // True when Countable is false and either the overall limit is 1 or both the image and
            // video limits are 1. With the defaults (Countable false, MaxSelectable 1) it is true;
            // MaxSelectable 9 with image and video limits of 0 gives false.
            return !Countable && (MaxSelectable == 1 || (MaxImageSelectable == 1 && MaxVideoSelectable == 1));
        }

        public bool OnlyShowImages()
        {
            // MimeTypeSet is read only when ShowSingleMediaType is true, and it must then be
            // non-null, which Reset does not ensure. An empty set passes TrueForAll, so this
            // method and OnlyShowVideos both return true.
            return ShowSingleMediaType && MimeTypeSet.TrueForAll(m => !MimeType.IsVideo(m.ToString()));
        }

        public bool OnlyShowVideos()
        {
            return ShowSingleMediaType && MimeTypeSet.TrueForAll(m => !MimeType.IsImage(m.ToString()));
        }
    }
}
