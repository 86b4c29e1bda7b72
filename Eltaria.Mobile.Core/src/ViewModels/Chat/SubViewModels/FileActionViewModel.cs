/*
 * Describes one file action offered to the user: a display name, a FileActionType and the async
 * command to run. All three are bindable and assigned after construction.
 */
using MvvmCross.Commands;
using Eltaria.Mobile.Core.ViewModels.Base;
using System;

namespace Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels
{
    public class FileActionViewModel : BaseViewModel
    {
        private string _name;
        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        private FileActionType _type;
        public FileActionType Type 
        { 
            get => _type; 
            set => SetProperty(ref _type, value); 
        }

        private IMvxAsyncCommand _command;
        public IMvxAsyncCommand Command 
        { 
            get => _command; 
            set => SetProperty(ref _command, value); 
        }
    }
}
