/*
 * Backs a dialog where an admin types a reason for refusing user content. The caller passes a
 * Navigation holding the admin view model that opened it. Cancelling closes the dialog with a
 * Canceled result and an empty id. Confirming closes it with a Refused result carrying the post
 * id, then runs that view model's refuse command with the typed reason. PrepareImpl must run
 * before the view appears or a command fires, since both read Nav.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.DataValidators.User;
using Eltaria.Mobile.Core.Services.Models.User;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Utils;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Main.Posts;

namespace Eltaria.Mobile.Core.ViewModels.Admin.AdminContent
{
    public class AdminContentRefuseViewModel : BaseViewModel<AdminContentRefuseViewModel.Navigation, AdminContentActionResult>
    {
        private string _reason;
        private Navigation Nav;

        public override void ViewAppeared()
        {
            DoViewAppeared();
        }

        /// <summary>
        /// Each read of this property builds a new command instance.
        /// </summary>
        public IMvxAsyncCommand CancelQuickRefuseCommand
        {
            get { return new MvxAsyncCommand(DoCancelQuickRefuse); }
        }

        public IMvxAsyncCommand ConfirmQuickRefuseCommand
        {
            get { return new MvxAsyncCommand(DoConfirmQuickRefuse); }
        }
        public string QuickRefuseTitle
        {
            get { return EmbeddedResources.Admin.QuickRefuseTitle; }
        }

        public string ConfirmQuickRefuseButtonLabel
        {
            get { return EmbeddedResources.Admin.ConfirmQuickRefuseButtonLabel; }
        }

        public string CancelQuickRefuseButtonLabel
        {
            get { return EmbeddedResources.Admin.CancelButtonLabel; }
        }
        public string ReasonPlaceholder
        {
            get { return EmbeddedResources.Admin.QuickRefuseReasonPlaceholder; }
        }

        public string Reason
        {
            get { return _reason; }
            set
            {
                // SetProperty raises change notification so the bound text field and this value
                // stay in sync; Reason stays null if nothing is typed.
                SetProperty(ref _reason, value);
            }
        }

        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        private void DoViewAppeared()
        {
            // The check is an exact type match, so a subclass of AdminContentPostViewModel does
            // not turn the bottom navigation on.
            if (Nav.RootViewModel.GetType() == typeof(AdminContentPostViewModel))
            {
                this.IsBottomNavigationVisible(true);
            }
        }

        private async Task DoCancelQuickRefuse()
        {
            await NavigationService.Instance.Close(this, new AdminContentActionResult(AdminContentActionState.Canceled, Guid.Empty));
        }

        private async Task DoConfirmQuickRefuse()
        {
            var viewModel = Nav.RootViewModel as IUgcAdminPostParentViewModel;
            // If the root view model lacks this interface, confirming does nothing and the dialog
            // stays open.
            if (viewModel != null)
            {
                // The dialog closes first, so the Refused result is delivered before the refuse
                // command starts.
                await NavigationService.Instance.Close(this, new AdminContentActionResult(AdminContentActionState.Refused, viewModel.Post.Id));
                await Nav.RootViewModel.RefuseCommand.ExecuteAsync(Reason);
            }
        }

        public class Navigation
        {
            public Navigation(IUgcAdminViewModel viewModel)
            {
                RootViewModel = viewModel;
            }
            public IUgcAdminViewModel RootViewModel { get; set; }
        }
    }
}
