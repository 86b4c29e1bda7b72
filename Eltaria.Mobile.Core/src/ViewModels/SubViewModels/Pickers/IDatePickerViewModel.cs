/*
 * Holds a picked date and offers a method to set it.
 */
using System;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers
{
    public interface IDatePickerViewModel
    {
        DateTime Date { get; set; }
        void SetDate(DateTime date);
    }
}
