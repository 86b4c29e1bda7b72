/*
 * Lets the user pick recipients for a kudos and hands the chosen users back to the screen that
 * opened it. PrepareImpl stores the navigation parameter. Initialize seeds SelectedMembers and
 * loads candidates with an empty search term. Search and refresh both go through LoadUsers, which
 * asks KudosService for users by kudos id and term and replaces Users with a new collection each
 * time. CurrentSearchTerm keeps the last searched term so that a refresh repeats it. Finishing the
 * selection closes the screen with SelectedMembers as the result.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Kudos;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.Kudos;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Common.Exceptions;
using MvvmCross.Commands;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Log;
using Eltaria.Search.Models;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Kudos;

public class KudosUserSelectionViewModel : BaseViewModel<KudosUserSelectionViewModel.Navigation, KudosUserSelectionViewModel.Result>
{
    #region Context variables

    /// <summary>
    /// Set in PrepareImpl; every user search reads the kudos id from it.
    /// </summary>
    public Navigation _nav { get; set; }

    #endregion
    /// <summary>
    /// Input from the opening screen: the users already chosen for this kudos and the kudos being
    /// given.
    /// </summary>
    public class Navigation
    {
        public Navigation(SocObservableCollection<KudosUserViewModel> alreadyAddedUsers, KudosViewModel kudos)
        {
            AlreadyAddedUsers = alreadyAddedUsers;
            CurrentKudos = kudos;
        }

        public SocObservableCollection<KudosUserViewModel> AlreadyAddedUsers { get; set; }
        public KudosViewModel CurrentKudos { get; set; }
    }

    /// <summary>
    /// Returned to the opening screen when the selection is confirmed.
    /// </summary>
    public class Result
    {
        public Result(SocObservableCollection<KudosUserViewModel> selectedUsers)
        {
            SelectedUsers = selectedUsers;
        }

        public SocObservableCollection<KudosUserViewModel> SelectedUsers { get; set; }
    }

    #region Const
    #endregion

    #region Private Fields

    private SocObservableCollection<KudosUserViewModel> _users;
    private bool _isLoadingNext;
    private SocObservableCollection<KudosUserViewModel> _selectedMembers;
    private bool _noUsers;

    #endregion

    #region Commands

    /// <summary>
    /// Last term passed to DoSearch; DoRefresh reloads with it, and it stays null until a search
    /// runs.
    /// </summary>
    private string _currentSearchTerm;

    #endregion

    #region Function Commands

    #endregion

    #region Properties
    public IMvxAsyncCommand<string> SearchCommand => new MvxAsyncCommand<string>(DoSearch);
    public IMvxAsyncCommand RefreshCommand => new MvxAsyncCommand(DoRefresh);
    public IMvxAsyncCommand SelectionDoneCommand => new MvxAsyncCommand(DoSelectionDone);
    public SocObservableCollection<KudosUserViewModel> Users
    {
        get => _users;
        set => SetProperty(ref _users, value);
    }

    public bool IsLoadingNext
    {
        get => _isLoadingNext;
        set => SetProperty(ref _isLoadingNext, value);
    }

    public SocObservableCollection<KudosUserViewModel> SelectedMembers
    {
        get => _selectedMembers;
        set => SetProperty(ref _selectedMembers, value);
    }

    public bool NoUsers
    {
        get => _noUsers;
        set => SetProperty(ref _noUsers, value);
    }

    public string CurrentSearchTerm
    {
        get => _currentSearchTerm;
        set => SetProperty(ref _currentSearchTerm, value);
    }
    #endregion
    
    #region Constructors

    public override Task Initialize()
    {
        return InitializeLogic();
    }

    #endregion

    #region IDisposable

    public override void ViewDestroy(bool viewFinishing = true)
    {
        DoViewDestroy(viewFinishing);
        base.ViewDestroy(viewFinishing);
    }

    #endregion

    #region Inherited Members

    #endregion


    #region Init

    protected override void PrepareImpl(Navigation parameter)
    {
       _nav = parameter;
    }

    #endregion

    #region Commands Methods

    #endregion

    #region Private Methods

    private async Task InitializeLogic()
    {
        IsLoading = true;
        try
        {
            // In single recipient mode, or when no users were passed in, the selection starts
            // empty; otherwise it starts from the already added users.
            SelectedMembers = _nav.AlreadyAddedUsers != null && !EltariaApp.Instance.IsKudosSingleRecipientMode ? new SocObservableCollection<KudosUserViewModel>(_nav.AlreadyAddedUsers) : new SocObservableCollection<KudosUserViewModel>();

            await LoadUsers("");
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
        }
        finally
        {
            IsLoading = false;
        }
    }
    /// <summary>
    /// Runs only when the view is finishing. If the close result has neither completed nor faulted
    /// yet, it is canceled, so its task ends as canceled rather than staying pending.
    /// </summary>
    private void DoViewDestroy(bool viewFinishing = true)
    {
        if (viewFinishing)
        {
            if (CloseCompletionSource != null && !CloseCompletionSource.Task.IsCompleted && !CloseCompletionSource.Task.IsFaulted)
            {
                CloseCompletionSource?.TrySetCanceled();
            }
        }
    }
    /// <summary>
    /// The result counts only when Success is exactly true, which also covers a null result.
    /// Failure and exceptions both leave Users as a new empty collection, so a failed search does
    /// not keep showing the previous term's users.
    /// </summary>
    private async Task LoadUsers(string searchTerm = "")
    {
        IsLoading = true;
        try
        {
            var userSearchResult = await KudosService.Instance.SearchUsersForKudos(CancellationToken, _nav.CurrentKudos.KudosId, searchTerm);
            IsLoading = false;
            if (userSearchResult?.Success == true)
            {
                Users = new SocObservableCollection<KudosUserViewModel>(userSearchResult.Users.Safe().ToViewModels());
            }
            else
            {
                Users = new SocObservableCollection<KudosUserViewModel>();
            }
            
            // Computed after either branch, so the empty state reflects the list just assigned.
            NoUsers = !Users.Any();
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
            Users = new SocObservableCollection<KudosUserViewModel>();
        }
        finally
        {
            IsLoading = false;
        }
    }

    private async Task DoSearch(string searchTerm)
    {
        // When offline, the search is dropped and CurrentSearchTerm keeps its previous value.
        if (!ResilienceService.Instance.IsConnected)
            return;
        
        IsLoading = true;
        try
        {
            // Stored before loading, so a later refresh repeats this term even if this load fails.
            CurrentSearchTerm = searchTerm;
            await LoadUsers(searchTerm);
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
        }
        finally
        {
            IsLoading = false;
        }
    }
    
    /// <summary>
    /// Returns the task from LoadUsers directly rather than awaiting it; when offline, nothing
    /// reloads.
    /// </summary>
    private Task DoRefresh()
    {
        if (!ResilienceService.Instance.IsConnected)
            return Task.CompletedTask;

        try
        {
            // Before any search, CurrentSearchTerm is null and is passed on as the term unchanged.
            return LoadUsers(CurrentSearchTerm);
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
            // Don't rethrow, let the user keep using the app !
            
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// The Result carries the SelectedMembers collection itself, and the close uses the view
    /// model's cancellation token.
    /// </summary>
    private Task DoSelectionDone()
    {
        try
        {
            return NavigationService.Instance.Close(this, new Result(SelectedMembers), CancellationToken);
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
            return Task.CompletedTask;
        }
    }

    
    #endregion
}
