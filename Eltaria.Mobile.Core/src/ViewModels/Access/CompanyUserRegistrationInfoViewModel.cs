/*
 * Holds one company-defined registration category and the groups a user has picked from it.
 * Opening the picker passes this view model as the IRegistrationGroupPicker, so the chooser modal
 * calls back into DoChooseGroup when a terminal group is tapped. Adding or removing a pick updates
 * SelectedGroups in place, runs the optional change callback supplied by the owner, and raises
 * notifications for both the list and the computed add-button flag.
 */
using System;
using System.Linq;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.CrossPlugins;
using AccessResources = Eltaria.Mobile.EmbeddedResources.Access;
using Eltaria.Mobile.Core.Util;
using Eltaria.Mobile.Core.ViewModels.Groups;
using Eltaria.DataObject.UserGroup;
using System.Collections;

namespace Eltaria.Mobile.Core.ViewModels.Access
{
    public class CompanyUserRegistrationInfoViewModel : MvxViewModel, IRegistrationGroupPicker
    {
        private readonly Action _checkForChangesAction;

        public IMvxCommand ChooseGroupCommand => new MvxCommand<HierarchicalGroupExtendedSdo>(DoChooseGroup);

        public IMvxCommand ShowGroupPickerCommand => new MvxCommand(ShowGroupPicker);

        public IMvxCommand RemoveGroupCommand => new MvxCommand<HierarchicalGroupExtendedSdo>(RemoveGroup);

        /// <summary>
        /// Computed, so it sends no notification by itself, and each change to SelectedGroups
        /// raises it explicitly. With MaxValueCount 2, the button shows at 0 or 1 picks and hides
        /// at 2.
        /// </summary>
        public bool IsAddButtonVisible => SelectedGroups.Safe().Count < TopLevelGroup.MaxValueCount;
        public Guid Id
        {
            get => _id;
            set => SetProperty(ref _id, value);
        }

        public int MaxGroups
        {
            get => _maxGroups;
            set => SetProperty(ref _maxGroups, value);
        }


        public string TxtChooseGroupLabel
        {
            get { return _txtChooseGroupLabel; }
            set
            {
                SetProperty(ref _txtChooseGroupLabel, value);
            }
        }

        public CompanyUserRegistrationInfoSdo TopLevelGroup
        {
            get { return _topLevelGroup; }
            set
            {
                SetProperty(ref _topLevelGroup, value);
            }
        }

        public string TopLevelGroupName
        {
            get { return _topLevelGroupName; }
            set
            {
                SetProperty(ref _topLevelGroupName, value);
            }
        }

        public List<HierarchicalGroupExtendedSdo> Groups
        {
            get { return _groups; }
            set
            {
                SetProperty(ref _groups, value);
            }
        }

        public IList<SelectedRegistrationGroupViewModel> SelectedGroups
        {
            get => _selectedGroups;
            set
            {
                SetProperty(ref _selectedGroups, value);
                // A new list replaces the count that IsAddButtonVisible depends on, so its binding
                // is refreshed as well.
                RaisePropertyChanged(() => IsAddButtonVisible);
            }
        }

        public object ParentViewModel { get; set; }

        /// <summary>
        /// checkForChangesAction may be null, in which case the null-conditional calls skip it.
        /// </summary>
        public CompanyUserRegistrationInfoViewModel(CompanyUserRegistrationInfoSdo companyUserRegistrationInfo, object parentViewModel, Action checkForChangesAction = null)
        {
            _checkForChangesAction = checkForChangesAction;
            ParentViewModel = parentViewModel;
            TxtChooseGroupLabel = AccessResources.TxtChooseGroupLabel;

            TopLevelGroupName = companyUserRegistrationInfo.Name;
            TopLevelGroup = companyUserRegistrationInfo;
            Groups = companyUserRegistrationInfo.Groups;
            Id = companyUserRegistrationInfo.Id;

            // Starts empty, and picks are then edited in place, so an ObservableCollection is used
            // to raise collection-change events on Add and Remove.
            SelectedGroups = new ObservableCollection<SelectedRegistrationGroupViewModel>();
            MaxGroups = companyUserRegistrationInfo.MaxValueCount;
        }

        private void ShowGroupPicker()
        {
            // Passes this view model as the picker, so the chooser's terminal selection lands in
            // DoChooseGroup below.
            XService.Instance.RegisterModalNavigationClient.ShowChooseGroup(this, Groups);
        }

        public void DoChooseGroup(HierarchicalGroupExtendedSdo group)
        {
            if (SelectedGroups == null)
                SelectedGroups = new ObservableCollection<SelectedRegistrationGroupViewModel>();

            // Duplicates are compared on the wrapped group objects, so choosing a group already in
            // the list leaves everything unchanged and raises nothing.
            if (SelectedGroups.Select(s => s.Group).Contains(group))
                return;

            SelectedGroups.Add(group.ToRegistrationViewModel(this));
            _checkForChangesAction?.Invoke();
            // The collection is mutated rather than replaced, so the property and the add-button
            // flag have to be raised by hand.
            RaisePropertyChanged(() => SelectedGroups);
            RaisePropertyChanged(() => IsAddButtonVisible);
        }

        public void RemoveGroup(HierarchicalGroupExtendedSdo group)
        {
            // Matches by Id rather than by reference. When SelectedGroups is null or no entry
            // matches, nothing is removed and no callback or notification fires.
            var group2Remove = SelectedGroups?.SingleOrDefault(g => g.Group.Id == group.Id);
            if (group2Remove != null)
            {
                SelectedGroups.Remove(group2Remove);
                _checkForChangesAction?.Invoke();
                RaisePropertyChanged(() => SelectedGroups);
                RaisePropertyChanged(() => IsAddButtonVisible);
            }


        }

        #region PrivateData

        private Guid _id;
        private int _maxGroups;
        private string _txtChooseGroupLabel;
        private CompanyUserRegistrationInfoSdo _topLevelGroup;
        private string _topLevelGroupName;
        private List<HierarchicalGroupExtendedSdo> _groups;
        private IList<SelectedRegistrationGroupViewModel> _selectedGroups;
        #endregion
    }
}
