/*
 * Loads the media items of a single folder through an AndroidX loader and passes the cursor to an
 * IAlbumMediaCallbacks listener. Call OnCreate first to store the context, its loader manager and
 * the listener. Load packs the folder and a capture flag into a bundle. InitLoader hands that
 * bundle to OnCreateLoader, which builds the item loader from it. Unlike the folder collection,
 * this class keeps a strong reference to the activity until the object itself goes away.
 */
using System;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Runtime;
using AndroidX.Fragment.App;
using AndroidX.Loader.App;
using AndroidX.Loader.Content;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Loader;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Model
{
    public class MediaPickerItemCollection : Java.Lang.Object, LoaderManager.ILoaderCallbacks
    {
        public interface IAlbumMediaCallbacks
        {
            void OnAlbumMediaLoad(ICursor cursor);
            void OnAlbumMediaReset();
        }

        const int LoaderId = 2;
        const string ArgsAlbum = "args_album";
        const string ArgsEnableCapture = "args_enable_capture";

        Context _context;
        LoaderManager _loaderManager;
        IAlbumMediaCallbacks _callbacks;
        bool _loadFinished;

        public void OnCreate(FragmentActivity context, IAlbumMediaCallbacks callbacks)
        {
            _context = context;
            _loaderManager = LoaderManager.GetInstance(context);
            _callbacks = callbacks;
        }

        public void OnDestroy()
        {
            if (_loaderManager != null && _loaderManager.Handle != IntPtr.Zero)
            {
                _loaderManager.DestroyLoader(LoaderId);
            }
            _callbacks = null;
        }

        public AndroidX.Loader.Content.Loader OnCreateLoader(int id, Bundle args)
        {
            if (_context == null)
                return null;
            _loadFinished = false;
            // A bundle without a folder, or with a null one, makes this method return null, so no
            // loader is built.
            MediaPickerFolder album = (MediaPickerFolder)args.GetParcelable(ArgsAlbum);
            if (album == null)
                return null;
            // Capture is enabled only for the folder that covers all media: Load(folder, true) on
            // any other folder still passes false here.
            return MediaPickerItemLoader.NewInstance(_context, album, album.IsAll && args.GetBoolean(ArgsEnableCapture, false));
        }

        public void OnLoadFinished(AndroidX.Loader.Content.Loader loader, Java.Lang.Object data)
        {
            if (_context == null)
                return;
            // Only the first delivery after OnCreateLoader reaches the listener; repeated results
            // from the same loader are ignored.
            if (!_loadFinished)
            {
                _loadFinished = true;
                var cursor = data.JavaCast<ICursor>();
                _callbacks.OnAlbumMediaLoad(cursor);
            }
        }

        public void OnLoaderReset(AndroidX.Loader.Content.Loader loader)
        {
            if (_context == null)
                return;
            _callbacks.OnAlbumMediaReset();
        }

        public void Load(MediaPickerFolder target)
        {
            // The single-argument overload always loads with capture disabled.
            Load(target, false);
        }

        public void Load(MediaPickerFolder target, bool enableCapture)
        {
            var args = new Bundle();
            args.PutParcelable(ArgsAlbum, target);
            args.PutBoolean(ArgsEnableCapture, enableCapture);
            // While a loader with id 2 exists, InitLoader reuses it and does not call
            // OnCreateLoader again, so the folder in a later bundle only takes effect once that
            // loader has been destroyed.
            _loaderManager.InitLoader(LoaderId, args, this);
        }
    }
}
