/*
 * Holds a picked time as a TimeSpan; SetTime is asynchronous and returns a Task.
 */
using System;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers
{
    public interface ITimePickerViewModel
    {
        TimeSpan Time { get; set; }
        Task SetTime(TimeSpan time);
    }
}
