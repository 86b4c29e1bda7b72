/*
 * Shows the elapsed time and a scrolling waveform while a chat audio message is recorded. Both
 * constructors inflate view_message_audio into this layout. Initialize then finds and styles the
 * timer and waveform views and subscribes UpdateSamples and UpdateTimerView to the
 * ChatAudioRecordClient events. The waveform adapter gets samples only when the sample list has
 * grown, and the timer adds the configured maximum duration when one exists. Subscriptions are
 * dropped on detach and restored on attach once Initialize has run; ClearRecord empties both views
 * for a new recording.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Audio;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Audio;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Theme;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    /// <summary>
    /// Describes view for audio message input while recording (timer and waveform)
    /// </summary>
    [Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.chatcomponent.messages.MessageInputAudio")]
    public class MessageInputAudio : LinearLayout, View.IOnTouchListener
    {
        private TextView _timerView;
        private RecyclerView _audioWaveView;

        /// <summary>
        /// Number of samples last passed to the adapter; UpdateSamples skips lists that are not
        /// longer than this. ClearRecord and Initialize reset it to 0.
        /// </summary>
        private int _currentSampleNumber;

        public MessageInputAudio(Context context) : base(context)
        {
            // The null-conditional calls skip inflation if no inflater service is returned.
            var inflater = (LayoutInflater)Context?.GetSystemService(Context.LayoutInflaterService);
            inflater?.Inflate(Eltaria.Mobile.Droid.Resource.Layout.view_message_audio, this, true);
        }

        public MessageInputAudio(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var inflater = (LayoutInflater)Context?.GetSystemService(Context.LayoutInflaterService);
            inflater?.Inflate(Eltaria.Mobile.Droid.Resource.Layout.view_message_audio, this, true);
        }

        /// <summary>
        /// Must run after inflation and before recording events arrive, since both handlers use the
        /// views found here. Each call subscribes to the record client events, replacing any
        /// earlier subscription of this view.
        /// </summary>
        public void Initialize()
        {
            _timerView = FindViewById<TextView>(Eltaria.Mobile.Droid.Resource.Id.message_audio_wave_text);
            _timerView.SetBackgroundResource(Eltaria.Mobile.Droid.Resource.Drawable.border_round);
            // A state list with a single empty state set applies the primary foreground color as
            // the background tint in every state.
            ViewCompat.SetBackgroundTintList(_timerView, new ColorStateList(new[] { new int[] { } }, new int[] { ThemeService.Instance.PrimaryForegroundColor.ToAndroidColor() }));
            _timerView.SetTextColor(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());

            _audioWaveView = FindViewById<RecyclerView>(Eltaria.Mobile.Droid.Resource.Id.message_audio_wave_recycler);
            _audioWaveView.SetAdapter(new AudioWaveRecyclerAdapter(_audioWaveView, false));

            _audioWaveView.SetOnTouchListener(this);
            _audioWaveView.ImportantForAccessibility = ImportantForAccessibility.NoHideDescendants;

            SubscribeRecordEvents();

            _currentSampleNumber = 0;
            // Shows 0:00 (plus the maximum, if configured) before the first TimeElapsed event
            // arrives.
            UpdateTimerView(this, new TimeSpan());
        }

        private void UpdateSamples(object sender, System.Collections.Generic.List<int> samples)
        {
            // Example: after 40 samples are shown, a list of 40 is ignored, while a list of 45
            // goes to the adapter and the view scrolls to index 44. The recycled view pool is
            // cleared first so no cached bar views are reused.
            if (samples.Count > _currentSampleNumber)
            {
                _audioWaveView.GetRecycledViewPool().Clear();
                var adapter = (AudioWaveRecyclerAdapter)_audioWaveView.GetAdapter();
                adapter.UpdateData(samples);
                _currentSampleNumber = samples.Count;
                _audioWaveView.SmoothScrollToPosition(_currentSampleNumber - 1);
            }
        }

        private void UpdateTimerView(object sender, TimeSpan e)
        {
            // Missing company parameters or configuration yield 0, which leaves the maximum out of
            // the text.
            var maxValue = EltariaApp.Instance.CurrentCompanyParameters?.FeaturesConfigurations?.ChatAudioMessageMaxDuration ?? 0;
            if (maxValue > 0)
            {
                // Seconds are padded and minutes are not, so 65 seconds shows as 1:05. e.Minutes
                // is only the minutes component, so hours are not shown.
                _timerView.Text = $"{e.Minutes}:{e.Seconds:00}" + $" / {AudioHelper.GetDuration(maxValue)}";
            }
            else
            {
                _timerView.Text = $"{e.Minutes}:{e.Seconds:00}";
            }

            _timerView.PostInvalidate();
        }

        public void ClearRecord()
        {
            // Only the text is cleared; the record client subscriptions stay in place.
            _timerView.SetText("", TextView.BufferType.Normal);
            _currentSampleNumber = 0;

            var adapter = (AudioWaveRecyclerAdapter)_audioWaveView.GetAdapter();
            adapter.ClearData();
        }

        private void SubscribeRecordEvents()
        {
            // Removing the handlers first keeps exactly one subscription each, even when this runs
            // from both Initialize and OnAttachedToWindow.
            UnsubscribeRecordEvents();
            var crossAudioRecord = (ChatAudioRecordClient)XService.Instance.ChatAudioRecordClient;
            crossAudioRecord.RecordSamplesUpdated += UpdateSamples;
            crossAudioRecord.TimeElapsed += UpdateTimerView;
        }

        private void UnsubscribeRecordEvents()
        {
            var crossAudioRecord = (ChatAudioRecordClient)XService.Instance.ChatAudioRecordClient;
            crossAudioRecord.RecordSamplesUpdated -= UpdateSamples;
            crossAudioRecord.TimeElapsed -= UpdateTimerView;
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // A null timer means Initialize has not run yet. The handlers would then use views
            // that have not been found, so subscribing waits for Initialize.
            if (_timerView != null)
            {
                SubscribeRecordEvents();
            }
        }

        protected override void OnDetachedFromWindow()
        {
            UnsubscribeRecordEvents();
            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// Consumes every touch on the waveform so that it is not scrolled by the user
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            return true;
        }
    }
}
