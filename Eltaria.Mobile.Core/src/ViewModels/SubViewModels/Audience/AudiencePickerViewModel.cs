/*
 * Flattens the caller's titled audience lists into one list of rows, each header followed by its
 * audiences, so a single list view can show them. The rows are built once in PrepareImpl;
 * SelectAudienceCommand then closes the picker, returning the picked audience in Result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.FilterRule;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Audience
{
    /// <summary>
    /// Picker of an alert's audience: each list of the caller comes under a header row holding its
    /// title, followed by its audiences. Picking one closes the picker with it.
    /// </summary>
    public class AudiencePickerViewModel : BaseViewModel<AudiencePickerViewModel.Navigation, AudiencePickerViewModel.Result>
    {
        /// <summary>
        /// Mixes header and audience rows, both typed as the base item view model.
        /// </summary>
        private MvxObservableCollection<BaseAudiencePickerItemViewModel> _items;
        private FilterRuleSdo _selectedAudience;

        public IMvxAsyncCommand<AudiencePickerItemViewModel> SelectAudienceCommand => new MvxAsyncCommand<AudiencePickerItemViewModel>(DoSelectAudience);

        public MvxObservableCollection<BaseAudiencePickerItemViewModel> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        /// <summary>
        /// Starts as the caller's current audience and is replaced by the picked one just before
        /// closing.
        /// </summary>
        public FilterRuleSdo SelectedAudience
        {
            get => _selectedAudience;
            set => SetProperty(ref _selectedAudience, value);
        }

        /// <summary>
        /// For lists {"Mine": [a, b], "Shared": []} the rows are Header "Mine", a, b; "Shared" is
        /// dropped because it is empty. List order is kept.
        /// </summary>
        protected override void PrepareImpl(Navigation parameter)
        {
            SelectedAudience = parameter.SelectedAudience;
            var items = new List<BaseAudiencePickerItemViewModel>();
            foreach (var list in parameter.AudienceList.Safe())
            {
                // A list with no audience gets no header either.
                if (!list.Value.Safe().Any())
                {
                    continue;
                }

                items.Add(new AudiencePickerHeaderViewModel(list.Key));
                items.AddRange(list.Value.ToViewModels());
            }

            // The rows are collected in a plain list and assigned once, so the view gets a single
            // property change instead of one per row.
            Items = new MvxObservableCollection<BaseAudiencePickerItemViewModel>(items);
        }

        private Task DoSelectAudience(AudiencePickerItemViewModel item)
        {
            // A null item does nothing and leaves the picker open.
            if (item == null)
            {
                return Task.CompletedTask;
            }

            SelectedAudience = item.Audience;
            // The picked audience is returned in Result; the caller sees it only through this
            // result.
            return NavigationService.Instance.Close(this, new Result { NewSelectedAudience = item.Audience });
        }

        public class Navigation
        {
            /// <summary>
            /// Each key is a header title and each value holds the audiences under it, in display
            /// order.
            /// </summary>
            public SocObservableCollection<KeyValuePair<string, List<FilterRuleSdo>>> AudienceList { get; set; }

            public FilterRuleSdo SelectedAudience { get; set; }
        }

        public class Result
        {
            public FilterRuleSdo NewSelectedAudience { get; set; }
        }
    }
}
