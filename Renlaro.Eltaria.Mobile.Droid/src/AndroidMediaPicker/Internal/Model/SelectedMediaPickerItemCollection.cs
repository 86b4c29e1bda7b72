/*
 * Keeps the user's ordered selection of picker items together with a bit-flag collection type:
 * undefined, image, video, or both bits set for mixed. OnCreate must run before most members,
 * because they use the item list directly and it is only created there or in
 * SetSelectedUploadViewModels. The selection is stored in a Bundle under two keys. Instance-state
 * saving and GetDataWithBundle write the same two keys, so OnCreate can read either bundle back.
 * Before Add, callers ask IsAcceptable, which reads limits from the SelectionSpec singleton; Add
 * and Remove keep the type in step, and the As* methods turn the list into URIs, paths, copies or
 * upload view models.
 */
using System.Linq;
using System.Collections.Generic;
using Android.Content;
using Android.Net;
using Uri = Android.Net.Uri;
using Android.OS;
using Java.Lang;
using Exception = Java.Lang.Exception;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Utils;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Upload;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Model
{
    /// <summary>
    /// Holds the user's current selection in order, plus a bit flag for which media kinds it
    /// contains.
    /// </summary>
    public class SelectedMediaPickerItemCollection
    {
        /// <summary>
        /// These two keys are shared by OnCreate, OnSaveInstanceState and GetDataWithBundle, so
        /// renaming one breaks reading back any bundle written with the old name.
        /// </summary>
        public const string StateSelection = "state_selection";
        public const string StateCollectionType = "state_collection_type";
        public const int CollectionUndefined = 0;
        public const int CollectionImage = 1 << 0;
        public const int CollectionVideo = 1 << 1;
        /// <summary>
        /// Image and video are separate bits, so mixed is 3, both bits set.
        /// </summary>
        public const int CollectionMixed = CollectionImage | CollectionVideo;

        /// <summary>
        /// Used only to resolve file paths and to run the per-item metadata check in IsAcceptable.
        /// </summary>
        readonly Context _context;
        /// <summary>
        /// Starts as 0, which is CollectionUndefined, until Add, Remove, Overwrite or a restored
        /// bundle sets it.
        /// </summary>
        int _collectionType;
        /// <summary>
        /// Stays null until OnCreate or SetSelectedUploadViewModels creates it; only IsEmpty and
        /// SetSelectedUploadViewModels guard against that.
        /// </summary>
        List<IMediaPickerItem> _items;

        /// <summary>
        /// The constructor only stores the context; the list is created later by OnCreate.
        /// </summary>
        public SelectedMediaPickerItemCollection(Context context)
        {
            _context = context;
        }


        /// <summary>
        /// A null bundle means a fresh start with an empty list, while a saved bundle restores both
        /// the items and the type.
        /// </summary>
        public void OnCreate(Bundle bundle)
        {
            if (bundle == null)
            {
                _items = new List<IMediaPickerItem>();
            }
            else
            {
                // Restoring from a bundle also restores the collection type; without a bundle the
                // type stays undefined.
                var s = bundle.GetParcelableArrayList(StateSelection).Cast<IMediaPickerItem>().ToList();
                // Copying into a new list means later edits do not reach the sequence read from
                // the bundle.
                _items = new List<IMediaPickerItem>(s);
                // If the key is missing, the type falls back to undefined even when items were
                // restored.
                _collectionType = bundle.GetInt(StateCollectionType, CollectionUndefined);
            }
        }

        /// <summary>
        /// Adds without type checks or updating the collection type.
        /// </summary>
        public void SetDefaultSelection(List<IMediaPickerItem> uris)
        {
            // Needs OnCreate to have run first; duplicates are appended as given.
            _items.AddRange(uris);
        }

        public void OnSaveInstanceState(Bundle outState)
        {
            // Cast to IParcelable throws InvalidCastException during ToList if any item does not
            // implement IParcelable.
            outState.PutParcelableArrayList(StateSelection, _items.Cast<IParcelable>().ToList());
            outState.PutInt(StateCollectionType, _collectionType);
        }

        public Bundle GetDataWithBundle()
        {
            // A new bundle is built on each call, in the same shape OnCreate reads, so another
            // screen can restore this selection from it.
            Bundle bundle = new Bundle();
            bundle.PutParcelableArrayList(StateSelection, _items.Cast<IParcelable>().ToList());
            bundle.PutInt(StateCollectionType, _collectionType);
            return bundle;
        }

        public void Add(IMediaPickerItem item)
        {
            // The conflict is judged against the type before this item is counted.
            if (TypeConflict(item))
            {
                // Callers are expected to check IsAcceptable or TypeConflict first; this throws
                // only when exclusivity is on.
                throw new Exception("Can't select images and videos at the same time.");
            }
            // No duplicate or limit check happens here; the limits are only enforced through
            // IsAcceptable.
            _items.Add(item);
            // An item that is neither image nor video leaves the type unchanged.
            switch (_collectionType)
            {
                // Example trace: the first item is an image, so the type becomes 1; a later video
                // moves case 1 to 3, mixed.
                case CollectionUndefined:
                    if (item.IsImage())
                    {
                        _collectionType = CollectionImage;
                    }
                    else if (item.IsVideo())
                    {
                        _collectionType = CollectionVideo;
                    }
                    break;
                // There is no case for mixed, so once the type is 3, further adds leave it at 3.
                case CollectionImage:
                    if (item.IsVideo())
                    {
                        _collectionType = CollectionMixed;
                    }
                    break;
                case CollectionVideo:
                    if (item.IsImage())
                    {
                        _collectionType = CollectionMixed;
                    }
                    break;
            }
        }

        public bool Remove(IMediaPickerItem item)
        {
            // Matches by IsSameAs, not reference, so an equal item from another cursor row is
            // still removed.
            var i = _items.Find(j => j.IsSameAs(item));
            // If no item matches, Find yields null, Remove returns false, and the type is left
            // unchanged.
            var removed = _items.Remove(i);
            if (removed)
            {
                // Emptying the selection resets the type, so the next Add starts again from
                // undefined.
                if (_items.Count == 0)
                {
                    _collectionType = CollectionUndefined;
                }
                else
                {
                    // Only a mixed type can change after removing one item; a single-kind
                    // selection stays that kind.
                    if (_collectionType == CollectionMixed)
                    {
                        RefineCollectionType();
                    }
                }
            }
            return removed;
        }

        /// <summary>
        /// Replaces the whole selection at once, for example when a result comes back from another
        /// screen with its own type.
        /// </summary>
        public void Overwrite(List<IMediaPickerItem> items, int collectionType)
        {
            if (items.Count == 0)
            {
                _collectionType = CollectionUndefined;
            }
            else
            {
                // The caller's type is trusted as given for a non-empty list.
                _collectionType = collectionType;
            }
            // Clearing before copying means the argument must not be the list from AsList:
            // clearing that list empties the source as well, and the selection ends up empty.
            _items.Clear();
            _items.AddRange(items);
        }

        public List<IMediaPickerItem> AsList()
        {
            // Returns the live list, so changes by the caller change the selection.
            return _items;
        }

        /// <summary>
        /// Gives one Uri per item, in selection order.
        /// </summary>
        public List<Uri> AsListOfUri()
        {
            var result = new List<Uri>();

            foreach (var ai in _items)
            {
                result.Add(ai.GetUri());
            }

            return result;
        }

        /// <summary>
        /// Each entry is whatever PathUtils resolves for the item's Uri, kept in selection order.
        /// </summary>
        public List<string> AsListOfString()
        {
            var result = new List<string>();

            foreach (var item in _items)
            {
                result.Add(PathUtils.GetPath(_context, item.GetUri()));
            }
            return result;
        }

        /// <summary>
        /// A shallow copy: the items are shared, but adding to or removing from the result does not
        /// change the selection, unlike AsList.
        /// </summary>
        public List<IMediaPickerItem> AsAlbums()
        {
            var result = new List<IMediaPickerItem>(_items);
            return result;
        }

        /// <summary>
        /// Builds one upload model per selected ParcelableAvailableMedia, with the original media
        /// style and the item's Uri as a string.
        /// </summary>
        public List<UploadImageViewModel> AsUploadViewModels()
        {
            var result = new List<UploadImageViewModel>();
            // Items of any other kind are skipped without error.
            foreach (var item in _items.Safe().OfType<ParcelableAvailableMedia>())
            {
                // The first argument is passed as null; ShortId and MediaKey are copied from the
                // picker item just below.
                var upload = new UploadImageViewModel(null, item.GetUri().ToString(), global::Eltaria.DataObject.Media.MediaStyleSdo.Original);
                // Order is the one-based position in the selection, e.g. the third selected item
                // gets 3.
                upload.Order = CheckedNumOf(item);
                upload.ShortId = item.ShortId;
                upload.MediaKey = item.MediaKey;
                result.Add(upload);
            }
            return result;
        }

        /// <summary>
        /// Can run before OnCreate, since it creates the list itself when needed.
        /// </summary>
        public void SetSelectedUploadViewModels(List<UploadImageViewModel> selectedMedias)
        {
            if (_items == null)
            {
                _items = new List<IMediaPickerItem>();
            }
            // ToList takes a snapshot of the argument before the loop adds anything.
            foreach (var selectedMedia in selectedMedias.Safe().ToList())
            {
                // Appends without checking for duplicates or updating the collection type.
                var item = (ParcelableAvailableMedia)selectedMedia.ToParcelableAvailableMedia();
                _items.Add(item);
            }
        }

        /// <summary>
        /// Also true before OnCreate, when there is no list yet.
        /// </summary>
        public bool IsEmpty()
        {
            return _items == null || !_items.Any();
        }

        public bool IsSelected(IMediaPickerItem item)
        {
            // Uses list equality, not IsSameAs as Remove and CheckedNumOf do.
            return _items.Contains(item);
        }


        /// <summary>
        /// Checks run in order: count limit first, then video size, then type conflict, then the
        /// item's own metadata; the first failure wins.
        /// </summary>
        public IncapableCause IsAcceptable(IMediaPickerItem item)
        {
            var hasImage = false;
            var hasVideo = false;

            // All three limits come from the shared SelectionSpec singleton, so they reflect its
            // settings at the moment of the call.
            var videoMaxCount = SelectionSpec.GetInstance().MaxVideoSelectable;
            var imageMaxCount = SelectionSpec.GetInstance().MaxImageSelectable;
            var allMaxCount = SelectionSpec.GetInstance().MaxSelectable;


            foreach (var i in _items)
            {
                if (i.IsImage() && !hasImage) hasImage = true;
                if (i.IsVideo() && !hasVideo) hasVideo = true;
                if (hasImage && hasVideo) break;
            }

            // The count limit is checked first, so a full selection reports the count message even
            // if the item is also too large or of a conflicting type.
            if (MaxSelectableReached(item))
            {
                string maxLimitError;
                
                if (item.IsVideo())
                {
                    // When both kinds can be shown, the message names both limits. Example: an
                    // image limit of 9 and a video limit of 1 pick the mixed-image plural text
                    // with 9 and 1. Limits of 0 and 1 match none of the four pairs and fall
                    // through to the overall-count text.
                    if (!SelectionSpec.GetInstance().OnlyShowVideos())
                    {
                        // Singular and plural wording is picked from whether each limit exceeds 1.
                        if (imageMaxCount > 1 && videoMaxCount <= 1)
                        {
                            maxLimitError = string.Format(global::Eltaria.Mobile.EmbeddedResources.AndroidMediaPickerStrings.TxtErrorMixImageOverCountPluralLabel, imageMaxCount, videoMaxCount);
                        }
                        else if (imageMaxCount <= 1 && videoMaxCount > 1)
                        {
                            maxLimitError = string.Format(global::Eltaria.Mobile.EmbeddedResources.AndroidMediaPickerStrings.TxtErrorMixVideoOverCountPluralLabel, imageMaxCount, videoMaxCount);
                        }
                        else if (imageMaxCount > 1 && videoMaxCount > 1)
                        {
                            maxLimitError = string.Format(global::Eltaria.Mobile.EmbeddedResources.AndroidMediaPickerStrings.TxtErrorMixBothOverCountPluralLabel, imageMaxCount, videoMaxCount);
                        }
                        else if (imageMaxCount == 1 && videoMaxCount == 1)
                        {
                            maxLimitError = string.Format(global::Eltaria.Mobile.EmbeddedResources.AndroidMediaPickerStrings.TxtErrorMixBothOverCountLabel, imageMaxCount, videoMaxCount);
                        }
                        else
                        {
                            maxLimitError = string.Format(global::Eltaria.Mobile.EmbeddedResources.AndroidMediaPickerStrings.TxtErrorOverCountLabel, allMaxCount);
                        }
                    }
                    else if (videoMaxCount > 1)
                    {
                        maxLimitError = string.Format(global::Eltaria.Mobile.EmbeddedResources.AndroidMediaPickerStrings.TxtErrorVideoOverCountPluralLabel, videoMaxCount);
                    }
                    else
                    {
                        maxLimitError = string.Format(global::Eltaria.Mobile.EmbeddedResources.AndroidMediaPickerStrings.TxtErrorVideoOverCountLabel, videoMaxCount);
                    }
                }
                else if (item.IsImage())
                {
                    // Mirrors the video branch with the same four limit pairs, so both kinds give
                    // the same mixed wording for the same limits.
                    if (!SelectionSpec.GetInstance().OnlyShowImages())
                    {
                        if (imageMaxCount > 1 && videoMaxCount <= 1) 
                        {
                            maxLimitError = string.Format(global::Eltaria.Mobile.EmbeddedResources.AndroidMediaPickerStrings.TxtErrorMixImageOverCountPluralLabel, imageMaxCount, videoMaxCount);
                        }
                        else if (imageMaxCount <= 1 && videoMaxCount > 1)
                        {
                            maxLimitError = string.Format(global::Eltaria.Mobile.EmbeddedResources.AndroidMediaPickerStrings.TxtErrorMixVideoOverCountPluralLabel, imageMaxCount, videoMaxCount);
                        }
                        else if (imageMaxCount > 1 && videoMaxCount > 1)
                        {
                            maxLimitError = string.Format(global::Eltaria.Mobile.EmbeddedResources.AndroidMediaPickerStrings.TxtErrorMixBothOverCountPluralLabel, imageMaxCount, videoMaxCount);
                        }
                        else if (imageMaxCount == 1 && videoMaxCount == 1)
                        {
                            maxLimitError = string.Format(global::Eltaria.Mobile.EmbeddedResources.AndroidMediaPickerStrings.TxtErrorMixBothOverCountLabel, imageMaxCount, videoMaxCount);
                        }
                        else
                        {
                            maxLimitError = string.Format(global::Eltaria.Mobile.EmbeddedResources.AndroidMediaPickerStrings.TxtErrorOverCountLabel, allMaxCount);
                        }
                    }
                    else if (imageMaxCount > 1)
                    {
                        maxLimitError = string.Format(global::Eltaria.Mobile.EmbeddedResources.AndroidMediaPickerStrings.TxtErrorImageOverCountPluralLabel, imageMaxCount);
                    }
                    else
                    {
                        maxLimitError = string.Format(global::Eltaria.Mobile.EmbeddedResources.AndroidMediaPickerStrings.TxtErrorImageOverCountLabel, imageMaxCount);
                    }
                }
                else
                {
                    // An item that is neither image nor video is reported against the overall
                    // limit.
                    maxLimitError = string.Format(global::Eltaria.Mobile.EmbeddedResources.AndroidMediaPickerStrings.TxtErrorOverCountLabel, allMaxCount);
                }
                return new IncapableCause(maxLimitError);
            }
            else if (item.IsVideo() && ((item.Size > SelectionSpec.GetInstance().MaxVideoSize)))
            {
                return new IncapableCause(string.Format(global::Eltaria.Mobile.EmbeddedResources.AndroidMediaPickerStrings.TxtVideoOverSizeLabel, SelectionSpec.GetInstance().MaxVideoSize.FormatBytes()));
            }
            else if (TypeConflict(item))
            {
                return new IncapableCause(global::Eltaria.Mobile.EmbeddedResources.AndroidMediaPickerStrings.TxtErrorFileTypeConflictLabel);
            }

            // Once the checks above pass, the result depends on the item's own metadata as judged
            // by PhotoMetadataUtils.
            return PhotoMetadataUtils.IsAcceptable(_context, item);
        }

        /// <summary>
        /// A positive overall limit takes precedence; otherwise images and videos are counted
        /// against their own limits.
        /// </summary>
        public bool MaxSelectableReached(IMediaPickerItem item)
        {
            // The overall limit and the two per-kind limits are read from the same settings
            // object.
            var cfg = SelectionSpec.GetInstance();
            if (cfg.MaxSelectable > 0)
            {
                // Uses equality, so a selection already above the limit is not reported as
                // reached.
                return cfg.MaxSelectable == _items.Count;
            }
            else
            {
                // Example: with an overall limit of 0 and an image limit of 5, five selected
                // images plus two videos give true for a new image. A new video is counted only
                // against the video limit.
                if (item.IsImage())
                {
                    return cfg.MaxImageSelectable == _items.Safe().Count(i => i.IsImage());
                }
                else if (item.IsVideo())
                {
                    return cfg.MaxVideoSelectable == _items.Safe().Count(i => i.IsVideo());
                }
                else
                {
                    // Here the overall limit is zero or below, so this is true only when it is
                    // exactly 0 and the list is empty.
                    return cfg.MaxSelectable == _items.Count;
                }
            }
        }

        /// <summary>
        /// The value is a bit set: test it with the image and video flags, or compare it with
        /// CollectionMixed (3).
        /// </summary>
        public int GetCollectionType()
        {
            return _collectionType;
        }

        /// <summary>
        /// Rescans all items; if none is image or video the previous type is kept.
        /// </summary>
        private void RefineCollectionType()
        {
            bool hasImage = false, hasVideo = false;
            foreach (IMediaPickerItem i in _items)
            {
                if (i.IsImage() && !hasImage) hasImage = true;
                if (i.IsVideo() && !hasVideo) hasVideo = true;
            }

            // Example: after removing the last video from an image-and-video selection, only
            // hasImage is set, so the type drops from 3 to 1.
            if (hasImage && hasVideo)
            {
                _collectionType = CollectionMixed;
            }
            else if (hasImage)
            {
                _collectionType = CollectionImage;
            }
            else if (hasVideo)
            {
                _collectionType = CollectionVideo;
            }
        }

        /// <summary>
        /// Example: with exclusivity on and the type set to image, a video gives true. An item that
        /// is neither image nor video never conflicts.
        /// </summary>
        public bool TypeConflict(IMediaPickerItem item)
        {
            // Only applies when exclusivity is configured; otherwise images and videos may mix
            // freely.
            return SelectionSpec.GetInstance().MediaTypeExclusive && (
                                                                    (item.IsImage() && (_collectionType == CollectionVideo || _collectionType == CollectionMixed)) ||
                                                                    (item.IsVideo() && (_collectionType == CollectionImage || _collectionType == CollectionMixed)));
        }

        public int Count()
        {
            return _items.Count;
        }

        /// <summary>
        /// Example: in a selection of a, b, c, the call for b finds index 1 and returns 2, matching
        /// the Order that AsUploadViewModels assigns.
        /// </summary>
        public int CheckedNumOf(IMediaPickerItem item)
        {
            var index = _items.FindIndex(i => i.IsSameAs(item));
            // Unselected items give int.MinValue rather than 0.
            return index != -1 ? index + 1 : int.MinValue;
        }
        
    }
}
