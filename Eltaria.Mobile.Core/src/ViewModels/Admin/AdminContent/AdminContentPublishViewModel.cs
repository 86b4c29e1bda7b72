/*
 * Drives the admin form that publishes or validates a piece of content: choosing its channels and
 * categories, its begin and end dates, and whether users are notified. PrepareImpl stores the
 * navigation values, which are the parent view model, the dates and the content type. Initialize
 * then loads the create-content settings and the channel list to fill the available and
 * preselected channels and categories. The picker commands write BeginDate, EndDate or
 * PublicationDate, and the choose/remove commands move items between the available and selected
 * collections. Confirm builds UTC publication infos and checks the form, then hands the result to
 * the parent and runs its ValidateCommand; cancel closes with a Canceled result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.Admin;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Channels;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Settings.Profile;
using Eltaria.Mobile.Core.ViewModels.SocialActions;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Eltaria.Mobile.Core.ViewModels.Ugc;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.WebAPI.ApiResponses.User;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;
using Eltaria.Mobile.Common.Models.Cache;

namespace Eltaria.Mobile.Core.ViewModels.Admin.AdminContent
{
    /// <summary>
    /// The base type takes the nested Navigation as its parameter and returns an
    /// AdminContentActionResult when the view closes. BeginDate, EndDate, ShouldNotifyUsers,
    /// IsPublishing, IsInitializing, IsChannelRequired, Channels and Categories are inherited from
    /// it and used here.
    /// </summary>
    public class AdminContentPublishViewModel : Edit.EditDetailBase<AdminContentPublishViewModel.Navigation, AdminContentActionResult>
    {
        /// <summary>
        /// Set from the navigation parameter; it supplies the preselected channel and category ids
        /// and receives the publication infos and the validate call on confirm.
        /// </summary>
        private IUgcAdminViewModel _parentViewModel;
        /// <summary>
        /// Feeds only PublicationDateValueLabel; the infos sent on confirm use BeginDate and
        /// EndDate instead.
        /// </summary>
        private DateTime _publicationDate;
        /// <summary>
        /// Edited through the choose/remove commands and read on confirm when the device is not
        /// Android.
        /// </summary>
        private ICollection<SelectedChannelViewModel> _selectedChannels;
        private ICollection<SelectedCategoryViewModel> _selectedCategories;
        /// <summary>
        /// On Android, confirm and IsFormValid read the channel selection from this view model
        /// rather than from SelectedChannels.
        /// </summary>
        private SuggestChannelsViewModel _suggestChannelsViewModel;
        private SuggestCategoriesViewModel _suggestCategoriesViewModel;
        /// <summary>
        /// Key used to pick the matching UGC settings entry and handed to the category suggestions.
        /// </summary>
        private CreateContentUgcTypeSdo _postType;

        /// <summary>
        /// Initialize function
        /// </summary>
        /// <returns></returns>
        public override Task Initialize()
        {
            // All loading work, including any exception, is handled inside InitializeLogic, where
            // failures go to ManageViewModelException.
            return InitializeLogic();
        }

        #region Listeners

        /// <summary>
        /// CancelQuickValidationCommand function
        /// </summary>
        public IMvxAsyncCommand CancelQuickValidationCommand
        {
            get
            {
                // A new command instance is built on every read of the property; the command
                // commands below follow the same pattern.
                return new MvxAsyncCommand(DoCancelQuickValidation);
            }
        }

        /// <summary>
        /// Confirm quick validation function which allows to confirm the validation of a content
        /// </summary>
        public IMvxAsyncCommand ConfirmQuickValidationCommand
        {
            get
            {
                return new MvxAsyncCommand(DoConfirmQuickValidation);
            }
        }

        /// <summary>
        /// Remove the selected category
        /// </summary>
        /// <value>The remove selected category command.</value>
        public IMvxCommand RemoveSelectedCategoryCommand
        {
            // The generic command receives the bound selected item as its parameter and passes it
            // to the remove handler.
            get { return new MvxCommand<SelectedCategoryViewModel>(DoRemoveSelectedCategory); }
        }

        /// <summary>
        /// Remove the selected channel
        /// </summary>
        /// <value>The remove selected channel command.</value>
        public IMvxCommand RemoveSelectedChannelCommand
        {
            get { return new MvxCommand<SelectedChannelViewModel>(DoRemoveSelectedChannel); }
        }

        /// <summary>
        /// Choose a category
        /// </summary>
        /// <value>The category choosed command.</value>
        public IMvxCommand ChooseCategoryCommand
        {
            // The bound parameter is a CategoryLightSdo taken from Categories, the list of
            // categories still available.
            get { return new MvxCommand<CategoryLightSdo>(DoChooseCategoryCategory); }
        }

        /// <summary>
        /// Choose a channel
        /// </summary>
        /// <value>The channel choosed command.</value>
        public IMvxCommand ChooseChannelCommand
        {
            get { return new MvxCommand<ChannelSdo>(DoChooseChannel); }
        }

        /// <summary>
        /// Shows the date time picker.
        /// </summary>
        public IMvxAsyncCommand ShowDateTimePickerCommand
        {
            // Unlike the begin and end pickers, this one writes PublicationDate.
            get { return new MvxAsyncCommand(DoShowDateTimePicker); }
        }

        /// <summary>
        /// Shows the date time picker associated to the begin date.
        /// </summary>
        public IMvxAsyncCommand ShowBeginDateTimePickerCommand
        {
            get { return new MvxAsyncCommand(DoShowBeginDateTimePicker); }
        }

        /// <summary>
        /// Shows the date time picker associated to the end date.
        /// </summary>
        public IMvxAsyncCommand ShowEndDateTimePickerCommand
        {
            get { return new MvxAsyncCommand(DoShowEndDateTimePicker); }
        }

        /// <summary>
        /// Reset the end date.
        /// </summary>
        public IMvxCommand ResetEndDateCommand
        {
            // Sets EndDate back to its unset sentinel, which confirm turns into a null end date.
            get { return new MvxCommand(DoResetEndDate); }
        }
        #endregion

        #region public properties

        /// <summary>
        /// Title that displays, in the admin form, when a content is pending
        /// </summary>
        /// <value>The confirm quck validation title.</value>
        public string ConfirmQuickValidationTitle
        {
            get
            {
                return EmbeddedResources.Admin.ConfirmQuickValidationTitle;
            }
        }

        /// <summary>
        /// Label of validate button
        /// </summary>
        /// <value>The button label of confirm quck validation.</value>
        public string ConfirmQuickValidationButtonLabel
        {
            get
            {
                return EmbeddedResources.Admin.TxtAdminContentPublishButton;
            }
        }

        /// <summary>
        /// Label of cancel button
        /// </summary>
        /// <value>The button label of cancel quck validation.</value>
        public string CancelQuickValidationButtonLabel
        {
            get
            {
                return EmbeddedResources.Admin.CancelButtonLabel;
            }
        }

        /// <summary>
        /// Gets the choose categories label
        /// </summary>
        public string ChooseCategoriesLabel
        {
            get
            {
                return EmbeddedResources.Admin.AdminContentChooseCategoriesLabel;
            }
        }

        /// <summary>
        /// Gets the choose channels label
        /// </summary>
        public string ChooseChannelsLabel
        {
            get
            {
                return EmbeddedResources.Admin.AdminContentChooseChannelsLabel;
            }
        }

        /// <summary>
        /// Determines wether the content can be validated
        /// </summary>
        /// <value><c>true</c> if can be validated; otherwise, <c>false</c>.</value>
        public new bool CanPublish
        {
            get
            {
                // True when a channel is selected or none is required, and only while the view is
                // neither publishing nor initializing. For example, with IsChannelRequired true
                // and no selected channel, the first group is false. With IsChannelRequired false,
                // it is true once loading has finished. The new modifier hides the base member, so
                // bindings made on this type read this rule.
                return ((IsChannelRequired && SelectedChannels.Any()) || !IsChannelRequired) && !IsPublishing && !IsInitializing;
            }
        }

        /// <summary>
        /// Gets the publication date value label.
        /// </summary>
        public string PublicationDateValueLabel
        {
            get
            {
                // The "f" format gives the long date with a short time in the current culture.
                return PublicationDate.ToString("f");
            }
        }

        /// <summary>
        /// Gets the only begin date label.
        /// </summary>
        public string OnlyBeginDateLabel
        {
            get
            {
                // DateTime.MinValue means no begin date, and the label then shows "..."; otherwise
                // the "g" format gives the short date and short time.
                return BeginDate != DateTime.MinValue ? BeginDate.ToString("g") : "...";
            }
        }

        /// <summary>
        /// Gets the only end date label.
        /// </summary>
        public string OnlyEndDateLabel
        {
            get
            {
                // Same rule as the begin label: an EndDate left at MinValue, for example after
                // ResetEndDate, shows "...".
                return EndDate != DateTime.MinValue ? EndDate.ToString("g") : "...";
            }
        }
        #endregion

        #region public properties

        /// <summary>
        /// Gets or sets the parent viewModel.
        /// </summary>
        public IUgcAdminViewModel ParentViewModel
        {
            get => _parentViewModel;
            // SetProperty raises PropertyChanged only when the stored value actually changes.
            set => this.SetProperty(ref _parentViewModel, value);
        }

        /// <summary>
        /// Gets or sets the publication date.
        /// </summary>
        public DateTime PublicationDate
        {
            get => _publicationDate;
            set => this.SetProperty(ref _publicationDate, value);
        }

        /// <summary>
        /// Gets or sets the selected channels.
        /// </summary>
        public ICollection<SelectedChannelViewModel> SelectedChannels
        {
            get => _selectedChannels;
            set
            {
                SetProperty(ref _selectedChannels, value);
                // CanPublish depends on SelectedChannels, so it is re-raised whenever the
                // collection itself is replaced. Adding to or removing from the existing
                // collection does not pass through this setter.
                RaisePropertyChanged(() => CanPublish);
            }
        }

        /// <summary>
        /// Gets or sets the selected categories.
        /// </summary>
        public ICollection<SelectedCategoryViewModel> SelectedCategories
        {
            get => _selectedCategories;
            // Only replacing the collection goes through here; the choose/remove handlers raise
            // the change themselves.
            set => SetProperty(ref _selectedCategories, value);
        }

        /// <summary>
        /// Gets the suggest channels view model.
        /// </summary>
        public SuggestChannelsViewModel SuggestChannelsViewModel
        {
            get => _suggestChannelsViewModel;
            set => SetProperty(ref _suggestChannelsViewModel, value);
        }

        /// <summary>
        /// Gets the suggest categories view model.
        /// </summary>
        public SuggestCategoriesViewModel SuggestCategoriesViewModel
        {
            get => _suggestCategoriesViewModel;
            set => SetProperty(ref _suggestCategoriesViewModel, value);
        }

        /// <summary>
        /// Compared with the keys of the UgcSettings entries during loading and passed to
        /// SuggestCategoriesViewModel.
        /// </summary>
        public CreateContentUgcTypeSdo PostType
        {
            get => _postType;
            set => SetProperty(ref _postType, value);
        }
        #endregion

        #region private methods

        /// <summary>
        /// Do nothing here
        /// </summary>
        /// <param name="postId">Post identifier.</param>
        protected override void CreateSocialActionButtonsViewModel(Guid postId)
        {

        }

        /// <summary>
        /// Closes the view with a canceled result
        /// </summary>
        /// <returns>The cancel quick validation.</returns>
        private Task DoCancelQuickValidation()
        {
            // Closes with Guid.Empty because no content was acted on.
            return NavigationService.Instance
                                    .Close(this, new AdminContentActionResult(AdminContentActionState.Canceled, Guid.Empty));
        }

        /// <summary>
        /// Do validate the content
        /// </summary>
        /// <returns>The confirm quick validation.</returns>
        private async Task DoConfirmQuickValidation()
        {
            // Set before anything else so that CanPublish, which reads IsPublishing, turns false
            // while confirm is running.
            IsPublishing = true;

            // The local BeginDate goes back to UTC, reversing the ToLocalTime applied in
            // PrepareImpl. An EndDate still at MinValue becomes null, meaning the content has no
            // end date.
            var publicationInfos = new PostPublicationInfosSdo
            {
                NotifyUsers = ShouldNotifyUsers,
                PublicationDate = BeginDate.ToUniversalTime(),
                EndDate = EndDate != DateTime.MinValue ? EndDate.ToUniversalTime() : (DateTime?)null
            };

            // IsPublishing is reset so the user can correct the form and confirm again;
            // IsFormValid has already shown the error toast.
            if (!IsFormValid())
            {
                IsPublishing = false;
                return;
            }

            // With no parent, nothing is handed over; IsPublishing is reset and the view stays
            // open.
            if (ParentViewModel != null)
            {
                // The parent receives the infos before the view closes and before its
                // ValidateCommand runs.
                ParentViewModel.UpdatedPublicationInfos = publicationInfos;


                // For a post parent, the view closes with a Published result carrying the post id.
                // Execution then continues, so the date copy and ValidateCommand below still run.
                if (ParentViewModel is IUgcAdminPostParentViewModel postParentViewModel)
                {
                    await NavigationService.Instance
                                           .Close(this, new AdminContentActionResult(AdminContentActionState.Published, postParentViewModel.Post.Id));

                }

                // The parent edit view model gets the UTC begin date from the infos. A null end
                // date becomes default(DateTime), which equals DateTime.MinValue, the same unset
                // sentinel this class uses.
                if (ParentViewModel is Edit.EditDetailBase edit)
                {
                    edit.BeginDate = publicationInfos.PublicationDate;
                    edit.ShouldNotifyUsers = publicationInfos.NotifyUsers;
                    edit.EndDate = publicationInfos.EndDate ?? default;
                }

                if (ParentViewModel.ValidateCommand != null)
                {
                    // Both lists start empty, so the dictionary below never carries null lists
                    // even when nothing is selected.
                    var selectedChannelIds = new List<Guid>();
                    var selectedCategoryIds = new List<Guid>();
                    // Android uses the selection held by the suggest view models. Other platforms
                    // use SelectedChannels and SelectedCategories, which the choose/remove
                    // commands maintain.
                    if (EltariaApp.Instance.CurrentDevice.IsDroid)
                    {
                        if (SuggestChannelsViewModel != null)
                        {
                            // The suggest view model's items expose the id directly, while
                            // SelectedChannelViewModel wraps it under Channel.
                            selectedChannelIds = SuggestChannelsViewModel.SelectedChannels.Safe()
                                                        .Select(c => c.Id)
                                                        .ToList();


                        }

                        // When no category is selected, the list stays empty.
                        if (SuggestCategoriesViewModel != null && SuggestCategoriesViewModel.SelectedCategories.Any())
                        {
                            selectedCategoryIds = SuggestCategoriesViewModel.SelectedCategories
                                                                                     .Safe()
                                                                                     .Select(c => c.Id)
                                                                                     .ToList();
                        }
                    }
                    else
                    {
                        // Each SelectedChannelViewModel wraps its ChannelSdo, so the id is read
                        // from Channel.Id.
                        selectedChannelIds = SelectedChannels.Safe().Select(c => c.Channel.Id).ToList();
                        if (SelectedCategories.Any())
                        {
                            selectedCategoryIds = SelectedCategories.Safe()
                                                        .Select(c => c.Category.Id)
                                                        .ToList();
                        }
                    }

                    // The selected ids are passed under the keys "channelsIds" and
                    // "categoriesIds".
                    await ParentViewModel?.ValidateCommand
                        .ExecuteAsync(new Dictionary<string, IEnumerable<Guid>>
                        {
                            ["channelsIds"] = selectedChannelIds,
                            ["categoriesIds"] = selectedCategoryIds
                        });

                }
            }

            // Reached on every path past the form check, including after the view has already been
            // closed for a post parent.
            IsPublishing = false;
        }

        /// <summary>
        /// Do remove a previously selected category
        /// </summary>
        /// <param name="category">Category.</param>
        private void DoRemoveSelectedCategory(SelectedCategoryViewModel category)
        {
            // Reverses DoChooseCategoryCategory: the item leaves the selected list and becomes
            // available again. Change events are raised for both collections and for
            // IsAddCategoryButtonVisible.
            SelectedCategories.Remove(category);
            Categories.Add(category.Category);
            RaisePropertyChanged(() => Categories);
            RaisePropertyChanged(() => SelectedCategories);
            RaisePropertyChanged(() => IsAddCategoryButtonVisible);
        }

        /// <summary>
        /// Do remove a previously selected channel
        /// </summary>
        /// <param name="channel">Channel.</param>
        private void DoRemoveSelectedChannel(SelectedChannelViewModel channel)
        {
            // The channel counterpart of category removal: the wrapped ChannelSdo is returned to
            // Channels, and the selected list, the available list and the add-button visibility
            // are refreshed.
            SelectedChannels.Remove(channel);
            Channels.Add(channel.Channel);
            RaisePropertyChanged(() => SelectedChannels);
            RaisePropertyChanged(() => Channels);
            RaisePropertyChanged(() => IsAddChannelButtonVisible);
        }

        /// <summary>
        /// Do select a category
        /// </summary>
        /// <param name="category">Category.</param>
        private void DoChooseCategoryCategory(CategoryLightSdo category)
        {
            // The chosen category is wrapped with this view model and moved out of Categories, so
            // the same item cannot be chosen twice.
            SelectedCategories.Add(category.ToSelectedCategoryViewModel(this));
            Categories.Remove(category);
            RaisePropertyChanged(() => SelectedCategories);
            RaisePropertyChanged(() => Categories);
            RaisePropertyChanged(() => IsAddCategoryButtonVisible);
        }

        /// <summary>
        /// Do select a channel
        /// </summary>
        /// <param name="channel">Channel.</param>
        private void DoChooseChannel(ChannelSdo channel)
        {
            // The chosen channel is wrapped with this view model and taken out of Channels;
            // SelectedChannels is raised here, but CanPublish is not re-raised by this handler.
            SelectedChannels.Add(channel.ToSelectedChannelViewModel(this));
            Channels.Remove(channel);
            RaisePropertyChanged(() => SelectedChannels);
            RaisePropertyChanged(() => Channels);
            RaisePropertyChanged(() => IsAddChannelButtonVisible);
        }

        /// <summary>
        /// Shows the date time picker service.
        /// </summary>
        /// <returns>The picker service.</returns>
        private async Task DoShowDateTimePicker()
        {
            // The date picker opens on today. The time picker opens 15 minutes ahead, and the
            // TimeOfDay wraps past midnight: at 23:50 it offers 00:05 while the date stays today.
            var currentDate = DateTime.Now;
            var initialTime = DateTime.Now.AddMinutes(15).TimeOfDay;
            var dateResult = await NavigationService.Instance.Navigate<NewDatePickerViewModel, NewDatePickerViewModel.Navigation, NavigationResults.DateTimeResult>(new NewDatePickerViewModel.Navigation { InitialDate = currentDate.Date });
            // A missing result or a default date counts as dismissal, so the current value is
            // kept.
            if (dateResult == null || dateResult.Value == default)
            {
                return;
            }
            // A dismissed time picker gives no result and the date is left unchanged. The same
            // applies to the other pickers.
            var timeResult = await NavigationService.Instance.Navigate<NewTimePickerViewModel, NewTimePickerViewModel.Navigation, NavigationResults.TimeSpanResult>(new NewTimePickerViewModel.Navigation { InitialTime = initialTime });
            if (timeResult == null)
            {
                return;
            }
            var selectedDate = dateResult.Value;
            var selectedTimeSpan = timeResult.Value;
            // Combines the picked day with the picked hours, minutes and seconds, dropping
            // milliseconds. For example, a picked day and 14:30:00 give that day at 14:30:00, with
            // an unspecified Kind.
            PublicationDate = new DateTime(selectedDate.Year, selectedDate.Month,
                                              selectedDate.Day, selectedTimeSpan.Hours,
                                              selectedTimeSpan.Minutes, selectedTimeSpan.Seconds);
        }

        /// <summary>
        /// Shows the begin date time picker.
        /// </summary>
        private async Task DoShowBeginDateTimePicker()
        {
            // The pickers open on the current BeginDate and its time of day, which PrepareImpl set
            // in local time.
            var currentDate = BeginDate;
            var initialTime = BeginDate.TimeOfDay;
            var dateResult = await NavigationService.Instance.Navigate<NewDatePickerViewModel, NewDatePickerViewModel.Navigation, NavigationResults.DateTimeResult>(new NewDatePickerViewModel.Navigation { InitialDate = currentDate.Date });
            if (dateResult == null || dateResult.Value == default)
            {
                return;
            }
            var timeResult = await NavigationService.Instance.Navigate<NewTimePickerViewModel, NewTimePickerViewModel.Navigation, NavigationResults.TimeSpanResult>(new NewTimePickerViewModel.Navigation { InitialTime = initialTime });
            if (timeResult == null)
            {
                return;
            }
            var selectedDate = dateResult.Value;
            var selectedTimeSpan = timeResult.Value;
            // Setting BeginDate changes the value that confirm converts to UTC and sends as
            // PublicationDate.
            BeginDate = new DateTime(selectedDate.Year, selectedDate.Month,
                                              selectedDate.Day, selectedTimeSpan.Hours,
                                              selectedTimeSpan.Minutes, selectedTimeSpan.Seconds);
        }


        /// <summary>
        /// Shows the end date time picker.
        /// </summary>
        private async Task DoShowEndDateTimePicker()
        {
            // When EndDate is not after BeginDate, which includes an unset MinValue, the pickers
            // open 15 minutes after the begin. For example, with begin 09:00 and no end they open
            // at 09:15; with end 12:00 they open at 12:00.
            var currentDate = EndDate > BeginDate ? EndDate : BeginDate.AddMinutes(15);
            var initialTime = currentDate.TimeOfDay;
            var dateResult = await NavigationService.Instance.Navigate<NewDatePickerViewModel, NewDatePickerViewModel.Navigation, NavigationResults.DateTimeResult>(new NewDatePickerViewModel.Navigation { InitialDate = currentDate.Date });
            if (dateResult == null || dateResult.Value == default)
            {
                return;
            }
            var timeResult = await NavigationService.Instance.Navigate<NewTimePickerViewModel, NewTimePickerViewModel.Navigation, NavigationResults.TimeSpanResult>(new NewTimePickerViewModel.Navigation { InitialTime = initialTime });
            if (timeResult == null)
            {
                return;
            }
            var selectedDate = dateResult.Value;
            var selectedTimeSpan = timeResult.Value;
            // The result replaces the MinValue sentinel, so OnlyEndDateLabel and the infos built
            // on confirm now carry an end date.
            EndDate = new DateTime(selectedDate.Year, selectedDate.Month,
                                              selectedDate.Day, selectedTimeSpan.Hours,
                                              selectedTimeSpan.Minutes, selectedTimeSpan.Seconds);
        }

        /// <summary>
        /// Reset the end date.
        /// </summary>
        private void DoResetEndDate()
        {
            // MinValue is the sentinel for no end date: the label shows "..." and confirm sends
            // null.
            EndDate = DateTime.MinValue;
        }

        /// <summary>
        /// Prepare logic for view model
        /// </summary>
        /// <param name="parameter"></param>
        protected override void PrepareImpl(Navigation parameter)
        {
            // Stores the navigation values that InitializeLogic and confirm depend on. The dates
            // are converted to local time for display and editing, and a null end date becomes the
            // MinValue sentinel.
            ParentViewModel = parameter.RootViewModel;
            BeginDate = parameter.PublicationDate.ToLocalTime();
            EndDate = parameter.EndDate?.ToLocalTime() ?? DateTime.MinValue;
            PostType = parameter.Type;
        }

        /// <summary>
        /// Main methods of the viewmodel
        /// </summary>
        /// <returns>Task</returns>
        private async Task InitializeLogic()
        {
            try
            {
                IsInitializing = true;
                // Reads the ids the content already has; these become the preselected channels and
                // categories below.
                var selectedChannelIds = ParentViewModel.PostChannelIds.ToList();
                var selectedCategoryIds = ParentViewModel.PostCategoryIds.ToList();
                var getInfosResponse = await UserService.Instance.GetCreateContentInfos(CancellationToken);
                // Without a response, loading stops before any list is built.
                if (getInfosResponse == null)
                {
                    return;
                }
                // Picks the settings entry whose key equals PostType; it supplies the available
                // categories and whether a channel is required.
                var context = getInfosResponse.UgcSettings?.FirstOrDefault(s => s.Key == PostType).Value;
                var channels = (await ChannelsService.Instance.GetAll()).Channels;
                // Channels flagged IsBuzzChannel, IsMyEltariaChannel, IsNewsChannel or
                // IsMyBookmarksChannel are not offered as choices. Except compares with Equals,
                // and the excluded items come from the same list, so identical instances always
                // match.
                var containerChannels = channels
                                            .Cast<ChannelSdo>()
                                            .Except(channels
                                                            .Where(c => c.IsBuzzChannel || c.IsMyEltariaChannel || c.IsNewsChannel || c.IsMyBookmarksChannel))
                                            .ToList();
                // Both suggest view models get the preselected ids; the channel one also gets the
                // filtered channel list.
                SuggestChannelsViewModel = new SuggestChannelsViewModel(containerChannels, selectedChannelIds);
                SuggestCategoriesViewModel = new SuggestCategoriesViewModel(PostType, selectedCategoryIds);
                // Channels holds the channels still available to choose, starting from the
                // filtered list.
                Channels = new ObservableCollection<ChannelSdo>(containerChannels);
                Categories = new ObservableCollection<CategoryLightSdo>(context.AvailableCategories);

                // Built from the unfiltered channel list, so a preselected id that matches one of
                // the excluded channel kinds still appears as selected.
                SelectedChannels = new ObservableCollection<SelectedChannelViewModel>(channels
                                        .Safe()
                                        .Where(c => selectedChannelIds.Safe().Contains(c.Id))
                                        .Safe()
                                        .ToSelectedChannelViewModels(this)
                                        .ToList());

                // Only categories found in the settings entry's AvailableCategories can appear as
                // preselected.
                SelectedCategories = new ObservableCollection<SelectedCategoryViewModel>(context.AvailableCategories
                                        .Safe()
                                        .Where(c => selectedCategoryIds.Safe().Contains(c.Id))
                                        .Safe()
                                        .ToSelectedCategoryViewModels(this)
                                        .ToList());


                // On Android, the preselected items are removed from the available lists so they
                // are not offered twice. On other platforms they stay in both Channels/Categories
                // and the selected lists.
                if (EltariaApp.Instance.CurrentDevice.IsDroid)
                {
                    foreach (var channel in SelectedChannels)
                    {
                        Channels.Remove(channel.Channel);
                        await RaisePropertyChanged(() => Channels);
                    }

                    foreach (var category in SelectedCategories)
                    {
                        Categories.Remove(category.Category);
                        await RaisePropertyChanged(() => Categories);
                    }
                }

                // The settings entry decides whether CanPublish requires at least one selected
                // channel.
                IsChannelRequired = context.IsChannelRequired;
                // IsInitializing is cleared before CanPublish is raised, so the raised value
                // already reflects the loaded state.
                IsInitializing = false;
                // Starts the displayed publication date at the current local time.
                PublicationDate = DateTime.Now;
                await RaisePropertyChanged(() => CanPublish);


                var isAdmin = EltariaApp.Instance.CurrentUserProfile.IsAdmin;
                // Non-admin users editing a post get a channel list narrowed to the post's display
                // type, replacing both Channels and SelectedChannels.
                if (isAdmin == false && ParentViewModel is IUgcAdminPostParentViewModel postOwnershipParent)
                {
                    // The display type is derived from the post's social type, its subtype and its
                    // target network.
                    var channelDisplayType = postOwnershipParent.Post.PostSocType.Value.EvaluatePostDisplayType(
                        postOwnershipParent.Post.PostSocSubType, postOwnershipParent.Post.TargetNework);

                    var channelsReponseList = await ChannelsService.Instance.GetAllForPostEdit(channelDisplayType, CancellationToken) as List<ChannelSdo>;
                    // Applies the same exclusion of the flagged channel kinds as the first list.
                    containerChannels = channelsReponseList.Cast<ChannelSdo>()
                                            .Except(channelsReponseList
                                                            .Where(c => c.IsBuzzChannel || c.IsMyEltariaChannel || c.IsNewsChannel || c.IsMyBookmarksChannel))
                                            .ToList();
                    Channels = new ObservableCollection<ChannelSdo>(containerChannels);
                    // The preselection is rebuilt against the narrowed list, so previously
                    // selected channels outside it are dropped from SelectedChannels.
                    SelectedChannels = new ObservableCollection<SelectedChannelViewModel>(containerChannels
                                            .Safe()
                                            .Where(c => selectedChannelIds.Safe().Contains(c.Id))
                                            .Safe()
                                            .ToSelectedChannelViewModels(this)
                                            .ToList());
                }
            }
            catch (Exception ex)
            {
                // Any exception from the services or the parent during loading ends here.
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Indicates wether the form is valid of not
        /// </summary>
        /// <returns><c>true</c>, if form valid was ised, <c>false</c> otherwise.</returns>
        private bool IsFormValid()
        {
            // The channel check applies only when the suggest view model reports channels as
            // mandatory.
            if (SuggestCategoriesViewModel != null && SuggestChannelsViewModel.AreChannelsMandatory)
            {
                // Android counts the suggest view model's selection and iOS counts
                // SelectedChannels. On a device that is neither, this condition is false and the
                // form passes.
                if ((EltariaApp.Instance.CurrentDevice.IsDroid && SuggestChannelsViewModel.SelectedChannels.Count <= 0) || (SelectedChannels.Safe().Count <= 0 && EltariaApp.Instance.CurrentDevice.IsIos))
                {
                    // Shows the mandatory-channel error as a toast; the caller then resets
                    // IsPublishing.
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.CoreShareContentChannelMandatory);
                    return false;
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Navigation object
        /// </summary>
        public class Navigation
        {
            /// <summary>
            /// Gets the root view model.
            /// </summary>
            public IUgcAdminViewModel RootViewModel { get; set; }

            /// <summary>
            /// Gets the publication date.
            /// </summary>
            public DateTime PublicationDate { get; set; }

            /// <summary>
            /// Gets the end date
            /// </summary>
            public DateTime? EndDate { get; set; }

            /// <summary>
            /// Determines the type of the content (video, video,...)
            /// </summary>
            /// <returns>The type.</returns>
            public CreateContentUgcTypeSdo Type { get; set; }

            /// <summary>
            /// Initializes a new instance of the
            /// <see cref="T:Eltaria.Mobile.Core.ViewModels.Admin.AdminContent.AdminContentPublishViewModel.Navigation"/> class.
            /// </summary>
            /// <param name="viewModel">View model.</param>
            public Navigation(IUgcAdminViewModel viewModel, DateTime publicationDate, DateTime? endDate, CreateContentUgcTypeSdo type)
            {
                // PrepareImpl calls ToLocalTime on both dates, so a UTC value passed here
                // round-trips with the ToUniversalTime applied on confirm. A null endDate means
                // the content has no end date.
                RootViewModel = viewModel;
                PublicationDate = publicationDate;
                EndDate = endDate;
                Type = type;
            }
        }
    }
}
