/*
 * Turns one tree record into a list row for MyTreesViewModel, formats its CO2 amount and date for
 * display, and holds a TreeImageViewModel for the picture. Its two commands open the project page
 * and the collect page through XService's web browser. Opening the collect page of an unclaimed
 * tree also sends a claim request and then invalidates the forest cache.
 */
using Eltaria.DataObject.Forest;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Forest;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Forest;
using MvvmCross.Commands;
using System;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Forest
{
    public class TreeItemViewModel : ForestItemBaseViewModel
    {
        TreeImageViewModel _treeImageViewModel;
        string _co2Tons;
        string _creationDate;
        string _imageUrl;
        string _numberOfTrees;
        string _name;
        string _projectName;
        bool _isClaimed;
        string _projectUrl;
        string _collectUrl;
        /// <summary>
        /// Only the id is kept from the record beyond the constructor, for use in the claim
        /// request.
        /// </summary>
        readonly Guid _treeId;

        public TreeItemViewModel(TreeSdo tree) : base(ForestItemType.Tree)
        {
            _treeId = tree.Id;

            string newTreesCo2Tons;

            // Same unit rule as for planters: below 1 tonne the value is multiplied by 1000 and
            // shown as kg, so 0.4 gives 400 kg; otherwise it stays in T, and then CO2 is appended.
            if (tree.CO2Tons < 1)
            {
                newTreesCo2Tons = (tree.CO2Tons * 1000).ToString() + " kg ";
            }
            else
            {
                newTreesCo2Tons = tree.CO2Tons.ToString() + " T ";
            }

            newTreesCo2Tons = newTreesCo2Tons + "CO2";

            this.Co2Tons = newTreesCo2Tons;

            // The d format gives the short date pattern of the current culture.
            this.CreationDate = tree.CreationDate.ToString("d");

            this.ImageUrl = tree.Image;

            this.NumberOfTrees = tree.Quantity.ToString();

            this.Name = tree.Name;

            this.ProjectName = tree.ProjectName;

            this.IsClaimed = tree.IsClaimed;

            this.CollectUrl = tree.CollectUrl;

            this.ProjectUrl = tree.ProjectUrl;

            // Built last so that it receives the already assigned ImageUrl and IsClaimed.
            this.TreeImageViewModel = new TreeImageViewModel(this.ImageUrl, this.IsClaimed);
        }

        public IMvxAsyncCommand ShowCollectUrlCommand => new MvxAsyncCommand(DoShowCollectUrl);

        public IMvxCommand ShowProjectUrlCommand => new MvxCommand(DoShowProjectUrl);

        public TreeImageViewModel TreeImageViewModel
        {
            get
            {
                return _treeImageViewModel;
            }

            set
            {
                SetProperty(ref _treeImageViewModel, value);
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

        public string CreationDate
        {
            get
            {
                return _creationDate;
            }

            set
            {
                SetProperty(ref _creationDate, value);
            }
        }

        public string ImageUrl
        {
            get
            {
                return _imageUrl;
            }

            set
            {
                SetProperty(ref _imageUrl, value);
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

        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                SetProperty(ref _name, value);
            }
        }

        public string ProjectName
        {
            get
            {
                return _projectName;
            }

            set
            {
                SetProperty(ref _projectName, value);
            }
        }

        public bool IsClaimed
        {
            get
            {
                return _isClaimed;
            }

            set
            {
                SetProperty(ref _isClaimed, value);
            }
        }

        public string ProjectUrl
        {
            get
            {
                return _projectUrl;
            }

            set
            {
                SetProperty(ref _projectUrl, value);
            }
        }

        public string CollectUrl
        {
            get
            {
                return _collectUrl;
            }

            set
            {
                SetProperty(ref _collectUrl, value);
            }
        }

        /// <summary>
        /// The page is opened first, so it appears whatever the claim steps that follow do; those
        /// steps run only for a tree not yet claimed, so later taps send no further requests.
        /// </summary>
        async Task DoShowCollectUrl()
        {
            try
            {
                XService.Instance.WebBrowser.ShowWebPage(this.CollectUrl);

                if (this.IsClaimed == false)
                {
                    // Both the row and its image view model are flipped locally before the server
                    // call, so the picture changes as soon as the page opens.
                    this.IsClaimed = true;

                    this.TreeImageViewModel.IsClaimed = true;

                    await RaisePropertyChanged(() => this.TreeImageViewModel);

                    await ForestService.Instance.ClaimTreeAsync(new ClaimTreeRequest
                    {
                        TreeId = this._treeId
                    });

                    // Runs only after the claim request has completed without throwing.
                    await ForestService.Instance.InvalidateForestCache();
                }
            }
            catch (Exception exception)
            {
                // A failure in opening the page, claiming or invalidating is logged and not
                // rethrown.
                AppLogger.Instance.TrackException(exception, null);
            }
        }

        /// <summary>
        /// Opens the project page; a failure is logged the same way and not rethrown.
        /// </summary>
        void DoShowProjectUrl()
        {
            try
            {
                XService.Instance.WebBrowser.ShowWebPage(this.ProjectUrl);
            }
            catch (Exception exception)
            {
                AppLogger.Instance.TrackException(exception, null);
            }
        }
    }
}
