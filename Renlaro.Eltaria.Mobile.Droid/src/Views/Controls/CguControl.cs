/*
 * Hosts a terms-of-use confirmation panel that is inflated through MvvmCross. The constructor
 * looks up its child views once and stores them in a private holder kept in the view's Tag, and
 * the content setters and handlers read that holder back from Tag. Bindable properties fill the
 * text views with HTML, show or collapse the company and platform policy rows, and restyle the
 * accept button. Show attaches the click and checked-change handlers and makes the panel visible,
 * while Hide detaches them and collapses it; the constructor leaves the panel hidden. Tapping a
 * policy text flips its switch, and every switch change is raised again as a ...Clicked event.
 */
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text.Method;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Collections.Generic;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    /// <summary>
    /// The Java-visible name lets layout XML declare this control by this fully qualified tag.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.views.controls.CguControl")]
    public class CguControl : ConstraintLayout, IMvxBindingContextOwner
    {
        /// <summary>
        /// Shared backing field: AndroidBindingContext reads and writes it, while BindingContext
        /// only reads it.
        /// </summary>
        private IMvxBindingContext _bindingContext;
        private string _cgu;
        private string _companyPoliciesCheckBoxText;
        private string _platformPoliciesCheckBoxText;
        private bool _canConfirmRegistration;
        private bool _shouldDisplayCompanyPolicies;
        private bool _shouldDisplayPlatformPolicies;

        /// <summary>
        /// Derives from Java.Lang.Object so that an instance can be stored in View.Tag, which holds
        /// a Java object.
        /// </summary>
        private class CguControlViewHolder : Java.Lang.Object
        {
            public ConstraintLayout Root { get; set; }
            public FrameLayout Header { get; set; }
            public Button Accept { get; set; }
            public Button Decline { get; set; }
            public TextView Disclaimer { get; set; }
            public TextView Cgu { get; set; }
            public TextView PlatformPoliciesCheckBoxText { get; set; }
            public TextView CompanyPoliciesCheckBoxText { get; set; }
            public Switch PlatformPoliciesSwitch { get; set; }
            public Switch CompanyPoliciesSwitch { get; set; }
        }

        public CguControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Inflation and wiring happen only while no holder is stored; the setters and handlers
            // below assume that Tag holds a CguControlViewHolder.
            if (this.Tag == null)
            {
                // Logging does not stop construction, and the cast on the next statement throws
                // InvalidCastException for a context that lacks the interface.
                if (!(context is IMvxLayoutInflaterHolder))
                {
                    AppLogger.Instance.TrackException(new Exception("CguControl"), new Dictionary<string, string>()
                    {
                        {"Error", "The owning Context for a LinearLayout must implement LayoutInflater"}
                    });
                }
                // The binding context must exist before BindingInflate so that the bindings
                // declared in the layout attach to this control.
                AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context);
                // Inflates the layout with this control as parent, so the FindViewById calls below
                // resolve children of this view.
                AndroidBindingContext.BindingInflate(Resource.Layout.layout_cgu_confirm, this);
                this.SetBackgroundColor(new Color(ContextCompat.GetColor(context, Android.Resource.Color.White)));

                var viewHolder = new CguControlViewHolder()
                {
                    Root = this,
                    Header = FindViewById<FrameLayout>(Resource.Id.cgu_header),
                    Disclaimer = FindViewById<TextView>(Resource.Id.cgu_header_text),
                    Accept = FindViewById<Button>(Resource.Id.cgu_accept),
                    Decline = FindViewById<Button>(Resource.Id.cgu_decline),
                    Cgu = FindViewById<TextView>(Resource.Id.cgu_content),
                    PlatformPoliciesCheckBoxText = FindViewById<TextView>(Resource.Id.cb_plateform_policies_content),
                    CompanyPoliciesCheckBoxText = FindViewById<TextView>(Resource.Id.cb_company_policies_content),
                    CompanyPoliciesSwitch = FindViewById<Switch>(Resource.Id.cb_company_policies),
                    PlatformPoliciesSwitch = FindViewById<Switch>(Resource.Id.cb_plateform_policies),
                };
                // The holder is stored before InitLayout, which reads it back from Tag.
                this.Tag = viewHolder;
                InitLayout();
                // Starts collapsed with no handlers attached, so a caller must use Show before the
                // buttons or switches react.
                this.Hide();
            }
        }

        /// <summary>
        /// Applies localized button and disclaimer texts and theme colors once at construction;
        /// later property setters override parts of this styling.
        /// </summary>
        private void InitLayout()
        {
            CguControlViewHolder holder = (CguControlViewHolder)this.Tag;
            holder.Disclaimer.Text = Access.TxtCguDisclaimer;
            holder.Accept.Text = Access.TxtConfirmCguButton;
            holder.Decline.Text = Access.TxtCancelCguButton;

            // Cgu Disclaimer
            holder.Header.SetBackgroundColor(ThemeService.Instance.TopMenuBackgroundColor.ToAndroidColor());
            holder.Disclaimer.SetTextColor(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());

            // Buttons
            holder.Decline.SetBackgroundResource(Resource.Drawable.common_button);
            ((GradientDrawable)holder.Decline.Background).SetColor((int)ThemeService.Instance.LoginRegisterFormBackgroundColor.ToAndroidColor());
            holder.Decline.SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
            // Accept starts with the same enabled look as Decline, and CanConfirmRegistration
            // repaints it later.
            holder.Accept.SetBackgroundResource(Resource.Drawable.common_button);
            ((GradientDrawable)holder.Accept.Background).SetColor((int)ThemeService.Instance.LoginRegisterFormBackgroundColor.ToAndroidColor());
            holder.Accept.SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
        }

        /// <summary>
        /// The only way to assign the binding context, because the BindingContext setter throws.
        /// </summary>
        public MvxAndroidBindingContext AndroidBindingContext
        {
            get
            {
                return (MvxAndroidBindingContext)_bindingContext;
            }
            set
            {
                _bindingContext = value;
            }
        }

        /// <summary>
        /// Renders the value as HTML with theme-colored links that can be tapped, because
        /// LinkMovementMethod routes touches on link spans.
        /// </summary>
        public string Cgu
        {
            get
            {
                return _cgu;
            }
            set
            {
                _cgu = value;

                CguControlViewHolder holder = (CguControlViewHolder)this.Tag;
                holder.Cgu.FormatViewText(TypefaceStyle.Normal, 15);

                ISpannable text;
                // API level 24 added the FromHtml overload with flags; ModeLegacy keeps the same
                // parsing as the single-argument call used on older versions.
                if ((int)Build.VERSION.SdkInt >= 24)
                {
                    text = new SpannableString(Html.FromHtml(value, FromHtmlOptions.ModeLegacy));
                }
                else
                {
                    text = new SpannableString(Html.FromHtml(value));
                }
                holder.Cgu.SetLinkTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                holder.Cgu.TextFormatted = text;
                holder.Cgu.MovementMethod = LinkMovementMethod.Instance;
            }
        }

        /// <summary>
        /// Uses the same HTML rendering as Cgu for the company policy label.
        /// </summary>
        public string CompanyPoliciesCheckBoxText
        {
            get
            {
                return _companyPoliciesCheckBoxText;
            }
            set
            {
                _companyPoliciesCheckBoxText = value;

                CguControlViewHolder holder = (CguControlViewHolder)this.Tag;
                holder.CompanyPoliciesCheckBoxText.FormatViewText(TypefaceStyle.Normal, 15);

                ISpannable text;
                if ((int)Build.VERSION.SdkInt >= 24)
                {
                    text = new SpannableString(Html.FromHtml(value, FromHtmlOptions.ModeLegacy));
                }
                else
                {
                    text = new SpannableString(Html.FromHtml(value));
                }
                holder.CompanyPoliciesCheckBoxText.SetLinkTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                holder.CompanyPoliciesCheckBoxText.TextFormatted = text;
                holder.CompanyPoliciesCheckBoxText.MovementMethod = LinkMovementMethod.Instance;

            }
        }

        /// <summary>
        /// Uses the same HTML rendering as Cgu for the platform policy label.
        /// </summary>
        public string PlatformPoliciesCheckBoxText
        {
            get
            {
                return _platformPoliciesCheckBoxText;
            }
            set
            {
                _platformPoliciesCheckBoxText = value;

                CguControlViewHolder holder = (CguControlViewHolder)this.Tag;
                holder.PlatformPoliciesCheckBoxText.FormatViewText(TypefaceStyle.Normal, 15);

                ISpannable text;
                if ((int)Build.VERSION.SdkInt >= 24)
                {
                    text = new SpannableString(Html.FromHtml(value, FromHtmlOptions.ModeLegacy));
                }
                else
                {
                    text = new SpannableString(Html.FromHtml(value));
                }
                holder.PlatformPoliciesCheckBoxText.SetLinkTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                holder.PlatformPoliciesCheckBoxText.TextFormatted = text;
                holder.PlatformPoliciesCheckBoxText.MovementMethod = LinkMovementMethod.Instance;
            }
        }

        /// <summary>
        /// Changes only the look of the button: true restores the themed colors, false uses the
        /// opacity_50 fill and dark text. AcceptClicked reads the stored flag, so taps on a dimmed
        /// button do nothing.
        /// </summary>
        public bool CanConfirmRegistration
        {
            get
            {
                return _canConfirmRegistration;
            }
            set
            {
                _canConfirmRegistration = value;

                CguControlViewHolder holder = (CguControlViewHolder)this.Tag;
                if (_canConfirmRegistration == true)
                {
                    ((GradientDrawable)holder.Accept.Background).SetColor((int)ThemeService.Instance.LoginRegisterFormBackgroundColor.ToAndroidColor());
                    holder.Accept.SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
                    // Invalidate forces a redraw, because the background drawable was changed in
                    // place.
                    holder.Accept.Invalidate();
                }
                else
                {
                    ((GradientDrawable)holder.Accept.Background).SetColor(ContextCompat.GetColor(Context, Resource.Color.opacity_50));
                    holder.Accept.SetTextColor(ContextCompat.GetColor(Context, Resource.Color.dark));
                    holder.Accept.Invalidate();
                }
            }
        }

        /// <summary>
        /// Unlike the platform flag, this one also shows or collapses the Cgu text view, along with
        /// the company label and switch.
        /// </summary>
        public bool ShouldDisplayCompanyPolicies
        {
            get
            {
                return _shouldDisplayCompanyPolicies;
            }
            set
            {
                _shouldDisplayCompanyPolicies = value;

                CguControlViewHolder holder = (CguControlViewHolder)this.Tag;
                if (_shouldDisplayCompanyPolicies == true)
                {
                    holder.CompanyPoliciesCheckBoxText.Visibility = ViewStates.Visible;
                    holder.CompanyPoliciesSwitch.Visibility = ViewStates.Visible;
                    holder.Cgu.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.CompanyPoliciesCheckBoxText.Visibility = ViewStates.Gone;
                    holder.CompanyPoliciesSwitch.Visibility = ViewStates.Gone;
                    holder.Cgu.Visibility = ViewStates.Gone;
                }
            }
        }

        public bool ShouldDisplayPlatformPolicies
        {
            get
            {
                return _shouldDisplayPlatformPolicies;
            }
            set
            {
                _shouldDisplayPlatformPolicies = value;

                CguControlViewHolder holder = (CguControlViewHolder)this.Tag;
                if (_shouldDisplayPlatformPolicies == true)
                {
                    holder.PlatformPoliciesCheckBoxText.Visibility = ViewStates.Visible;
                    holder.PlatformPoliciesSwitch.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.PlatformPoliciesCheckBoxText.Visibility = ViewStates.Gone;
                    holder.PlatformPoliciesSwitch.Visibility = ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// Read-only in practice: assigning throws NotImplementedException.
        /// </summary>
        public IMvxBindingContext BindingContext
        {
            get
            {
                return _bindingContext;
            }
            set
            {
                throw new NotImplementedException("Use the AndroidBindingContext property to set the context");
            }
        }

        /// <summary>
        /// Detaches every handler before collapsing, so a hidden panel raises no events; it returns
        /// early if no holder was stored.
        /// </summary>
        private void Hide()
        {
            CguControlViewHolder holder = (CguControlViewHolder)this.Tag;
            if (null == holder)
            {
                return;
            }

            holder.Accept.Click -= AcceptClicked;
            holder.Decline.Click -= DeclineClicked;
            holder.CompanyPoliciesCheckBoxText.Click -= CompanyPoliciesTextClicked;
            holder.PlatformPoliciesCheckBoxText.Click -= PlateformPoliciesTextClicked;
            holder.CompanyPoliciesSwitch.CheckedChange -= CompanyPoliciesSwitchChanged;
            holder.PlatformPoliciesSwitch.CheckedChange -= PlateformPoliciesSwitchChanged;
            holder.Root.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Each handler is removed before it is added again, so repeated calls leave exactly one
        /// subscription. For example, calling Show twice still raises Accepted once per tap.
        /// </summary>
        public void Show()
        {
            CguControlViewHolder holder = (CguControlViewHolder)this.Tag;
            if (null == holder)
            {
                return;
            }

            holder.Accept.Click -= AcceptClicked;
            holder.Decline.Click -= DeclineClicked;
            holder.CompanyPoliciesCheckBoxText.Click -= CompanyPoliciesTextClicked;
            holder.PlatformPoliciesCheckBoxText.Click -= PlateformPoliciesTextClicked;
            holder.Accept.Click += AcceptClicked;
            holder.Decline.Click += DeclineClicked;
            holder.CompanyPoliciesCheckBoxText.Click += CompanyPoliciesTextClicked;
            holder.PlatformPoliciesCheckBoxText.Click += PlateformPoliciesTextClicked;
            holder.CompanyPoliciesSwitch.CheckedChange -= CompanyPoliciesSwitchChanged;
            holder.PlatformPoliciesSwitch.CheckedChange -= PlateformPoliciesSwitchChanged;
            holder.CompanyPoliciesSwitch.CheckedChange += CompanyPoliciesSwitchChanged;
            holder.PlatformPoliciesSwitch.CheckedChange += PlateformPoliciesSwitchChanged;
            holder.Root.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// The handler is detached around the uncheck so that this programmatic reset raises no
        /// CompanyPoliciesClicked. It is attached again afterwards even if the panel is hidden; in
        /// DeclineClicked the following Hide removes it.
        /// </summary>
        public void ResetCompanyPoliciesSwitch()
        {
            CguControlViewHolder holder = (CguControlViewHolder)this.Tag;
            holder.CompanyPoliciesSwitch.CheckedChange -= CompanyPoliciesSwitchChanged;
            holder.CompanyPoliciesSwitch.Checked = false;
            holder.CompanyPoliciesSwitch.CheckedChange += CompanyPoliciesSwitchChanged;
        }

        /// <summary>
        /// Resets the platform switch the same way, without raising PlateformPoliciesClicked.
        /// </summary>
        public void ResetPlatformPoliciesSwitch()
        {
            CguControlViewHolder holder = (CguControlViewHolder)this.Tag;
            holder.PlatformPoliciesSwitch.CheckedChange -= PlateformPoliciesSwitchChanged;
            holder.PlatformPoliciesSwitch.Checked = false;
            holder.PlatformPoliciesSwitch.CheckedChange += PlateformPoliciesSwitchChanged;
        }

        public event EventHandler Declined;
        /// <summary>
        /// Order: the switches are cleared silently first, then Declined is raised, then the panel
        /// hides. Subscribers therefore see both switches unchecked.
        /// </summary>
        private void DeclineClicked(object sender, EventArgs args)
        {
            ResetCompanyPoliciesSwitch();
            ResetPlatformPoliciesSwitch();
            Declined?.Invoke(this, new EventArgs());
            this.Hide();
        }

        public event EventHandler Accepted;
        /// <summary>
        /// When CanConfirmRegistration is false the tap is ignored and the panel stays open.
        /// Accepting does not reset the switches.
        /// </summary>
        private void AcceptClicked(object sender, EventArgs args)
        {
            if (CanConfirmRegistration == false)
            {
                return;
            }
            Accepted?.Invoke(this, new EventArgs());
            this.Hide();
        }

        public event EventHandler PlateformPoliciesClicked;
        /// <summary>
        /// Flipping the switch raises CheckedChange, which in turn raises PlateformPoliciesClicked.
        /// The event therefore fires for a tap on either the text or the switch.
        /// </summary>
        private void PlateformPoliciesTextClicked(object sender, EventArgs args)
        {
            CguControlViewHolder holder = (CguControlViewHolder)this.Tag;
            holder.PlatformPoliciesSwitch.Checked = !holder.PlatformPoliciesSwitch.Checked;
        }

        public event EventHandler CompanyPoliciesClicked;
        private void CompanyPoliciesTextClicked(object sender, EventArgs args)
        {
            CguControlViewHolder holder = (CguControlViewHolder)this.Tag;
            holder.CompanyPoliciesSwitch.Checked = !holder.CompanyPoliciesSwitch.Checked;
        }

        /// <summary>
        /// Fires on every change, whether the switch turned on or off; the new checked state is not
        /// passed on.
        /// </summary>
        private void PlateformPoliciesSwitchChanged(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            PlateformPoliciesClicked?.Invoke(this, new EventArgs());
        }

        private void CompanyPoliciesSwitchChanged(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            CompanyPoliciesClicked?.Invoke(this, new EventArgs());
        }
    }
}
