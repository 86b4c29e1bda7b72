/*
 * Holds one row of the region picker. It shows "shortName (+callingCode)" and paints the cell with
 * the buttons color when selected, or the background color otherwise. A tap marks the row
 * selected, reports its current AdapterPosition to the adapter's listener, and repaints the cell.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using global::Eltaria.Mobile.Core.Services.Theme;
using Renlaro.Eltaria.Mobile.Droid.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.UserProfile.ViewHolder
{
    public class PhoneNumberSupportedRegionsViewHolder : RecyclerView.ViewHolder
    {
        private Action<int> _clickListener;

        public TextView Label { get; set; }

        public bool IsSelected { get; set; }

        public LinearLayout Cell { get; set; }

        public PhoneNumberSupportedRegionsViewHolder(View itemView, Action<int> clickListener) : base(itemView)
        {
            _clickListener = clickListener;
            // The handler is attached once per holder. The holder is reused across binds, so the
            // position is read at click time through AdapterPosition.
            itemView.Click += ViewHolderClicked;
            Label = itemView.FindViewById<TextView>(Resource.Id.tv_telCountryCode);
            // The text color is set once here; Bind changes only the text.
            Label.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            Cell = itemView.FindViewById<LinearLayout>(Resource.Id.ll_telCountryCode);

        }

        private void ViewHolderClicked(object sender, EventArgs e)
        {
            IsSelected = true;
            // The adapter's listener stores the index and closes the dialog; the cell is painted
            // after that.
            _clickListener.Invoke(AdapterPosition);
            Cell.SetBackgroundColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());

        }

        public void Bind((string shortName, string callingCode, string icon) item, bool isSelected)
        {
            // For example, ("FR", "33", icon) gives "FR (+33)"; the icon item is not used here.
            Label.Text = item.shortName + " (+" + item.callingCode + ")";
            IsSelected = isSelected;
            if (IsSelected)
            {
                Cell.SetBackgroundColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            }
            else
            {
                Cell.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            }
        }
    }
}
