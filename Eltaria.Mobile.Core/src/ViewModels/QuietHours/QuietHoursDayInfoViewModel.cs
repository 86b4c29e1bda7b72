using System;
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.ViewModels.QuietHours;

/// <summary>
/// View model for individual day of the week display item within the Quiet Hours day selector.
/// </summary>
public class QuietHoursDayInfoViewModel : MvxViewModel
{
    #region Varibles

    /// <summary>
    /// Backing fields start as null, Sunday and false until the constructor or a setter assigns
    /// them.
    /// </summary>
    private string _dayFirstLetter;
    private DayOfWeek _dayOfWeek;
    private bool _selected;

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="QuietHoursDayInfoViewModel"/> class.
    /// </summary>
    /// <param name="firstLetter">The first letter of the day to display within the view.</param>
    /// <param name="day">The day of the week the day info item represents.</param>
    public QuietHoursDayInfoViewModel(string firstLetter, DayOfWeek day)
    {
        // The letter is not derived from the day. The caller has to pass a letter that matches it.
        DayFirstLetter = firstLetter;
        DayOfWeek = day;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the first letter of the day of the week.
    /// </summary>
    public string DayFirstLetter
    {
        get => _dayFirstLetter;
        set => SetProperty(ref _dayFirstLetter, value);
    }

    /// <summary>
    /// Gets or sets the day of the week the view model should represent.
    /// </summary>
    public DayOfWeek DayOfWeek
    {
        get => _dayOfWeek;
        set => SetProperty(ref _dayOfWeek, value);
    }

    /// <summary>
    /// Gets or sets if the day daye of week is selected or not.
    /// </summary>
    public bool Selected
    {
        // Starts false. Nothing in this class sets it, so selection comes from outside through the
        // setter.
        get => _selected;
        set => SetProperty(ref _selected, value);
    }

    #endregion
}
