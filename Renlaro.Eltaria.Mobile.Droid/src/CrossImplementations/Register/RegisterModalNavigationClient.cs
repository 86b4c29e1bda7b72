/*
 * Turns two registration prompts into popup requests published on the app's shared messenger. Each
 * builds a view model and pairs it with a popup layout and the sender, and whatever subscribes to
 * ShowAndroidPopupRequest displays it.
 */
using System.Collections.Generic;
using Eltaria.DataObject.UserGroup;
using Renlaro.Eltaria.Mobile.Droid.Messenging.Messages.Base;
using Eltaria.Mobile.Core.CrossPlugins.Navigation;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.ViewModels.Access;
using Eltaria.Mobile.Core.ViewModels.Access.Base;
using Eltaria.Mobile.Core.ViewModels.Groups;
using Resource = Renlaro.Eltaria.Mobile.Droid.Resource;
namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Register
{
    public class RegisterModalNavigationClient : IRegisterModalNavigationClient
    { 


        /// <summary>
        /// The picker is passed twice, as the request's sender and into the view model, together
        /// with the candidate groups.
        /// </summary>
        public void ShowChooseGroup(IRegistrationGroupPicker sender, List<HierarchicalGroupExtendedSdo> groups)
        {
            EltariaMvxMessenger.Instance.Publish(new ShowAndroidPopupRequest<ChooseRegistrationGroupViewModel>(sender, Resource.Layout.popup_choose_register_group, new ChooseRegistrationGroupViewModel(sender, groups)));
        }

        public void ShowCancelRegister(object sender)
        {
            EltariaMvxMessenger.Instance.Publish(new ShowAndroidPopupRequest<CancelRegistrationViewModel>(sender, Resource.Layout.popup_cancel_register, new CancelRegistrationViewModel(sender)));
        }
    }
}
