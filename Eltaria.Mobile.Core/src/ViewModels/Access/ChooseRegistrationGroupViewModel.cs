/*
 * Drives a modal that walks a group hierarchy one level at a time. Picking a group with children
 * replaces the shown list with those children. Picking a terminal group hands it to the
 * registration picker and then closes the modal keyed by that picker.
 */
using System.Collections.Generic;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Util;
using Eltaria.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.Config;
using Eltaria.Mobile.Core.ViewModels.Groups;
using Eltaria.DataObject.UserGroup;

namespace Eltaria.Mobile.Core.ViewModels.Access
{
    public class ChooseRegistrationGroupViewModel : BaseViewModel
    {
        private readonly IRegistrationGroupPicker _rootViewModel;

        public IMvxCommand ChooseGroupCommand => new MvxCommand<HierarchicalGroupExtendedSdo>(DoChooseGroup);

        private List<HierarchicalGroupExtendedSdo> _groups;

        public List<HierarchicalGroupExtendedSdo> Groups
        {
            get => _groups;
            set => SetProperty(ref _groups, value);
        }

        public ChooseRegistrationGroupViewModel(IRegistrationGroupPicker rootViewModel, List<HierarchicalGroupExtendedSdo> groups)
        {
            _rootViewModel = rootViewModel;
            Groups = groups;
        }

        private void DoChooseGroup(HierarchicalGroupExtendedSdo group)
        {

            // Only terminal groups are handed back. The picker is told first and the modal closes
            // afterwards, so the choice is recorded before the view goes away.
            if (group.IsTerminal)
            {
                _rootViewModel.DoChooseGroup(group);
                EltariaMvxMessenger.Instance.Publish(new CloseModalMessage(_rootViewModel));


                return;
            }
            else
                Groups = group.Children;
        }
    }




}
