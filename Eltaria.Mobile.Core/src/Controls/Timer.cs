using System;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Controls
{
	/// <summary>
	/// Calls back with the given state after dueTime milliseconds, then every period milliseconds,
	/// until disposed. It runs on its own task, so it keeps ticking without its owner holding it;
	/// with start false it waits for Start.
	/// </summary>
	public class Timer : IDisposable
	{
		private readonly Action<object> _callback;
		private readonly object _state;
		private readonly int _dueTime;
		private readonly int _period;
		private CancellationTokenSource _cancellation;

		public Timer(Action<object> callback, object state, int dueTime, int period, bool start)
		{
			_callback = callback;
			_state = state;
			_dueTime = dueTime;
			_period = period;

			if (start)
			{
				Start();
			}
		}

		public void Start()
		{
			if (_cancellation != null)
			{
				return;
			}

			_cancellation = new CancellationTokenSource();
			var token = _cancellation.Token;
			Task.Run(async () =>
			{
				await Task.Delay(_dueTime, token);
				while (!token.IsCancellationRequested)
				{
					_callback(_state);
					await Task.Delay(_period, token);
				}
			}, token);
		}

		public void Dispose()
		{
			_cancellation?.Cancel();
			_cancellation = null;
		}
	}
}
