/*
 * Groups the matches of one date into a list section. The constructor turns the post matches into
 * MatchPrognosisViewModel items and formats the date as the section key. ShowDetailCommand opens
 * CompetitionMatchDetailViewModel, passing the tapped item's Post and the stored competition id.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Competition;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Competition.SubViewModels
{
    public class MatchGroupViewModel : MvxViewModel, ISectionViewModel
    {
        #region Fields
        private Guid _competitionId;
        private DateTime _groupDate;
        private ObservableCollection<MatchPrognosisViewModel> _matchs;
        private string _dateDisplay;
        #endregion

        #region Properties
        /// <summary>
        /// One more than the number of matches. For example, three matches give a Count of 4.
        /// </summary>
        public int Count => Matchs.Safe().Count + 1;
        public IEnumerable<object> Objects => Matchs;
        public string Key => DateDisplay;

        /// <summary>
        /// A new command instance is built on every read of this property.
        /// </summary>
        public IMvxAsyncCommand<MatchPrognosisViewModel> ShowDetailCommand => new MvxAsyncCommand<MatchPrognosisViewModel>(DoShowDetail);

        public DateTime GroupDate { get => _groupDate; set => SetProperty(ref _groupDate, value); }
        public ObservableCollection<MatchPrognosisViewModel> Matchs { get => _matchs; set => SetProperty(ref _matchs, value); }
        public string DateDisplay { get => _dateDisplay; set => SetProperty(ref _dateDisplay, value); }
        #endregion

        /// <summary>
        /// The competition id is kept only so the detail screen can be opened with it.
        /// </summary>
        public MatchGroupViewModel(DateTime groupDate, IEnumerable<PostSocMatchSdo> matchs, Guid competitionId)
        {
            _competitionId = competitionId;
            GroupDate = groupDate;
            Matchs = new ObservableCollection<MatchPrognosisViewModel>(matchs.ToMatchPrognosisViewModels(competitionId));
            // "D" is the long date pattern of the current UI culture. The resulting text is the
            // section Key.
            DateDisplay = GroupDate.ToString("D", CultureInfo.CurrentUICulture);
        }

        Task DoShowDetail(MatchPrognosisViewModel match)
        {
            // The detail screen receives the match's Post snapshot and refreshes it itself.
            return NavigationService.Instance.Navigate<CompetitionMatchDetailViewModel, CompetitionMatchDetailViewModel.Navigation>(new CompetitionMatchDetailViewModel.Navigation()
            {
                Match = match.Post, CompetitionId = _competitionId
            });
        }
    }
}
