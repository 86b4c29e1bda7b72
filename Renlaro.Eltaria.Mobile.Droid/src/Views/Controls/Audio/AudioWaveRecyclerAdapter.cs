/*
 * Draws an audio waveform as a row of bars, one RecyclerView item per integer sample, with each
 * bar's height set when it is bound. It holds two sample lists. _items, set by UpdateData, takes
 * priority over _sourceItems, set by SetSourceData, in both ItemCount and binding. Float samples
 * are truncated to int before they are stored. The first constructor registers the adapter as the
 * touch listener of the given view and consumes every touch there. The view holder tints each bar
 * with one of two theme colors, depending on whether the chat is incoming.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Core.Services.Theme;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Audio
{
    internal class AudioWaveRecyclerAdapter : RecyclerView.Adapter, View.IOnTouchListener
    {
        /// <summary>
        /// Once _items is non-null it hides _sourceItems. ClearData empties it but does not set it
        /// to null, so after UpdateData the source samples are no longer shown.
        /// </summary>
        private List<int> _items;
        private List<int> _sourceItems;
        private RecyclerView _view;
        private bool _isInComingChat;

        public AudioWaveRecyclerAdapter(RecyclerView view, bool isInComingChat = false)
        {
            this._view = view;
            _isInComingChat = isInComingChat;
            // OnTouch returns true, so every touch on this view is consumed here and never reaches
            // the RecyclerView's own handling.
            this._view.SetOnTouchListener(this);
        }

        /// <summary>
        /// This constructor sets no view, leaves _isInComingChat false and registers no touch
        /// listener.
        /// </summary>
        public AudioWaveRecyclerAdapter(List<int> data)
        {
            _items = data;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new AudioWaveRecyclerAdapterViewHolder(LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.adapter_common_audio_wave_item_list, parent, false), _isInComingChat);
        }

        public override int ItemCount
        {
            get
            {
                if (_items != null)
                {
                    return this._items.Count;
                }
                else if (_sourceItems != null)
                {
                    return this._sourceItems.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Each bar is as high as its sample against the loudest one shown: the loudest fills the
        /// wave's height, silence keeps a one-pixel bar.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var samples = _items ?? _sourceItems;
            if (samples == null || position < 0 || position >= samples.Count)
                return;

            // The maximum is taken over the whole list on each bind. Max(1, …) keeps the divisor
            // positive when every sample is zero or negative. Max() never sees an empty list,
            // because an empty list fails the position check above.
            var loudest = System.Math.Max(1, samples.Max());
            // Bars scale to the parent's height. Before layout that height is 0, so a 24 dp
            // fallback is used; at density 2.0 this gives 48 px.
            var fullHeight = (holder.ItemView.Parent as View)?.Height ?? 0;
            if (fullHeight <= 0)
                fullHeight = (int)(24 * holder.ItemView.Context.Resources.DisplayMetrics.Density);

            var layoutParams = holder.ItemView.LayoutParameters ?? new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, 0);
            // The product is computed as a long so large samples cannot overflow int, and negative
            // samples count as 0. Example: sample 30, loudest 120 and height 48 give 30*48/120 =
            // 12 px. A sample of 0 still gives a 1 px bar.
            layoutParams.Height = System.Math.Max(1, (int)((long)System.Math.Max(0, samples[position]) * fullHeight / loudest));
            holder.ItemView.LayoutParameters = layoutParams;
        }

        public void UpdateData(List<int> data)
        {
            // The incoming list is copied into a new list, so later changes to the caller's list
            // do not alter the wave until the next update.
            _items = new List<int>();
            _items.Clear();
            _items.AddRange(data);
            NotifyDataSetChanged();
        }

        public void UpdateData(List<float> data)
        {
            // ConvertSamples truncates toward zero, so 3.9 becomes 3 and -0.5 becomes 0.
            var dataInt = data.ConvertAll(ConvertSamples);

            _items = new List<int>();
            _items.Clear();
            _items.AddRange(dataInt);
            NotifyDataSetChanged();
        }

        public void SetSourceData(List<float> data)
        {
            var dataInt = data.ConvertAll(ConvertSamples);
            _sourceItems = new List<int>();
            _sourceItems.Clear();
            _sourceItems.AddRange(dataInt);
            NotifyDataSetChanged();
        }


        /// <summary>
        /// If _items was never set, it stays null here and the source samples remain shown.
        /// </summary>
        public void ClearData()
        {
            _items?.Clear();
            NotifyDataSetChanged();
        }

        private int ConvertSamples(float input)
        {
            return (int)input;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            return true;
        }
    }

    public class AudioWaveRecyclerAdapterViewHolder : RecyclerView.ViewHolder
    {
        public AudioWaveRecyclerAdapterViewHolder(View itemView, bool isInComingChat) : base(itemView)
        {
            // The color is chosen once, when the holder is created, from the chat direction fixed
            // at adapter construction.
            Color color = isInComingChat ? ThemeService.Instance.ButtonsColor.ToAndroidColor() : ThemeService.Instance.PrimaryForegroundColor.ToAndroidColor();
            // A ColorStateList with a single empty state set matches every state, so the tint
            // applies at all times. The same tint is applied both to the root and to the inner
            // view with id itemView.
            ViewCompat.SetBackgroundTintList(ItemView, new ColorStateList(new int[][] {
    new int[] {}
}, new int[] {
    (int)color
}));
            ViewCompat.SetBackgroundTintList(ItemView.FindViewById(Resource.Id.itemView), new ColorStateList(new int[][] {
    new int[] {}
}, new int[] {
    (int)color
}));
        }
    }
}
