/*
 * Backs a dialog that only shows a message and reports true to its caller when it goes away.
 * PrepareImpl keeps the navigation parameter, and Initialize later copies its label into the
 * bindable Label. When the view is torn down while finishing, any pending result is completed with
 * true.
 */
using MvvmCross.Base;
using Eltaria.Mobile.Core.ViewModels.Base;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.Mobile.Core.Services.Navigation;
using static Eltaria.Mobile.Core.Services.Navigation.NavigationResults;


namespace Eltaria.Mobile.Core.ViewModels.Dialogs;

public class GenericLabelDialogViewModel : BaseViewModel<GenericLabelDialogViewModel.Navigation, BoolResult>
{
    public class Navigation
    {
        public Navigation(string label)
        {
            Label = label;
        }

        public string Label { get; set; }
    }
    
    public override void ViewDestroy(bool viewFinishing = true)
    {
        DoViewDestroy(viewFinishing);
        base.ViewDestroy(viewFinishing);
    }


    public override Task Initialize()
    {
        return InitializeLogic();
    }

    public string Label
    {
        get { return _label; }
        set { SetProperty(ref _label, value); }
    }

    private Navigation _nav { get; set; }
    
    private string _label;

    protected override void PrepareImpl(Navigation parameter)
    {
        _nav = parameter;
    }
    
    private void DoViewDestroy(bool viewFinishing = true)
    {
        if (viewFinishing 
            && CloseCompletionSource != null 
            && !CloseCompletionSource.Task.IsCompleted 
            && !CloseCompletionSource.Task.IsFaulted)
        {
            // Closing counts as acknowledgement here, so the result is set to true rather than
            // cancelled. The guard above prevents SetResult from being called on a task that has
            // already ended.
            CloseCompletionSource?.SetResult(true);
        }
    }

    private Task InitializeLogic()
    {
        // The null-conditional means that running Initialize without a prior Prepare leaves Label
        // null instead of throwing.
        Label = _nav?.Label;
        return Task.CompletedTask;
    }
}
