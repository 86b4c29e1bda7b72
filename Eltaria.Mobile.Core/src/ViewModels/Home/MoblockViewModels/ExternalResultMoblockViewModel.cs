/*
 * Turns one external search result into display fields: title, description, link, visual, date,
 * sender details, file size and MIME type. Every setter calls SetProperty and then raises
 * PropertyChanged again for the same property. The constructor branches on the result Type.
 * Private-message results are split by which detail object is present (message, event or file),
 * then by ContentType Other, with a general fallback. All other result types get the generic text,
 * link, visual and relative date.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.ExternalSearch;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.EmbeddedResources;
using System;

namespace Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;

public class ExternalResultMoblockViewModel : MoblockViewModel
{
    /// <summary>
    /// Set for every result before any branching.
    /// </summary>
    private ExternalSearchContentTypeSdo _contentType;

    private string _description;

    private string _url;

    private string _visual;

    /// <summary>
    /// Holds preformatted text. Its format depends on the branch taken, such as a relative time, an
    /// event range or a short date.
    /// </summary>
    private string _date;

    private string _from;

    private string _initial;

    private string _fromBckColor;

    private bool _isRead;

    /// <summary>
    /// A size suffix that begins with " - ". Only file results set it.
    /// </summary>
    private string _weight;

    /// <summary>
    /// Only file results set this. It becomes "folder/" for folders that have no type.
    /// </summary>
    private string _mimeType;

    public ExternalSearchContentTypeSdo ContentType
    {
        get => _contentType;
        set
        {
            // SetProperty notifies only when the value changes. The next call notifies again
            // whether or not it changed.
            SetProperty(ref _contentType, value);
            RaisePropertyChanged(() => ContentType);
        }
    }

    public string Description
    {
        get => _description;
        set
        {
            SetProperty(ref _description, value);
            RaisePropertyChanged(() => Description);
        }
    }

    public string Url
    {
        get => _url;
        set
        {
            SetProperty(ref _url, value);
            RaisePropertyChanged(() => Url);
        }
    }

    public string Visual
    {
        get => _visual;
        set
        {
            SetProperty(ref _visual, value);
            RaisePropertyChanged(() => Visual);
        }
    }

    public string Date
    {
        get => _date;
        set
        {
            SetProperty(ref _date, value);
            RaisePropertyChanged(() => Date);
        }
    }

    public string From
    {
        get => _from;
        set
        {
            SetProperty(ref _from, value);
            RaisePropertyChanged(() => From);
        }
    }

    public string Initial
    {
        get => _initial;
        set
        {
            SetProperty(ref _initial, value);
            RaisePropertyChanged(() => Initial);
        }
    }

    public string FromBckColor
    {
        get => _fromBckColor;
        set
        {
            SetProperty(ref _fromBckColor, value);
            RaisePropertyChanged(() => FromBckColor);
        }
    }

    public bool IsRead
    {
        get => _isRead;
        set
        {
            SetProperty(ref _isRead, value);
            RaisePropertyChanged(() => IsRead);
        }
    }

    public string Weight
    {
        get => _weight;
        set
        {
            SetProperty(ref _weight, value);
            RaisePropertyChanged(() => Weight);
        }
    }

    public string MimeType
    {
        get => _mimeType;
        set
        {
            SetProperty(ref _mimeType, value);
            RaisePropertyChanged(() => MimeType);
        }
    }

    public ExternalResultMoblockViewModel(ExternalSearchResult result)
        : base(MoblockViewModelType.External)
    {
        ContentType = result.ContentType;

        // Only private-message results reach the detailed branches. The order matters, because
        // message details win over event and file details.
        if (result.Type == ExternalSearchTypeSdo.Privatemessages)
        {
            if (result.MessageInformations != null)
            {
                // The visual is copied when it is flagged as base64 or is non-empty.
                if (result.IsBase64Visual || !string.IsNullOrEmpty((result.Visual)))
                {
                    Visual = result.Visual;
                }
                From = result.MessageInformations.From.DisplayName;
                Initial = result.MessageInformations.From.DisplayInitial;
                FromBckColor = result.MessageInformations.From.Color;

                IsRead = result.MessageInformations.IsRead;

                Description = result.Desc;
                Title = result.Title;
                Url = result.Url;
                Date = result.Date.ChatTimeAgo();
            }
            else if (result.EventInformations != null)
            {
                // Here the visual is copied when it is not flagged as base64, or when it is
                // non-empty.
                if (!result.IsBase64Visual || !string.IsNullOrEmpty((result.Visual)))
                {
                    Visual = result.Visual;
                }
                From = result.EventInformations.Organizer.DisplayName;
                Initial = result.EventInformations.Organizer.DisplayInitial;
                FromBckColor = result.EventInformations.Organizer.Color;

                Title = result.Title;
                Url = result.Url;
                // A one-day event shows the full start date and time plus the end time. For
                // example, a start at 14:00 and an end at 15:30 on the same day ends in "- 15:30".
                // A multi-day event replaces this with two long dates.
                Date = result.EventInformations.StartDate.ToString("f");
                if (result.EventInformations.EndDate.Date == result.EventInformations.StartDate.Date)
                {
                    Date = $"{Date} - {result.EventInformations.EndDate.ToString("t")}";
                }
                else
                {
                    Date = $"{result.EventInformations.StartDate.ToString("D")} - {result.EventInformations.EndDate.ToString("D")}";
                }
            }
            else if (result.FileInformations != null)
            {
                // The trailing " - " is part of From itself.
                From = $"{result.FileInformations.LastModifiedBy.DisplayName} - ";

                // The thresholds are decimal, so a size of 2,500,000 takes the MB branch and is
                // divided by 1,000,000. A size of 999 stays in bytes.
                if (result.FileInformations.Size >= 1000000)
                {
                    Weight = $" - {result.FileInformations.Size / 1000000} {Ui.TxtMbLabel}";
                }
                else if (result.FileInformations.Size >= 1000)
                {
                    Weight = $" - {result.FileInformations.Size / 1000} {Ui.TxtKbLabel}";
                }
                else
                {
                    Weight = $" - {result.FileInformations.Size} {Ui.TxtBytesLabel}";
                }

                Description = result.Desc;
                Title = result.Title;
                Url = result.Url;
                // The short date format is used, in the current culture.
                Date = result.Date.ToString("d");
                MimeType = result.FileInformations.MimeType;

                if (string.IsNullOrEmpty(MimeType) && result.IsFolder)
                {
                    MimeType = "folder/";
                }
            }
            else if (result.ContentType == ExternalSearchContentTypeSdo.Other)
            {
                Title = result.Title;
                Url = result.Url;
            }
            else
            {
                Description = result.Desc;
                Title = result.Title;
                Url = result.Url;
                Visual = result.Visual;
                Date = result.Date.TimeAgoLocal();
            }
        }
        else
        {
            Description = result.Desc;
            Title = result.Title;
            Url = result.Url;
            Visual = result.Visual?.Length > 10 ? result.Visual : null;
            Date = result.Date.TimeAgoLocal();
        }
    }
}
