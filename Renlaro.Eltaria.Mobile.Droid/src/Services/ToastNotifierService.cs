/*
 * Shows app messages as Android toasts or snackbars: bookmark messages become snackbars on the top
 * activity's coordinator layout, and all others become toasts. Snackbars go through one
 * SnackbarManager that keeps a single snackbar on screen and holds the rest in a waiting list. It
 * registers itself as each snackbar's dismissal callback so it can pull the next one. It also
 * pairs staying messages (ConnectionLost, StayingInfo) with the messages that clear them
 * (ConnectionBack, DismissInfo). Both snackbar entry points call AddToQueue, Show and
 * CleanWaitingSnackbars in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.CrossPlugins.Toast;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Notifications;
using Android.Content;
using Android.Graphics;
using AndroidX.Core.Content;
using Android.Runtime;
using AndroidX.CoordinatorLayout.Widget;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Google.Android.Material.Snackbar;
using Object = Java.Lang.Object;
using Android.Views;

namespace Renlaro.Eltaria.Mobile.Droid.Services
{
    [Register("renlaro.eltaria.mobile.droid.services.ToastNotifierService")]
    public class ToastNotifierService : ISnackbarNotifierService, IToasterClient
    {
        /// <summary>
        /// Pairs a queued snackbar with its message type so the queue can match a clearing message
        /// against the staying message it ends.
        /// </summary>
        class SnackbarInfos
        {
            public ToastMessageType Type { get; set; }

            public Snackbar Snackbar { get; set; }

            public SnackbarInfos(ToastMessageType type, Snackbar snackbar)
            {
                Type = type;
                Snackbar = snackbar;
            }
        }

        /// <summary>
        /// _currentSnackbar is the snackbar shown or last taken from the queue, and
        /// _snackbarsWaiting keeps arrival order; the public methods and the dismissal callback
        /// both move items from the list into _currentSnackbar.
        /// </summary>
        class SnackbarManager : Snackbar.Callback
        {
            private readonly List<SnackbarInfos> _snackbarsWaiting;
            private SnackbarInfos _currentSnackbar;

            public SnackbarManager()
            {
                _snackbarsWaiting = new List<SnackbarInfos>();
            }

            public void AddToQueue(Snackbar snackbar, ToastMessageType type)
            {
                // The manager is the callback of every snackbar, so the end of one triggers
                // OnDismissed, which shows the next.
                snackbar.AddCallback(this);
                if (_currentSnackbar != null && _currentSnackbar.Snackbar.IsShown)
                {
                    // A clearing message that arrives while its matching staying snackbar is shown
                    // dismisses that snackbar at once and is never queued; for example,
                    // ConnectionBack arriving while ConnectionLost is up hides ConnectionLost and
                    // the queue moves on.
                    if (ShouldDismissSnackbar(type))
                    {
                        // The callback is removed before Dismiss and OnDismissed is called
                        // directly, so the queue advances once, right now, and not again when the
                        // dismissal completes.
                        _currentSnackbar.Snackbar.RemoveCallback(this);
                        _currentSnackbar.Snackbar.Dismiss();
                        OnDismissed(_currentSnackbar.Snackbar, DismissEventAction);
                    }
                    else
                    {
                        _snackbarsWaiting.Add(new SnackbarInfos(type, snackbar));
                    }
                }
                else
                {
                    _snackbarsWaiting.Add(new SnackbarInfos(type, snackbar));
                }
            }

            public void CleanWaitingSnackbars()
            {
                // Connection messages and info messages are thinned as two separate
                // staying/clearing pairs.
                CleanSnackbarsOfType(ToastMessageType.ConnectionLost, ToastMessageType.ConnectionBack);

                CleanSnackbarsOfType(ToastMessageType.StayingInfo, ToastMessageType.DismissInfo);
            }

            /// <summary>
            /// With an even count of waiting pair entries whose last one is the clearing type, they
            /// cancel out and all are removed. With an odd count above two, all but the last two
            /// are removed. Example: waiting Lost, Back, Lost, Back are all dropped, and waiting
            /// Lost, Back, Lost keeps Back, Lost. With zero or one entry, or an even count ending
            /// on the staying type, nothing changes.
            /// </summary>
            private void CleanSnackbarsOfType(ToastMessageType stayingType, ToastMessageType dismissType)
            {
                var waitingConnectionSnackbars =
                    _snackbarsWaiting.Where(s => s.Type == dismissType || s.Type == stayingType).ToList();
                if (waitingConnectionSnackbars.Count % 2 == 0)
                {
                    var lastConnectionSnackbar =
                        _snackbarsWaiting.LastOrDefault(s => s.Type == dismissType || s.Type == stayingType);
                    if (lastConnectionSnackbar != null && lastConnectionSnackbar.Type == dismissType)
                    {
                        foreach (var snackbar in waitingConnectionSnackbars)
                        {
                            _snackbarsWaiting.Remove(snackbar);
                        }
                    }
                }
                else if (waitingConnectionSnackbars.Count > 2)
                {
                    foreach (var snackbar in waitingConnectionSnackbars.GetRange(0, waitingConnectionSnackbars.Count - 2))
                    {
                        _snackbarsWaiting.Remove(snackbar);
                    }
                }
            }

            private bool ShouldDismissSnackbar(ToastMessageType type)
            {
                // Reads _currentSnackbar without a null test; AddToQueue only calls this after
                // checking that it is non-null.
                return IsCurrentSnackbarConnectionType(type)
                        || IsCurrentSnackbarStayingInfo(type);
            }

            private bool IsCurrentSnackbarConnectionType(ToastMessageType type)
            {
                return _currentSnackbar.Type == ToastMessageType.ConnectionLost && type == ToastMessageType.ConnectionBack;
            }

            private bool IsCurrentSnackbarStayingInfo(ToastMessageType type)
            {
                return _currentSnackbar.Type == ToastMessageType.StayingInfo && type == ToastMessageType.DismissInfo;
            }

            public void Show()
            {
                // Does nothing while a snackbar is on screen; the queued one waits for the
                // dismissal callback.
                if (_currentSnackbar == null || !_currentSnackbar.Snackbar.IsShown)
                {
                    _currentSnackbar = _snackbarsWaiting.FirstOrDefault();
                    if (_currentSnackbar != null)
                    {
                        _snackbarsWaiting.Remove(_currentSnackbar);
                        // Clearing messages are never displayed; taking one off the queue counts
                        // as an instant dismissal, so the next entry is tried.
                        if (ShouldShowSnackbar(_currentSnackbar))
                        {
                            _currentSnackbar.Snackbar.Show();
                        }
                        else
                        {
                            OnDismissed(_currentSnackbar.Snackbar, DismissEventAction);
                        }
                    }
                }
            }

            private bool ShouldShowSnackbar(SnackbarInfos snackbar)
            {
                // ConnectionBack and DismissInfo exist only to clear other messages; every other
                // type is shown.
                return snackbar.Type != ToastMessageType.ConnectionBack && snackbar.Type != ToastMessageType.DismissInfo;
            }

            /// <summary>
            /// Moves to the next waiting snackbar whenever one ends, whatever the reason. It calls
            /// itself for each clearing message it skips, so a run of them is passed over in one
            /// go. When the queue is empty, _currentSnackbar becomes null and Show can start
            /// afresh.
            /// </summary>
            public override void OnDismissed(Snackbar snackbar, int evt)
            {
                base.OnDismissed(snackbar, evt);
                _currentSnackbar = _snackbarsWaiting.FirstOrDefault();
                if (_currentSnackbar != null)
                {
                    _snackbarsWaiting.Remove(_currentSnackbar);
                    if (ShouldShowSnackbar(_currentSnackbar))
                    {
                        _currentSnackbar.Snackbar.Show();
                    }
                    else
                    {
                        OnDismissed(_currentSnackbar.Snackbar, DismissEventAction);
                    }
                }
            }
        }

        private readonly SnackbarManager _snackbarManager;

        public ToastNotifierService()
        {
            _snackbarManager = new SnackbarManager();
        }

        public void DisplaySnackbar(Context context, MvxMsgToast message, View layout, SnackbarAction snackbarAction)
        {
            // A missing message, blank text, or missing layout or action shows nothing and raises
            // no error.
            if (message == null || message.StringMessage.IsNullOrWhiteSpace() || layout== null || snackbarAction == null)
            {
                return;
            }

            var snackbar = Snackbar.Make(context, layout, message.StringMessage, message.Length.ToSnackbarLength());
            // Text is capped at two lines here, against five for bookmark snackbars.
            snackbar.View.FindViewById<TextView>(Resource.Id.snackbar_text).SetMaxLines(2);
            snackbar.SetAction(snackbarAction.Text, snackbarAction.Listener);
            _snackbarManager.AddToQueue(snackbar, message.MessageType);
            _snackbarManager.Show();
            _snackbarManager.CleanWaitingSnackbars();
        }

        private void ShowBookmarkSnackbar(Context context, CoordinatorLayout layout, MvxMsgToast message)
        {
            var snackbar = Snackbar.Make(layout, message.StringMessage, message.Length.ToSnackbarLength());
            var snackbarView = snackbar.View;
            // The background colour comes from the message type, and the text is always white so
            // it reads on that colour.
            snackbarView.SetBackgroundColor(new Color(ContextCompat.GetColor(context, message.MessageType.ToColorResourceId())));
            var snackbarText = (TextView)snackbarView.FindViewById(Resource.Id.snackbar_text);
            snackbarText.SetTextColor(new Color(ContextCompat.GetColor(context, Resource.Color.white)));
            snackbarText.SetMaxLines(5);
            if (message.MessageType == ToastMessageType.Bookmark)
            {
                // Tapping anywhere on a bookmark snackbar dismisses it and publishes a
                // go-to-bookmarks message through BookmarkClickListener.
                snackbarView.SetOnClickListener(new BookmarkClickListener(snackbar));
            }

            _snackbarManager.AddToQueue(snackbar, message.MessageType);
            _snackbarManager.Show();
            _snackbarManager.CleanWaitingSnackbars();
        }

        void ShowToast(Context context, MvxMsgToast message)
        {
            // Clearing types have no toast form and null text shows nothing; an empty string still
            // passes this check.
            if (message.MessageType == ToastMessageType.ConnectionBack
                || message.MessageType == ToastMessageType.DismissInfo
                || message.StringMessage == null)
            {
                return;
            }

            // The toast is posted on the UI thread of the sending activity, or else of the current
            // top activity; if neither exists, nothing is shown.
            if (message.Sender is Activity sender)
            {
                sender.RunOnUiThread(() => Toast.MakeText(context, message.StringMessage, message.Length.ToToastLength()).Show());
            }
            else
            {
                AndroidService.Instance.CurrentTopActivity?.Activity?.RunOnUiThread(() => Toast.MakeText(context, message.StringMessage, message.Length.ToToastLength()).Show());
            }
        }

        public void DisplayToast(MvxMsgToast message)
        {
            if (message.MessageType == ToastMessageType.Bookmark)
            {
                // A bookmark message needs the ba_coordinator_layout view in the top activity;
                // without it the message is dropped rather than shown as a toast.
                var layout = AndroidService.Instance.CurrentTopActivity?.Activity?.FindViewById<CoordinatorLayout>(Resource.Id.ba_coordinator_layout);
                if (layout != null)
                {
                    ShowBookmarkSnackbar(AndroidService.Instance.Context, layout, message);
                }
            }
            else
            {
                ShowToast(AndroidService.Instance.Context, message);
            }
        }

        public void DisplayToast(Exception exception)
        {
            // Walks to the innermost exception so the user sees the root cause's message rather
            // than a wrapper's.
            Exception innerException = exception;
            while (innerException.InnerException != null)
            {
                innerException = innerException.InnerException;
            }

            DisplayToast(innerException.Message);
        }

        public void DisplayToast(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return;
            }

            // Plain strings become short Info messages, which take the toast path rather than the
            // snackbar path.
            MvxMsgToast toast = new MvxMsgToast(AndroidService.Instance.Context, ToastMessageType.Info, ToastDestination.Screen, MvxMsgToast.ToastLength.Short, message);
            DisplayToast(toast);
        }

        public class BookmarkClickListener : Object, View.IOnClickListener
        {
            private readonly Snackbar _snackbar;
            public BookmarkClickListener(Snackbar snackbar)
            {
                _snackbar = snackbar;
            }

            public void OnClick(View v)
            {
                _snackbar.Dismiss();
                EltariaMvxMessenger.Instance.Publish(new GoToBookmarksMessage(this));
            }
        }
    }
}
