/*
 * Turns one planter record into a list row that shows the planter's name, tree count and CO2
 * amount and opens the planter's profile on tap. It is one of the two item kinds that
 * MyTreesViewModel lists.
 */
using Eltaria.DataObject.Forest;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Forest;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;
using MvvmCross.Commands;

namespace Eltaria.Mobile.Core.ViewModels.Forest
{
    public class PlanterItemViewModel : ForestItemBaseViewModel
    {

        UserImageViewModel _userImageViewModel;
        System.Guid _userId;
        string _numberOfTrees;
        string _userFullname;
        string _co2Tons;

        public IMvxAsyncCommand ShowUserDetailCommand => new MvxAsyncCommand(DoShowUserDetailCommand);
        public UserImageViewModel UserImageViewModel
        {
            get
            {
                return _userImageViewModel;
            }

            set
            {
                SetProperty(ref _userImageViewModel, value);
            }
        }

        public System.Guid UserId
        {
            get
            {
                return _userId;
            }

            set
            {
                SetProperty(ref _userId, value);
            }
        }

        public string NumberOfTrees
        {
            get
            {
                return _numberOfTrees;
            }

            set
            {
                SetProperty(ref _numberOfTrees, value);
            }
        }
        public string UserFullname
        {
            get
            {
                return _userFullname;
            }

            set
            {
                SetProperty(ref _userFullname, value);
            }
        }
        public string Co2Tons
        {
            get
            {
                return _co2Tons;
            }

            set
            {
                SetProperty(ref _co2Tons, value);
            }
        }

        /// <summary>
        /// Fields are copied in order; UserId must be set before the image view model at the end is
        /// built from it.
        /// </summary>
        public PlanterItemViewModel(PlanterSdo planter) : base(ForestItemType.Planter)
        {
            this.UserFullname = planter.UserFullname;

            this.UserId = planter.UserId;

            this.NumberOfTrees = planter.Quantity.ToString();

            string newTreesCo2Tons;
            
            // Amounts under one tonne are shown in kilograms, so 0.25 is multiplied by 1000 to 250
            // and labelled kg, while 3 stays in tonnes with T. The number text follows the current
            // culture, and CO2 is appended after the unit in both cases.
            if (planter.CO2Tons < 1)
            {
                newTreesCo2Tons = (planter.CO2Tons * 1000).ToString() + " kg ";
            }
            else
            {
                newTreesCo2Tons = planter.CO2Tons.ToString() + " T ";
            }

            newTreesCo2Tons = newTreesCo2Tons + "CO2";

            this.Co2Tons = newTreesCo2Tons;

            // The second argument is passed as true for every planter row.
            this.UserImageViewModel = new UserImageViewModel(this.UserId, true);
        }

        /// <summary>
        /// Opens the profile of the planter by the stored UserId.
        /// </summary>
        async System.Threading.Tasks.Task DoShowUserDetailCommand()
        {
            await UserProfileService.Instance.ShowUserProfile(this.UserId);
        }
    }
}
