/*
 * A command row: the constructor finds and styles the label and subscribes the row's click once,
 * and each Bind only replaces the label text.
 */
using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings.Listeners;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Settings;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings.ViewHolders
{
    /// <summary>
    /// Row showing the label of a setting that runs an action; a tap is sent to the listener as a
    /// setting click.
    /// </summary>
    public class SettingItemCommandViewHolder : SettingItemBaseViewHolder
    {
        private readonly ISettingItemClickListener _clickListener;

        public SettingItemCommandViewHolder(View itemView, ISettingItemClickListener clickListener)
        : base(itemView)
        {
            _clickListener = clickListener;
            Label = itemView.FindViewById<TextView>(Resource.Id.tvData);
            ItemView.Click += ViewHolderClicked;
            ThemeHelper.FormatViewText(Label, TypefaceStyle.Normal, 15);
        }

        private void ViewHolderClicked(object sender, EventArgs e)
        {
            // The position is read at tap time, not saved at bind, so it follows row moves; it is
            // -1 for a removed row, which the listener has to skip.
            _clickListener.OnSettingClicked(AdapterPosition);
        }

        public override void Bind(SettingBaseItemViewModel viewModel)
        {
            // The cast throws InvalidCastException if an item of any other type is bound to this
            // holder.
            Label.Text = ((SettingCommandItemViewModel)viewModel).Label;
        }

        public TextView Label { get; set; }
    }
}
