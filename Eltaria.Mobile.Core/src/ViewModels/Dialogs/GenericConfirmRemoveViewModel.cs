/*
 * Backs a confirm/cancel dialog that returns a BoolResult to whoever opened it. The caller
 * supplies the texts and display options in a Navigation object. PrepareImpl copies them into
 * bindable properties, and ViewAppeared then applies the bottom-navigation setting. The two
 * commands close the dialog through NavigationService with true or false. If the view is torn down
 * while the caller is still waiting, that caller's task is cancelled rather than left pending.
 */
using System.Threading.Tasks;
using Eltaria.Mobile.Core.Services.Navigation;
using static Eltaria.Mobile.Core.Services.Navigation.NavigationResults;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.User;
using MvvmCross.Commands;



namespace Eltaria.Mobile.Core.ViewModels.Dialogs;

public class GenericConfirmRemoveViewModel : BaseViewModel<GenericConfirmRemoveViewModel.Navigation, BoolResult>
{
    public class Navigation
    {
        public Navigation(string label, string confirmLabel, string cancelLabel,
            bool isBottomNavigationVisible = false, bool lightDismiss = true)
        {
            Label = label;
            ConfirmLabel = confirmLabel;
            CancelLabel = cancelLabel;
            IsBottomNavigationVisible = isBottomNavigationVisible;
            LightDismiss = lightDismiss;
        }
        
        /// <summary>
        /// Leaves ConfirmLabel null, because this overload takes no confirm text.
        /// </summary>
        public Navigation(string label, string cancelLabel,
            bool isBottomNavigationVisible = false, bool lightDismiss = true)
        {
            Label = label;
            CancelLabel = cancelLabel;
            IsBottomNavigationVisible = isBottomNavigationVisible;
            LightDismiss = lightDismiss;
        }

        public string Label { get; }
        public string ConfirmLabel { get; }
        public string CancelLabel { get; }
        public bool IsBottomNavigationVisible { get; set; }
        public bool LightDismiss { get; set; }
    }
    
    public override void ViewAppeared()
    {
        base.ViewAppeared();
        // Relies on PrepareImpl having already copied the setting. In the MvvmCross lifecycle,
        // Prepare runs before the view appears.
        MvxViewModelExtensions.IsBottomNavigationVisible(this, IsBottomNavigationVisible);
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
        // The pending result is settled before the base teardown runs.
        DoViewDestroy(viewFinishing);
        base.ViewDestroy(viewFinishing);
    }

    public IMvxAsyncCommand ConfirmCommand => new MvxAsyncCommand(Confirm);

    public IMvxAsyncCommand CancelCommand  => new MvxAsyncCommand(Cancel);
    
     
    public string Label
    {
        get { return _label; }
        set { SetProperty(ref _label, value); }
    }

    public string CancelLabel
    {
        get { return _cancelLabel; }
        set { SetProperty(ref _cancelLabel, value); }
    }

    public string ConfirmLabel
    {
        get { return _confirmLabel; }
        set { SetProperty(ref _confirmLabel, value); }
    }

    public bool IsBottomNavigationVisible
    {
        get { return _isBottomNavigationVisible; }
        set { SetProperty(ref _isBottomNavigationVisible, value); }
    }
    public bool LightDismiss
    {
        get { return _lightDismiss; }
        set { SetProperty(ref _lightDismiss, value); }
    }

   
    private string _label;
    private string _cancelLabel;
    private string _confirmLabel;
    private bool _isBottomNavigationVisible;
    private bool _lightDismiss;
    
   

    protected override void PrepareImpl(Navigation parameter)
    {
        Label = parameter.Label;
        CancelLabel = parameter.CancelLabel;
        ConfirmLabel = parameter.ConfirmLabel;
        IsBottomNavigationVisible = parameter.IsBottomNavigationVisible;
        LightDismiss = parameter.LightDismiss;
    }
    
    private void DoViewDestroy(bool viewFinishing = true)
    {
        // Cancels only when the view is finishing and the result task has not yet ended.
        // TrySetCanceled also leaves an already-set result untouched instead of throwing.
        if (viewFinishing 
            && CloseCompletionSource != null 
            && !CloseCompletionSource.Task.IsCompleted 
            && !CloseCompletionSource.Task.IsFaulted)
        {
            CloseCompletionSource?.TrySetCanceled();
        }
    }
    
    
    /// <summary>
    /// Closes with true, while Cancel closes with false, so the caller can tell the two choices
    /// apart.
    /// </summary>
    private Task Confirm()
    {
        return NavigationService.Instance.Close(this, new BoolResult(true));
    }

    private Task Cancel()
    {
        return NavigationService.Instance.Close(this, new BoolResult(false));
    }
}
