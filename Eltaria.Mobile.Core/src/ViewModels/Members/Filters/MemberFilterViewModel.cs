/*
 * The common base for members directory filter view models. It holds the filter type, fixed by the
 * subclass constructor, a display label and an IsEmpty flag, all raising change notifications for
 * binding. MemberListFilterViewModel sets IsEmpty when it has too few options to offer a choice.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.User.MembersDirectory;

namespace Eltaria.Mobile.Core.ViewModels.Members.Filters
{
    public abstract class MemberFilterViewModel : MvxNotifyPropertyChanged
    {
        #region Fields
        private string _label;
        private AvailableMembersFilterTypeSdo _type;
        private bool _isEmpty;
        #endregion

        #region Properties
        public AvailableMembersFilterTypeSdo Type { get => _type; set => SetProperty(ref _type, value); }
        public string Label { get => _label; set => SetProperty(ref _label, value); }
        public bool IsEmpty { get => _isEmpty; set => SetProperty(ref _isEmpty, value); }
        #endregion

        #region Constructors
        protected MemberFilterViewModel(AvailableMembersFilterTypeSdo type)
        {
            Type = type;
        }
        #endregion
    }

}
