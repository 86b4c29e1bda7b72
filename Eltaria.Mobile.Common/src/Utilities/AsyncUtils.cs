/*
 * Runs asynchronous work to completion on the calling thread. RunSync installs a private
 * SynchronizationContext, posts the work to it and pumps that context's queue until the work posts
 * an end marker. Continuations the work awaits are posted back to the same queue, so they run on
 * this thread too. The previous context is restored afterwards, even when the loop throws.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;



namespace Eltaria.Mobile.Common.Utilities
{
	public static class AsyncUtils
	{
		private class ExclusiveSynchronizationContext : SynchronizationContext
		{
			/// <summary>
			/// Posts may come from other threads, so the queue is locked. The auto-reset event
			/// wakes the loop, and a signal given before the loop waits stays set, so no post is
			/// lost.
			/// </summary>
			private readonly Queue<Tuple<SendOrPostCallback, object>> _items = new Queue<Tuple<SendOrPostCallback, object>>();

			private readonly AutoResetEvent _workItemsWaiting = new AutoResetEvent(false);

			private bool _done;

			public Exception InnerException { private get; set; }

			public override void Send(SendOrPostCallback d, object state)
			{
				throw new NotSupportedException("We cannot send to our same thread");
			}

			public override void Post(SendOrPostCallback d, object state)
			{
				lock (_items)
				{
					_items.Enqueue(Tuple.Create(d, state));
				}

				_workItemsWaiting.Set();
			}

			public void EndMessageLoop()
			{
				// Set through the queue rather than directly, so work posted before the end marker
				// still runs.
				Post(_ => _done = true, null);
			}

			public void BeginMessageLoop()
			{
				while (!_done)
				{
					Tuple<SendOrPostCallback, object> task = null;
					lock (_items)
					{
						if (_items.Count > 0)
						{
							task = _items.Dequeue();
						}
					}

					if (task != null)
					{
						task.Item1(task.Item2);
						// A stored failure stops the loop at once, wrapped in an
						// AggregateException.
						if (this.InnerException != null)
						{
							throw new AggregateException("AsyncHelpers.Run method threw an exception.", InnerException);
						}
					}
					else
					{
						_workItemsWaiting.WaitOne();
					}
				}
			}

			/// <summary>
			/// Returns itself so copies taken by awaited code still post into this queue.
			/// </summary>
			public override SynchronizationContext CreateCopy()
			{
				return this;
			}
		}

		public static void RunSync(Func<Task> task)
		{
			SynchronizationContext oldContext = SynchronizationContext.Current;
			var synch = new ExclusiveSynchronizationContext();
			SynchronizationContext.SetSynchronizationContext(synch);
			synch.Post(async _ =>
			{
				try
				{
					await task();
				}
				catch (Exception e)
				{
					synch.InnerException = e;
					throw;
				}
				finally
				{
					synch.EndMessageLoop();
				}
			}, null);
			try
			{
				synch.BeginMessageLoop();
			}
			finally
			{
				SynchronizationContext.SetSynchronizationContext(oldContext);
			}
		}

		/// <summary>
		/// A failure is recorded, not rethrown; the loop then throws, so ret is returned only on
		/// success.
		/// </summary>
		public static T RunSync<T>(Func<Task<T>> task)
		{
			SynchronizationContext oldContext = SynchronizationContext.Current;
			var synch = new ExclusiveSynchronizationContext();
			SynchronizationContext.SetSynchronizationContext(synch);
			T ret = default(T);
			synch.Post(async _ =>
			{
				try
				{
					ret = await task();
				}
				catch (Exception e)
				{
					synch.InnerException = e;
				}
				finally
				{
					synch.EndMessageLoop();
				}
			}, null);
			try
			{
				synch.BeginMessageLoop();
			}
			finally
			{
				SynchronizationContext.SetSynchronizationContext(oldContext);
			}
			return ret;

		}

	}
}
