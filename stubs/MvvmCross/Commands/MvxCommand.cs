// Stands in for MvvmCross: synchronous commands that run their action when CanExecute allows.
using System;

namespace MvvmCross.Commands
{
    public abstract class MvxCommandBase
    {
        private readonly MvxWeakCommandHelper _canExecuteHelper = new MvxWeakCommandHelper();

        public event EventHandler CanExecuteChanged
        {
            add => _canExecuteHelper.AddEventHandler(value);
            remove => _canExecuteHelper.RemoveEventHandler(value);
        }

        public void RaiseCanExecuteChanged() => _canExecuteHelper.RaiseCanExecuteChanged(this);
    }

    public class MvxCommand : MvxCommandBase, IMvxCommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public MvxCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute();

        public bool CanExecute() => CanExecute(null);

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
                _execute();
        }

        public void Execute() => Execute(null);
    }

    public class MvxCommand<T> : MvxCommandBase, IMvxCommand<T>
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        /// <summary>
        /// This stub casts the parameter directly, while MvvmCross first converts value-type
        /// parameters with Convert.ChangeType, so here a boxed int passed to an
        /// MvxCommand&lt;long&gt; throws InvalidCastException.
        /// </summary>
        bool System.Windows.Input.ICommand.CanExecute(object parameter) => CanExecute(parameter == null ? default : (T)parameter);

        public bool CanExecute() => CanExecute(default(T));

        public bool CanExecute(T parameter) => _canExecute == null || _canExecute(parameter);

        void System.Windows.Input.ICommand.Execute(object parameter) => Execute(parameter == null ? default : (T)parameter);

        public void Execute() => Execute(default(T));

        public void Execute(T parameter)
        {
            if (CanExecute(parameter))
                _execute(parameter);
        }
    }
}
