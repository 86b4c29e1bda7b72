/*
 * Process-wide dispatcher that starts work on the thread pool, remembers each started task with
 * its endpoint, and can cancel everything at once. Each Run first prunes tasks that ran to
 * completion, then starts the function with the current cancellation token and records it.
 * CancelAll cancels that token and swaps in a fresh source so later Run calls are unaffected. It
 * then waits for the tracked tasks that remain and empties the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Resilience.Models;

namespace Eltaria.Mobile.Core.Resilience
{
    public class TaskDispatcher
    {
        private static readonly object Instancelock = new object();

        private static TaskDispatcher _instance;

        private List<RunningTaskInfos> _tasks = new List<RunningTaskInfos>();
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Double-checked lazy singleton: the unlocked check skips the lock once the instance
        /// exists.
        /// </summary>
        public static TaskDispatcher Instance {
            get {
                if(_instance != null) return _instance;
                
                lock (Instancelock)
                {
                    if (_instance == null)
                        _instance = new TaskDispatcher();
                }

                return _instance;
            }
        }

        public CancellationToken Ct
        {
            get
            {
                // The source is recreated if null, so a token is always returned; every task
                // started before the next CancelAll shares this same source.
                _cancellationTokenSource ??= new CancellationTokenSource();
                
                return _cancellationTokenSource.Token;
            }
        }

        public Task<TResult> Run<TResult>(string endpoint, Func<CancellationToken, Task<TResult>> taskFunction)
        {
            var wasRemovingFaulty = false;
            try
            {
                // Pruning drops only tasks that ran to completion; faulted or cancelled ones stay
                // in the list until CancelAll.
                _tasks?.RemoveAll(t => t.Task?.Status == TaskStatus.RanToCompletion);
            }
            catch (Exception ex)
            {
                // The flag makes the next block serialize the task list into extraProps; those
                // properties reach the logger only from that block's own catch.
                wasRemovingFaulty = true;
                AppLogger.Instance.TrackException(ex);
            }

            var extraProps = new Dictionary<string, string>();
            try
            {
                if (wasRemovingFaulty)
                {
                    var faultyTaskList = JsonConvert.SerializeObject(_tasks.ToList());
                    extraProps.Add("taskList", faultyTaskList);
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex, extraProps);
            }

            // The token goes both to the function and to Task.Run, so a cancellation before the
            // pool starts the work skips it and the returned task ends cancelled.
            var task = Task.Run(() => taskFunction(Ct), Ct);
            
            _tasks?.Add(new RunningTaskInfos(endpoint, task));
            
            return task;
        }

        /// <summary>
        /// Non-generic twin of Run; here a null list is recreated rather than skipped, so the new
        /// task is always recorded.
        /// </summary>
        public Task Run( string endpoint, Func<CancellationToken, Task> taskFunction)
        {
            if(_tasks != null)
                _tasks.RemoveAll(t => t.Task?.Status == TaskStatus.RanToCompletion);
            else
                _tasks = new List<RunningTaskInfos>();
            
            var task = Task.Run(() => taskFunction(Ct), Ct);
            _tasks.Add(new RunningTaskInfos(endpoint, task));
            
            return task;
        }

        public async Task CancelAll()
        {
            // Cancelling first signals every function holding the old token; the new source means
            // tasks started afterwards get a token that is not cancelled.
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource = new CancellationTokenSource();

            if (_tasks != null)
            {
                // Faulted tasks and those in WaitingForActivation are dropped before the wait;
                // only the remaining tasks are awaited.
                _tasks.RemoveAll(t => t is { Task: { Status: TaskStatus.Faulted or TaskStatus.WaitingForActivation } });
                try
                {
                    // A cancelled task, or one still running above that ends cancelled while WhenAll
                    // waits, ends the wait here.
                    await Task.WhenAll(_tasks.Select(t => t?.Task).Safe().ToList());
                }
                catch (OperationCanceledException)
                {
                }
                finally
                {
                    // The list is emptied whether the wait finished, was cancelled or threw some
                    // other exception, which still propagates to the caller.
                    _tasks.Clear();
                }
            }
        }
    }
}
