/*
 * Relays SignalR counter updates to in-app subscribers through three Reactive Extensions subjects
 * held by one lazily created shared bus. Receiving code calls the MessageReceived methods, which
 * push values into the matching subject, and consumers subscribe through the IObservable
 * properties. Notification and chat counters are wrapped in CounterUpdatedPayload, while chat-room
 * updates pass through unchanged.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using Eltaria.Mobile.Core.Services.SignalR.Models;
using Eltaria.Mobile.Core.SignalRMessageBus.Models;

namespace Eltaria.Mobile.Core.SignalRMessageBus;

public class SignalRMessageBus
{
  private static SignalRMessageBus _instance;
  private static readonly object Instancelock = new();

  /// <summary>
  /// A plain Subject keeps no history, so a subscriber sees only the values pushed after it
  /// subscribes.
  /// </summary>
  private Subject<CounterUpdatedPayload> _notificationCounterObservable;

  private Subject<CounterUpdatedPayload> _chatCounterObservable;

  private Subject<SignalRChatRoomCounterUpdated> _chatRoomCounterObservable;


  /// <summary>
  /// Initialize runs on each access, so the first read creates the bus.
  /// </summary>
  public static SignalRMessageBus Instance
  {
    get {
      Initialize();
      return _instance;
    }
  }

  public SignalRMessageBus()
  {
    _notificationCounterObservable = new Subject<CounterUpdatedPayload>();
    _chatCounterObservable = new Subject<CounterUpdatedPayload>();
    _chatRoomCounterObservable = new Subject<SignalRChatRoomCounterUpdated>();
  }

  /// <summary>
  /// This is double-checked locking: the outer check skips the lock once the bus exists, and the
  /// inner check stops two racing threads from each creating one.
  /// </summary>
  public static void Initialize()
  {
    if (_instance == null) {
      lock (Instancelock) {
        if (_instance == null) {
          _instance = new SignalRMessageBus();
        }
      }
    }
  }

  // Notifications

  public IObservable<CounterUpdatedPayload> NotificationCounterObservable => _notificationCounterObservable;

  public void NotificationCounterMessageReceived(SignalRNotificationCounterUpdated message)
  {
    _notificationCounterObservable.OnNext(new CounterUpdatedPayload(message.CompanyId, message.NewValue));
  }

  /// <summary>
  /// Lets callers raise the same notification payload from raw values, without a SignalR message
  /// object.
  /// </summary>
  public void NotificationCounterMessageReceived(Guid companyId, int newValue)
  {
    _notificationCounterObservable.OnNext(new CounterUpdatedPayload(companyId, newValue));
  }

  // Chat

  public IObservable<CounterUpdatedPayload> ChatCounterObservable => _chatCounterObservable;

  public void ChatCounterMessageReceived(SignalRChatCounterUpdated message)
  {
    _chatCounterObservable.OnNext(new CounterUpdatedPayload(message.CompanyId, message.NewValue));
  }

  public void ChatCounterMessageReceived(Guid companyId, int newValue)
  {
    _chatCounterObservable.OnNext(new CounterUpdatedPayload(companyId, newValue));
  }

  // Chat rooms

  public IObservable<SignalRChatRoomCounterUpdated> ChatRoomCounterObservable => _chatRoomCounterObservable;


  public void ChatRoomCounterMessageReceived(SignalRChatRoomCounterUpdated message)
  {
    _chatRoomCounterObservable.OnNext(message);
  }
}
