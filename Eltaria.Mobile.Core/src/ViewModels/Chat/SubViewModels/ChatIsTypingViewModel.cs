/*
 * Tracks which chat users are typing and turns that into a label, an avatar URL and a visibility
 * flag for the view. Each new typist gets an Rx subject throttled by eight seconds. Every typing
 * signal pushes a value into it, and once eight quiet seconds pass the throttle calls
 * HasStoppedTyping, which removes the user. The typist list and both dictionaries are keyed by
 * user id, filled together in IsTyping and emptied together in HasStoppedTyping. ViewDestroy tears
 * down the timers and subjects.
 */
using System;
using MvvmCross.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Common.Services;
using Eltaria.DataObject.Media;

namespace Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

public class ChatIsTypingViewModel
    : MvxNotifyPropertyChanged
{
    /// <summary>
    /// The insertion order of this list decides who is shown when exactly one user types; the label
    /// for two or more users sorts by first name instead.
    /// </summary>
    private List<IsTypingChatMessagePayloadSdo> _typingUsers = new List<IsTypingChatMessagePayloadSdo>();

    private Dictionary<Guid, Subject<HasStoppedTypingChatMessagePayloadSdo>> _autoDismissIsTypingSubjets =
        new Dictionary<Guid, Subject<HasStoppedTypingChatMessagePayloadSdo>>();

    private Dictionary<Guid, IDisposable> _autoDismissIsTypingDisposables = new Dictionary<Guid, IDisposable>();

    #region Properties

    /// <summary>
    /// These three properties are computed from _typingUsers, so every change to that list must
    /// raise their change notifications by hand.
    /// </summary>
    public string ImageUrl
    {
        get => GetImageUrl();
    }

    public string Label
    {
        get => GetLabel();
    }

    public bool ShouldBeDisplayed
    {
        get => _typingUsers.Count > 0;
    }

    #endregion

    #region Public Methods

    public void IsTyping(IsTypingChatMessagePayloadSdo payload)
    {
        // Duplicates are judged by UserId alone, so a second payload for the same user goes to the
        // restart branch instead of being added.
        if (!_typingUsers.Contains(payload, new GenericComparer<IsTypingChatMessagePayloadSdo>(u => new { u.UserId })))
        {
            _typingUsers.Add(payload);

            const int autoDismissIsTypingSecondCount = 8;

            // Setup auto dismiss timer
            Subject<HasStoppedTypingChatMessagePayloadSdo> autoDismissIsTypingSubject =
                new Subject<HasStoppedTypingChatMessagePayloadSdo>();
            _autoDismissIsTypingDisposables.Add(payload.UserId,
                autoDismissIsTypingSubject.Throttle(TimeSpan.FromSeconds(autoDismissIsTypingSecondCount))
                    .Subscribe(HasStoppedTyping)
            );
            _autoDismissIsTypingSubjets.Add(payload.UserId, autoDismissIsTypingSubject);
            // Pushing a first value starts the eight-second window at once, so a user who sends
            // only one signal is still removed after eight seconds.
            autoDismissIsTypingSubject.OnNext(new HasStoppedTypingChatMessagePayloadSdo
            {
                UserId = payload.UserId
            });

            RaisePropertyChanged(() => Label);
            RaisePropertyChanged(() => ImageUrl);
            RaisePropertyChanged(() => ShouldBeDisplayed);
        }
        else
        {
            // A repeat signal pushes another value, which restarts the throttle's window, so the
            // user stays listed while signals keep arriving less than eight seconds apart.
            if (_autoDismissIsTypingSubjets.TryGetValue(payload.UserId, out Subject<HasStoppedTypingChatMessagePayloadSdo> autoDismissIsTypingSubject))
            {
                autoDismissIsTypingSubject.OnNext(new HasStoppedTypingChatMessagePayloadSdo
                {
                    UserId = payload.UserId
                });
            }
        }
    }

    public void HasStoppedTyping(HasStoppedTypingChatMessagePayloadSdo payload)
    {
        try
        {
            // This runs both for stop payloads from outside and for the throttled timeout, which
            // Rx delivers from its own scheduler, so it may run off the thread that called
            // IsTyping.
            IsTypingChatMessagePayloadSdo userToRemove = _typingUsers?.FirstOrDefault(u => u.UserId == payload.UserId);
            if (userToRemove != null && _autoDismissIsTypingDisposables != null)
            {
                // Remove auto dismiss timer
                RemoveFromTypingDisposables(userToRemove.UserId);

                if (_autoDismissIsTypingSubjets != null)
                {
                    if (_autoDismissIsTypingSubjets.TryGetValue(userToRemove.UserId,
                            out Subject<HasStoppedTypingChatMessagePayloadSdo> autoDismissIsTypingSubject))
                    {
                        autoDismissIsTypingSubject.OnCompleted();
                    }

                    if (_autoDismissIsTypingSubjets
                        .ToList()
                        .Any(u => u.Key == userToRemove.UserId))
                    {
                        _autoDismissIsTypingSubjets.Remove(userToRemove.UserId);
                    }

                    if (_typingUsers != null && _typingUsers.Contains(userToRemove))
                    {
                        _typingUsers.Remove(userToRemove);
                    }
                }

                RaisePropertyChanged(() => Label);
                RaisePropertyChanged(() => ImageUrl);
                RaisePropertyChanged(() => ShouldBeDisplayed);
            }
        }
        catch (Exception e)
        {
            AppLogger.Instance.TrackException(e);
        }
    }

    private void RemoveFromTypingDisposables(Guid userId)
    {
        if (_autoDismissIsTypingDisposables.TryGetValue(userId, out IDisposable disposable))
        {
            disposable.Dispose();
            disposable = null;
        }
        _autoDismissIsTypingDisposables.Remove(userId);
    }

    public void ViewDestroy()
    {
        // The subscriptions are disposed before the subjects are completed, so no pending value is
        // flushed into HasStoppedTyping; _typingUsers itself is left as it is.
        for (int i = 0; i < _autoDismissIsTypingDisposables.Values.Safe().Count; i++)
        {
            _autoDismissIsTypingDisposables.Values.ElementAt(i).Dispose();
        }

        _autoDismissIsTypingDisposables.Safe().Clear();
        foreach (Subject<HasStoppedTypingChatMessagePayloadSdo> typingSubject in _autoDismissIsTypingSubjets.Values.Safe())
        {
            typingSubject.OnCompleted();
        }

        _autoDismissIsTypingSubjets.Safe().Clear();
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// For example, with Cleo, Ana and Ben typing, the three-or-more text is formatted with "Ana",
    /// the first name in sort order, and 2, the count of the others.
    /// </summary>
    private string GetLabel()
    {
        if (_typingUsers.Count() == 0)
        {
            return string.Empty;
        }
        if (_typingUsers.Count() == 1)
        {
            IsTypingChatMessagePayloadSdo firstUser = _typingUsers.ElementAt(0);
            return string.Format(ChatStrings.TxtSomeoneIsTypingLabel, firstUser.Firstname);
        }
        if (_typingUsers.Count() == 2)
        {
            IsTypingChatMessagePayloadSdo firstUser = _typingUsers.OrderBy(u => u.Firstname).ElementAt(0);
            IsTypingChatMessagePayloadSdo secondUser = _typingUsers.OrderBy(u => u.Firstname).ElementAt(1);
            return string.Format(ChatStrings.TxtTwoPeopleAreTypingLabel, firstUser.Firstname,
                secondUser.Firstname);
        }

        IsTypingChatMessagePayloadSdo firstUserOfThree = _typingUsers.OrderBy(u => u.Firstname).ElementAt(0);
        return string.Format(ChatStrings.TxtThreeOrMoreAreTypingLabel,
            firstUserOfThree.Firstname, _typingUsers.Count - 1);
    }

    /// <summary>
    /// An avatar is returned only for a single typist; with none or several typists the view gets
    /// an empty string.
    /// </summary>
    private string GetImageUrl()
    {
        if (_typingUsers.Count() == 1)
        {
            IsTypingChatMessagePayloadSdo firstUser = _typingUsers.ElementAt(0);
            return ImageCdnService.Instance.GetUserProfileImage(firstUser.UserId);
        }
        return string.Empty;
    }

    #endregion
}
