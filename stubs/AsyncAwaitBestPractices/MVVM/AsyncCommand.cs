// Stand-in for AsyncAwaitBestPractices.MVVM's AsyncCommand: a command that runs an async action
// through SafeFireAndForget. The app imports this namespace and calls none of it, so this holds
// only the command itself.
using System.Windows.Input;

namespace AsyncAwaitBestPractices.MVVM
{
    public class AsyncCommand : ICommand
    {
        private readonly Func<Task> _execute;
        private readonly Action<Exception> _onException;

        public AsyncCommand(Func<Task> execute, Action<Exception> onException = null)
        {
            _execute = execute;
            _onException = onException;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => _execute().SafeFireAndForget(_onException);
    }
}
