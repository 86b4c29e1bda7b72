/*
 * Loads the list of media folders through an AndroidX loader and hands the resulting cursor to an
 * IAlbumCallbacks listener, along with the index of the currently selected folder. OnCreate must
 * run first, because it stores the activity, its loader manager and the listener that LoadAlbums
 * and the loader callbacks rely on. LoadAlbums starts the loader, and the loader manager then
 * calls OnCreateLoader, OnLoadFinished and OnLoaderReset on this object. The selected index
 * survives recreation through OnSaveInstanceState and OnRestoreInstanceState. OnDestroy removes
 * the loader and drops the listener.
 */
using System;
using Android.Content;
using Android.Database;
using Android.Net;
using Android.OS;
using Android.Runtime;
using AndroidX.Loader.App;
using AndroidX.Loader.Content;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Loader;
using AndroidX.Fragment.App;
using Java.Lang.Ref;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Model
{
    public class MediaFolderCollection : Java.Lang.Object, LoaderManager.ILoaderCallbacks
    {
        public interface IAlbumCallbacks
        {
            void OnAlbumLoad(ICursor cursor);
            void OnAlbumReset();
        }

        /// <summary>
        /// Loader id used by both InitLoader and DestroyLoader, so the loader that is started is
        /// the one that gets removed.
        /// </summary>
        const int LoaderId = 1;
        const string StateCurrentSelection = "state_current_selection";

        IAlbumCallbacks _callbacks;
        /// <summary>
        /// Holding the activity weakly keeps this object from keeping it alive; once it is
        /// collected, Context returns null and every loader callback returns early.
        /// </summary>
        Java.Lang.Ref.WeakReference _context;

        int _currentSelection;
        LoaderManager _loaderManager;
        /// <summary>
        /// Set to false when a loader is created and to true on its first delivery, so the listener
        /// gets one cursor per created loader and later deliveries are ignored.
        /// </summary>
        bool _loadFinished;

        public int CurrentSelection
        {
            get { return _currentSelection; }
            set { _currentSelection = value; }
        }

        public Context Context
        {
            get
            {
                return _context?.Get() as Context;
            }
        }

        public AndroidX.Loader.Content.Loader OnCreateLoader(int id, Bundle args)
        {
            // Returning null here means no loader is created once the activity is gone.
            if (Context == null)
                return null;
            _loadFinished = false;
            return MediaPickerFolderLoader.NewInstance(Context);
        }

        public void OnLoadFinished(AndroidX.Loader.Content.Loader loader, Java.Lang.Object data)
        {
            if (Context == null || _loadFinished)
                return;
            _loadFinished = true;
            // The loader result arrives as a plain Java object and is reinterpreted as the cursor
            // interface before it is handed on.
            var cursor = data.JavaCast<ICursor>();
            _callbacks.OnAlbumLoad(cursor);
        }

        public void OnLoaderReset(AndroidX.Loader.Content.Loader loader)
        {
            if (Context == null)
                return;
            _callbacks.OnAlbumReset();
        }

        public void OnCreate(FragmentActivity activity, IAlbumCallbacks callbacks)
        {
            _context = new Java.Lang.Ref.WeakReference(activity);
            _loaderManager = activity.SupportLoaderManager;
            _callbacks = callbacks;
        }

        public void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            if (savedInstanceState == null)
                return;
            // GetInt returns 0 when the key is missing, so a bundle saved without a selection
            // restores to the first index.
            _currentSelection = savedInstanceState.GetInt(StateCurrentSelection);
        }

        public void OnSaveInstanceState(Bundle outState)
        {
            outState.PutInt(StateCurrentSelection, CurrentSelection);
        }

        public void OnDestroy()
        {
            // Skips destruction when the manager is null, which happens when OnCreate never ran,
            // or when its Java peer handle has already been released.
            if (_loaderManager != null && _loaderManager.Handle != IntPtr.Zero)
            {
                _loaderManager.DestroyLoader(LoaderId);
            }
            _callbacks = null;
        }

        public void LoadAlbums()
        {
            // InitLoader calls OnCreateLoader only when no loader with this id exists yet;
            // otherwise the existing loader is reused.
            _loaderManager.InitLoader(LoaderId, null, this);
        }
    }
}
