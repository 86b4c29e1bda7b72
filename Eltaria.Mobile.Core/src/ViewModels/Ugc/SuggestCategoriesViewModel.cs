/*
 * Loads the create-content settings for one content kind, offers its categories and keeps the
 * user's selection, which can be mirrored into a draft. The private constructor fetches the
 * settings synchronously, and the public constructors then preselect ids, but only among the
 * offered categories. UpdateAvailableCategories narrows the offer by channel ids and prunes the
 * selection. DoShowSelectCategories opens SelectCategoriesViewModel, replaces the selection with
 * its result and saves the draft.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Ugc;

/// <summary>
/// The categories field of the writing screens, beside SuggestChannelsViewModel: the categories
/// the content kind allows, narrowed to those its selected channels allow, and the user's choice
/// among them, kept in the draft.
/// </summary>
public class SuggestCategoriesViewModel : MvxViewModel
{
    #region Variables

    /// <summary>
    /// Null when the settings have no entry for the content kind; categories are then hidden and
    /// UpdateAvailableCategories does nothing.
    /// </summary>
    private readonly CreateContentUgcSettingsSdo _ugcSettings;

    /// <summary>
    /// Null when the view model is built from ids; the selection is then never written to a draft
    /// or saved.
    /// </summary>
    private readonly UgcDraftModel _currentUgcDraft;

    private bool _areCategoriesVisible;

    private ObservableCollection<CategoryLightSdo> _selectedCategories = new ObservableCollection<CategoryLightSdo>();

    private ObservableCollection<CategoryLightSdo> _availableCategories = new ObservableCollection<CategoryLightSdo>();

    #endregion

    #region Commands

    public IMvxAsyncCommand ShowSelectCategoriesCommand => new MvxAsyncCommand(DoShowSelectCategories);

    public IMvxAsyncCommand SaveSelectedCategoriesCommand => new MvxAsyncCommand(DoSaveSelectedCategories);

    #endregion

    #region Public Properties

    /// <summary>
    /// The count is shown from two categories on, as for channels.
    /// </summary>
    public string Title
    {
        get
        {
            // Two selected categories give the title text followed by " (2)"; one or none give the
            // bare text, or an empty string when the lookup returns null.
            if (SelectedCategories.Safe().Count > 1)
            {
                return $"{WriteContentStrings.TxtSuggestCategoryTitle} ({SelectedCategories.Safe().Count})";
            }

            return WriteContentStrings.TxtSuggestCategoryTitle ?? "";
        }
    }

    public bool ShouldDisplayLabel => !SelectedCategories.Safe().Any();

    /// <summary>
    /// Shown only when the content kind lets the user choose categories and some are offered.
    /// </summary>
    public bool AreCategoriesVisible
    {
        get => _areCategoriesVisible;
        set => SetProperty(ref _areCategoriesVisible, value);
    }

    public ObservableCollection<CategoryLightSdo> SelectedCategories
    {
        get => _selectedCategories;
        set
        {
            SetProperty(ref _selectedCategories, value);

            // Title and ShouldDisplayLabel are derived from the selection, so their changes are
            // raised here.
            RaisePropertyChanged(() => ShouldDisplayLabel);
            RaisePropertyChanged(() => Title);
        }
    }

    public ObservableCollection<CategoryLightSdo> AvailableCategories
    {
        get => _availableCategories;
        set
        {
            SetProperty(ref _availableCategories, value);
            // Recomputed on every assignment; the constructor sets _ugcSettings before assigning
            // this property, so the check sees the settings.
            AreCategoriesVisible = _ugcSettings is { IsCategoryEditable: true } && value.Safe().Any();
        }
    }

    #endregion

    #region Constructors

    public SuggestCategoriesViewModel(CreateContentUgcTypeSdo type, UgcDraftModel currentUgcDraft = null)
        : this(type)
    {
        _currentUgcDraft = currentUgcDraft;
        // Draft categories are matched by id against the offered ones, so any that are no longer
        // offered leave the selection.
        SelectKnown(_currentUgcDraft?.SelectedCategories.Safe().Select(c => c.Id));
    }

    public SuggestCategoriesViewModel(CreateContentUgcTypeSdo type, IList<Guid> selectedCategoryIds)
        : this(type)
    {
        SelectKnown(selectedCategoryIds);
    }

    private SuggestCategoriesViewModel(CreateContentUgcTypeSdo type)
    {
        // Task.Run moves the fetch to the thread pool, and Result blocks this thread until it
        // ends, so the settings are known when the constructor returns.
        var draftInfos = Task.Run(() => UserService.Instance.GetCreateContentInfos(CancellationToken.None)).Result;
        // When no entry has this kind, FirstOrDefault yields a default pair whose Value is null.
        _ugcSettings = draftInfos?.UgcSettings?.FirstOrDefault(s => s.Key == type).Value;
        AvailableCategories = new ObservableCollection<CategoryLightSdo>(_ugcSettings?.AvailableCategories.Safe() ?? Enumerable.Empty<CategoryLightSdo>());
    }

    #endregion

    #region Methods

    /// <summary>
    /// Narrows the offered categories to those every selected channel allows, when the settings
    /// say which categories each channel allows, and drops the selected ones no longer offered.
    /// </summary>
    public void UpdateAvailableCategories(Guid[] selectedChannelIds)
    {
        if (_ugcSettings == null)
            return;

        // Without a per-channel map, the full offer of the content kind is restored.
        var available = _ugcSettings.CategoriesAllowedByChannel != null
            ? _ugcSettings.GetAvailableCategories(selectedChannelIds.Safe())
            : _ugcSettings.AvailableCategories.Safe().ToList();
        AvailableCategories = new ObservableCollection<CategoryLightSdo>(available);

        var availableIds = available.Select(c => c.Id).ToList();
        // Selected A and C with only A and B offered leaves A selected; when nothing is dropped,
        // the collection is kept and no change is raised.
        if (SelectedCategories.Safe().Any(c => !availableIds.Contains(c.Id)))
        {
            SelectedCategories = new ObservableCollection<CategoryLightSdo>(SelectedCategories.Where(c => availableIds.Contains(c.Id)));
        }
    }

    private void SelectKnown(IEnumerable<Guid> categoryIds)
    {
        var ids = categoryIds.Safe().ToList();
        SelectedCategories = new ObservableCollection<CategoryLightSdo>(AvailableCategories.Where(c => ids.Contains(c.Id)));
    }

    private async Task DoShowSelectCategories()
    {
        try
        {
            var result = await NavigationService.Instance
                .Navigate<SelectCategoriesViewModel, SelectCategoriesViewModel.Navigation, IEnumerable<CategoryLightSdo>>(
                    new SelectCategoriesViewModel.Navigation(AvailableCategories, SelectedCategories));

            // A null result leaves the current selection and the draft unchanged.
            if (result != null)
            {
                SelectedCategories = new ObservableCollection<CategoryLightSdo>(result.Safe());
                await DoSaveSelectedCategories();
            }
        }
        catch (Exception e)
        {
            // Failures of the picker or of the draft save are logged and not rethrown, so the
            // command completes.
            AppLogger.Instance.TrackException(e);
        }
    }

    private async Task DoSaveSelectedCategories()
    {
        // Copies the selection into the draft before saving it.
        if (SelectedCategories != null && _currentUgcDraft != null)
        {
            _currentUgcDraft.SelectedCategories = SelectedCategories.Safe().ToList();
            await UgcService.Instance.SaveAutoDraft(_currentUgcDraft);
        }
    }

    #endregion
}
