using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Admin.AdminContent
{
    /// <summary>
    /// The posts awaiting moderation that were created on one day, under that day's header.
    /// </summary>
    public class AdminContentItemGroupViewModel : BaseViewModel, ISectionViewModel
    {
        private AdminContentViewModel _parent;
        private DateTime _date;
        private string _dateDisplay;
        private ObservableCollection<AdminContentPostViewModel> _posts;

        /// <summary>
        /// The posts plus the header row, so a group holding 3 posts reports 4.
        /// </summary>
        public int Count => _posts.Safe().Count + 1;

        public IEnumerable<object> Objects => Posts;

        public string Key => DateDisplay;

        public int PostCount => _posts.Safe().Count;

        public AdminContentViewModel Parent
        {
            get => _parent;
            set => SetProperty(ref _parent, value);
        }

        public DateTime Date
        {
            get => _date;
            set => SetProperty(ref _date, value);
        }

        public string DateDisplay
        {
            get => _dateDisplay;
            set => SetProperty(ref _dateDisplay, value);
        }

        public ObservableCollection<AdminContentPostViewModel> Posts
        {
            get => _posts;
            set => SetProperty(ref _posts, value);
        }

        public AdminContentItemGroupViewModel(DateTime date, IEnumerable<AdminContentPostViewModel> posts, AdminContentViewModel parent)
        {
            // The day is already local: it is the key the posts were grouped by.
            Date = date;
            DateDisplay = Date.ToString("D", CultureInfo.CurrentUICulture);
            Posts = new ObservableCollection<AdminContentPostViewModel>(posts);
            Parent = parent;
        }
    }
}
