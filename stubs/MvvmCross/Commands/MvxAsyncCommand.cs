// Stands in for MvvmCross: asynchronous commands. Unless concurrent runs are allowed, a command
// cannot execute while it runs; CanExecuteChanged is raised when a run starts and ends.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MvvmCross.Commands
{
    public abstract class MvxAsyncCommandBase : MvxCommandBase
    {
        private readonly bool _allowConcurrentExecutions;
        private readonly object _lock = new object();
        private int _running;
        private CancellationTokenSource _cts;

        protected MvxAsyncCommandBase(bool allowConcurrentExecutions)
        {
            _allowConcurrentExecutions = allowConcurrentExecutions;
        }

        public bool IsRunning => _running > 0;

        public void Cancel()
        {
            lock (_lock)
                _cts?.Cancel();
        }

        protected bool CanRun => _allowConcurrentExecutions || !IsRunning;

        protected async Task Run(Func<CancellationToken, Task> action)
        {
            CancellationToken token;
            lock (_lock)
            {
                if (!CanRun)
                    return;
                _running++;
                if (_cts == null || _cts.IsCancellationRequested)
                    _cts = new CancellationTokenSource();
                token = _cts.Token;
            }
            RaiseCanExecuteChanged();
            // A cancelled run ends quietly for every caller in this stub, unlike MvvmCross, which
            // hides the OperationCanceledException only for Execute and rethrows it from
            // ExecuteAsync.
            try
            {
                await action(token);
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
            }
            finally
            {
                lock (_lock)
                    _running--;
                RaiseCanExecuteChanged();
            }
        }

        /// <summary>ICommand.Execute does not wait; a failure raised before the first await is thrown.</summary>
        protected static void Fire(Task task)
        {
            if (task.IsFaulted)
                task.GetAwaiter().GetResult();
        }
    }

    public class MvxAsyncCommand : MvxAsyncCommandBase, IMvxAsyncCommand
    {
        private readonly Func<CancellationToken, Task> _execute;
        private readonly Func<bool> _canExecute;

        public MvxAsyncCommand(Func<Task> execute, Func<bool> canExecute = null, bool allowConcurrentExecutions = false)
            : this(_ => execute(), canExecute, allowConcurrentExecutions)
        {
            if (execute == null) throw new ArgumentNullException(nameof(execute));
        }

        public MvxAsyncCommand(Func<CancellationToken, Task> execute, Func<bool> canExecute = null, bool allowConcurrentExecutions = false)
            : base(allowConcurrentExecutions)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter) => CanRun && (_canExecute == null || _canExecute());

        public bool CanExecute() => CanExecute(null);

        public void Execute(object parameter) => Fire(ExecuteAsync(parameter));

        public void Execute() => Execute(null);

        public Task ExecuteAsync(object parameter = null)
            => CanExecute(parameter) ? Run(_execute) : Task.CompletedTask;
    }

    public class MvxAsyncCommand<T> : MvxAsyncCommandBase, IMvxAsyncCommand<T>
    {
        private readonly Func<T, CancellationToken, Task> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxAsyncCommand(Func<T, Task> execute, Func<T, bool> canExecute = null, bool allowConcurrentExecutions = false)
            : this((p, _) => execute(p), canExecute, allowConcurrentExecutions)
        {
            if (execute == null) throw new ArgumentNullException(nameof(execute));
        }

        public MvxAsyncCommand(Func<T, CancellationToken, Task> execute, Func<T, bool> canExecute = null, bool allowConcurrentExecutions = false)
            : base(allowConcurrentExecutions)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        bool System.Windows.Input.ICommand.CanExecute(object parameter) => CanExecute(parameter == null ? default : (T)parameter);

        public bool CanExecute() => CanExecute(default(T));

        public bool CanExecute(T parameter) => CanRun && (_canExecute == null || _canExecute(parameter));

        void System.Windows.Input.ICommand.Execute(object parameter) => Execute(parameter == null ? default : (T)parameter);

        public void Execute() => Execute(default(T));

        Task IMvxAsyncCommand.ExecuteAsync(object parameter) => ExecuteAsync(parameter == null ? default : (T)parameter);

        public void Execute(T parameter) => Fire(ExecuteAsync(parameter));

        public Task ExecuteAsync(T parameter)
            => CanExecute(parameter) ? Run(token => _execute(parameter, token)) : Task.CompletedTask;
    }
}
