/*
 * Extends the MvvmCross Android presenter so presentation failures are logged instead of thrown.
 * Each override calls the base method inside try/catch, sends any exception to AppLogger and
 * returns a completed false task instead. ChangePresentation also handles
 * GoBackToPresentationHint: after the base call, it asks the current top activity, when that is a
 * RootActivity, to go back to the hint's view model type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.PresentationHints;

namespace Renlaro.Eltaria.Mobile.Droid
{
    public class MvxEltariaViewPresenter : MvxAndroidViewPresenter
    {
        public MvxEltariaViewPresenter(IEnumerable<Assembly> AndroidViewAssemblies)
            : base(AndroidViewAssemblies)
        {
        }

        public override Task<bool> ChangePresentation(MvxPresentationHint hint)
        {
            try
            {
                // The base task is returned as-is and not awaited, so GoBackTo runs right after
                // the call starts. Only exceptions thrown synchronously reach the catch; a task
                // that faults later is returned unchanged.
                var res = base.ChangePresentation(hint);
                if (hint is GoBackToPresentationHint goBackToHint)
                {
                    // When the top activity is not a RootActivity, the cast gives null and
                    // GoBackTo is skipped.
                    var rootActivity = AndroidService.Instance.CurrentTopActivity.Activity as RootActivity;
                    rootActivity?.GoBackTo(goBackToHint.GoToViewModelType);
                }

                return res;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                // False tells the caller the presentation did not happen.
                return Task.FromResult(false);
            }
        }

        protected override Task<bool> ShowFragment(Type view, MvxFragmentPresentationAttribute attribute, MvxViewModelRequest request)
        {
            try
            {
                // Same guard as ChangePresentation; the fragment and dialog overrides below differ
                // only in the base call.
                return base.ShowFragment(view, attribute, request);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return Task.FromResult(false);
            }
        }

        protected override Task<bool> ShowDialogFragment(Type view, MvxDialogFragmentPresentationAttribute attribute, MvxViewModelRequest request)
        {
            try
            {
                return base.ShowDialogFragment(view, attribute, request);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return Task.FromResult(false);
            }
        }

        protected override Task<bool> CloseFragmentDialog(IMvxViewModel viewModel, MvxDialogFragmentPresentationAttribute attribute)
        {
            try
            {
                return base.CloseFragmentDialog(viewModel, attribute);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return Task.FromResult(false);
            }
        }

        protected override Task<bool> CloseFragment(IMvxViewModel viewModel, MvxFragmentPresentationAttribute attribute)
        {
            try
            {
                return base.CloseFragment(viewModel, attribute);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return Task.FromResult(false);
            }
        }
    }
}
