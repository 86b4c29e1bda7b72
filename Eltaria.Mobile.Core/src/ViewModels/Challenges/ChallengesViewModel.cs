/*
 * Shows the user's challenges in three sections: current, upcoming and ended. Initialize calls
 * LoadChallenges, which starts the three service requests together and waits for all of them. It
 * turns each response into an observable collection plus an "any" flag, then builds
 * ChallengesOrderedBySectionList from the same lists under localised titles. The Navigation
 * parameter, stored in PrepareImpl before Initialize, controls the refresh argument for current
 * and upcoming data. It can also name one challenge whose detail page opens automatically on the
 * first ViewAppeared. RefreshCommand reloads with a forced refresh, but only while connected.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Challenge;
using MvvmCross.Commands;
using Eltaria.DataObject.Challenges;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Challenges;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Challenges
{
    public class ChallengesViewModel : BaseViewModel<ChallengesViewModel.Navigation>
    {
        /// <summary>
        /// Section list bound by the view: the key is the localised heading and the value is that
        /// section's challenges.
        /// </summary>
        private ObservableCollection<KeyValuePair<string, List<ChallengeSdo>>> _challengesOrderedBySectionList;
        private ObservableCollection<ChallengeSdo> _currentChallenges;
        private ObservableCollection<ChallengeSdo> _incomingChallenges;
        private bool _areThereIncomingChallenges;
        private ObservableCollection<ChallengeSdo> _endedChallenges;
        private bool _areThereEndedChallenges;
        private bool _areThereChallenges;
        private bool _areThereCurrentChallenges;
        /// <summary>
        /// Set on the first automatic navigation, so returning to this page does not open the
        /// requested detail again.
        /// </summary>
        private bool _didShowChallengeDetail;
        /// <summary>
        /// Stored by PrepareImpl, and LoadChallenges reads its update flags, so it has to be set
        /// before Initialize runs.
        /// </summary>
        private Navigation _navigation;

        protected override void PrepareImpl(Navigation parameter)
        {
            _navigation = parameter;
        }

        public override Task Initialize()
        {
            return InitializeLogic();
        }

        public override void ViewAppeared()
        {
            DoViewAppear();
        }

        /// <summary>
        /// Expression-bodied, so each read of the property creates a new command instance.
        /// </summary>
        public IMvxAsyncCommand RefreshCommand => new MvxAsyncCommand(DoRefresh);

        public IMvxAsyncCommand<ChallengeSdo> ShowChallengeDetailCommand => 
            new MvxAsyncCommand<ChallengeSdo>(DoShowChallengeDetail);

        public string TxtCurrentChallengeTitle => global::Eltaria.Mobile.EmbeddedResources.Challenges.TxtCurrentChallengeTitle;
        public string TxtIncomingChallengesTitle => global::Eltaria.Mobile.EmbeddedResources.Challenges.TxtIncomingChallengesTitle;
        public string TxtEndedChallengesTitle => global::Eltaria.Mobile.EmbeddedResources.Challenges.TxtEndedChallengesTitle;
        public ObservableCollection<KeyValuePair<string, List<ChallengeSdo>>> ChallengesOrderedBySectionList
        {
            get => _challengesOrderedBySectionList;
            set => SetProperty(ref _challengesOrderedBySectionList, value);
        }

        public ObservableCollection<ChallengeSdo> CurrentChallenges
        {
            get => _currentChallenges;
            set => SetProperty(ref _currentChallenges, value);
        }

        public ObservableCollection<ChallengeSdo> IncomingChallenges
        {
            get => _incomingChallenges;
            set => SetProperty(ref _incomingChallenges, value);
        }

        public bool AreThereIncomingChallenges
        {
            get => _areThereIncomingChallenges;
            set => SetProperty(ref _areThereIncomingChallenges, value);
        }

        public ObservableCollection<ChallengeSdo> EndedChallenges
        {
            get => _endedChallenges;
            set => SetProperty(ref _endedChallenges, value);
        }

        public bool AreThereEndedChallenges
        {
            get => _areThereEndedChallenges;
            set => SetProperty(ref _areThereEndedChallenges, value);
        }

        public bool AreThereChallenges
        {
            get => _areThereChallenges;
            set => SetProperty(ref _areThereChallenges, value);
        }

        public bool AreThereCurrentChallenges
        {
            get => _areThereCurrentChallenges;
            set => SetProperty(ref _areThereCurrentChallenges, value);
        }

        public ChallengesViewModel()
        {
            // Starts true, so the flag reports challenges as present until LoadChallenges computes
            // the real value.
            AreThereChallenges = true;
        }

        private Task InitializeLogic()
        {
            return LoadChallenges();
        }

        private void DoViewAppear()
        {
            // Hides the bottom navigation each time the page appears, whatever the navigation
            // parameter holds.
            this.IsBottomNavigationVisible(false);

            try
            {
                if (_navigation != null)
                {
                    // Navigates only when the caller supplied a challenge id; a null parameter or
                    // a null id leaves the list shown.
                    if (_navigation.ChallengeToShow.HasValue)
                    {
                        if (!_didShowChallengeDetail)
                        {
                            _didShowChallengeDetail = true;

                            // Do it on a separate task because DoViewAppeared is still being executed.
                            Task.Run(async () =>
                            {
                                await Task.Delay(50);

                                // The detail page receives only the id, and _navigation is read
                                // inside the task after DoViewAppear has already returned.
                                await NavigationService.Instance.Navigate<
                                    ChallengeDetailViewModel,
                                    ChallengeDetailViewModel.Navigation>(
                                        new ChallengeDetailViewModel.Navigation
                                        {
                                            ChallengeId = _navigation.ChallengeToShow.Value,
                                        });
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// forceRefresh is true only when called from DoRefresh. Initialize passes the default
        /// false, so on the first load only the Navigation flags decide the refresh argument.
        /// </summary>
        private async Task LoadChallenges(bool forceRefresh = false)
        {
            IsLoading = true;

            try
            {
                // Each list requests Page 1 with Count 10, and no later pages are requested here.
                // The third argument ORs forceRefresh with the matching Navigation flag: for
                // example, forceRefresh false and UpdateCurrentChallenges true still passes true.
                var currentChallengesTask =
                    ChallengeService.Instance.GetCurrentChallenges(
                        CancellationToken, 
                        new UserChallengeListRequest
                        {
                            Count = 10,
                            Page = 1,
                        }, forceRefresh || _navigation.UpdateCurrentChallenges);
                var upcomingChallengesTask =
                    ChallengeService.Instance.GetUpcomingChallenges(
                        CancellationToken,
                        new UserChallengeListRequest
                        {
                            Count = 10,
                            Page = 1,
                        }, forceRefresh || _navigation.UpdateUpcomingChallenges);

                // The ended request passes no refresh argument, so neither forceRefresh nor the
                // Navigation flags reach it.
                var endedChallengesTask =
                    ChallengeService.Instance.GetEndedChallenges(
                        CancellationToken,
                        new UserChallengeListRequest
                        {
                            Count = 10,
                            Page = 1,
                        });

                // The three requests run at the same time. If any of them faults, the await
                // throws, the catch reports it, and none of the collections below are replaced.
                await Task.WhenAll(currentChallengesTask, upcomingChallengesTask, endedChallengesTask);

                // Cleared as soon as the data arrives; the finally block clears it again on the
                // failure path.
                IsLoading = false;

                // Result does not block here because WhenAll has already completed every task.
                var currentChallengesResponse = currentChallengesTask.Result;
                var upcomingChallengesResponse = upcomingChallengesTask.Result;
                var endedChallengesResponse = endedChallengesTask.Result;

                // A null response becomes an empty collection, so the section built from it is
                // empty rather than missing.
                if (currentChallengesResponse != null)
                {
                    CurrentChallenges =
                        new ObservableCollection<ChallengeSdo>(currentChallengesResponse.PaginatedList.Safe());
                }
                else
                {
                    CurrentChallenges = new ObservableCollection<ChallengeSdo>();
                }

                if (upcomingChallengesResponse != null)
                {
                    IncomingChallenges =
                        new ObservableCollection<ChallengeSdo>(upcomingChallengesResponse.PaginatedList.Safe());
                }
                else
                {
                    IncomingChallenges = new ObservableCollection<ChallengeSdo>();
                }

                if (endedChallengesResponse != null)
                {
                    EndedChallenges =
                        new ObservableCollection<ChallengeSdo>(endedChallengesResponse.PaginatedList.Safe());
                }
                else
                {
                    EndedChallenges = new ObservableCollection<ChallengeSdo>();
                }

                AreThereIncomingChallenges = IncomingChallenges.Safe().Any();
                AreThereEndedChallenges = EndedChallenges.Any();
                AreThereCurrentChallenges = CurrentChallenges.Safe().Any();

                // True if at least one of the three sections has an item; for example, no current
                // or upcoming challenges but two ended ones gives true.
                AreThereChallenges = AreThereCurrentChallenges || AreThereIncomingChallenges || AreThereEndedChallenges;

                // Always holds three entries in a fixed order (current, incoming, ended),
                // including sections with no items. The new collection is assigned in one
                // SetProperty call instead of being edited in place.
                var challengesKeyed = new ObservableCollection<KeyValuePair<string, List<ChallengeSdo>>>();
                challengesKeyed.Add(new KeyValuePair<string, List<ChallengeSdo>>(TxtCurrentChallengeTitle,
                    CurrentChallenges?.ToList()));
                challengesKeyed.Add(new KeyValuePair<string, List<ChallengeSdo>>(TxtIncomingChallengesTitle,
                    IncomingChallenges?.ToList()));
                challengesKeyed.Add(new KeyValuePair<string, List<ChallengeSdo>>(TxtEndedChallengesTitle,
                    EndedChallenges?.ToList()));
                ChallengesOrderedBySectionList = challengesKeyed;
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
            finally
            {
                // Runs on success and on failure, so the loading indicator does not stay on after
                // an exception.
                IsLoading = false;
            }
        }

        /// <summary>
        /// When offline, returns without touching the loading flag and leaves the shown lists as
        /// they are.
        /// </summary>
        private Task DoRefresh()
        {
            if (!ResilienceService.Instance.IsConnected)
            {
                return Task.CompletedTask;
            }
            
            return LoadChallenges(true);
        }

        /// <summary>
        /// Passes only the tapped challenge's Id to the detail page.
        /// </summary>
        private Task DoShowChallengeDetail(ChallengeSdo challenge)
        {
            return NavigationService.Instance.Navigate<ChallengeDetailViewModel, ChallengeDetailViewModel.Navigation>(new ChallengeDetailViewModel.Navigation
            {
                ChallengeId = challenge.Id,
            });
        }

        /// <summary>
        /// Parameter from the caller. It holds an optional challenge to open on first appearance,
        /// plus flags passed as the refresh argument of the current and upcoming requests on every
        /// load.
        /// </summary>
        public class Navigation
        {
            public Guid? ChallengeToShow { get; set; }
            public bool UpdateCurrentChallenges { get; set; }
            public bool UpdateUpcomingChallenges { get; set; }
            /// <summary>
            /// All arguments are optional, so new Navigation() opens no detail and forces no
            /// refresh.
            /// </summary>
            public Navigation(
                Guid? challengeToShow = default, 
                bool updateCurrentChallenges = false, 
                bool updateUpcomingChallenges = false)
            {
                ChallengeToShow = challengeToShow;
                UpdateCurrentChallenges = updateCurrentChallenges;
                UpdateUpcomingChallenges = updateUpcomingChallenges;
            }
        }
    }
}
