/*
 * A chooser entry for a non-network action such as taking a picture, picking pictures, recording
 * video or cancelling. The command and display name go to MediaActionViewModel. Setting the action
 * type also sets the matching MediaType.
 */
using System.Windows.Input;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.Services.UserPublishing;
using Eltaria.Mobile.Core.ViewModels.Ugc;

namespace Eltaria.Mobile.Core.ViewModels.UserPublishing
{
    public class UgcChooserEltariaActionViewModel : MediaActionViewModel, IUgcChooserViewModel
    {
        private EltariaActionType _type;
            /// <summary>
            /// The constructor goes through the private Type setter, so MediaType is already set
            /// when construction ends.
            /// </summary>
            public UgcChooserEltariaActionViewModel(EltariaActionType type, ICommand command, string displayName) : base(command, displayName)
            {
                Type = type;
            }

            public EltariaActionType Type
            {
                get { return _type; }
                private set
                {
                    _type = value;

                    // Maps each listed action to the MediaType of the same name. Any other value,
                    // including ones added to the enum later, becomes MediaType.Other.
                    switch (value)
                    {
                        case EltariaActionType.TakePicture:
                            MediaType = MediaType.TakePicture;
                            break;
                        case EltariaActionType.Pictures:
                            MediaType = MediaType.Pictures;
                            break;
                        case EltariaActionType.Video:
                            MediaType = MediaType.Video;
                            break;

                        case EltariaActionType.Cancel:
                            MediaType = MediaType.Cancel;
                            break;
                        default:
                            MediaType = MediaType.Other;
                            break;
                    }

                    // Raised after MediaType is assigned, so a handler reading both values sees
                    // them agree.
                    RaisePropertyChanged(() => Type);
                }
            }
    }
}
