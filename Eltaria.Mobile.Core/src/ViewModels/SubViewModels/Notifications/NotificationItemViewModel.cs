/*
 * Wraps one notification for a list. The constructor edits the passed notification in place: it
 * fills placeholders in vote-prompt content and resolves campaign header colors. Most properties
 * read and write straight through to that notification and raise a change only when the value
 * differs. Selection changes are reported to the parent list view model, and deletion runs the
 * injected command.
 */
using System;
using System.Linq.Expressions;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Notifications;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Api.Notifications;
using Eltaria.Mobile.Core.ViewModels.Notifications;
using Eltaria.Mobile.Theme;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Notifications
{
  public class NotificationItemViewModel : MvxNotifyPropertyChanged
  {
    private NotificationsViewModel _parent;
    private bool _isSelected;
    private bool _isSelecting;

    public NotificationItemViewModel(NotificationExtended notification, IMvxAsyncCommand<NotificationItemViewModel> deleteCommand)
    {
      // If any step throws, the exception is logged and Notification is left unassigned.
      try
      {
        DeleteCommand = deleteCommand;

        if (notification != null)
        {
          if (notification.TypeNotif == Eltaria.DataObject.Notifications.Notification.NotificationType.PromptForVote)
          {
            // Placeholders are filled only when metadata exists and the content is not blank.
            if (notification.Metadatas != null && !string.IsNullOrWhiteSpace(notification.Content))
            {
              if (notification.Metadatas.ContainsKey("smc_vote_date"))
              {
                var date = notification.Metadatas["smc_vote_date"];

                // The date is parsed with DateTime.TryParse, converted to local time and formatted
                // with "g" (short date plus short time). An empty or unparsable date leaves the
                // placeholder in the content.
                if (!string.IsNullOrEmpty(date) && DateTime.TryParse(date, out var voteDate))
                {
                  notification.Content = notification.Content.Replace("%%VoteDate%%", voteDate.ToLocalTime().ToString("g"));
                }
              }

              if (notification.Metadatas.ContainsKey("smc_proposition_title"))
              {
                var title = notification.Metadatas["smc_proposition_title"];

                if (!string.IsNullOrEmpty(title))
                {
                  // An empty or missing title leaves the placeholder unchanged.
                  notification.Content = notification.Content.Replace("%%PropositionTitle%%", title);
                }
              }
            }
          }
          else if (notification.TypeNotif == Eltaria.DataObject.Notifications.Notification.NotificationType.Campaign)
          {
            // Each color comes from its metadata key when the key is present with a non-null
            // value. Otherwise it falls back to the theme's primary background color, or primary
            // foreground color for the text.
            notification.CampaignBackgroundColor = notification.Metadatas != null && notification.Metadatas.ContainsKey("cmp_color_header") && notification.Metadatas["cmp_color_header"] != null ? notification.Metadatas["cmp_color_header"] : ThemeService.Instance.PrimaryBackgroundColor;
            notification.CampaignTextColor = notification.Metadatas != null && notification.Metadatas.ContainsKey("cmp_color_text") && notification.Metadatas["cmp_color_text"] != null ? notification.Metadatas["cmp_color_text"] : ThemeService.Instance.PrimaryForegroundColor;
          }
        }
        
        Notification = notification;
      }
      catch (Exception e)
      {
        AppLogger.Instance.TrackException(e);
      }
    }

    public NotificationExtended Notification { get; set; }

    public IMvxAsyncCommand<NotificationItemViewModel> DeleteCommand { get; }

    /// <summary>
    /// Reads and writes go straight to Notification, and a change is raised only when the new value
    /// differs.
    /// </summary>
    public bool IsUnread
    {
      get => Notification.IsUnread;
      set
      {
        if (Notification.IsUnread != value)
        {
          Notification.IsUnread = value;
          RaisePropertyChanged(() => IsUnread);
        }
      }
    }

    public string Title
    {
      get => Notification.Title;
      set
      {
        if (Notification.Title != value)
        {
          Notification.Title = value;
          RaisePropertyChanged(() => Title);
        }
      }
    }

    /// <summary>
    /// Returns null when Notification is null, using ?. where the other forwarding properties read
    /// Notification directly.
    /// </summary>
    public NotificationContentExtended ContentExtended => Notification?.ContentExtended;

    public DateTime NotificationDate
    {
      get => Notification.NotificationDate;
      set
      {
        if (Notification.NotificationDate != value)
        {
          Notification.NotificationDate = value;
          RaisePropertyChanged(() => NotificationDate);
        }
      }
    }

    public string MainImagePath
    {
      get => Notification.MainImagePath;
      set
      {
        if (Notification.MainImagePath != value)
        {
          Notification.MainImagePath = value;
          RaisePropertyChanged(() => MainImagePath);
        }
      }
    }

    public NotificationsViewModel Parent
    {
      get => _parent;
      set => SetProperty(ref _parent, value);
    }

    /// <summary>
    /// Unlike SetProperty, this setter always tells the parent and raises the change, even when the
    /// value is the same. The parent is told first, before the property change is raised.
    /// </summary>
    public bool IsSelected
    {
      get => _isSelected;
      set
      {
        _isSelected = value;
        Parent?.TriggerSelectedChanged();
        RaisePropertyChanged(() => IsSelected);
      }
    }

    public bool IsSelecting
    {
      get => _isSelecting;
      set => SetProperty(ref _isSelecting, value);
    }

    /// <summary>
    /// Runs the command through the synchronous Execute with this item as argument; nothing happens
    /// when no command was supplied.
    /// </summary>
    public void Delete()
    {
      DeleteCommand?.Execute(this);
    }
  }
}
