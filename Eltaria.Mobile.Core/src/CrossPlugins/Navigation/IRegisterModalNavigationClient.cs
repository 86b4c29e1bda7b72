/*
 * Declares the navigation contract for the two registration modals, a group chooser and a
 * cancel-registration prompt, so view models can open them through this interface.
 */
using System.Collections.Generic;
using Eltaria.DataObject.UserGroup;
using Eltaria.DataObject.WebAPI.ApiRequests.GenericFeatureRequest;
using Eltaria.Mobile.Core.ViewModels.Groups;
using Eltaria.Mobile.Core.ViewModels.Home;
using Eltaria.Mobile.Core.ViewModels.Share.Base;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall.Interfaces;

namespace Eltaria.Mobile.Core.CrossPlugins.Navigation
{
    /// <summary>
    /// Registration modals. ShowChooseGroup needs an IRegistrationGroupPicker sender;
    /// ShowCancelRegister accepts any object as sender.
    /// </summary>
    public interface IRegisterModalNavigationClient
    {
        /// <summary>
        /// The groups list holds the hierarchical group entries offered in the chooser.
        /// </summary>
        void ShowChooseGroup(IRegistrationGroupPicker sender, List<HierarchicalGroupExtendedSdo> groups);

        /// <summary>
        /// Takes no data beyond the sender, so the prompt carries no registration state.
        /// </summary>
        void ShowCancelRegister(object sender);
    }
}
