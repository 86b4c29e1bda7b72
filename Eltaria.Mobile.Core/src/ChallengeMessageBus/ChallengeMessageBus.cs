/*
 * Relays challenge push payloads to subscribers through one shared instance. Callers pass a begun,
 * ended or new-available payload to the matching ...MessageReceived method, which pushes it into a
 * private Subject. Subscribers listen through the IObservable properties. A plain Subject does not
 * replay, so a subscriber only receives messages published after it subscribed.
 */
using System.Reactive.Subjects;
using Eltaria.DataObject.Push.Payload;

namespace Eltaria.Mobile.Core.ChallengeMessageBus
{
	public class ChallengeMessageBus
	{
		private static ChallengeMessageBus _instance;

		private static readonly object Instancelock = new object();

		private Subject<ChallengeBegunPayloadSdo> _challengeBegunObservable;

		private Subject<ChallengeEndedPayloadSdo> _challengeEndedObservable;

		private Subject<NewChallengeAvailablePayloadSdo> _newChallengeAvailableObservable;

		public static ChallengeMessageBus Instance
		{
			get
			{
				Initialize();
				return _instance;
			}
		}

		/// <summary>
		/// The constructor is public, so a bus built here has its own subjects, and messages sent
		/// to it never reach subscribers of Instance.
		/// </summary>
		public ChallengeMessageBus()
		{
			_challengeBegunObservable = new Subject<ChallengeBegunPayloadSdo>();
			_challengeEndedObservable = new Subject<ChallengeEndedPayloadSdo>();
			_newChallengeAvailableObservable = new Subject<NewChallengeAvailablePayloadSdo>();
		}

		/// <summary>
		/// Double-checked locking: the outer null check skips the lock once the bus exists, and the
		/// inner check stops two threads that both passed the outer check from each creating an
		/// instance.
		/// </summary>
		public static void Initialize()
		{
			if (_instance == null)
			{
				lock (Instancelock)
				{
					if (_instance == null)
					{
						_instance = new ChallengeMessageBus();
					}
				}
			}
		}

		/// <summary>
		/// The subjects are handed out typed as IObservable, so consumers see only the subscribe
		/// side.
		/// </summary>
		public IObservable<ChallengeBegunPayloadSdo> ChallengeBegunObservable { get { return _challengeBegunObservable; } }
		public IObservable<ChallengeEndedPayloadSdo> ChallengeEndedObservable { get { return _challengeEndedObservable; } }
		public IObservable<NewChallengeAvailablePayloadSdo> NewChallengeAvailableObservable { get { return _newChallengeAvailableObservable; } }

		public void NewChallengeAvailableMessageReceived(NewChallengeAvailablePayloadSdo message)
		{
			_newChallengeAvailableObservable.OnNext(message);
		}

		public void ChallengeBegunMessageReceived(ChallengeBegunPayloadSdo message)
		{
			_challengeBegunObservable.OnNext(message);
		}

		public void ChallengeEndedMessageReceived(ChallengeEndedPayloadSdo message)
		{
			_challengeEndedObservable.OnNext(message);
		}
	}
}
