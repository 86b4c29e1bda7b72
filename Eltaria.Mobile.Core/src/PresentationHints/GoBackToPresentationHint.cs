/*
 * Presentation hint that names the view model type to go back to and, optionally, the type of the
 * view model making the request; no bundle is attached.
 */
using System;
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.PresentationHints
{
    public class GoBackToPresentationHint : MvxPresentationHint
    {
        public GoBackToPresentationHint() : base((MvxBundle)null) { }

        /// <summary>
        /// callingVm defaults to null, so only the target type is required.
        /// </summary>
        public GoBackToPresentationHint(Type goToVm, Type callingVm = null) 
            : base((MvxBundle)null)
        {
            CallingViewModelType = callingVm;
            GoToViewModelType = goToVm;
        }
        
        public Type CallingViewModelType { get; set; }
        public Type GoToViewModelType { get; set; }
    }
}
