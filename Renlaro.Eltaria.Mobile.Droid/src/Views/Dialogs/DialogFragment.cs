/*
 * Hosts an MvvmCross dialog whose layout and view model are handed to its constructor. It closes
 * itself when a CloseModalMessage arrives from a sender of the same type as the view model that
 * opened it. OnCreateView inflates and binds the given layout, and OnViewCreated themes whichever
 * known dialog widgets that layout contains. OnResume sizes the window and subscribes to the
 * messenger, and OnStop releases that subscription through the shared CloseModalToken. When the
 * layout has a cancel button, clicking it drives share deletion through the same view model.
 */
using System;
using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.ViewModels;
using MvvmCross.Plugin.Messenger;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Android.Graphics;
using Android.Widget;
using MvvmCross.DroidX.RecyclerView;
using System.Collections.Generic;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Eltaria.Mobile.Core.Services.Theme;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Core.ViewModels.Share;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs
{
    /// <summary>
    /// Custom Dialog Fragment: can receive a close modal message issued with the current view model tag attached
    /// </summary>
    public class DialogFragment<T> : MvxDialogFragment<T>
        where T : MvxViewModel
    {
        /// <summary>
        /// Resource id of the layout inflated in OnCreateView, so one class can serve any dialog
        /// layout passed to the constructor.
        /// </summary>
        private readonly int _layoutId;
        /// <summary>
        /// Only its runtime type is used, in OnClose.
        /// </summary>
        private readonly object _rootViewModel; // the view model which started the modal

        /// <summary>
        /// Holds the messenger subscription from OnResume until OnStop. It is passed by reference
        /// to both calls, so they can update this field itself.
        /// </summary>
        protected MvxSubscriptionToken CloseModalToken;

        /// <summary>
        /// Sets ViewModel directly, so binding in OnCreateView uses this instance. rootViewModel
        /// must not be null, because OnClose calls GetType on it.
        /// </summary>
        public DialogFragment(
            int layoutId,
            T viewModel,
            object rootViewModel)
        {
            _layoutId = layoutId;
            ViewModel = viewModel;
            _rootViewModel = rootViewModel;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is discarded. The returned view comes from BindingInflate, which
            // binds the layout against this fragment's binding context and view model.
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(_layoutId, null);
            // Clearing the dialog window's background leaves only the inflated layout's own
            // background visible.
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Window attributes are read, changed and assigned back, which applies the new size.
            // Both dimensions wrap the content.
            var layoutParams = Dialog.Window.Attributes;
            layoutParams.Width = ViewGroup.LayoutParams.WrapContent;
            layoutParams.Height = ViewGroup.LayoutParams.WrapContent;
            // The subscription is made after sizing, on every resume. OnClose then runs on the
            // main thread, where Dismiss may be called.
            Dialog.Window.Attributes = layoutParams;

            // event subscription
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<CloseModalMessage>(ref CloseModalToken, OnClose);
        }

        public override void OnStop()
        {
            // Pairs with the subscription in OnResume, so a stopped dialog no longer reacts to
            // close messages.
            base.OnStop();

            // event unsubscription
            EltariaMvxMessenger.Instance.Unsubscribe<CloseModalMessage>(ref CloseModalToken);
        }

        /// <summary>
        /// Close the dialog: match the message sender (current view model) to the modal ViewModel
        /// </summary>
        private void OnClose(CloseModalMessage message)
        {
            // Matching is by exact runtime type, not by instance. Any CloseModalMessage whose
            // Sender has the root view model's type closes this dialog, even one sent by a
            // different instance of that type. A sender whose type is a subclass does not match.
            if (message.Sender.GetType() == _rootViewModel.GetType())
            {
                Dismiss();
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // These ids come from several dialog layouts: question, Yammer list, OK message and
            // share deletion. Each layout holds only some of them, which is why the containers
            // below are checked for null before formatting.
            this.View.FindViewById<LinearLayout>(Resource.Id.dialog_question_layout).FormatDialog();
            this.View.FindViewById<TextView>(Resource.Id.dialog_question_message).FormatDialogText(TypefaceStyle.Normal);
            this.View.FindViewById<TextView>(Resource.Id.dialog_question_sub_message).FormatDialogText(TypefaceStyle.Normal);

            var buttonsLayout = this.View.FindViewById<LinearLayout>(Resource.Id.dialog_question_buttons_layout);
            if (buttonsLayout != null)
            {
                buttonsLayout.FormatDialog();
            }
            this.View.FindViewById<TextView>(Resource.Id.dialog_question_buttons_layout_ok).FormatDialogText(TypefaceStyle.Normal);
            this.View.FindViewById<TextView>(Resource.Id.dialog_question_buttons_layout_ok_alone).FormatDialogText(TypefaceStyle.Normal);
            this.View.FindViewById<TextView>(Resource.Id.dialog_question_buttons_layout_ko).FormatDialogText(TypefaceStyle.Normal);

            var yammerLayout = this.View.FindViewById<LinearLayout>(Resource.Id.dialog_question_yammer_layout);
            if (yammerLayout != null)
            {
                yammerLayout.FormatDialog();
            }

            var yammerRecycler = this.View.FindViewById<MvxRecyclerView>(Resource.Id.dialog_question_yammer_recycler);
            if (yammerRecycler != null)
            {
                // The adapter gets the fragment's binding context, which the as cast turns into
                // null if it is not an IMvxAndroidBindingContext. It also gets the per-layout
                // formatting map from GetYammerItemsBindingSet.
                yammerRecycler.Adapter = new StaticBindableRecyclerAdapter(this.BindingContext as IMvxAndroidBindingContext, this.GetYammerItemsBindingSet());
            }
            //Layout informations
            var okLayout = this.View.FindViewById<RelativeLayout>(Resource.Id.dialog_ok_message_layout);
            if (okLayout != null)
            {
                okLayout.FormatDialog();
            }

            this.View.FindViewById<TextView>(Resource.Id.dialog_ok_message_layout_message).FormatDialogText(TypefaceStyle.Normal);
            this.View.FindViewById<TextView>(Resource.Id.dialog_ok_message_layout_ok).FormatDialogText(TypefaceStyle.Normal);
            this.View.FindViewById<TextView>(Resource.Id.dialog_ok_message_layout_cancel).FormatDialogText(TypefaceStyle.Normal);

            // The OK button is looked up again so that, after its text style, it takes the theme's
            // button background and text colours.
            var close = this.View.FindViewById<TextView>(Resource.Id.dialog_ok_message_layout_ok);
            if (close != null)
            {
                close.FormatDialogText(TypefaceStyle.Normal);

                close.SetBackgroundColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                close.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
            }

            var closeCancel = this.View.FindViewById<TextView>(Resource.Id.dialog_ok_message_layout_cancel);
            if (closeCancel != null)
            {
                // The handler is attached to the newly created view, so each view creation wires
                // its own cancel button to OnClick.
                closeCancel.Click += this.OnClick;
            }

            var confirmationLayout = this.View.FindViewById<RelativeLayout>(Resource.Id.share_deletion_confirmation_layout);
            if (confirmationLayout != null)
            {
                confirmationLayout.FormatDialog();
                this.View.FindViewById<TextView>(Resource.Id.share_deletion_confirmation_layout_title).FormatDialogTitle();
                this.View.FindViewById<TextView>(Resource.Id.share_deletion_confirmation_layout_cancel_button).FormatDialogButtonCancel();
                this.View.FindViewById<TextView>(Resource.Id.share_deletion_confirmation_layout_ok_button).FormatDialogButtonOk();
            }
        }

        private void OnClick(object sender, EventArgs e)
        {
            // Acts only for a ShareDeletionViewModel. It first sends the RootActivity back home,
            // then runs ConfirmDeletionCommand. For any other view model the click does nothing
            // here.
            if (ViewModel != null && ViewModel is ShareDeletionViewModel)
            {
                (Activity as RootActivity).GoBackHome();
                (ViewModel as ShareDeletionViewModel).ConfirmDeletionCommand.Execute();
            }
        }

        /// <summary>
        /// Builds the map for the Yammer list. Each key is a cell layout resource, and each value
        /// says, per view id, which formatting to run. Here the explanation text gets normal-weight
        /// dialog text styling. Dictionary.Add throws on a repeated layout key.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetYammerItemsBindingSet()
        {
            var bindingDictionary = new Dictionary<int, StaticBindingSet>();

            var textBindingSet = new StaticBindingSet();
            textBindingSet.Bind<TextView>(Resource.Id.share_yammer_explanation_text).Do(textView =>
            {
                textView.FormatDialogText(TypefaceStyle.Normal);
            });
            bindingDictionary.Add(Resource.Layout.cell_share_yammer_explanation_item, textBindingSet);


            return bindingDictionary;
        }
    }
}
