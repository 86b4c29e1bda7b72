/*
 * Row holder for a list of phone regions that shows the name with its calling code. It paints the
 * row with the theme's buttons color when selected, or its background color otherwise. A tap marks
 * the row selected, reports AdapterPosition to the constructor's callback and paints the row at
 * once; Bind resets both text and selection on each reuse.
 */
using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.NewUserProfile.ViewHolder
{
    public class PhoneNumberSupportedRegionsViewHolder : RecyclerView.ViewHolder
	{

        private Action<int> _clickListener;
        public TextView Label { get; set; }
        public bool IsSelected { get; set; } = false;
        public LinearLayout Cell { get; set; }
        public PhoneNumberSupportedRegionsViewHolder(View itemView, Action<int> clickListener) : base(itemView)
		{
            _clickListener = clickListener;

            // Subscribed once per holder, so recycling does not stack handlers.
            itemView.Click += ViewHolderClicked;

            Label = itemView.FindViewById<TextView>(Resource.Id.lblCountry);
            Label.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            Cell = itemView.FindViewById<LinearLayout>(Resource.Id.cellCountry);
        }

        void ViewHolderClicked(object sender, EventArgs e)
        {
            IsSelected = true;
            _clickListener(AdapterPosition);
            Cell.SetBackgroundColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
        }

        public void Bind((string, string, string) item, bool isSelected)
        {
            // For item ("France", "33", x) the label reads "France (+33)".
            Label.Text = item.Item1 + " (+" + item.Item2 + ")";
            IsSelected = isSelected;
            if (IsSelected)
                Cell.SetBackgroundColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            else 
                Cell.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
        }
    }

}
