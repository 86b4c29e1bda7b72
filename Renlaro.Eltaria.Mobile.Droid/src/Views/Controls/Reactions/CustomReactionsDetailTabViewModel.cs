/*
 * Receives a reaction group through its navigation parameter and exposes that group's reactions as
 * a bindable collection. PrepareImpl stores the parameter in Nav, and Initialize must run after it
 * because it reads Nav. When the group is null or has no reactions, Reactions stays unset.
 */
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Reactions;
using System.Linq;
using System.Threading.Tasks;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Reactions
{
    public class CustomReactionsDetailTabViewModel : BaseViewModel<CustomReactionsDetailTabViewModel.Navigation>
    {
        public Navigation Nav { get; set; }

        #region .ctor

        public class Navigation
        {
            public Navigation(CustomReactionDetailGroupViewModel reactionsGroup)
            {
                ReactionsGroup = reactionsGroup;
            }

            public CustomReactionDetailGroupViewModel ReactionsGroup { get; set; }
        }

        #endregion

        #region Overrides

        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        public override Task Initialize()
        {
            // has to be here otherwise won't show all cells first time
            if (Nav.ReactionsGroup != null && Nav.ReactionsGroup.Reactions.Safe().Any())
            {
                // Assigning through the setter calls SetProperty, which raises a property-changed
                // notification so bound lists pick up the new collection.
                Reactions = new MvxObservableCollection<CustomReactionDetailItemViewModel>(Nav.ReactionsGroup.Reactions);
            }
            return Task.CompletedTask;
        }

        #endregion

        #region Properties

        private string _title;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        private MvxObservableCollection<CustomReactionDetailItemViewModel> _reactions;

        public MvxObservableCollection<CustomReactionDetailItemViewModel> Reactions
        {
            get => _reactions;
            set => SetProperty(ref _reactions, value);
        }

        #endregion
    }
}
