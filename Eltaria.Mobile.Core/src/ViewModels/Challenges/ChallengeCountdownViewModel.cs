/*
 * Counts down to a challenge's end while it is in progress, or to its start while it is only
 * created. It exposes the remaining days, hours, minutes and seconds as zero-padded strings for
 * binding, and these are refreshed whenever the timer created in the constructor invokes
 * SetRemainingTime. The unit labels come from the embedded challenge resources.
 */
using System;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common.Models.Challenges;
using Eltaria.DataObject.Challenges;
using Eltaria.Mobile.Core.Controls;
using Eltaria.Mobile.EmbeddedResources.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Challenges
{
    public class ChallengeCountdownViewModel : MvxViewModel
    {
        private long _total;
        private string _days;
        private string _hours;
        private string _minutes;
        private string _seconds;
        /// <summary>
        /// Target instant in UTC. For any state other than InProgress or Created it stays
        /// default(DateTime), so the span is negative and every field shows "00".
        /// </summary>
        private readonly DateTime _date;

        public string TxtChallengeHoursRemainingLabel => Eltaria.Mobile.EmbeddedResources.Challenges.TxtChallengeHoursRemainingLabel;
        public string TxtChallengeMinutesRemainingLabel => Eltaria.Mobile.EmbeddedResources.Challenges.TxtChallengeMinutesRemainingLabel;
        public string TxtChallengeDaysRemainingLabel => Eltaria.Mobile.EmbeddedResources.Challenges.TxtChallengeDaysRemainingLabel;
        
        public long Total
        {
            get => _total;
            set => SetProperty(ref _total, value);
        }

        public string Days
        {
            get => _days;
            set => SetProperty(ref _days, value);
        }

        public string Hours
        {
            get => _hours;
            set => SetProperty(ref _hours, value);
        }

        public string Minutes
        {
            get => _minutes;
            set => SetProperty(ref _minutes, value);
        }

        public string Seconds
        {
            get => _seconds;
            set => SetProperty(ref _seconds, value);
        }
        
        public ChallengeCountdownViewModel(ChallengeDetailSdo challenge)
        {
            if (challenge.State == ChallengeStateSdo.InProgress)
            {
                _date = challenge.EndDateUtc;
            }
            
            if (challenge.State == ChallengeStateSdo.Created)
            {
                _date = challenge.StartDateUtc;
            }

            // The timer instance is not stored in a field. SetRemainingTime is its callback and
            // ignores the state argument passed as null.
            new Eltaria.Mobile.Core.Controls.Timer(SetRemainingTime, null, 0, 1000, true);
        }
        
        private void SetRemainingTime(object state)
        {
            // Each component is the remainder within its unit, not a running total. For 1 day 2 h
            // 3 min 4 s left, the fields become "01", "02", "03", "04".
            var timeSpan = _date - DateTime.UtcNow;
            
            var sec = timeSpan.Seconds;
            var min = timeSpan.Minutes;
            var hr = timeSpan.Hours;
            var day = timeSpan.Days;
            
            // A negative span means the target has passed; every field then shows
            // "00".
            if (timeSpan < TimeSpan.Zero)
            {
                Seconds = ConvertNumber(0);
                Minutes = ConvertNumber(0);
                Hours = ConvertNumber(0);
                Days = ConvertNumber(0);
                return;
            }
           
            Seconds = ConvertNumber(sec);
            Minutes = ConvertNumber(min);
            Hours = ConvertNumber(hr);
            Days = ConvertNumber(day);
        }

        /// <summary>
        /// Pads single digits with a leading zero, so 7 becomes "07" and 12 stays "12". Day counts
        /// of 100 or more keep all their digits.
        /// </summary>
        private string ConvertNumber(int number)
        {
            if (number <= 9)
                return "0" + number.ToString();
            
            return number.ToString() ?? "";
        }
    }
}
