/*
 * Drives a segmented progress bar from a Bonusly rule pair. Only the pair's Value, a
 * SonAdminBonuslyConfigSdo, is read: it sets the segment count to ActionCount and the progress to
 * the actions already done.
 */
using System.Collections.Generic;
using Android.Text;
using Android.Text.Method;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using Renlaro.Eltaria.Mobile.UI.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Bonusly;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ProgressBar
{
    public class BonuslyRuleProgressBarTargetBinding : MvxAndroidTargetBinding<ProgressBarSegmented, KeyValuePair<global::Eltaria.DataObject.Bonusly.BonuslySocialActionSdo, global::Eltaria.DataObject.Bonusly.SonAdminBonuslyConfigSdo>>
    {
        public BonuslyRuleProgressBarTargetBinding(ProgressBarSegmented target) : base(target)
        {
        }

        protected override void SetValueImpl(ProgressBarSegmented progressBar, KeyValuePair<global::Eltaria.DataObject.Bonusly.BonuslySocialActionSdo, global::Eltaria.DataObject.Bonusly.SonAdminBonuslyConfigSdo> config)
        {
            if (progressBar != null && config.Value != null)
            {
                // Progress is ActionCount minus ActionLeftBeforePoints: with 5 actions and 2 left,
                // 3 of the 5 segments are filled.
                progressBar.ProgressValue = config.Value.ActionCount - config.Value.ActionLeftBeforePoints;
                progressBar.SegmentCount = config.Value.ActionCount;
            }
        }
    }
}
