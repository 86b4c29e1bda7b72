/*
 * Shows the apps screen. Three fixed tabs (All, Favourites, Recent) go in AppsMainCategories, and
 * the server-defined categories go in AppsCategory. Apps holds whatever list is currently on
 * screen. Initialize fills both collections through InitCategories and picks a default tab.
 * Selecting a tab, searching and refreshing all rebuild Apps from the chosen category, and
 * SelectedCategory and the IsSelected flags carry the shared selection state. Favourite toggles
 * coming from any app are copied into every category's list, so the Favourites tab stays in step
 * with the others.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.MyApps;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Storage;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.MyApps;

public class MyAppsViewModel : BaseViewModel
{
    #region Private Properties

    private MvxObservableCollection<MyAppsCategoryViewModel> _appsMainCategories;

    private MvxObservableCollection<MyAppsCategoryViewModel> _appsCategory;

    private MvxObservableCollection<MyAppsAppViewModel> _apps;

    private bool _hasCategories;
    
    /// <summary>
    /// Lets NoAppsAvailable hide the empty state while the first load runs and Apps is still null.
    /// </summary>
    private bool _isInitializing;

    /// <summary>
    /// The setter does not use SetProperty, so listeners are notified even when the same category
    /// is assigned again.
    /// </summary>
    private MyAppsCategoryViewModel _selectedCategory;

    #endregion

    #region Constructors

    public override async Task Initialize()
    {
        await InitializeLogic();
    }

    #endregion

    #region Commands
    
    /// <summary>
    /// Each read of these properties creates a new command instance.
    /// </summary>
    public IMvxAsyncCommand RefreshCommand => new MvxAsyncCommand(DoRefreshCommand);
    
    public IMvxAsyncCommand<MyAppsCategoryViewModel> UpdateByCategoryCommand => new MvxAsyncCommand<MyAppsCategoryViewModel>(DoUpdateByCategoryCommand);

    public IMvxAsyncCommand<MyAppsAppViewModel> RefreshListAfterFavoriteAction => new MvxAsyncCommand<MyAppsAppViewModel>(DoRefreshListAfterFavoriteAction);
    
    public IMvxAsyncCommand<string> SearchCommand => new MvxAsyncCommand<string>(DoSearch);
    #endregion

    #region Pretties
    
    /// <summary>
    /// When Apps is null, the result falls back to !IsInitializing. For example, with Apps null
    /// during the first load the result is false, and after a load that set an empty Apps it is
    /// true.
    /// </summary>
    public bool NoAppsAvailable => !Apps?.Any() ?? !IsInitializing;
    
    public string TxtRecentTitle => EmbeddedResources.MyApps.TxtRecentTitle;

    public string TxtAllTitle => EmbeddedResources.MyApps.TxtAllTitle;

    public string TxtFavoritesTitle => EmbeddedResources.MyApps.TxtFavoritesTitle;

    public MvxObservableCollection<MyAppsCategoryViewModel> AppsMainCategories
    {
        get => _appsMainCategories;
        set
        {
            SetProperty(ref _appsMainCategories, value);
            RaisePropertyChanged(() => AppsMainCategories);
        }
    }

    public MvxObservableCollection<MyAppsCategoryViewModel> AppsCategory
    {
        get => _appsCategory;
        set
        {
            SetProperty(ref _appsCategory, value);
            RaisePropertyChanged(() => NoAppsAvailable);
        }
    }
    
    public MvxObservableCollection<MyAppsAppViewModel> Apps
    {
        get => _apps;
        set
        {
            // Every app placed on screen gets the favourite callback, so the favourite wiring is
            // renewed each time Apps is replaced.
            SetProperty(ref _apps, value);
            // A star tapped in the list shown updates the other lists, Favourites among them.
            foreach (var app in value.Safe())
            {
                app.FavoriteChangedCommand = RefreshListAfterFavoriteAction;
            }

            RaisePropertyChanged(() => NoAppsAvailable);
        }
    }

    public bool HasCategories
    {
        get => _hasCategories;
        set => SetProperty(ref _hasCategories, value);
    }
    
    public bool IsInitializing
    {
        get => _isInitializing;
        set
        {
            SetProperty(ref _isInitializing, value);
            RaisePropertyChanged(() => IsInitializing);
            // NoAppsAvailable depends on IsInitializing, so it is raised here too.
            RaisePropertyChanged(() => NoAppsAvailable);
        }
    }

    public MyAppsCategoryViewModel SelectedCategory
    {
        get => _selectedCategory;
        set
        {
            _selectedCategory = value;
            RaisePropertyChanged(() => SelectedCategory);
            RaisePropertyChanged(() => ShouldDisplayCategories);
        }
    }
    
    /// <summary>
    /// True for the All tab, or for an Other-type category once server categories exist. It is
    /// false for Favourites, for Recent and when nothing is selected.
    /// </summary>
    public bool ShouldDisplayCategories =>
        SelectedCategory is not null && 
        (SelectedCategory.CategoryType == MyAppsCategoryType.All ||
         (SelectedCategory.CategoryType == MyAppsCategoryType.Other && HasCategories));
    
    #endregion

    /// <summary>
    /// Both flags are cleared in finally, so a failed load still ends the busy state. Errors are
    /// handled by ManageViewModelException rather than being rethrown.
    /// </summary>
    private async Task InitializeLogic()
    {
        IsLoading = true;
        IsInitializing = true;
        try
        {
            await InitCategories();
        }
        catch (Exception e)
        {
            ManageViewModelException(e);
        }
        finally
        {
            IsLoading = false;
            IsInitializing = false;
        }
    }
    
    /// <summary>
    /// Builds the tabs in the order All, Favourites, Recent. Favourites filters All's list, so both
    /// tabs hold the same app view model instances.
    /// </summary>
    private async Task InitCategories()
    {
        var appsCategory = new MvxObservableCollection<MyAppsCategoryViewModel>();
        
        var allCategoryTitle = TxtAllTitle;
        var apps = await MyAppsService.Instance.ListAllApps(CancellationToken, false);
        var allCategory = new MyAppsCategoryViewModel(allCategoryTitle, new MvxObservableCollection<MyAppsAppViewModel>(apps).ToList(), MyAppsCategoryType.All);
        appsCategory.Add(allCategory);
            
        var favoriteCategory = new MyAppsCategoryViewModel(TxtFavoritesTitle, 
            allCategory.CategoryAppList.Safe().Where(app => app.IsFavorite).Safe().ToList(), 
            MyAppsCategoryType.Favorite);
        
        appsCategory.Add(favoriteCategory);

        var recentCategoryTitle = TxtRecentTitle;
        var recentList = await MyAppsService.Instance.GetRecents(CancellationToken, false);
        var recentCategory = new MyAppsCategoryViewModel(recentCategoryTitle, recentList.AppList.Safe().ToViewModels().ToList(),
            MyAppsCategoryType.Recent);
        
        appsCategory.Add(recentCategory);
            
        AppsMainCategories = appsCategory;
        
        // The server categories come back from the service already built as category view models.
        var categories = await MyAppsService.Instance.ListApps(CancellationToken, false);
        AppsCategory = new MvxObservableCollection<MyAppsCategoryViewModel>(categories);

        // On the first load the default tab is Favourites if it has apps, otherwise Recent if it
        // has apps, otherwise All. For example, with no favourites and three recents, Recent is
        // selected.
        if (SelectedCategory is null)
        {
            if (favoriteCategory.CategoryAppList.Safe().Any())
            {
                favoriteCategory.IsSelected = true;
                SelectedCategory = favoriteCategory;
                Apps = new MvxObservableCollection<MyAppsAppViewModel>(favoriteCategory.CategoryAppList);
            }
            else if (recentCategory.CategoryAppList.Safe().Any())
            {
                recentCategory.IsSelected = true;
                SelectedCategory = recentCategory;
                Apps = new MvxObservableCollection<MyAppsAppViewModel>(recentCategory.CategoryAppList);
            }
            else
            {
                allCategory.IsSelected = true;
                SelectedCategory = allCategory;
                apps = await MyAppsService.Instance.ListAllApps(CancellationToken, false);
                Apps = new MvxObservableCollection<MyAppsAppViewModel>(apps);
            }

            await RaisePropertyChanged(() => AppsMainCategories);
        }
        else
        {
            // On later runs, such as a refresh, the previous selection is matched by name against
            // the rebuilt collections, and Apps is filled from it.
            await DoUpdateByCategoryCommand(SelectedCategory);
        }

        // HasCategories is only ever set to true in this class; nothing here sets it back to
        // false.
        if (AppsCategory.Safe().Any())
        {
            HasCategories = true;
        }
    }
    
    /// <summary>
    /// Does nothing when offline. Apps is first filled from a fetch that passes true, and then
    /// InitCategories rebuilds the tabs, which replaces Apps again from the selected category.
    /// </summary>
    private async Task DoRefreshCommand()
    {
        if (!ResilienceService.Instance.IsConnected)
            return;
        
        IsLoading = true;

        try
        {
            var appList = await MyAppsService.Instance.ListAllApps(CancellationToken, true);
            Apps = new MvxObservableCollection<MyAppsAppViewModel>(appList);

            await InitCategories();
        }
        catch (Exception e)
        {
            ManageViewModelException(e);
        }
        finally
        {
            IsLoading = false;
        }
    }

    /// <summary>
    /// Finds the category by name, checking the server categories first and then the main tabs. A
    /// server category that shares a name with a main tab therefore takes precedence.
    /// </summary>
    private async Task DoUpdateByCategoryCommand(MyAppsCategoryViewModel category)
    {
        if (category is null)
        {
            return;
        }

        IsLoading = true;

        try
        {
            var appCatIndex = AppsCategory.IndexOf(AppsCategory.FirstOrDefault(ct => ct.CategoryName == category.CategoryName));

            if (appCatIndex < 0)
            {
                appCatIndex = AppsMainCategories.IndexOf(AppsMainCategories.FirstOrDefault(ct => ct.CategoryName == category.CategoryName));

                // When the name matches nothing, the All tab is only flagged as selected.
                // SelectedCategory and Apps keep their previous values.
                if (appCatIndex < 0)
                {
                    AppsMainCategories.FirstOrDefault(c => c.CategoryType == MyAppsCategoryType.All).IsSelected = true;
                    return;
                }

                // Every flag is cleared first, so that only one category is marked selected at a
                // time.
                ResetCategoryFilter();
                AppsMainCategories[appCatIndex].IsSelected = true;
                SelectedCategory = AppsMainCategories[appCatIndex];
                await RaisePropertyChanged(() => AppsMainCategories);
            }
            else
            {
                ResetCategoryFilter();
                AppsCategory[appCatIndex].IsSelected = true;
                SelectedCategory = AppsCategory[appCatIndex];
                await RaisePropertyChanged(() => AppsCategory);

            }

            // Recent is fetched again so it reflects the latest opens. Other tabs show the list
            // held by the selected category.
            if (SelectedCategory.CategoryType == MyAppsCategoryType.Recent)
            {
                var appList = await MyAppsService.Instance.GetRecents(CancellationToken, true);
                Apps = new MvxObservableCollection<MyAppsAppViewModel>(appList.AppList.ToViewModels().ToList());
            }
            else 
            { 
                // The category's list is copied into a new collection, so Apps and the category
                // keep separate lists that share the same app instances.
                Apps = new MvxObservableCollection<MyAppsAppViewModel>(SelectedCategory.CategoryAppList.ToList());
            }
        }
        catch (Exception e)
        {
            ManageViewModelException(e);
        }
        finally
        {
            IsLoading = false;
        }
    }

    /// <summary>
    /// Clears every IsSelected flag. Both collections are then replaced with new collections
    /// holding the same items, so bindings receive a new instance and redraw.
    /// </summary>
    public void ResetCategoryFilter()
    {
        var tempMainCategories = AppsMainCategories;

        foreach (var cat in tempMainCategories)
        {
            cat.IsSelected = false;
        }
            
        AppsMainCategories = new MvxObservableCollection<MyAppsCategoryViewModel>(tempMainCategories);

        var tempCategories = AppsCategory;
            
        foreach (var cat in tempCategories)
        {
            cat.IsSelected = false;
        }

        AppsCategory = new MvxObservableCollection<MyAppsCategoryViewModel>(tempCategories);
    }
    
    /// <summary>
    /// The fixed tabs are updated first, then the server categories.
    /// </summary>
    private async Task DoRefreshListAfterFavoriteAction(MyAppsAppViewModel updatedApp)
    {
        await RefreshFavoriteList(updatedApp, AppsMainCategories);
        await RefreshFavoriteList(updatedApp, AppsCategory);
    }

    /// <summary>
    /// For each category, the updated IsFavorite value is copied onto the app with the same Id. In
    /// the Favourite category, a favourited app is added as the updated instance itself. An
    /// unfavourited app is removed by Id, and Apps is rebuilt when Favourites is the tab on screen.
    /// </summary>
    private Task RefreshFavoriteList(MyAppsAppViewModel updatedApp, MvxObservableCollection<MyAppsCategoryViewModel> catList)
    {
        try
        {
            if (catList is null)
            {
                return Task.CompletedTask;
            }

            foreach (var cat in catList)
            {
                if (cat.CategoryAppList is not null)
                {
                    foreach (var app in cat.CategoryAppList)
                    {
                        if (updatedApp is not null && app.Id == updatedApp.Id)
                        {
                            app.IsFavorite = updatedApp.IsFavorite;
                        }
                    }
                }

                if (cat.CategoryType == MyAppsCategoryType.Favorite)
                {
                    if (updatedApp is not null && updatedApp.IsFavorite)
                    {
                        cat.CategoryAppList?.Add(updatedApp);
                    }
                    else
                    {
                        if (SelectedCategory is not null)
                        {
                            // The lookup runs before the removal. When Favourites is selected,
                            // SelectedCategory is the same object as cat, so a lookup done after
                            // Remove would find nothing and Apps would never be refreshed.
                            var appInSelectedCat = SelectedCategory.CategoryAppList
                                ?.FirstOrDefault(app => app.Id == updatedApp?.Id);

                            var favApp = cat.CategoryAppList?
                                .FirstOrDefault(app => app.Id == updatedApp?.Id);

                            if (favApp is not null)
                            {
                                cat.CategoryAppList?.Remove(favApp);
                            }

                            if (SelectedCategory.CategoryType == MyAppsCategoryType.Favorite && 
                                appInSelectedCat is not null)
                            {
                                SelectedCategory.CategoryAppList = cat.CategoryAppList;
                                Apps = new MvxObservableCollection<MyAppsAppViewModel>(SelectedCategory.CategoryAppList.ToList());
                            }
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            // Errors are logged and swallowed. The work runs synchronously, so the returned task
            // is always already complete.
            AppLogger.Instance.TrackException(e);
        }
        return Task.CompletedTask;
    }
    
    /// <summary>
    /// The search runs before any tab switch. Switching to All fills Apps with All's list, and the
    /// search results then replace it.
    /// </summary>
    public async Task DoSearch(string searchTerm)
    {
        var appList = await MyAppsService.Instance.ListSearchAllApps(CancellationToken, searchTerm);

        // When another tab is active, the selection is switched to All, before the results are
        // shown (switching shows the tab's own list).
        if (SelectedCategory != null && AppsMainCategories is not null && SelectedCategory.CategoryType != MyAppsCategoryType.All)
        {
            var allCategory = AppsMainCategories.FirstOrDefault(cat => cat.CategoryType == MyAppsCategoryType.All);
            if (allCategory != null)
            {
                await DoUpdateByCategoryCommand(allCategory);
            }
        }

        // Apps is emptied first, so a null or empty result shows an empty list instead of the
        // previous tab's apps, and NoAppsAvailable becomes true.
        Apps = new MvxObservableCollection<MyAppsAppViewModel>();

        if (appList is not null && appList.Any())
        {
            Apps = new MvxObservableCollection<MyAppsAppViewModel>(appList);
        }
    }
}
