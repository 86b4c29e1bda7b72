/*
 * Abstract base for forest list items that holds one change-notifying Type value, which subclasses
 * set through the protected constructor.
 */
using MvvmCross.ViewModels;
using System;

namespace Eltaria.Mobile.Core.ViewModels.Forest
{
    public abstract class ForestItemBaseViewModel : MvxNotifyPropertyChanged
    {
        private ForestItemType _type;
        public ForestItemType Type
        {
            get => _type;
            set => SetProperty(ref _type, value);
        }

        protected ForestItemBaseViewModel(ForestItemType type)
        {
            Type = type;
        }
    }
}
