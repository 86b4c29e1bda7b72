/*
 * Represents one sort option in the sorting menu: the sort value sent with the members request,
 * its display label, and whether it is checked. The constructor picks the label from the field and
 * the direction, and builds the sort value from the same pair.
 */
using Eltaria.DataObject.User.MembersDirectory;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Members;

/// <summary>
/// Viewmodel for sorting criteria available item
/// </summary>
public class MembersSortingViewModel : BaseViewModel
{
    private MembersSortValueSdo _memberSort;
    private string _sortName;
    private bool _isSelected;

    #region Properties
    public MembersSortValueSdo MemberSort
    {
        get => _memberSort;
        set => SetProperty(ref _memberSort, value);
    }

    public string SortName
    {
        get => _sortName;
        set => SetProperty(ref _sortName, value);
    }

    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }
    #endregion

    #region Constructors
    public MembersSortingViewModel(MembersSortValueFieldSdo value, bool descending, bool isSelected)
    {
        // Each of the four handled fields has an ascending and a descending label, chosen by the
        // descending flag. For any other field value SortName is left unset.
        switch (value)
        {
            case MembersSortValueFieldSdo.ParticipationScore:
                SortName = descending ? MembersStrings.TxtSortByDisabledDescLabel : MembersStrings.TxtSortByDisabledAscLabel;
                break;
            case MembersSortValueFieldSdo.LastActivity:
                SortName = descending ? MembersStrings.TxtSortByLastActivityDescLabel : MembersStrings.TxtSortByLastActivityAscLabel;
                break;
            case MembersSortValueFieldSdo.Registration:
                SortName = descending ? MembersStrings.TxtSortByRegistrationDescLabel : MembersStrings.TxtSortByRegistrationAscLabel;
                break;
            case MembersSortValueFieldSdo.User:
                SortName = descending?  MembersStrings.TxtSortByNameDescLabel : MembersStrings.TxtSortByNameAscLabel;
                break;
        }

        // A new sort value is built for each item, so two items with the same field and direction
        // hold different objects. That is why selection checks compare them with IsSameAs.
        MemberSort = new MembersSortValueSdo(value, descending);
        IsSelected = isSelected;
    }
    #endregion
}
